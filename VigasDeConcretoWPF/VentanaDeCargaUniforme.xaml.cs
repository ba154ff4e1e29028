using System.Windows;
using System.Windows.Controls;
using Biblioteca = VigasDeConcreto.Biblioteca;





namespace VigasDeConcretoWPF
{
    public partial class VentanaDeCargaUniforme : Window
    {
        #region Campos
        private Biblioteca.clsTrabe viga;
        private Biblioteca.clsCargaUniforme cargaUniforme;
        private int condicionDeCarga;
        #endregion

        #region Constructor
        public VentanaDeCargaUniforme(Biblioteca.clsTrabe viga, Biblioteca.clsCargaUniforme cargaUniforme)
        {
            InitializeComponent();
            this.viga = viga;
            this.cargaUniforme = cargaUniforme;
            this.condicionDeCarga = this.cargaUniforme.CondicionDeCarga;
        }

        public VentanaDeCargaUniforme(Biblioteca.clsTrabe viga, int condicionDeCarga)
        {
            InitializeComponent();
            this.viga = viga;
            this.cargaUniforme = null;
            this.condicionDeCarga = condicionDeCarga;
        }
        #endregion

        #region Manejadores de eventos
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Index 0 is the all-spans entry, so each span label sits one position after its
            // zero-based span index.
            this.ComboBoxClaros.Items.Add(this.FindResource("Todos"));

            for (int claro = 0; claro < this.viga.NumeroDeClaros; claro++)
            {
                this.ComboBoxClaros.Items.Add(claro + 1);
            }

            if (this.cargaUniforme != null)
            {
                // Adding one reverses the minus one applied on accept, so span index 1 selects
                // combo entry 2. Setting the selection before filling the boxes lets the stored X1
                // and X2 replace the defaults that the selection handler writes.
                this.ComboBoxClaros.SelectedIndex = this.cargaUniforme.Claro + 1;
                this.TextBoxW.Text = (this.cargaUniforme.W1 * VigasDeConcreto.Biblioteca.Unidades.ConversionDeKilogramosSobreMetro).ToString("0.##");
                this.TextBoxDistanciaX1.Text = (this.cargaUniforme.X1 * VigasDeConcreto.Biblioteca.Unidades.ConversionDeMetros).ToString("0.##");
                this.TextBoxDistanciaX2.Text = (this.cargaUniforme.X2 * VigasDeConcreto.Biblioteca.Unidades.ConversionDeMetros).ToString("0.##");
            }
            else
            {
                this.ComboBoxClaros.SelectedIndex = 0;
            }
        }

        private void Claros_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Choosing a real span resets the stretch to the whole span, from 0 to its length, and
            // shows the distance fields. The all-spans entry hides them, and accept does not read
            // them in that case.
            if (this.ComboBoxClaros.SelectedIndex > 0)
            {
                this.TextBoxDistanciaX1.Text = 0d.ToString("0.00");
                this.TextBoxDistanciaX2.Text = (this.viga.Claros[this.ComboBoxClaros.SelectedIndex - 1].Longitud * VigasDeConcreto.Biblioteca.Unidades.ConversionDeMetros).ToString("0.##");
                this.StackPanelX1.Visibility = Visibility.Visible;
                this.StackPanelX2.Visibility = Visibility.Visible;
            }
            else
            {
                this.StackPanelX1.Visibility = Visibility.Hidden;
                this.StackPanelX2.Visibility = Visibility.Hidden;
            }
        }

        private void ButtonAceptar_Click(object sender, RoutedEventArgs e)
        {
            double w;

            int claro = this.ComboBoxClaros.SelectedIndex - 1; //El primer item de la lista es -Todos-, por eso se le resta 1

            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(this.TextBoxW, this.FindResource("IntroduzcaValorNumerico").ToString(), this.FindResource("WinVigas").ToString(), out w))
            {
                return;
            }

            // These stay 0 for the all-spans case, where the distance boxes are not read at all.
            double x1 = 0;
            double x2 = 0;

            // A zero W skips every other step, including removal of the existing load, and only
            // shows the message in the else branch.
            if (w != 0)
            {
                if (this.ComboBoxClaros.SelectedIndex > 0)
                {
                    if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(this.TextBoxDistanciaX1, this.FindResource("IntroduzcaValorNumerico").ToString(), this.FindResource("WinVigas").ToString(), out x1))
                    {
                        return;
                    }
                    if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(this.TextBoxDistanciaX2, this.FindResource("IntroduzcaValorNumerico").ToString(), this.FindResource("WinVigas").ToString(), out x2))
                    {
                        return;
                    }
                }

                if (this.cargaUniforme != null)
                {
                    this.viga.EliminarCarga(this.cargaUniforme);
                }

                w /= VigasDeConcreto.Biblioteca.Unidades.ConversionDeKilogramosSobreMetro;
                x1 /= VigasDeConcreto.Biblioteca.Unidades.ConversionDeMetros;
                x2 /= VigasDeConcreto.Biblioteca.Unidades.ConversionDeMetros;

                // For the all-spans entry, claro is -1 and x1 and x2 are 0.
                this.viga.AgregaCargaUniforme(this.condicionDeCarga, claro, w, x1, x2);

                this.DialogResult = true;
                Close();
            }
            else
            {
                MessageBox.Show(this.FindResource("IntroduzcaElValorDeW").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
        #endregion
    }
}
