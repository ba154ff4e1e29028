/*
 * Window that edits one concrete beam. It shows and changes the beam's spans, supports, load
 * conditions and their loads, load combinations, material properties and reinforcement choices,
 * and draws the beam on a canvas. The constructor connects the beam's drawing callbacks to the
 * canvas before the first redraw. Every edit either writes straight into the shared beam object or
 * opens a modal dialog on it. After a dialog returns true, the affected lists are reloaded and the
 * drawing is cleared and redrawn.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VigasDeConcreto.Biblioteca;


namespace VigasDeConcretoWPF
{
    public partial class DatosDeLaViga : Window
    {
        /// <summary>
        /// The beam being edited. It is the same object passed to every dialog this window opens,
        /// so any change a dialog makes is already in it when the dialog closes.
        /// </summary>
        VigasDeConcreto.Biblioteca.clsTrabe viga;
        /// <summary>
        /// One tooltip reused for every mouse move over the canvas, instead of creating a new one
        /// on each event.
        /// </summary>
        ToolTip toolTip = new ToolTip();

        public DatosDeLaViga(VigasDeConcreto.Biblioteca.clsTrabe viga)
        {
            // The delegates must be assigned before RefrescarVistaDeLaViga runs, because drawing
            // the beam goes back through graficaLinea and graficaArco to put shapes on
            // CanvasVistaDeLaViga.
            InitializeComponent();
            this.viga = viga;
            this.Title = ControladorDeVigaDeConcreto.TituloDeVentana(viga.Nombre, this.FindResource("DatosDeLaViga").ToString());
            this.viga.RealizaAnalisis = false;
            this.viga.graficaLinea = new VigasDeConcreto.Biblioteca.clsTrabe.GraficaLineaDelegate(GraficaLinea);
            this.viga.graficaArco = new VigasDeConcreto.Biblioteca.clsTrabe.GraficaArcoDelegate(GraficaArco);
            // The list views are bound to the beam's own collections, so a row index is also the
            // index into viga.Claros or viga.Apoyos. Items.Refresh is used later because changes
            // made by dialogs are not pushed to these views automatically.
            listViewClaros.ItemsSource = viga.Claros;
            listViewApoyos.ItemsSource = viga.Apoyos;
            MostrarCondicionesDeCarga();
            MostrarCombinacionesDeCarga();
            MostrarPropiedadesDeMateriales();
            PoblarComboBoxCalibresDeEstribos();
            PoblarComboBoxNumeroDeBastones();
            RefrescarVistaDeLaViga();
            // The section user control gets the same beam and a callback, so a section change made
            // there reloads the span list here.
            DimensionesDeSeccionDeLaViga.viga = viga;
            DimensionesDeSeccionDeLaViga.dimensionesDeSeccionModificada = new Controls.UserControlDimensionesDeSeccionDeLaViga.DimensionesDeSeccionModificadaDelegate(DimensionesDeSeccionFueronModificadas);
        }

        /// <summary>
        /// Callback the beam uses to draw a line. It forwards the coordinates, thickness and colour
        /// to Graficas and always targets this window's canvas.
        /// </summary>
        private void GraficaLinea(double x1, double y1, double longitudX, double longitudY, double grosorDeLaLinea, VigasDeConcreto.Biblioteca.Enumeraciones.ColoresParaGraficar color, VigasDeConcreto.Biblioteca.Enumeraciones.TipoDeDiagrama tipoDeDiagrama)
        {
            Graficas.GraficaLinea(x1, y1, longitudX, longitudY, grosorDeLaLinea, color, CanvasVistaDeLaViga);
        }

        /// <summary>
        /// Callback the beam uses to draw an arc. The radius, direction flag and colour are passed
        /// to Graficas unchanged, with this window's canvas as the target.
        /// </summary>
        private void GraficaArco(double x1, double y1, double radio, bool positivo, VigasDeConcreto.Biblioteca.Enumeraciones.ColoresParaGraficar color)
        {
            Graficas.GraficaArco(x1, y1, radio, positivo, color, CanvasVistaDeLaViga);
        }

        private void ButtonAgregarClaro_Click(object sender, RoutedEventArgs e)
        {
            // With no spans yet, a span can always be added. Once one exists, more spans are
            // allowed only when Registro.PermisoParaEjecutar is true; otherwise the
            // "SistemaNoRegistrado" message is shown.
            if (viga.NumeroDeClaros < 1 || Registro.PermisoParaEjecutar)
            {
                // Opens the span dialog on a new, empty clsClaro. The spans, supports and drawing
                // are refreshed only when the dialog returns true.
                VentanaDeClaro ventanaDeClaro = new VentanaDeClaro(viga, new VigasDeConcreto.Biblioteca.clsClaro());
                ventanaDeClaro.Owner = this;
                if (ventanaDeClaro.ShowDialog() == true)
                    RefrescarClarosYApoyos();
            }
            else
                MessageBox.Show(this.FindResource("SistemaNoRegistrado").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        private void BotonRemoverClaro_Click(object sender, RoutedEventArgs e)
        {
            // The selected row index is passed straight to RemoverClaro, because the list view is
            // bound directly to viga.Claros.
            if (listViewClaros.SelectedIndex >= 0)
            {
                if (MessageBox.Show(this.FindResource("SeguroDeRemoverClaro").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    viga.RemoverClaro(listViewClaros.SelectedIndex);
                    RefrescarClarosYApoyos();
                }
            }
            else
                MessageBox.Show(this.FindResource("SeleccioneElClaroARemover").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        private void BotonAgregarCondicionDeCarga_Click(object sender, RoutedEventArgs e)
        {
            // Load conditions belong to spans, so one can be added only when the beam has at least
            // one span.
            if (viga.NumeroDeClaros > 0)
            {
                viga.AgregarCondicionDeCarga();
                // Rebuilding the list selects its last entry, so the condition just added becomes
                // the current one and its load list is shown.
                MostrarCondicionesDeCarga();
            }
            else
                MessageBox.Show(this.FindResource("AgregueLosClaros").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Rebuilds the condition labels from the count alone, numbered from 1 (index 0 shows as
        /// "Condicion 1" with the resource text). Setting SelectedIndex to Count - 1 selects the
        /// newest entry, or -1 when there are none.
        /// </summary>
        private void MostrarCondicionesDeCarga()
        {
            ListaDeCondicionesDeCarga.Items.Clear();
            for (int i = 0; i < viga.NumeroDeCondicionesDeCarga; i++)
            {
                string descripcion = String.Format("{0} {1}", this.FindResource("Condicion"), i + 1);
                ListaDeCondicionesDeCarga.Items.Add(descripcion);
            }
            ListaDeCondicionesDeCarga.SelectedIndex = ListaDeCondicionesDeCarga.Items.Count - 1;
        }

        /// <summary>
        /// Like the condition list, labels come only from the count and are numbered from 1. After
        /// a rebuild the first combination is selected, which refreshes the factor list through
        /// SelectionChanged.
        /// </summary>
        private void MostrarCombinacionesDeCarga()
        {
            ListBoxCombinacionesDeCarga.Items.Clear();
            for (int i = 0; i < viga.NumeroDeCombinacionesDeCarga; i++)
            {
                string descripcion = String.Format("{0} {1}", this.FindResource("Combinacion"), i + 1);
                ListBoxCombinacionesDeCarga.Items.Add(descripcion);
            }
            ListBoxCombinacionesDeCarga.SelectedIndex = 0;
        }

        /// <summary>
        /// The beam stores values in kg/cm² and kg/m³. Each is multiplied by its conversion
        /// constant for display and shown with no decimals. For example, a stored 210.456 with a
        /// factor of 1 shows as "210"; after the box is edited it uses "0.##" and shows "210.46".
        /// </summary>
        private void MostrarPropiedadesDeMateriales()
        {
            TextBoxE.Text = (viga.ModuloDeElasticidadKgCm2 * VigasDeConcreto.Biblioteca.Unidades.ConversionDeKilogramosSobreCentimetroCuadrado).ToString("0");
            TextBoxFc.Text = (viga.fc * VigasDeConcreto.Biblioteca.Unidades.ConversionDeKilogramosSobreCentimetroCuadrado).ToString("0");
            TextBoxFy.Text = (viga.fy * VigasDeConcreto.Biblioteca.Unidades.ConversionDeKilogramosSobreCentimetroCuadrado).ToString("0");
            TextBoxWc.Text = (viga.WcKgM3 * VigasDeConcreto.Biblioteca.Unidades.ConversionDeKilogramosSobreMetroCubico).ToString("0");
        }

        private void BotonAgregarCargaConcentrada_Click(object sender, RoutedEventArgs e)
        {
            // Each "add load" button needs a selected condition; the dialog gets its index so the
            // new load goes into that condition.
            if (ListaDeCondicionesDeCarga.SelectedIndex >= 0)
            {
                VentanaDeCargaConcentrada ventanaDeCargaConcentrada = new VentanaDeCargaConcentrada(viga, ListaDeCondicionesDeCarga.SelectedIndex);
                ventanaDeCargaConcentrada.Owner = this;
                if (ventanaDeCargaConcentrada.ShowDialog() == true)
                {
                    // The drawing is redrawn and the load list reloaded, so the new load appears
                    // in both.
                    RefrescarVistaDeLaViga();
                    MuestraCargasDeCondicionSeleccionada();
                }
            }
            else
                MessageBox.Show(this.FindResource("AgregueCondicionDeCarga").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
        
        private void BotonCerrar_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Changing the selected condition reloads the combined load list for that condition.
        /// </summary>
        private void ListaDeCondicionesDeCarga_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            MuestraCargasDeCondicionSeleccionada();
        }

        /// <summary>
        /// Lists every load of the selected condition in one box. The beam-level condition comes
        /// first, followed by the condition with the same index in each span, in span order.
        /// Because of this, a row index in ListBoxCargas does not map back to any single
        /// collection.
        /// </summary>
        private void MuestraCargasDeCondicionSeleccionada()
        {
            ListBoxCargas.Items.Clear();
            clsCondicionDeCarga condicionDeCarga = viga.ObtieneCondicionDeCarga(ListaDeCondicionesDeCarga.SelectedIndex);
            MuestraCargasEnListBoxCargas(condicionDeCarga);
            foreach (clsClaro claro in viga.Claros)
            {
                condicionDeCarga = claro.ObtieneCondicionDeCarga(ListaDeCondicionesDeCarga.SelectedIndex);
                MuestraCargasEnListBoxCargas(condicionDeCarga);
            }
        }

        private void MuestraCargasEnListBoxCargas(clsCondicionDeCarga condicionDeCarga)
        {
            // Skips a null condition, so a beam or span that returns no condition for the index
            // adds nothing.
            if (condicionDeCarga != null)
            {
                foreach (clsCarga carga in condicionDeCarga.Cargas)
                    ListBoxCargas.Items.Add(carga);
            }
        }

        private void ListBoxCargas_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The selected item is cast to clsCarga, which gives null when nothing is selected.
            // Since "is" is false for null, no branch matches, result stays false and nothing is
            // redrawn.
            clsCarga carga = (clsCarga)ListBoxCargas.SelectedItem;
            bool? result = false;
            // The type tests run in this order and only the first match opens a dialog. Each
            // dialog gets the existing load object to edit in place.
            if (carga is clsCargaConcentrada)
            {
                VentanaDeCargaConcentrada ventanaDeCargaConcentrada = new VentanaDeCargaConcentrada(viga, (clsCargaConcentrada)carga);
                ventanaDeCargaConcentrada.Owner = this;
                result = ventanaDeCargaConcentrada.ShowDialog();
            }
            else if (carga is clsMomentoConcentrado)
            {
                VentanaDeMomentoConcentrado ventanaDeMomentoConcentrado = new VentanaDeMomentoConcentrado(viga, (clsMomentoConcentrado)carga);
                ventanaDeMomentoConcentrado.Owner = this;
                result = ventanaDeMomentoConcentrado.ShowDialog();
            }
            else if (carga is clsCargaUniforme && !(carga is VigasDeConcreto.Biblioteca.clsCargaPesoPropio))
            {
                VentanaDeCargaUniforme ventanaDeCargaUniforme = new VentanaDeCargaUniforme(viga, (clsCargaUniforme)carga);
                ventanaDeCargaUniforme.Owner = this;
                result = ventanaDeCargaUniforme.ShowDialog();
            }
            else if (carga is clsCargaLinealTrap)
            {
                VentanaDeCargaLinealTrapezoidal ventanaDeCargaLinealTrapezoidal = new VentanaDeCargaLinealTrapezoidal(viga, (clsCargaLinealTrap)carga);
                ventanaDeCargaLinealTrapezoidal.Owner = this;
                result = ventanaDeCargaLinealTrapezoidal.ShowDialog();
            }
            else if (carga is clsCargaLinealTriang)
            {
                VentanaDeCargaLinealTriangular ventanaDeCargaLinealTriangular = new VentanaDeCargaLinealTriangular(viga, (clsCargaLinealTriang)carga);
                ventanaDeCargaLinealTriangular.Owner = this;
                result = ventanaDeCargaLinealTriangular.ShowDialog();
            }
            else if (carga is clsCargaTrapezoidal)
            {
                VentanaDeCargaTrapezoidal ventanaDeCargaTrapezoidal = new VentanaDeCargaTrapezoidal(viga, (clsCargaTrapezoidal)carga);
                ventanaDeCargaTrapezoidal.Owner = this;
                result = ventanaDeCargaTrapezoidal.ShowDialog();
            }
            else if (carga is clsCargaGeneral)
            {
                VentanaDeCargaGeneral ventanaDeCargaGeneral = new VentanaDeCargaGeneral(viga, (clsCargaGeneral)carga);
                ventanaDeCargaGeneral.Owner = this;
                result = ventanaDeCargaGeneral.ShowDialog();
            }
            // Only a dialog closed with true causes a redraw and a reload of the loads.
            if (result == true)
            {
                RefrescarVistaDeLaViga();
                MuestraCargasDeCondicionSeleccionada();
            }
        }

        private void BotonAgregarMomentoConcentrado_Click(object sender, RoutedEventArgs e)
        {
            if (ListaDeCondicionesDeCarga.SelectedIndex >= 0)
            {
                VentanaDeMomentoConcentrado ventanaDeMomentoConcentrado = new VentanaDeMomentoConcentrado(viga, ListaDeCondicionesDeCarga.SelectedIndex);
                ventanaDeMomentoConcentrado.Owner = this;
                if (ventanaDeMomentoConcentrado.ShowDialog() == true)
                {
                    RefrescarVistaDeLaViga();
                    MuestraCargasDeCondicionSeleccionada();
                }
            }
            else
                MessageBox.Show(this.FindResource("AgregueCondicionDeCarga").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        private void BotonAgregarCargaUniforme_Click(object sender, RoutedEventArgs e)
        {
            if (ListaDeCondicionesDeCarga.SelectedIndex >= 0)
            {
                VentanaDeCargaUniforme ventanaDeCargaUniforme = new VentanaDeCargaUniforme(viga, ListaDeCondicionesDeCarga.SelectedIndex);
                ventanaDeCargaUniforme.Owner = this;
                if (ventanaDeCargaUniforme.ShowDialog() == true)
                {
                    RefrescarVistaDeLaViga();
                    MuestraCargasDeCondicionSeleccionada();
                }
            }
            else
                MessageBox.Show(this.FindResource("AgregueCondicionDeCarga").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        private void ListBoxCombinacionesDeCarga_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // On an empty list the factor view is unbound; otherwise it is bound to the factors of
            // the combination at the selected index.
            if (ListBoxCombinacionesDeCarga.Items.Count > 0)
            {
                clsCombinacionDeCarga combinacionDeCarga = viga.ObtieneCombinacionDeCarga(ListBoxCombinacionesDeCarga.SelectedIndex);
                listViewFactoresDeCargas.ItemsSource = combinacionDeCarga.FactoresDeCarga;
            }
            else
                listViewFactoresDeCargas.ItemsSource = null;
        }

        private void ButtonAgregarCombinacion_Click(object sender, RoutedEventArgs e)
        {
            // A combination can only be created after at least one load condition exists.
            if (viga.NumeroDeCondicionesDeCarga > 0)
            {
                VentanaDeCombinacionDeCarga ventanaDeCombinacionDeCarga = new VentanaDeCombinacionDeCarga(viga);
                ventanaDeCombinacionDeCarga.Owner = this;
                if (ventanaDeCombinacionDeCarga.ShowDialog() == true)
                {
                    RefrescarVistaDeLaViga();
                    MostrarCombinacionesDeCarga();
                }
            }
            else
                MessageBox.Show(this.FindResource("NoExistenCondicionDeCargaParaCombinar").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        private void ListBoxCombinacionesDeCarga_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Opens the combination dialog on the existing combination. On OK, both the drawing
            // and the combination list are rebuilt.
            if (ListBoxCombinacionesDeCarga.SelectedIndex > -1)
            {
                clsCombinacionDeCarga combinacionDeCarga = viga.ObtieneCombinacionDeCarga(ListBoxCombinacionesDeCarga.SelectedIndex);
                VentanaDeCombinacionDeCarga ventanaDeCombinacionDeCarga = new VentanaDeCombinacionDeCarga(viga, combinacionDeCarga);
                ventanaDeCombinacionDeCarga.Owner = this;
                if (ventanaDeCombinacionDeCarga.ShowDialog() == true)
                {
                    RefrescarVistaDeLaViga();
                    MostrarCombinacionesDeCarga();
                }
            }
        }

        /// <summary>
        /// Reads the modulus of elasticity on focus loss. The value typed in display units is
        /// divided by the conversion constant to get kg/cm². With a factor f, typing 250 stores
        /// 250/f, and the box then shows (250/f)·f.
        /// </summary>
        private void TextBoxE_LostFocus(object sender, RoutedEventArgs e)
        {
            double valor;
            if (Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(TextBoxE, this.FindResource("IntroduzcaValorNumerico").ToString(), this.FindResource("WinVigas").ToString(), out valor))
            {
                valor /= VigasDeConcreto.Biblioteca.Unidades.ConversionDeKilogramosSobreCentimetroCuadrado;
                // Differences of 0.001 or less in stored units count as no change. For example,
                // leaving the box after a rounded display makes no assignment, and a change of
                // 0.0005 is ignored while 0.002 is applied.
                if (Math.Abs(viga.ModuloDeElasticidadKgCm2 - valor) > 0.001)
                {
                    viga.ModuloDeElasticidadKgCm2 = valor;
                    // After assignment the value is read back. Any difference from the requested
                    // value means the beam kept another value, and the "EcEsInvalido" message is
                    // shown.
                    if (viga.ModuloDeElasticidadKgCm2 != valor)
                        MessageBox.Show(this.FindResource("EcEsInvalido").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            // Runs whether or not the input was numeric or accepted, so the box always ends up
            // showing the value the beam actually holds.
            TextBoxE.Text = (viga.ModuloDeElasticidadKgCm2 * VigasDeConcreto.Biblioteca.Unidades.ConversionDeKilogramosSobreCentimetroCuadrado).ToString("0.##");     // Muestra Ec en kg/cm2
        }

        /// <summary>
        /// Handles f'c the same way as the modulus: convert to kg/cm², ignore changes of 0.001 or
        /// less, assign, then compare what was kept.
        /// </summary>
        private void TextBoxFc_LostFocus(object sender, RoutedEventArgs e)
        {
            double valor;
            if (Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(TextBoxFc, this.FindResource("IntroduzcaValorNumerico").ToString(), this.FindResource("WinVigas").ToString(), out valor))
            {
                valor /= VigasDeConcreto.Biblioteca.Unidades.ConversionDeKilogramosSobreCentimetroCuadrado;
                if (Math.Abs(viga.fc - valor) > 0.001)
                {
                    viga.fc = valor;
                    // The modulus box is re-read right after f'c is set, so any change the fc
                    // setter makes to the modulus is shown at once.
                    TextBoxE.Text = (viga.ModuloDeElasticidadKgCm2 * VigasDeConcreto.Biblioteca.Unidades.ConversionDeKilogramosSobreCentimetroCuadrado).ToString("0.##");   // Muestra Ec en kg/cm2

                    if (viga.fc != valor)
                        MessageBox.Show(this.FindResource("FcEsInvalido").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            TextBoxFc.Text = (viga.fc * VigasDeConcreto.Biblioteca.Unidades.ConversionDeKilogramosSobreCentimetroCuadrado).ToString("0.##");     // Muestra Fc en kg/cm2
        }

        /// <summary>
        /// Handles fy the same way: the typed value is converted back to kg/cm², assigned only when
        /// it differs by more than 0.001, and rejected values raise "FyEsInvalido".
        /// </summary>
        private void TextBoxFy_LostFocus(object sender, RoutedEventArgs e)
        {
            double valor;
            if (Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(TextBoxFy, this.FindResource("IntroduzcaValorNumerico").ToString(), this.FindResource("WinVigas").ToString(), out valor))
            {
                valor /= VigasDeConcreto.Biblioteca.Unidades.ConversionDeKilogramosSobreCentimetroCuadrado;
                if (Math.Abs(viga.fy - valor) > 0.001)
                {
                    viga.fy = valor;
                    if (viga.fy != valor)
                        MessageBox.Show(this.FindResource("FyEsInvalido").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            TextBoxFy.Text = (viga.fy * VigasDeConcreto.Biblioteca.Unidades.ConversionDeKilogramosSobreCentimetroCuadrado).ToString("0.##");     //Muestra Fy en kg/cm2
        }

        /// <summary>
        /// The concrete unit weight uses the kg/m³ conversion constant instead of the kg/cm² one.
        /// </summary>
        private void TextBoxWc_LostFocus(object sender, RoutedEventArgs e)
        {
            double valor;
            if (Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(TextBoxWc, this.FindResource("IntroduzcaValorNumerico").ToString(), this.FindResource("WinVigas").ToString(), out valor))
            {
                valor /= VigasDeConcreto.Biblioteca.Unidades.ConversionDeKilogramosSobreMetroCubico;
                if (Math.Abs(viga.WcKgM3 - valor) > 0.001)
                {
                    viga.WcKgM3 = valor;
                    // As with f'c, the modulus box is re-read after the unit weight changes, so it
                    // shows whatever modulus the beam now holds.
                    TextBoxE.Text = (viga.ModuloDeElasticidadKgCm2 * VigasDeConcreto.Biblioteca.Unidades.ConversionDeKilogramosSobreCentimetroCuadrado).ToString("0.##");     // Muestra el módulo de elasticidad en kg/cm2

                    if (viga.WcKgM3 != valor)
                        MessageBox.Show(this.FindResource("WcEsInvalido").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            // Shows the kept unit weight in display units with up to two decimals, whether or not
            // the input was accepted.
            TextBoxWc.Text = (viga.WcKgM3 * VigasDeConcreto.Biblioteca.Unidades.ConversionDeKilogramosSobreMetroCubico).ToString("0.##");     // Muestra Wc en kg/m3
        }

        /// <summary>
        /// The combo box holds only the gauge strings from the library's bar table. Selecting
        /// viga.CalibreDeEstribos raises SelectionChanged, which writes that same string back to
        /// the beam.
        /// </summary>
        private void PoblarComboBoxCalibresDeEstribos()
        {
            foreach(VigasDeConcreto.Biblioteca.CalibreDeVarilla calibreDeVarilla in VigasDeConcreto.Biblioteca.clsCalibresDeVarillas.CalibresDeVarillas)
            {
                ComboBoxCalibresDeEstribos.Items.Add(calibreDeVarilla.Calibre);
            }
            ComboBoxCalibresDeEstribos.SelectedItem = viga.CalibreDeEstribos;
        }

        /// <summary>
        /// Both combo boxes share one source list of counts. Each one selects the beam's current
        /// maximum for its layer.
        /// </summary>
        private void PoblarComboBoxNumeroDeBastones()
        {
            ComboBoxNumeroDeBastonesEnLechoSuperior.ItemsSource = VigasDeConcreto.Biblioteca.clsCalibresDeVarillas.NumeroDeBastones;
            ComboBoxNumeroDeBastonesEnLechoSuperior.SelectedItem = viga.MaximoNumeroDeBastonesEnLechoSuperior;

            ComboBoxNumeroDeBastonesEnLechoInferior.ItemsSource = VigasDeConcreto.Biblioteca.clsCalibresDeVarillas.NumeroDeBastones;
            ComboBoxNumeroDeBastonesEnLechoInferior.SelectedItem = viga.MaximoNumeroDeBastonesEnLechoInferior;
        }

        private void ComboBoxCalibresDeEstribos_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Stores the selected gauge string; a null selection stores null.
            viga.CalibreDeEstribos = (string)ComboBoxCalibresDeEstribos.SelectedItem;
        }

        private void ComboBoxNumeroDeBastonesEnLechoSuperior_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Convert.ToInt32 turns a null selection into 0, so clearing the selection sets the
            // top-layer maximum to 0.
            viga.MaximoNumeroDeBastonesEnLechoSuperior = Convert.ToInt32(ComboBoxNumeroDeBastonesEnLechoSuperior.SelectedItem);
        }

        private void listViewClaros_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Opens the span dialog only when a row is selected and the click landed on a
            // TextBlock. Text equal to a column header is excluded, so double-clicking the header
            // does not open the row above it.
            if (listViewClaros.SelectedIndex > -1 && e.OriginalSource is TextBlock && !gridViewClaros.Columns.Any(c => c.Header.ToString() == ((TextBlock)e.OriginalSource).Text))
            {
                VentanaDeClaro ventanaDeClaro = new VentanaDeClaro(viga, viga.ObtieneClaro(listViewClaros.SelectedIndex));
                ventanaDeClaro.Owner = this;
                if (ventanaDeClaro.ShowDialog() == true)
                    RefrescarClarosYApoyos();
            }            
        }

        /// <summary>
        /// Supports are refreshed along with spans because span edits can change the support list
        /// shown beside it.
        /// </summary>
        void RefrescarClarosYApoyos()
        {
            listViewClaros.Items.Refresh();
            listViewApoyos.Items.Refresh();
            RefrescarVistaDeLaViga();
        }

        void RefrescarVistaDeLaViga()
        {
            // The canvas is emptied first; otherwise each redraw would stack new shapes over the
            // old ones.
            CanvasVistaDeLaViga.Children.Clear();
            // Passes the canvas's set Height and Width. The beam then draws through the delegates
            // wired in the constructor.
            viga.DibujaVistaDeLaTrabe(CanvasVistaDeLaViga.Height, CanvasVistaDeLaViga.Width);
        }

        private void listViewApoyos_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Uses the same header-text check as the span list, so a double click on a column
            // header opens no support dialog.
            if (listViewApoyos.SelectedIndex > -1 && e.OriginalSource is TextBlock && !gridViewApoyos.Columns.Any(c => c.Header.ToString() == ((TextBlock)e.OriginalSource).Text))
            {
                VentanaDeApoyo ventanaDeApoyo = new VentanaDeApoyo(viga, viga.ObtieneApoyo(listViewApoyos.SelectedIndex));
                ventanaDeApoyo.Owner = this;
                if (ventanaDeApoyo.ShowDialog() == true)
                    RefrescarClarosYApoyos();
            }
        }

        private void BotonRemoverCondicionDeCarga_Click(object sender, RoutedEventArgs e)
        {
            if (ListaDeCondicionesDeCarga.SelectedIndex > -1)
            {
                // Asks for confirmation with the 1-based condition number placed into the resource
                // text. Declining changes nothing.
                if (MessageBox.Show(String.Format(this.FindResource("SeRemoveranTodasLasCombinaciones").ToString(), ListaDeCondicionesDeCarga.SelectedIndex + 1), this.FindResource("WinVigas").ToString(), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // Both the condition list and the combination list are rebuilt, and the
                    // drawing redrawn, after the beam removes the condition.
                    viga.EliminarCondicionDeCarga(ListaDeCondicionesDeCarga.SelectedIndex);
                    MostrarCondicionesDeCarga();
                    MostrarCombinacionesDeCarga();
                    RefrescarVistaDeLaViga();
                }
            }
        }

        private void BotonRemoverCarga_Click(object sender, RoutedEventArgs e)
        {
            if (ListBoxCargas.SelectedIndex > -1)
            {
                if (MessageBox.Show(this.FindResource("SeguroDeRemoverCarga").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // The load object itself is passed to EliminarCarga, because the list mixes
                    // beam and span loads and its index cannot identify the owner.
                    VigasDeConcreto.Biblioteca.clsCarga carga = (VigasDeConcreto.Biblioteca.clsCarga)ListBoxCargas.SelectedItem;
                    viga.EliminarCarga(carga);
                    RefrescarVistaDeLaViga();
                    MuestraCargasDeCondicionSeleccionada();
                }
            }
            else
                MessageBox.Show(this.FindResource("SeleccioneLaCargaARemover").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        private void BotonAgregarPesoPropio_Click(object sender, RoutedEventArgs e)
        {
            if (ListaDeCondicionesDeCarga.SelectedIndex >= 0)
            {
                // AgregarPesoPropio returns false when the self weight is refused, and then the
                // "ElPesoPropioYaFueAsignado" message is shown instead of a redraw.
                if (viga.AgregarPesoPropio(ListaDeCondicionesDeCarga.SelectedIndex))
                {
                    RefrescarVistaDeLaViga();
                    MuestraCargasDeCondicionSeleccionada();
                }
                else
                    MessageBox.Show(this.FindResource("ElPesoPropioYaFueAsignado").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
                MessageBox.Show(this.FindResource("AgregueCondicionDeCarga").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Like the other add buttons, this one needs a selected condition and redraws only when
        /// the dialog returns true.
        /// </summary>
        private void BotonAgregarCargaLinealTrapezoidal_Click(object sender, RoutedEventArgs e)
        {
            if (ListaDeCondicionesDeCarga.SelectedIndex >= 0)
            {
                VentanaDeCargaLinealTrapezoidal ventanaDeCargaLinealTrapezoidal = new VentanaDeCargaLinealTrapezoidal(viga, ListaDeCondicionesDeCarga.SelectedIndex);
                ventanaDeCargaLinealTrapezoidal.Owner = this;
                if (ventanaDeCargaLinealTrapezoidal.ShowDialog() == true)
                {
                    RefrescarVistaDeLaViga();
                    MuestraCargasDeCondicionSeleccionada();
                }
            }
            else
                MessageBox.Show(this.FindResource("AgregueCondicionDeCarga").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        private void BotonAgregarCargaLinealTriangular_Click(object sender, RoutedEventArgs e)
        {
            if (ListaDeCondicionesDeCarga.SelectedIndex >= 0)
            {
                VentanaDeCargaLinealTriangular ventanaDeCargaLinealTriangular = new VentanaDeCargaLinealTriangular(viga, ListaDeCondicionesDeCarga.SelectedIndex);
                ventanaDeCargaLinealTriangular.Owner = this;
                if (ventanaDeCargaLinealTriangular.ShowDialog() == true)
                {
                    RefrescarVistaDeLaViga();
                    MuestraCargasDeCondicionSeleccionada();
                }
            }
            else
                MessageBox.Show(this.FindResource("AgregueCondicionDeCarga").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        private void BotonAgregarCargaTrapezoidal_Click(object sender, RoutedEventArgs e)
        {
            if (ListaDeCondicionesDeCarga.SelectedIndex >= 0)
            {
                VentanaDeCargaTrapezoidal ventanaDeCargaTrapezoidal = new VentanaDeCargaTrapezoidal(viga, ListaDeCondicionesDeCarga.SelectedIndex);
                ventanaDeCargaTrapezoidal.Owner = this;
                if (ventanaDeCargaTrapezoidal.ShowDialog() == true)
                {
                    RefrescarVistaDeLaViga();
                    MuestraCargasDeCondicionSeleccionada();
                }
            }
            else
                MessageBox.Show(this.FindResource("AgregueCondicionDeCarga").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        private void BotonAgregarCargaGeneral_Click(object sender, RoutedEventArgs e)
        {
            if (ListaDeCondicionesDeCarga.SelectedIndex >= 0)
            {
                VentanaDeCargaGeneral ventanaDeCargaGeneral = new VentanaDeCargaGeneral(viga, ListaDeCondicionesDeCarga.SelectedIndex);
                ventanaDeCargaGeneral.Owner = this;
                if (ventanaDeCargaGeneral.ShowDialog() == true)
                {
                    RefrescarVistaDeLaViga();
                    MuestraCargasDeCondicionSeleccionada();
                }
            }
            else
                MessageBox.Show(this.FindResource("AgregueCondicionDeCarga").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Removes the combination at the selected index after confirmation. The list is then
        /// rebuilt, which selects the first remaining combination.
        /// </summary>
        private void ButtonRemoverCombinacion_Click(object sender, RoutedEventArgs e)
        {
            if (ListBoxCombinacionesDeCarga.SelectedIndex > -1)
            {
                if (MessageBox.Show(this.FindResource("SeguroDeRemoverCombinacionDeCarga").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    viga.EliminarCombinacionDeCarga(ListBoxCombinacionesDeCarga.SelectedIndex);
                    RefrescarVistaDeLaViga();
                    MostrarCombinacionesDeCarga();
                }
            }
        }

        private void BotonSeccionDeLaViga_Click(object sender, RoutedEventArgs e)
        {
            // The section dialog gets the same callback as the user control, so section changes
            // reload the span list while the dialog is open.
            VentanaDeSeccionDeLaViga ventanaDeSeccionDeLaViga = new VentanaDeSeccionDeLaViga(viga);
            ventanaDeSeccionDeLaViga.dimensionesDeSeccionModificada = new VentanaDeSeccionDeLaViga.DimensionesDeSeccionModificadaDelegate(DimensionesDeSeccionFueronModificadas);
            ventanaDeSeccionDeLaViga.Owner = this;
            ventanaDeSeccionDeLaViga.ShowDialog();
            // Runs whatever the dialog returns, so the user control always shows the beam's
            // current section after the dialog closes.
            DimensionesDeSeccionDeLaViga.MuestraTipoYDimensionesDeSeccionDeLaViga();
        }

        /// <summary>
        /// Rebinds and refreshes the span list so rows show values that changed with the section
        /// dimensions.
        /// </summary>
        void DimensionesDeSeccionFueronModificadas()
        {
            listViewClaros.ItemsSource = viga.Claros;
            listViewClaros.Items.Refresh();
        }

        private void CanvasVistaDeLaViga_MouseMove(object sender, MouseEventArgs e)
        {
            // The tooltip is closed before updating and reopened afterwards, on every mouse move
            // over the canvas.
            toolTip.IsOpen = false;
            double cargaEnElPunto;
            // Converts the cursor position on the canvas's rendered size into a distance along the
            // beam, and returns the load there through the out parameter.
            double distanciaX = viga.ObtieneDistanciaXyValorDeCarga(CanvasVistaDeLaViga.ActualWidth, CanvasVistaDeLaViga.ActualHeight, Mouse.GetPosition(CanvasVistaDeLaViga).X, Mouse.GetPosition(CanvasVistaDeLaViga).Y, out cargaEnElPunto);
            // Builds text such as "X = 2.50 m, Carga = 1,200.00 kg/m". N2 adds group separators
            // and two decimals, and the unit and label words come from resources.
            toolTip.Content = String.Format("X = {0:N2} {1}, {2} = {3:N2} {4}", distanciaX, this.FindResource("m"), this.FindResource("Carga"), cargaEnElPunto, this.FindResource("kg/m"));
            toolTip.IsOpen = true;
        }

        private void CanvasVistaDeLaViga_MouseLeave(object sender, MouseEventArgs e)
        {
            toolTip.IsOpen = false;
        }

        private void ComboBoxNumeroDeBastonesEnLechoInferior_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // As with the top layer, a null selection converts to 0 for the bottom-layer maximum.
            viga.MaximoNumeroDeBastonesEnLechoInferior = Convert.ToInt32(ComboBoxNumeroDeBastonesEnLechoInferior.SelectedItem);
        }
    }
}
