/*
 * Dialog that adds a concentrated load to a beam or replaces an existing one. One constructor
 * edits a given load and takes its load condition; the other starts a new load for a given
 * condition. The span list shows 1-based numbers, while its zero-based index is used as the span
 * number. Choosing a span resets the distance to half that span's length. On Aceptar, P and X1 are
 * validated, P must be nonzero, and an edit is done by removing the old load and adding a new one.
 */
using System.Windows;
using System.Windows.Controls;
using VigasDeConcreto.Biblioteca;

namespace VigasDeConcretoWPF
{
    public partial class VentanaDeCargaConcentrada : Window
    {
        clsTrabe viga;
        clsCargaConcentrada cargaConcentrada;
        /// <summary>
        /// Condition under which the new load is added, taken from the edited load or from the
        /// caller.
        /// </summary>
        int condicionDeCarga;

        public VentanaDeCargaConcentrada(clsTrabe viga, clsCargaConcentrada cargaConcentrada)
        {
            InitializeComponent();
            this.viga = viga;
            this.cargaConcentrada = cargaConcentrada;
            condicionDeCarga = this.cargaConcentrada.CondicionDeCarga;
        }

        public VentanaDeCargaConcentrada(clsTrabe viga, int condicionDeCarga)
        {
            InitializeComponent();
            this.viga = viga;
            this.cargaConcentrada = null;
            this.condicionDeCarga = condicionDeCarga;
        }

        void Window_Loaded(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < viga.NumeroDeClaros; i++)
            {
                ComboBoxClaros.Items.Add(i + 1);
            }
            if (cargaConcentrada != null)
            {
                // The span is selected before X1 is filled, because the selection change resets X1
                // to midspan; the reverse order would overwrite the stored distance.
                ComboBoxClaros.SelectedIndex = cargaConcentrada.Claro;
                TextBoxP.Text = (cargaConcentrada.P * Unidades.ConversionDeKilogramos).ToString("0.##");
                TextBoxDistanciaX1.Text = (cargaConcentrada.X1 * Unidades.ConversionDeMetros).ToString("0.##");
            }
            else
            {
                // Selecting the first span fires Claros_SelectionChanged, which fills the default
                // midspan distance.
                ComboBoxClaros.SelectedIndex = 0;
            }
        }

        void Claros_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
            // Example: with a metre factor of 1, a span of length 6 shows 3.
            TextBoxDistanciaX1.Text = (viga.LongitudDeClaro(ComboBoxClaros.SelectedIndex) / 2 * Unidades.ConversionDeMetros).ToString("0.##");
		}

        void ButtonAceptar_Click(object sender, RoutedEventArgs e)
        {
            double p, distanciaX1;
            int claro = ComboBoxClaros.SelectedIndex;

            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(TextBoxP,
                FindResource("IntroduzcaValorNumerico").ToString(),
                FindResource("WinVigas").ToString(), out p))
            {
                return;
            }

            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(TextBoxDistanciaX1,
                FindResource("IntroduzcaValorNumerico").ToString(),
                FindResource("WinVigas").ToString(), out distanciaX1))
            {
                return;
            }

            // Only zero is rejected; negative values of P are accepted.
            if (p != 0)
            {
                if (cargaConcentrada != null)
                {
                    // The old load is removed only after both values parse and P is nonzero, so a
                    // failed edit keeps the original load.
                    viga.EliminarCarga(cargaConcentrada);
                }

                // Converts back to stored units by dividing by the same factors used for display.
                p /= Unidades.ConversionDeKilogramos;
                distanciaX1 /= Unidades.ConversionDeMetros;
                viga.AgregaCargaConcentrada(condicionDeCarga, claro, p, distanciaX1);
                DialogResult = true;
                Close();
            }
            else
            {
                // The dialog stays open so P can be corrected.
                MessageBox.Show(FindResource("IntroduzcaElValorDeP").ToString(),
                    FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
    }
}
