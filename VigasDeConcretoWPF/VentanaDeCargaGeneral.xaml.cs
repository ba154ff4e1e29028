/*
 * Shows a dialog to add a general load to one span of a beam, or to edit one that already exists.
 * The first constructor edits a given clsCargaGeneral and reuses its load condition; the second
 * creates a new load for the condition passed in. Values are shown in display units by multiplying
 * stored values by the Unidades factors, and they are divided back before the load is stored. On
 * accept, an edited load is removed and then added again with the new values, so editing replaces
 * the load rather than changing it in place.
 */
using System.Windows;
using System.Windows.Controls;
using VigasDeConcreto.Biblioteca;

namespace VigasDeConcretoWPF
{
    public partial class VentanaDeCargaGeneral : Window
    {
        private clsTrabe viga;
        private clsCargaGeneral cargaGeneral;
        private int condicionDeCarga;

        public VentanaDeCargaGeneral(clsTrabe viga, clsCargaGeneral cargaGeneral)
        {
            InitializeComponent();
            this.viga = viga;
            this.cargaGeneral = cargaGeneral;
            // When editing, the load condition comes from the existing load, so the edited load
            // stays under the same condition.
            this.condicionDeCarga = this.cargaGeneral.CondicionDeCarga;
        }

        public VentanaDeCargaGeneral(clsTrabe viga, int condicionDeCarga)
        {
            InitializeComponent();
            this.viga = viga;
            this.cargaGeneral = null;
            this.condicionDeCarga = condicionDeCarga;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Spans are listed from 1 upward, while SelectedIndex stays zero-based, matching
            // indexes into viga.Claros.
            for (int i = 0; i < viga.NumeroDeClaros; i++)
                ComboBoxClaros.Items.Add(i + 1);
            if (cargaGeneral != null)
            {
                // Setting SelectedIndex fires ComboBoxClaros_SelectionChanged, which resets the
                // distance boxes; the stored values are written after it so they are not
                // overwritten.
                ComboBoxClaros.SelectedIndex = cargaGeneral.Claro;
                // Stored values are shown in display units, rounded to at most two decimals:
                // "0.##" turns 4.567 into "4.57" and 3.0 into "3".
                TextBoxW1.Text = (cargaGeneral.W1 * Unidades.ConversionDeKilogramosSobreMetro).ToString("0.##");
                TextBoxDistanciaX1.Text = (cargaGeneral.X1 * Unidades.ConversionDeMetros).ToString("0.##");
                TextBoxDistanciaX2.Text = (cargaGeneral.X2 * Unidades.ConversionDeMetros).ToString("0.##");
                TextBoxDistanciaX3.Text = (cargaGeneral.X3 * Unidades.ConversionDeMetros).ToString("0.##");
                TextBoxDistanciaX4.Text = (cargaGeneral.X4 * Unidades.ConversionDeMetros).ToString("0.##");

            }
            else
            {
                ComboBoxClaros.SelectedIndex = 0;
            }
        }

        private void ComboBoxClaros_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Choosing a span resets X1 and X3 to 0 and X2 and X4 to that span's length, so the
            // defaults cover the whole span; for a span of 6 in display units, the boxes read 0,
            // 6, 0, 6.
            TextBoxDistanciaX1.Text = (0).ToString("0.##");
            TextBoxDistanciaX2.Text = (viga.Claros[ComboBoxClaros.SelectedIndex].Longitud * Unidades.ConversionDeMetros).ToString("0.##");
            TextBoxDistanciaX3.Text = (0).ToString("0.##");
            TextBoxDistanciaX4.Text = (viga.Claros[ComboBoxClaros.SelectedIndex].Longitud * Unidades.ConversionDeMetros).ToString("0.##");
        }

        private void ButtonAceptar_Click(object sender, RoutedEventArgs e)
        {
            // The zero-based combo index is passed on directly as the span number.
            int numeroDeClaro = ComboBoxClaros.SelectedIndex;
            double w1;
            // Boxes are checked in order and the handler returns at the first one that is not
            // numeric, leaving the dialog open with nothing changed.
            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(TextBoxW1, FindResource("IntroduzcaValorNumerico").ToString(), FindResource("WinVigas").ToString(), out w1))
            {
                return;
            }
            double distanciaX1;
            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(TextBoxDistanciaX1, FindResource("IntroduzcaValorNumerico").ToString(), FindResource("WinVigas").ToString(), out distanciaX1))
            {
                return;
            }
            double distanciaX2;
            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(TextBoxDistanciaX2, FindResource("IntroduzcaValorNumerico").ToString(), FindResource("WinVigas").ToString(), out distanciaX2))
            {
                return;
            }
            double distanciaX3;
            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(TextBoxDistanciaX3, FindResource("IntroduzcaValorNumerico").ToString(), FindResource("WinVigas").ToString(), out distanciaX3))
            {
                return;
            }
            double distanciaX4;
            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(TextBoxDistanciaX4, FindResource("IntroduzcaValorNumerico").ToString(), FindResource("WinVigas").ToString(), out distanciaX4))
            {
                return;
            }
            // A zero intensity adds nothing; a message asks for a value of w and the dialog stays
            // open.
            if (w1 != 0)
            {
                if (cargaGeneral != null)
                {
                    // The old load is removed before the new one is added, so an edited load is
                    // replaced, not duplicated.
                    viga.EliminarCarga(cargaGeneral);
                }
                // Dividing by the factors turns display units back into stored units; with a
                // factor of 2, a typed 6 would be stored as 3.
                w1 /= Unidades.ConversionDeKilogramosSobreMetro;
                distanciaX1 /= Unidades.ConversionDeMetros;
                distanciaX2 /= Unidades.ConversionDeMetros;
                distanciaX3 /= Unidades.ConversionDeMetros;
                distanciaX4 /= Unidades.ConversionDeMetros;
                viga.AgregaCargaGeneral(condicionDeCarga, numeroDeClaro, w1, distanciaX1, distanciaX2, distanciaX3, distanciaX4);
                // DialogResult = true tells the caller that a load was added.
                DialogResult = true;
                Close();
            }
            else
                MessageBox.Show(FindResource("IntroduzcaElValorDeW").ToString(), FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Information);

        }
    }
}
