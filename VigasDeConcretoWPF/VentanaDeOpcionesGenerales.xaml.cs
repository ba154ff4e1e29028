/*
 * Lets the user choose the unit system and the language. On load, the radio buttons show the
 * current values of the shared static flags in Unidades and Idioma. On Aceptar, the choices are
 * written back to those flags, the language-and-units dictionary is rebuilt, the options are saved
 * and the window closes.
 */
using System.Windows;
using System.Windows.Controls;

namespace VigasDeConcretoWPF
{
    /// <summary>
    /// Interaction logic for VentanaDeOpcionesGenerales.xaml
    /// </summary>
    public partial class VentanaDeOpcionesGenerales : Window
    {
        public VentanaDeOpcionesGenerales()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Any state other than the English-system button checked selects metric, and any state
        /// other than the English-language button checked selects Spanish.
        /// </summary>
        private void ButtonAceptar_Click(object sender, RoutedEventArgs e)
        {
            // actualizamos en que sistema de medida esta trabajando el programa
            if (this.RadioButtonSistemaIngles.IsChecked.Value)
            {
                VigasDeConcreto.Biblioteca.Unidades.UnidadesInglesasEnUso = true;
            }
            else
            {
                VigasDeConcreto.Biblioteca.Unidades.UnidadesInglesasEnUso = false;
            }

            // actualizamos el idioma
            if (this.RadioButtonIdiomaIngles.IsChecked.Value)
            {
                VigasDeConcreto.Biblioteca.Idioma.InglesEnUso = true;
            }
            else
            {
                VigasDeConcreto.Biblioteca.Idioma.InglesEnUso = false;
            }

            // configuramos el diccionario de idiomas y unidades
            ControladorDeVigaDeConcreto.ConfigurarDiccionarioDeIdiomaYUnidadesEnUso();

            // guardamos las opciones en un archivo antes de cerrar
            Configuracion.SalvarOpcionesGenerales();
            // The window closes only after the flags are set, the dictionary is rebuilt and the
            // options are saved. Closing it any other way leaves the flags as they were.
            this.Close();
        }

        /// <summary>
        /// One button of each pair is checked from the current flags, so the window opens showing
        /// the settings in effect, including those App chose from the regional culture on first
        /// run.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (VigasDeConcreto.Biblioteca.Unidades.UnidadesInglesasEnUso)
            {
                this.RadioButtonSistemaIngles.IsChecked = true;
            }
            else
            {
                this.RadioButtonSistemaMetrico.IsChecked = true;
            }
            if (VigasDeConcreto.Biblioteca.Idioma.InglesEnUso)
            {
                this.RadioButtonIdiomaIngles.IsChecked = true;
            }
            else
            {
                this.RadioButtonIdiomaEspanol.IsChecked = true;
            }
        }
    }
}
