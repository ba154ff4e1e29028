/*
 * Shows the reinforcement report for one beam. The constructor stores the clsTrabe and builds the
 * title from its name, and on load the beam's report sections become the list view's items.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using VigasDeConcreto.Biblioteca;

namespace VigasDeConcretoWPF
{
    /// <summary>
    /// Interaction logic for VentanaDeReporteDeArmado.xaml
    /// </summary>
    public partial class VentanaDeReporteDeArmado : Window
    {
        /// <summary>
        /// The beam whose report is shown, held from construction until Window_Loaded uses it.
        /// </summary>
        private clsTrabe viga;

        public VentanaDeReporteDeArmado(clsTrabe viga)
        {
            InitializeComponent();

            this.viga = viga;
            this.Title = ControladorDeVigaDeConcreto.TituloDeVentana(viga.Nombre, this.FindResource("ReporteDeArmado").ToString());
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The sections are requested when the window loads rather than in the constructor.
            this.PoblarReporteDeArmado();
        }

        private void PoblarReporteDeArmado()
        {
            // obtenemos las subsecciones de la viga
            List<clsTrabe.SeccionDeReporteDeArmado> secciones = viga.ObtieneSeccionesDeReporteDeArmado();

            // se las asignamos a la lista del ListView
            this.listViewReporteDeArmado.ItemsSource = secciones;
        }
    }
}
