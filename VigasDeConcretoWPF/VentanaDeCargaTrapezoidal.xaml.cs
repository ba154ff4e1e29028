/*
 * Dialog that creates or edits a trapezoidal load on one span, given by end intensities W1 and W2
 * over a stretch from X1 to X2. When an existing load is passed in, it fills the boxes. It is
 * removed from the beam only once all four inputs validate, and the replacement is then added
 * under the same load condition. Intensities are divided by ConversionDeKilogramosSobreMetro and
 * distances by ConversionDeMetros before storage. Selecting a span resets the stretch so it covers
 * the whole span.
 */
using System.Windows;
using System.Windows.Controls;
using Biblioteca = VigasDeConcreto.Biblioteca;





namespace VigasDeConcretoWPF
{
    public partial class VentanaDeCargaTrapezoidal : Window
    {
        #region Campos
        private Biblioteca.clsTrabe viga;
        private Biblioteca.clsCargaTrapezoidal cargaTrapezoidal;
        private int condicionDeCarga;
        #endregion

        #region Constructor
        public VentanaDeCargaTrapezoidal(Biblioteca.clsTrabe viga, Biblioteca.clsCargaTrapezoidal cargaTrapezoidal)
        {
            InitializeComponent();
            this.viga = viga;
            this.cargaTrapezoidal = cargaTrapezoidal;
            this.condicionDeCarga = this.cargaTrapezoidal.CondicionDeCarga;
        }

        public VentanaDeCargaTrapezoidal(Biblioteca.clsTrabe viga, int condicionDeCarga)
        {
            InitializeComponent();
            this.viga = viga;
            this.cargaTrapezoidal = null;
            this.condicionDeCarga = condicionDeCarga;
        }
        #endregion

        #region Manejadores de eventos
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            for (int claro = 0; claro < this.viga.NumeroDeClaros; claro++)
            {
                this.ComboBoxClaros.Items.Add(claro + 1);
            }

            if (this.cargaTrapezoidal != null)
            {
                // Selecting the span first lets the selection handler write its 0-to-full-length
                // defaults. The stored X1 and X2 written below then replace them; reversing these
                // steps would lose the edited distances.
                this.ComboBoxClaros.SelectedIndex = this.cargaTrapezoidal.Claro;
                this.TextBoxW1.Text = (this.cargaTrapezoidal.W1 * VigasDeConcreto.Biblioteca.Unidades.ConversionDeKilogramosSobreMetro).ToString("0.##");
                this.TextBoxW2.Text = (this.cargaTrapezoidal.W2 * VigasDeConcreto.Biblioteca.Unidades.ConversionDeKilogramosSobreMetro).ToString("0.##");
                this.TextBoxDistanciaX1.Text = (this.cargaTrapezoidal.X1 * VigasDeConcreto.Biblioteca.Unidades.ConversionDeMetros).ToString("0.##");
                this.TextBoxDistanciaX2.Text = (this.cargaTrapezoidal.X2 * VigasDeConcreto.Biblioteca.Unidades.ConversionDeMetros).ToString("0.##");
            }
            else
            {
                this.ComboBoxClaros.SelectedIndex = 0;
            }
        }

        private void ButtonAceptar_Click(object sender, RoutedEventArgs e)
        {
            double w1, w2, x1, x2;

            // Items are 1-based labels, so the index is already the zero-based span index.
            int claro = this.ComboBoxClaros.SelectedIndex;

            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(this.TextBoxW1, this.FindResource("IntroduzcaValorNumerico").ToString(), this.FindResource("WinVigas").ToString(), out w1))
            {
                return;
            }

            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(this.TextBoxW2, this.FindResource("IntroduzcaValorNumerico").ToString(), this.FindResource("WinVigas").ToString(), out w2))
            {
                return;
            }

            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(this.TextBoxDistanciaX1, this.FindResource("IntroduzcaValorNumerico").ToString(), this.FindResource("WinVigas").ToString(), out x1))
            {
                return;
            }

            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(this.TextBoxDistanciaX2, this.FindResource("IntroduzcaValorNumerico").ToString(), this.FindResource("WinVigas").ToString(), out x2))
            {
                return;
            }

            // Only the intensities are checked for zero. X1 and X2 are passed on as typed, with no
            // range or order check here.
            if (w1 == 0 && w2 == 0)
            {
                MessageBox.Show(this.FindResource("IntroduzcaElValorDeW1oW2").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            if (this.cargaTrapezoidal != null)
            {
                // Removing the old load before adding the new one makes the edit a replacement.
                // This step is reached only when every input is valid, so a failed entry leaves
                // the original load untouched.
                this.viga.EliminarCarga(this.cargaTrapezoidal);
            }

            w1 /= VigasDeConcreto.Biblioteca.Unidades.ConversionDeKilogramosSobreMetro;
            w2 /= VigasDeConcreto.Biblioteca.Unidades.ConversionDeKilogramosSobreMetro;
            x1 /= VigasDeConcreto.Biblioteca.Unidades.ConversionDeMetros;
            x2 /= VigasDeConcreto.Biblioteca.Unidades.ConversionDeMetros;

            this.viga.AgregaCargaTrapezoidal(this.condicionDeCarga, claro, w1, w2, x1, x2);

            this.DialogResult = true;
            Close();
        }

        private void ComboBoxClaros_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The defaults cover the full span: X1 is 0 and X2 is the span's stored length times
            // the display factor. For example, a stored length of 5 gives 0 and 5 before
            // conversion.
            this.TextBoxDistanciaX1.Text = 0d.ToString("0.00");
            this.TextBoxDistanciaX2.Text = (this.viga.Claros[this.ComboBoxClaros.SelectedIndex].Longitud * VigasDeConcreto.Biblioteca.Unidades.ConversionDeMetros).ToString("0.##");
        }
        #endregion
    }
}
