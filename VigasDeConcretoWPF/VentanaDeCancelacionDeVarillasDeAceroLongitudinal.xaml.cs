/*
 * Window that lets the user disable and re-enable bar sizes for a beam's longitudinal steel. The
 * first list shows each catalogue size that the beam has not cancelled, and the second shows the
 * beam's cancelled sizes. After every accepted change, both lists are rebuilt from the beam so
 * they stay in step with it. When the window closes, the beam recomputes its reinforcement.
 */
using System;
using System.Windows;
using VigasDeConcreto.Biblioteca;

namespace VigasDeConcretoWPF
{
    /// <summary>
    /// Lógica de interacción para VentanaDeCancelacionDeVarillasDeAceroLongitudinal.xaml
    /// </summary>
    public partial class VentanaDeCancelacionDeVarillasDeAceroLongitudinal : Window
    {
        /// <summary>
        /// Cancel and enable calls act directly on this beam object.
        /// </summary>
        private clsTrabe viga;

        public VentanaDeCancelacionDeVarillasDeAceroLongitudinal(clsTrabe viga)
        {
            InitializeComponent();
            this.viga = viga;
            // The title combines the beam name with the localized window caption.
            Title = ControladorDeVigaDeConcreto.TituloDeVentana(viga.Nombre, 
                this.FindResource("CancelarVarillasDeAceroLongitudinal").ToString());
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            MostrarVarillasExistentes();
            MostrarVarillasCanceladas();
        }

        private void MostrarVarillasExistentes()
        {
            ListBoxVarillasHabilitadas.Items.Clear();

            // Catalogue order is kept, so the enabled sizes appear in the same order as the
            // catalogue.
            foreach (CalibreDeVarilla calibre in clsCalibresDeVarillas.CalibresDeVarillas)
            {
                if (!viga.EstaLaVarillaCancelada(calibre.Calibre))
                {
                    ListBoxVarillasHabilitadas.Items.Add(calibre.Calibre);
                }
            }

            ListBoxVarillasHabilitadas.SelectedIndex = 0;
        }

        private void MostrarVarillasCanceladas()
        {
            ListBoxVarillasCanceladas.Items.Clear();

            // Cancelled sizes are listed by index in the order the beam returns them.
            for (int i = 0; i < viga.NumeroDeVarillasCanceladas; i++)
            {
                String calibre = viga.ObtieneVarillaCancelada(i);

                ListBoxVarillasCanceladas.Items.Add(calibre);
            }

            ListBoxVarillasCanceladas.SelectedIndex = 0;
        }

        private void ButtonCerrar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Reinforcement is recomputed once on close rather than after each change, so the
            // design reflects every cancellation and re-enabling made here.
            viga.CalculaArmados();
        }

        private void ButtonCancelarCalibreDeVarilla_Click(object sender, RoutedEventArgs e)
        {
            if (ListBoxVarillasHabilitadas.SelectedValue != null)
            {
                String calibre = (String) ListBoxVarillasHabilitadas.SelectedValue;

                // A false return changes nothing; both lists stay as they were and only the
                // warning resource is shown.
                if (viga.CancelarVarilla(calibre))
                {
                    MostrarVarillasExistentes();
                    MostrarVarillasCanceladas();
                }
                else
                    MessageBox.Show(this.FindResource("NoSePuedeInhabilitarLaUltimaVarilla").ToString(), 
                        this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);                
            }
        }

        private void ButtonHabilitarCalibreDeVarilla_Click(object sender, RoutedEventArgs e)
        {
            if (ListBoxVarillasCanceladas.SelectedValue != null)
            {
                String calibre = (String) ListBoxVarillasCanceladas.SelectedValue;
                
                // Enabling has no refusal case here, so both lists are always rebuilt afterwards.
                viga.HabilitarVarilla(calibre);

                MostrarVarillasExistentes();
                MostrarVarillasCanceladas();
            }
        }
    }
}
