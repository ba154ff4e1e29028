/*
 * Shows the serial number from Registro and takes a registration key. If the trimmed entry matches
 * the string form of Registro.ClaveDeRegistro, the key is saved through Configuracion, a
 * confirmation is shown and the dialog returns true. Otherwise a warning is shown and the window
 * stays open.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace VigasDeConcretoWPF
{
    /// <summary>
    /// Interaction logic for VentanaDeRegistro.xaml
    /// </summary>
    public partial class VentanaDeRegistro : Window
    {
        public VentanaDeRegistro()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.TextBoxNumeroDeSerie.Text = Registro.NumeroDeSerie.ToString();
        }

        private void ButtonAceptar_Click(object sender, RoutedEventArgs e)
        {
            // Only leading and trailing whitespace is ignored. The == comparison is exact and
            // case-sensitive.
            if (this.TextBoxClaveDeRegistro.Text.Trim() == Registro.ClaveDeRegistro.ToString())
            {
                // guardamos la clave de registro en el archivo de configuracion
                Configuracion.SalvarClaveDeRegistro(this.TextBoxClaveDeRegistro.Text.Trim());

                // indicamos al usuario que el sistema ha sido registrado
                MessageBox.Show(this.FindResource("SistemaHaSidoRegistrado").ToString(),
                    this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Information);

                // A true DialogResult lets the caller of ShowDialog detect success. The else
                // branch never sets it.
                this.DialogResult = true;
                this.Close();
            }
            else
            {
                // The invalid-key and not-registered messages are joined with a blank line between
                // them.
                MessageBox.Show(string.Format("{0}\n\n{1}",this.FindResource("ClaveDeRegistroInvalida").ToString(),
                    this.FindResource("SistemaNoRegistrado").ToString()),
                    this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
    }
}
