using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using VigasDeConcreto.Biblioteca;

namespace VigasDeConcretoWPF
{
    /// <summary>
    /// Interaction logic for VentanaDeReporteDeDiagramas.xaml
    /// </summary>
    public partial class VentanaDeReporteDeDiagramas : Window
    {
        private clsTrabe viga;

        public VentanaDeReporteDeDiagramas(clsTrabe viga)
        {
            InitializeComponent();

            this.viga = viga;
            this.Title = ControladorDeVigaDeConcreto.TituloDeVentana(viga.Nombre, this.FindResource("ReporteDeDiagramas").ToString());

            // mostramos las condiciones y combinaciones
            this.MostrarCondicionesDeCarga();
            this.MostrarCombinacionesDeCarga();
            // Order matters: conditions are listed first and combinations after them, so the lower
            // list holds numbers 0..N-1 and then N..N+M-1. The upper list then starts with only
            // the Todas entry.
            this.AgregarTodas();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.PoblarReporteDeDiagramas();
        }

        private void PoblarReporteDeDiagramas()
        {
            // obtenemos la lista de condiciones y combinaciones seleccionadas
            List<clsCondicionDeDiseño> lista = new List<clsCondicionDeDiseño>();
            // Reads every entry in the upper list, not the selection; only entries with a
            // Condicion of zero or more are passed to the beam.
            lista.AddRange(this.ListaDeCondicionesYCombinacionesDeCargaEnUso.Items.OfType<clsCondicionDeDiseño>());

            // obtenemos la lista de las condiciones
            List<int> listaDeCondiciones = 
                lista.Where(x => x.Condicion >= 0)
                    .Select(x => x.Condicion)
                    .ToList();
            
            // obtenemos las secciones de la viga
            List<clsTrabe.SeccionDeReporteDeDiagramas> secciones = viga.ObtieneSeccionesDeReporteDeDiagramas(listaDeCondiciones);

            // se las asignamos a la lista del ListView
            this.listViewReporteDeDiagramas.ItemsSource = secciones;  
        }

        private void MostrarCondicionesDeCarga()
        {
            this.ListaDeCondicionesYCombinacionesDeCarga.Items.Clear();
            for (int i = 0; i < viga.NumeroDeCondicionesDeCarga; i++)
            {
                clsCondicionDeDiseño condicion = new clsCondicionDeDiseño();
                condicion.Condicion = i;
                condicion.Nombre = string.Format("{0} {1}", this.FindResource("Condicion"), (condicion.Condicion + 1));

                this.ListaDeCondicionesYCombinacionesDeCarga.Items.Add(condicion);
            }
        }

        private void MostrarCombinacionesDeCarga()
        {
            for (int i = 0; i < viga.NumeroDeCombinacionesDeCarga; i++)
            {
                clsCondicionDeDiseño condicion = new clsCondicionDeDiseño();
                condicion.EsCombinacion = true;
                // Combinations continue the condition numbering: with 3 conditions, combination 1
                // gets Condicion 3 and is shown as "Combinacion 1 (4)".
                condicion.Condicion = i + viga.NumeroDeCondicionesDeCarga;

                // introducimos el numero de combinacion y su numero de condicion entre parentesis
                condicion.Nombre = string.Format("{0} {1} ({2})", this.FindResource("Combinacion"), i + 1, condicion.Condicion + 1);

                this.ListaDeCondicionesYCombinacionesDeCarga.Items.Add(condicion);
            }
            // Preselecting the first item lets the include button act without a click; with no
            // items SelectedValue stays null and the button does nothing.
            this.ListaDeCondicionesYCombinacionesDeCarga.SelectedIndex = 0;
        }

        /// <summary>
        /// Todas is a placeholder, added only when the upper list is empty.
        /// </summary>
        private void AgregarTodas()
        {
            // Agregar Todas se agrega a la lista de arriba cuando dicha lista queda vacia
            if (ListaDeCondicionesYCombinacionesDeCargaEnUso.Items.Count == 0)
            {
                clsCondicionDeDiseño condicion = new clsCondicionDeDiseño();
                condicion.Nombre = this.FindResource("Todas").ToString();
                this.ListaDeCondicionesYCombinacionesDeCargaEnUso.Items.Add(condicion);
            }
        }

        /// <summary>
        /// The placeholder is recognized by its localized name and removed only when it is the sole
        /// entry, before a real item is added.
        /// </summary>
        private void RemoverTodas()
        {
            // Agregar Todas se remueve de la lista de arriba cuando representa el unico o primer elemento en dicha lista
            if (ListaDeCondicionesYCombinacionesDeCargaEnUso.Items.Count == 1)
            {
                clsCondicionDeDiseño condicion = (clsCondicionDeDiseño)ListaDeCondicionesYCombinacionesDeCargaEnUso.Items[0];
                if (condicion.Nombre == this.FindResource("Todas").ToString())
                {
                    ListaDeCondicionesYCombinacionesDeCargaEnUso.Items.Remove(condicion);
                }
            }
        }

        private void ButtonIncluirCondicion_Click(object sender, RoutedEventArgs e)
        {
            if (this.ListaDeCondicionesYCombinacionesDeCarga.SelectedValue != null)
            {
                // primero la removemos de la lista de arriba
                this.RemoverTodas();

                // pasamos la condicion de la lista de abajo a la lista de arriba, seleccionamos Todas la condicio o combinaciones incluidas
                clsCondicionDeDiseño condicion = (clsCondicionDeDiseño)ListaDeCondicionesYCombinacionesDeCarga.SelectedValue;
                // Items are moved rather than copied, so each condition sits in exactly one list;
                // the report is rebuilt after every move.
                this.ListaDeCondicionesYCombinacionesDeCarga.Items.Remove(condicion);
                this.ListaDeCondicionesYCombinacionesDeCargaEnUso.Items.Add(condicion);
                this.ListaDeCondicionesYCombinacionesDeCarga.SelectedIndex = 0;
                this.ListaDeCondicionesYCombinacionesDeCargaEnUso.SelectedIndex = 0;
                this.PoblarReporteDeDiagramas();
            }
        }

        private void ButtonExcluirCondicion_Click(object sender, RoutedEventArgs e)
        {
            if (this.ListaDeCondicionesYCombinacionesDeCargaEnUso.SelectedValue != null)
            {
                clsCondicionDeDiseño condicion = (clsCondicionDeDiseño)ListaDeCondicionesYCombinacionesDeCargaEnUso.SelectedValue;
                // The Todas placeholder cannot be moved down; AgregarTodas afterwards puts it back
                // once the upper list is empty.
                if (condicion.Nombre != this.FindResource("Todas").ToString())
                {
                    // pasamos la condicion de la lista de arriba a la lista de abajo
                    this.ListaDeCondicionesYCombinacionesDeCargaEnUso.Items.Remove(condicion);
                    this.ListaDeCondicionesYCombinacionesDeCarga.Items.Add(condicion);
                    this.ListaDeCondicionesYCombinacionesDeCarga.SelectedIndex = 0;
                    this.ListaDeCondicionesYCombinacionesDeCargaEnUso.SelectedIndex = 0;
                    this.PoblarReporteDeDiagramas();
                }

                // este metodo controla el agregar la opcion de TODAS, solo se agregara  
                // en la lista de arriba cuando dicha lista este totalmente vacia
                this.AgregarTodas();  
            }
        }
    }
}
