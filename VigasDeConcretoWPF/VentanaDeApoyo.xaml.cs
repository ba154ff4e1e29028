/*
 * Dialog that edits a beam support's type, width and settlement. On load, the stored values are
 * multiplied by the centimetre factor and shown with at most two decimals. On Aceptar, both boxes
 * are parsed and divided back by that factor, a negative width is rejected, and each number is
 * written only if it differs from what was displayed. The type is then written and the dialog
 * closes with DialogResult true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using VigasDeConcreto.Biblioteca;

namespace VigasDeConcretoWPF
{
    public partial class VentanaDeApoyo : Window
    {
        clsTrabe viga;
        clsApoyo apoyo;

        public VentanaDeApoyo(clsTrabe viga, clsApoyo apoyo)
        {
            InitializeComponent();
            this.viga = viga;
            this.apoyo = apoyo;
        }

        void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ComboBoxTipoDeApoyo.ItemsSource = TiposDeApoyos.ListaDeTiposDeApoyos;
            ComboBoxTipoDeApoyo.SelectedValue = (int)apoyo.Tipo;
            // With a factor of 1, a stored 12.345 shows as "12.35" and 30 shows as "30".
            TextBoxAncho.Text = (apoyo.Ancho * Unidades.ConversionDeCentimetros).ToString("0.##");
            TextBoxHundimiento.Text = (apoyo.HundimientoCm * Unidades.ConversionDeCentimetros).ToString("0.##");
        }

        void ButtonAceptar_Click(object sender, RoutedEventArgs e)
        {
            double ancho = 0;
            double hundimiento = 0;

            // Both parses come before any write, so a failed entry leaves the dialog open and the
            // support unchanged.
            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(TextBoxAncho,
                FindResource("IntroduzcaValorNumerico").ToString(),
                FindResource("WinVigas").ToString(), out ancho))
            {
                return;
            }

            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(TextBoxHundimiento,
                FindResource("IntroduzcaValorNumerico").ToString(),
                FindResource("WinVigas").ToString(), out hundimiento))
            {
                return;
            }

            // Zero passes this check; only a negative width is refused.
            ancho /= Unidades.ConversionDeCentimetros;
            if (ancho >= 0)
            {
                // The typed value is compared in display units with the stored one as the
                // two-decimal display shows it, so an unchanged box is not written back.
                if (Math.Abs(Math.Round(apoyo.Ancho * Unidades.ConversionDeCentimetros, 2) - ancho * Unidades.ConversionDeCentimetros) > 0.001)
                {
                    apoyo.Ancho = ancho;
                }
            }
            else
            {
                MessageBox.Show(FindResource("AnchoDeApoyoEsInvalido").ToString(),
                FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                // Returning here keeps the dialog open and leaves type and settlement unwritten.
                return;
            }

            // The type is written every time, but only after the width has passed its check.
            apoyo.Tipo = (clsApoyo.TipoDeApoyo)ComboBoxTipoDeApoyo.SelectedValue;
            
            hundimiento /= Unidades.ConversionDeCentimetros;
            // This uses the same display-rounded comparison as the width. Settlement has no sign
            // check, so negative values are stored.
            if (Math.Abs(Math.Round(apoyo.HundimientoCm * Unidades.ConversionDeCentimetros, 2) - hundimiento * Unidades.ConversionDeCentimetros) > 0.001)
            {
                apoyo.HundimientoCm = hundimiento;
            }

            // true tells the caller that the support may have changed.
            DialogResult = true;
            Close();
        }

        void ButtonCancelar_Click(object sender, RoutedEventArgs e)
        {
            // false tells the caller the support was left untouched.
            DialogResult = false;
            Close();
        }
    }
}
