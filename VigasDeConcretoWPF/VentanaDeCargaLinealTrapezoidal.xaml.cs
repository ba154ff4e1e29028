/*
 * Dialog that creates or edits a trapezoidal linear load on one span of the beam, under one load
 * condition. Either constructor stores the beam and the load condition, and the edit constructor
 * also keeps the existing load. When that load is present, Window_Loaded fills the boxes from it,
 * and the accept handler removes it just before adding the replacement. Values are shown and typed
 * in display units, and they are divided by the conversion factor before they reach the beam.
 */
using System.Windows;
using Biblioteca = VigasDeConcreto.Biblioteca;





namespace VigasDeConcretoWPF
{
    public partial class VentanaDeCargaLinealTrapezoidal : Window
    {
        #region Campos
        private Biblioteca.clsTrabe viga;
        private Biblioteca.clsCargaLinealTrap cargaLinealTrap;
        /// <summary>
        /// The load condition comes from the edited load or from the caller, and the new load
        /// reuses it unchanged, so an edit never moves a load to another condition.
        /// </summary>
        private int condicionDeCarga;
        #endregion

        #region Constructor
        public VentanaDeCargaLinealTrapezoidal(Biblioteca.clsTrabe viga, Biblioteca.clsCargaLinealTrap cargaLinealTrap)
        {
            InitializeComponent();
            this.viga = viga;
            this.cargaLinealTrap = cargaLinealTrap;
            this.condicionDeCarga = this.cargaLinealTrap.CondicionDeCarga;
        }

        public VentanaDeCargaLinealTrapezoidal(Biblioteca.clsTrabe viga, int condicionDeCarga)
        {
            InitializeComponent();
            this.viga = viga;
            this.cargaLinealTrap = null;
            this.condicionDeCarga = condicionDeCarga;
        }
        #endregion

        #region Manejadores de eventos
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            for (int claro = 0; claro < this.viga.NumeroDeClaros; claro++)
            {
                // Items are 1-based span labels, so the selected index equals the zero-based span
                // index stored in Claro.
                this.ComboBoxClaros.Items.Add(claro + 1);
            }

            if (this.cargaLinealTrap != null)
            {
                this.ComboBoxClaros.SelectedIndex = this.cargaLinealTrap.Claro;
                this.TextBoxW1.Text = (this.cargaLinealTrap.W1 * VigasDeConcreto.Biblioteca.Unidades.ConversionDeKilogramosSobreMetro).ToString("0.##");
                this.TextBoxW2.Text = (this.cargaLinealTrap.W2 * VigasDeConcreto.Biblioteca.Unidades.ConversionDeKilogramosSobreMetro).ToString("0.##");
            }
            else
            {
                this.ComboBoxClaros.SelectedIndex = 0;
            }
        }

        private void ButtonAceptar_Click(object sender, RoutedEventArgs e)
        {
            double w1, w2;

            int claro = this.ComboBoxClaros.SelectedIndex;

            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(this.TextBoxW1, this.FindResource("IntroduzcaValorNumerico").ToString(), this.FindResource("WinVigas").ToString(), out w1))
            {
                return;
            }

            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(this.TextBoxW2, this.FindResource("IntroduzcaValorNumerico").ToString(), this.FindResource("WinVigas").ToString(), out w2))
            {
                return;
            }

            // When both end intensities are zero, a message is shown and the dialog stays open
            // with nothing changed.
            if (w1 == 0 && w2 == 0)
            {
                MessageBox.Show(this.FindResource("IntroduzcaElValorDeW1oW2").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            if (this.cargaLinealTrap != null)
            {
                // This step is reached only after every input has passed validation, so a rejected
                // entry leaves the original load in place. Removing the old load before adding the
                // new one makes the edit a replacement rather than a duplicate.
                this.viga.EliminarCarga(this.cargaLinealTrap);
            }

            w1 /= VigasDeConcreto.Biblioteca.Unidades.ConversionDeKilogramosSobreMetro;
            w2 /= VigasDeConcreto.Biblioteca.Unidades.ConversionDeKilogramosSobreMetro;

            this.viga.AgregaCargaLinealTrapezoidal(this.condicionDeCarga, claro, w1, w2);

            this.DialogResult = true;
            Close();
        }
        #endregion
    }
}
