/*
 * Window for choosing which of a beam's load conditions and load combinations are used for design.
 * The available list is built from the beam's condition and combination counts and skips those
 * already chosen. The in-use list shows the chosen items, or a single placeholder entry when none
 * are chosen. Conditions and combinations share one index space, in which combination c has index
 * c plus the number of conditions. Including or excluding an item updates the beam and rebuilds
 * all three lists. Closing the window recomputes the reinforcement.
 */
using System;
using System.Windows;
using VigasDeConcreto.Biblioteca;

namespace VigasDeConcretoWPF
{
    /// <summary>
    /// Lógica de interacción para VentanaDeCondicionesYCombinacionesDeDiseno.xaml
    /// </summary>
    public partial class VentanaDeCondicionesYCombinacionesDeDiseno : Window
    {
        private clsTrabe viga;

        public VentanaDeCondicionesYCombinacionesDeDiseno(clsTrabe viga)
        {
            InitializeComponent();
            this.viga = viga;
            Title = ControladorDeVigaDeConcreto.TituloDeVentana(viga.Nombre, 
                this.FindResource("CondicionesYCombinacionesDeDisenoEnUso").ToString());
            // Order matters here: this call clears the available list, and the next one appends
            // combinations without clearing it.
            MostrarCondicionesDeCarga();
            MostrarCombinacionesDeCarga();
            MostrarCondicionesYCombinacionesDeDisenoEnUso();
        }

        private void ButtonCerrar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void MostrarCondicionesDeCarga()
        {
            ListaDeCondicionesYCombinacionesDeCarga.Items.Clear();

            for (int c = 0; c < viga.NumeroDeCondicionesDeCarga; c++)
            {
                // A new object is built for each condition, and EsCondicionDeDiseño compares it
                // with the beam's chosen set.
                clsCondicionDeDiseño cond = new clsCondicionDeDiseño();

                cond.Condicion = c;
                // The displayed number is 1-based, so condition 0 is shown as "Condicion 1".
                cond.Nombre = String.Format("{0} {1}", this.FindResource("Condicion"), cond.Condicion + 1);

                if (!viga.EsCondicionDeDiseño(cond))
                {
                    ListaDeCondicionesYCombinacionesDeCarga.Items.Add(cond);
                }
            }
        }

        private void MostrarCombinacionesDeCarga()
        {
            for (int c = 0; c < viga.NumeroDeCombinacionesDeCarga; c++)
            {
                clsCondicionDeDiseño cond = new clsCondicionDeDiseño();

                cond.EsCombinacion = true;
                // For example, with 3 conditions, combination 0 gets index 3 and is shown as
                // "Combinacion 1".
                cond.Condicion = c + viga.NumeroDeCondicionesDeCarga;
                cond.Nombre = String.Format("{0} {1}", this.FindResource("Combinacion"), c + 1);

                if (!viga.EsCondicionDeDiseño(cond))
                {
                    ListaDeCondicionesYCombinacionesDeCarga.Items.Add(cond);
                }
            }

            // The selection is set here because this method fills the second half of the list that
            // the previous method started.
            ListaDeCondicionesYCombinacionesDeCarga.SelectedIndex = 0;
        }

        private void MostrarCondicionesYCombinacionesDeDisenoEnUso()
        {
            ListaDeCondicionesYCombinacionesDeCargaEnUso.Items.Clear();

            if (viga.NumerodeCondicionesDeDiseño > 0)
            {
                for (int c = 0; c < viga.NumerodeCondicionesDeDiseño; c++)
                {
                    // The name is reassigned on each object the beam returns, based on its index
                    // and kind.
                    clsCondicionDeDiseño cond = viga.CondicionDeDiseño(c);

                    if (!cond.EsCombinacion)
                        cond.Nombre = String.Format("{0} {1}", 
                            this.FindResource("Condicion"), cond.Condicion + 1);
                    else
                        cond.Nombre = String.Format("{0} {1}", 
                            this.FindResource("Combinacion"), 
                            cond.Condicion - viga.NumeroDeCondicionesDeCarga + 1);

                    ListaDeCondicionesYCombinacionesDeCargaEnUso.Items.Add(cond);
                }
            }
            else
            {
                // The placeholder keeps the default Condicion and EsCombinacion values of a new
                // object; only its name is set.
                clsCondicionDeDiseño cond = new clsCondicionDeDiseño();

                cond.Nombre = this.FindResource("Todas").ToString();
                ListaDeCondicionesYCombinacionesDeCargaEnUso.Items.Add(cond);
            }

            ListaDeCondicionesYCombinacionesDeCargaEnUso.SelectedIndex = 0;
        }

        private void ButtonIncluirCondicion_Click(object sender, RoutedEventArgs e)
        {
            if (ListaDeCondicionesYCombinacionesDeCarga.SelectedValue != null)
            {
                clsCondicionDeDiseño cond = (clsCondicionDeDiseño) 
                    ListaDeCondicionesYCombinacionesDeCarga.SelectedValue;

                // The selected object comes from the list builder, and the lists are rebuilt
                // afterwards so it moves to the in-use side.
                viga.AgregarCondicionDeDiseño(cond);

                MostrarCondicionesDeCarga();
                MostrarCombinacionesDeCarga();
                MostrarCondicionesYCombinacionesDeDisenoEnUso();
            }
        }

        private void ButtonExcluirCondicion_Click(object sender, RoutedEventArgs e)
        {
            if (ListaDeCondicionesYCombinacionesDeCargaEnUso.SelectedValue != null)
            {
                clsCondicionDeDiseño cond = (clsCondicionDeDiseño) 
                    ListaDeCondicionesYCombinacionesDeCargaEnUso.SelectedValue;

                // The placeholder entry can also reach this call, because it is excluded like any
                // other item.
                viga.EliminarCondiciondeDiseño(cond);

                MostrarCondicionesDeCarga();
                MostrarCombinacionesDeCarga();
                MostrarCondicionesYCombinacionesDeDisenoEnUso();
            }

        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // As in the other beam windows, reinforcement is recomputed once on close.
            viga.CalculaArmados();
        }
    }
}
