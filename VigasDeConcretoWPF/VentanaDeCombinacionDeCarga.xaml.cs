/*
 * Edits a beam's load combination as a list of factors, each tied to a load condition. Each
 * constructor builds a fresh clsCombinacionDeCarga, from the given one when editing or empty when
 * adding, and all additions and removals go to that object. The beam is changed only in
 * ButtonAceptar_Click, which removes the existing combination if there is one and adds the new
 * one; Cancelar leaves the beam untouched.
 */
using System.Windows;
using System.Windows.Controls;

namespace VigasDeConcretoWPF
{
    /// <summary>
    /// Lógica de interacción para VentanaDeCombinacionDeCarga.xaml
    /// </summary>
    public partial class VentanaDeCombinacionDeCarga : Window
    {
        private VigasDeConcreto.Biblioteca.clsTrabe viga = null;
        private VigasDeConcreto.Biblioteca.clsCombinacionDeCarga combinacionDeCargaExistente = null;
        private VigasDeConcreto.Biblioteca.clsCombinacionDeCarga combinacionDeCargaNueva = null;

        #region Constructores de la clase

        /// <summary>
        /// Editing: the combination passed in is kept so it can be removed on Aceptar, and a new
        /// one is built from it to receive the edits.
        /// </summary>
        public VentanaDeCombinacionDeCarga(VigasDeConcreto.Biblioteca.clsTrabe viga, VigasDeConcreto.Biblioteca.clsCombinacionDeCarga combinacionDeCarga)
        {
            this.InitializeComponent();

            this.viga = viga;
            this.combinacionDeCargaExistente = combinacionDeCarga;
            this.combinacionDeCargaNueva = new VigasDeConcreto.Biblioteca.clsCombinacionDeCarga(combinacionDeCarga);
        }
        /// <summary>
        /// Adding: with no existing combination, nothing is removed on Aceptar.
        /// </summary>
        public VentanaDeCombinacionDeCarga(VigasDeConcreto.Biblioteca.clsTrabe viga)
        {
            this.InitializeComponent();

            this.viga = viga;
            this.combinacionDeCargaExistente = null;
            this.combinacionDeCargaNueva = new VigasDeConcreto.Biblioteca.clsCombinacionDeCarga();
        }

        #endregion

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.ComboBoxCondicionDeCarga.Items.Clear();
            // Item i shows as condition i+1, so the combo index is the zero-based load condition
            // that ButtonAgregar_Click stores.
            for (int i = 0; i < this.viga.NumeroDeCondicionesDeCarga; i++)
            {
                this.ComboBoxCondicionDeCarga.Items.Add(string.Format("{0} {1}", this.FindResource("Condicion"), i + 1));
            }
            this.ComboBoxCondicionDeCarga.SelectedIndex = 0;

            this.MuestraFactoresDeCarga();
        }

        #region Métodos de la clase

        private void MuestraFactoresDeCarga()
        {
            this.listViewFactoresDeCargas.ItemsSource = this.combinacionDeCargaNueva.FactoresDeCarga;
            // Reassigning the same list to ItemsSource raises no change, so Refresh makes the view
            // re-read it after factors are added or removed.
            this.listViewFactoresDeCargas.Items.Refresh();
        }
        #endregion

        #region Eventos de los controles

        private void ButtonAgregar_Click(object sender, RoutedEventArgs e)
        {
            double factorDeCarga = 0;

            VigasDeConcreto.Biblioteca.clsFactorDeCarga nuevoFactorDeCarga = new VigasDeConcreto.Biblioteca.clsFactorDeCarga();
            // The condition is read before the factor is validated; if validation fails the method
            // returns, nothing is added and the box keeps its text.
            nuevoFactorDeCarga.CondicionDeCarga = this.ComboBoxCondicionDeCarga.SelectedIndex;

            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(this.TextBoxFactorDeCarga, this.FindResource("IntroduzcaValorNumerico").ToString(), this.FindResource("WinVigas").ToString(), out factorDeCarga))
                return;
            nuevoFactorDeCarga.Factor = factorDeCarga;

            this.combinacionDeCargaNueva.AgregarFactorDeCarga(nuevoFactorDeCarga);
            this.MuestraFactoresDeCarga();
            // Cleared only after a successful add, ready for the next factor.
            this.TextBoxFactorDeCarga.Text = string.Empty;
        }

        private void ButtonAceptar_Click(object sender, RoutedEventArgs e)
        {
            if (this.combinacionDeCargaExistente != null)
            {
                // The old combination is taken out before the new one is added, replacing it
                // rather than editing it in place.
                viga.EliminarCombinacionDeCarga(this.combinacionDeCargaExistente);
            }
            viga.AgregarCombinacionDeCarga(this.combinacionDeCargaNueva);

            this.DialogResult = true;
            this.Close();
        }
        private void ButtonCancelar_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void ButtonRemoverFactorDeCarga_Click(object sender, RoutedEventArgs e)
        {
            if (this.listViewFactoresDeCargas.SelectedIndex > -1)
            {
                if (MessageBox.Show(this.FindResource("SeguroDeRemoverFactorDeCondicionDeCarga").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // The list view shows the factor list directly, so its selected index is the
                    // position passed to EliminarFactorDeCarga.
                    this.combinacionDeCargaNueva.EliminarFactorDeCarga(this.listViewFactoresDeCargas.SelectedIndex);
                    this.MuestraFactoresDeCarga();
                }
            }
            else
            {
                MessageBox.Show(this.FindResource("SeleccioneFactorDeCondicionDeCargaARemover").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
        #endregion
    }
}
