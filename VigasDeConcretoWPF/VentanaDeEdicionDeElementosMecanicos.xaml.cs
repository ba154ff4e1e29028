/*
 * Dialog for editing the left-support values of one span's mechanical elements. Values are shown
 * in display units, multiplied by the Unidades factors and formatted in E6 scientific notation. On
 * Accept, the five boxes are checked in order and the check stops at the first invalid one. Only
 * when all five parse are the values divided back into base units and written to the object that
 * was passed in. Cancel closes without writing anything.
 */
using System.Windows;
using VigasDeConcreto.Biblioteca;

namespace VigasDeConcretoWPF
{
    /// <summary>
    /// Lógica de interacción para VentanaDeEdicionDeElementosMecanicos.xaml
    /// </summary>
    public partial class VentanaDeEdicionDeElementosMecanicos : Window
    {
        private clsElementosMecanicos elementosMecanicos;

        public VentanaDeEdicionDeElementosMecanicos(clsElementosMecanicos elementosMecanicos)
        {
            InitializeComponent();

            this.elementosMecanicos = elementosMecanicos;
            TextBoxDeflexion.Text = (elementosMecanicos.DeflexionEnApoyoIzquierdo * Unidades.ConversionDeMetros).ToString("E6");
            // Rotation has no conversion factor, so it is shown and stored as it is.
            TextBoxGiro.Text = elementosMecanicos.GiroEnApoyoIzquierdo.ToString("E6");
            TextBoxMomento.Text = (elementosMecanicos.MomentoEnApoyoIzquierdo * Unidades.ConversionDeKilogramosMetro).ToString("E6");
            TextBoxCortante.Text = (elementosMecanicos.CortanteEnApoyoIzquierdo * Unidades.ConversionDeKilogramos).ToString("E6");
            TextBoxTorsion.Text = (elementosMecanicos.TorsionEnApoyoIzquierdo * Unidades.ConversionDeKilogramosMetro).ToString("E6");
        }

        private void ButtonCancelar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ButtonAceptar_Click(object sender, RoutedEventArgs e)
        {
            double deflexion;
            
            // The helper reports an invalid entry with the given resource texts. Returning here
            // keeps the dialog open and leaves the object unchanged.
            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(TextBoxDeflexion, this.FindResource("IntroduzcaValorNumerico").ToString(), this.FindResource("WinVigas").ToString(), out deflexion))
                return;

            double giro;

            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(TextBoxGiro, this.FindResource("IntroduzcaValorNumerico").ToString(), this.FindResource("WinVigas").ToString(), out giro))
                return;

            double momento;

            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(TextBoxMomento, this.FindResource("IntroduzcaValorNumerico").ToString(), this.FindResource("WinVigas").ToString(), out momento))
                return;

            double cortante;

            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(TextBoxCortante, this.FindResource("IntroduzcaValorNumerico").ToString(), this.FindResource("WinVigas").ToString(), out cortante))
                return;

            double torsion;

            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(TextBoxTorsion, this.FindResource("IntroduzcaValorNumerico").ToString(), this.FindResource("WinVigas").ToString(), out torsion))
                return;

            // All writes come after every box has parsed, so a bad later box never leaves the
            // object partly updated. Dividing inverts the multiplication used when the boxes were
            // filled.
            elementosMecanicos.DeflexionEnApoyoIzquierdo = deflexion / Unidades.ConversionDeMetros;
            elementosMecanicos.GiroEnApoyoIzquierdo = giro;
            elementosMecanicos.MomentoEnApoyoIzquierdo = momento / Unidades.ConversionDeKilogramosMetro;
            elementosMecanicos.CortanteEnApoyoIzquierdo = cortante / Unidades.ConversionDeKilogramos;
            elementosMecanicos.TorsionEnApoyoIzquierdo = torsion / Unidades.ConversionDeKilogramosMetro;

            // The caller redraws its list only when ShowDialog returns true.
            DialogResult = true;

            Close();
        }
    }
}
