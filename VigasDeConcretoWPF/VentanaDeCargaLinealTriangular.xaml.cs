/*
 * Dialog that creates or edits a triangular linear load on one span, defined by an intensity W and
 * a distance X1 along the span. When an existing load is passed in, its values fill the boxes on
 * load. That load is removed from the beam only after both inputs validate, just before the
 * replacement is added under the same load condition. W is divided by
 * ConversionDeKilogramosSobreMetro and X1 by ConversionDeMetros before storage. Changing the
 * selected span resets X1 to half of that span's length.
 */
using System.Windows;
using System.Windows.Controls;
using Biblioteca = VigasDeConcreto.Biblioteca;





namespace VigasDeConcretoWPF
{
    public partial class VentanaDeCargaLinealTriangular : Window
    {
        #region Campos
        private Biblioteca.clsTrabe viga;
        private Biblioteca.clsCargaLinealTriang cargaLinealTriang;
        private int condicionDeCarga;
        #endregion

        #region Constructor
        public VentanaDeCargaLinealTriangular(Biblioteca.clsTrabe viga, Biblioteca.clsCargaLinealTriang cargaLinealTriang)
        {
            InitializeComponent();
            this.viga = viga;
            this.cargaLinealTriang = cargaLinealTriang;
            this.condicionDeCarga = this.cargaLinealTriang.CondicionDeCarga;
        }

        public VentanaDeCargaLinealTriangular(Biblioteca.clsTrabe viga, int condicionDeCarga)
        {
            InitializeComponent();
            this.viga = viga;
            this.cargaLinealTriang = null;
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

            if (this.cargaLinealTriang != null)
            {
                // The span is selected before the text boxes are filled. The selection handler
                // writes the half-span default into X1, and the stored X1 written afterwards
                // replaces it; doing these steps the other way round would lose the edited
                // distance.
                this.ComboBoxClaros.SelectedIndex = this.cargaLinealTriang.Claro;
                this.TextBoxW.Text = (this.cargaLinealTriang.W1 * VigasDeConcreto.Biblioteca.Unidades.ConversionDeKilogramosSobreMetro).ToString("0.##");
                this.TextBoxX1.Text = (this.cargaLinealTriang.X1 * VigasDeConcreto.Biblioteca.Unidades.ConversionDeMetros).ToString("0.##");
            }
            else
            {
                this.ComboBoxClaros.SelectedIndex = 0;
            }
        }

        private void ButtonAceptar_Click(object sender, RoutedEventArgs e)
        {
            double w, x1;

            // Items are 1-based labels, so this index is already the zero-based span index.
            int claro = this.ComboBoxClaros.SelectedIndex;

            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(this.TextBoxW, this.FindResource("IntroduzcaValorNumerico").ToString(), this.FindResource("WinVigas").ToString(), out w))
            {
                return;
            }

            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(this.TextBoxX1, this.FindResource("IntroduzcaValorNumerico").ToString(), this.FindResource("WinVigas").ToString(), out x1))
            {
                return;
            }

            // Only W must be nonzero; an X1 of zero is accepted as typed.
            if (w == 0)
            {
                MessageBox.Show(this.FindResource("IntroduzcaElValorDeW").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            if (this.cargaLinealTriang != null)
            {
                // This runs only after both values pass validation, so a rejected entry keeps the
                // original load on the beam.
                this.viga.EliminarCarga(this.cargaLinealTriang);
            }

            w /= VigasDeConcreto.Biblioteca.Unidades.ConversionDeKilogramosSobreMetro;
            x1 /= VigasDeConcreto.Biblioteca.Unidades.ConversionDeMetros;

            this.viga.AgregaCargaLinealTriangular(this.condicionDeCarga, claro, w, x1);

            this.DialogResult = true;
            Close();
        }

        private void ComboBoxClaros_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The default X1 is half of the span length reported by the beam, shown in display
            // units. For example, a span stored as 6 gives 3 before the conversion factor is
            // applied. This overwrites any typed X1 each time the span changes.
            this.TextBoxX1.Text = (this.viga.LongitudDeClaro(this.ComboBoxClaros.SelectedIndex) / 2d * VigasDeConcreto.Biblioteca.Unidades.ConversionDeMetros).ToString("0.##");
        }
        #endregion
    }
}
