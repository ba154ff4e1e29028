/*
 * Creates or replaces a concentrated moment on one span of a beam for a given load condition.
 * Editing passes the existing moment, whose condition is reused; adding passes the condition
 * directly. Values are shown in display units and converted back on Aceptar, where a nonzero M
 * removes the old moment, if any, and adds a new one through AgregaMomentoConcentrado.
 */
using System.Windows;
using System.Windows.Controls;

namespace VigasDeConcretoWPF
{
    /// <summary>
    /// Lógica de interacción para VentanaDeMomentoConcentrado.xaml
    /// </summary>
    public partial class VentanaDeMomentoConcentrado : Window
    {
        private VigasDeConcreto.Biblioteca.clsTrabe viga = null;
        private VigasDeConcreto.Biblioteca.clsMomentoConcentrado momentoConcentrado = null;

        private int condicionDeCarga;

        #region Constructores de la clase

        public VentanaDeMomentoConcentrado(VigasDeConcreto.Biblioteca.clsTrabe viga, VigasDeConcreto.Biblioteca.clsMomentoConcentrado momentoConcentrado)
        {
            this.InitializeComponent();

            this.viga = viga;
            this.momentoConcentrado = momentoConcentrado;
            this.condicionDeCarga = this.momentoConcentrado.CondicionDeCarga;
        }
        public VentanaDeMomentoConcentrado(VigasDeConcreto.Biblioteca.clsTrabe viga, int condicionDeCarga)
        {
            this.InitializeComponent();

            this.viga = viga;
            this.momentoConcentrado = null;
            this.condicionDeCarga = condicionDeCarga;
        }

        #endregion

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < this.viga.NumeroDeClaros; i++)
                this.ComboBoxClaros.Items.Add(i + 1);

            if (this.momentoConcentrado != null)
            {
                // Selecting the span first raises SelectionChanged, which writes the midspan
                // distance; the next lines then overwrite M and X1 with the stored values, so this
                // order must be kept.
                this.ComboBoxClaros.SelectedIndex = this.momentoConcentrado.Claro;
                this.TextBoxM.Text = (this.momentoConcentrado.M * VigasDeConcreto.Biblioteca.Unidades.ConversionDeKilogramosMetro).ToString("0.##");
                this.TextBoxDistanciaX1.Text = (this.momentoConcentrado.X1 * VigasDeConcreto.Biblioteca.Unidades.ConversionDeMetros).ToString("0.##");
            }
            else
            {
                // Moving from no selection to span 1 raises SelectionChanged, which fills X1 with
                // half of that span.
                this.ComboBoxClaros.SelectedIndex = 0;
            }
        }

        private void ComboBoxClaros_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any span change resets X1 to midspan, discarding a distance typed earlier; e.g. a
            // span of 6 internal units gives 3 times ConversionDeMetros.
            this.TextBoxDistanciaX1.Text = ((this.viga.LongitudDeClaro(this.ComboBoxClaros.SelectedIndex) / 2) * VigasDeConcreto.Biblioteca.Unidades.ConversionDeMetros).ToString("0.##");
        }

        private void ButtonAceptar_Click(object sender, RoutedEventArgs e)
        {
            double M;
            double X1;
            int claro = this.ComboBoxClaros.SelectedIndex;

            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(this.TextBoxM, this.FindResource("IntroduzcaValorNumerico").ToString(), this.FindResource("WinVigas").ToString(), out M))
                return;

            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(this.TextBoxDistanciaX1, this.FindResource("IntroduzcaValorNumerico").ToString(), this.FindResource("WinVigas").ToString(), out X1))
                return;

            // A zero moment is rejected with a message and the window stays open.
            if (M != 0)
            {
                if (this.momentoConcentrado != null)
                {
                    this.viga.EliminarCarga(this.momentoConcentrado);
                }

                // Display values are internal values times the conversion factors, so dividing
                // restores internal units before they reach the beam.
                M /= VigasDeConcreto.Biblioteca.Unidades.ConversionDeKilogramosMetro;
                X1 /= VigasDeConcreto.Biblioteca.Unidades.ConversionDeMetros;

                // The moment is recreated with the window's condition, which for an edit is the
                // original moment's.
                this.viga.AgregaMomentoConcentrado(this.condicionDeCarga, claro, M, X1);

                this.DialogResult = true;
                this.Close();
            }
            else
            {
                MessageBox.Show(this.FindResource("IntroduzcaElValorDeM").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
    }
}
