using System;
using System.Windows;
using System.Windows.Controls;

using VigasDeConcreto.Biblioteca;

namespace VigasDeConcretoWPF
{
    /// <summary>
    /// Interaction logic for VentanaDeVarillaDeRefuerzo.xaml
    /// </summary>
    public partial class VentanaDeVarillaDeRefuerzo : Window
    {
        private CalibreDeVarilla calibreDeVarilla;

        // indica si se esta dando de alta una nueva varilla o si se esta editando una existente
        private bool nuevo;

        // La varilla capturada; al editar, el catálogo la pone en lugar de la original, en el orden de su área.
        public CalibreDeVarilla CalibreDeVarilla { get { return calibreDeVarilla; } }

        /// <summary>
        /// This constructor is for a new bar; the other one edits the given object in place and
        /// leaves nuevo false.
        /// </summary>
        public VentanaDeVarillaDeRefuerzo()
        {
            InitializeComponent();
            calibreDeVarilla = new CalibreDeVarilla();
            nuevo = true;
        }

        public VentanaDeVarillaDeRefuerzo(CalibreDeVarilla calibreDeVarilla)
        {
            InitializeComponent();

            this.calibreDeVarilla = calibreDeVarilla;
            this.TextBoxCalibre.Text = calibreDeVarilla.Calibre;
            // Stored values are in centimetres and square centimetres and are shown multiplied by
            // the unit factor with three decimals; Aceptar divides by the same factor, so the
            // stored value round-trips.
            this.TextBoxDiametroNominal.Text = (calibreDeVarilla.DiametroNominal * Unidades.ConversionDeCentimetros).ToString("0.000");
            this.TextBoxAreaNominal.Text = (calibreDeVarilla.AreaNominal * Unidades.ConversionDeCentimetrosCuadrados).ToString("0.000");
        }

        private void ButtonAceptar_Click(object sender, RoutedEventArgs e)
        {
            double diametroNominal;
            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(this.TextBoxDiametroNominal,
                this.FindResource("IntroduzcaValorNumerico").ToString(),
                this.FindResource("WinVigas").ToString(), out diametroNominal))
            {
                return;
            }
            // Zero or negative sizes are refused and the dialog stays open.
            if (diametroNominal <= 0)
            {
                return;
            }

            double areaNominal;
            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(this.TextBoxAreaNominal,
                this.FindResource("IntroduzcaValorNumerico").ToString(),
                this.FindResource("WinVigas").ToString(), out areaNominal))
            {
                return;
            }
            if (areaNominal <= 0)
            {
                return;
            }

            // guardamos la informacion de la nueva varilla
            calibreDeVarilla.Calibre = this.TextBoxCalibre.Text.Trim();
            calibreDeVarilla.DiametroNominal = diametroNominal / Unidades.ConversionDeCentimetros;
            calibreDeVarilla.AreaNominal = areaNominal / Unidades.ConversionDeCentimetrosCuadrados;

            // The position is looked up by area so the catalog stays ordered by area; a negative
            // result means the bar goes at the end.
            int posicionParaInsertarEnLista = clsCalibresDeVarillas.EncuentraPosicionEnLista(calibreDeVarilla.AreaNominal);

            if (nuevo)
            {
                // se inserta O se agrega al final en la lista de varillas
                if (posicionParaInsertarEnLista >= 0)
                {
                    clsCalibresDeVarillas.CalibresDeVarillas.Insert(posicionParaInsertarEnLista, calibreDeVarilla);
                }
                else
                {
                    clsCalibresDeVarillas.CalibresDeVarillas.Add(calibreDeVarilla);
                }
                // Only a new bar is inserted; an edited bar is a copy of the struct, which the
                // catalogue window puts back in the place its area gives.
                clsCalibresDeVarillas.FueModificada = true; 
            }

            this.DialogResult = true;
            this.Close();
        }
    }
}
