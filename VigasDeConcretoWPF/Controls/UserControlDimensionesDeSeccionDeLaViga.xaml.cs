/*
 * Shows a beam's section type and dimensions in text boxes and writes user edits back into the
 * clsTrabe held in viga. Values are stored in internal units and shown multiplied by
 * Unidades.ConversionDeCentimetros. Each LostFocus handler parses its box, converts the value
 * back, assigns it to the beam, then reads the property back to see whether the beam kept it. The
 * radio buttons toggle the flange boxes and SeccionT, and the two public delegate fields let the
 * host react to a section type change or to an accepted change of b or h. viga must be set before
 * Loaded, or before the host calls MuestraTipoYDimensionesDeSeccionDeLaViga.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.ComponentModel;

namespace VigasDeConcretoWPF.Controls
{
    public partial class UserControlDimensionesDeSeccionDeLaViga : UserControl
    {
        /// <summary>
        /// Cache for IsInDesignMode; it is null until the property is first read, then kept for all
        /// later reads by every instance.
        /// </summary>
        private static bool? _isInDesignMode;

        public delegate void SeccionTSeleccionadaDelegate(bool seccionT);
        public delegate void DimensionesDeSeccionModificadaDelegate();

        /// <summary>
        /// Invoked with the new state each time a section radio button becomes checked, including
        /// when MuestraTipoDeSeccion checks one; while it is null, nothing is notified.
        /// </summary>
        public SeccionTSeleccionadaDelegate seccionTSeleccionada = null;
        /// <summary>
        /// Invoked only after a change of b or h has been accepted by the beam; changes to the
        /// other dimensions never call it.
        /// </summary>
        public DimensionesDeSeccionModificadaDelegate dimensionesDeSeccionModificada = null;


        /// <summary>
        /// The beam being edited; the handlers read and assign its properties directly, so it must
        /// be non-null before any radio button or text box event runs.
        /// </summary>
        public VigasDeConcreto.Biblioteca.clsTrabe viga { get; set; }

        public UserControlDimensionesDeSeccionDeLaViga()
        {
            // In the designer InitializeComponent is skipped, so the named controls stay null
            // there.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                this.InitializeComponent();
            }
        }
        /// <summary>
        /// Gets a value indicating whether the control is in design mode
        /// (running in Blend or Visual Studio).
        /// </summary>
        public static bool IsInDesignMode
        {
            get
            {
                // Computed once, from the type name that ToString returns for the running
                // Application: it is true for the base WPF Application class or Blend's
                // application type.
                if (!_isInDesignMode.HasValue)
                {
                    string aplicacion = Application.Current.ToString();
                    if (aplicacion == "System.Windows.Application" || aplicacion == "Microsoft.Expression.Blend.BlendApplication")
                        _isInDesignMode = true;
                    else
                        _isInDesignMode = false;
                }

                return _isInDesignMode.Value;
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Uses the cached type-name test rather than DesignerProperties; with no beam assigned
            // yet, the boxes are left as they are.
            if (!UserControlDimensionesDeSeccionDeLaViga.IsInDesignMode && this.viga != null)
            {
                this.MuestraTipoYDimensionesDeSeccionDeLaViga();
            }
        }

        #region Metodos de la clase
        public void MuestraTipoYDimensionesDeSeccionDeLaViga()
        {
            // Checking a radio button first raises its Checked handler, which writes SeccionT back
            // and shows or hides the flange panels before the boxes are filled.
            this.MuestraTipoDeSeccion();
            this.MuestraDimensionesDeSeccionDeLaViga();
        }

        private void MuestraTipoDeSeccion()
        {
            // Checked fires only when IsChecked turns true, so if the matching button is already
            // checked no handler runs and seccionTSeleccionada is not invoked.
            if (!viga.SeccionT)
            {
                RadioButtonSeccionRectangular.IsChecked = true;
            }
            else
            {
                RadioButtonSeccionT.IsChecked = true;
            }
        }

        private void MuestraDimensionesDeSeccionDeLaViga()
        {
            // Non-positive values show as an empty box; positive ones are converted and given at
            // most two decimals, e.g. 25.456 shows as "25.46" and 30 as "30".
            if (viga.b > 0)
            {
                TextBoxb.Text = (viga.b * VigasDeConcreto.Biblioteca.Unidades.ConversionDeCentimetros).ToString("0.##");
            }
            else
            {
                TextBoxb.Text = string.Empty;
            }

            if (viga.h > 0)
            {
                TextBoxh.Text = (viga.h * VigasDeConcreto.Biblioteca.Unidades.ConversionDeCentimetros).ToString("0.##");
            }
            else
            {
                TextBoxh.Text = string.Empty;
            }

            if (viga.d > 0)
            {
                TextBoxd.Text = (viga.d * VigasDeConcreto.Biblioteca.Unidades.ConversionDeCentimetros).ToString("0.##");
            }
            else
            {
                TextBoxd.Text = string.Empty;
            }

            if (viga.dPrima > 0)
            {
                TextBoxdPrima.Text = (viga.dPrima * VigasDeConcreto.Biblioteca.Unidades.ConversionDeCentimetros).ToString("0.##");
            }
            else
            {
                TextBoxdPrima.Text = string.Empty;
            }

            if (viga.Xa > 0)
            {
                TextBoxXa.Text = (viga.Xa * VigasDeConcreto.Biblioteca.Unidades.ConversionDeCentimetros).ToString("0.##");
            }
            else
            {
                TextBoxXa.Text = string.Empty;
            }

            if (viga.Ya > 0)
            {
                TextBoxYa.Text = (viga.Ya * VigasDeConcreto.Biblioteca.Unidades.ConversionDeCentimetros).ToString("0.##");
            }
            else
            {
                TextBoxYa.Text = string.Empty;
            }

            // Flange boxes are refreshed for both section types, so a rectangular beam's hidden
            // boxes hold its own values when T section is chosen.
            if (viga.bf > 0)
            {
                TextBoxbf.Text = (viga.bf * VigasDeConcreto.Biblioteca.Unidades.ConversionDeCentimetros).ToString("0.##");
            }
            else
            {
                TextBoxbf.Text = string.Empty;
            }

            if (viga.tf > 0)
            {
                TextBoxtf.Text = (viga.tf * VigasDeConcreto.Biblioteca.Unidades.ConversionDeCentimetros).ToString("0.##");
            }
            else
            {
                TextBoxtf.Text = string.Empty;
            }
        }
        #endregion

        #region Eventos del control

        private void RadioButtonSeccionT_Checked(object sender, RoutedEventArgs e)
        {
            this.StackPanelbf.Visibility = Visibility.Visible;
            this.StackPaneltf.Visibility = Visibility.Visible;

            // Writes the choice straight into the beam, then tells the host; the flange boxes
            // already hold the beam's bf and tf.
            viga.SeccionT = true;
            if (this.seccionTSeleccionada != null)
            {
                this.seccionTSeleccionada(true);
            }
        }
        private void RadioButtonSeccionRectangular_Checked(object sender, RoutedEventArgs e)
        {
            // Hidden keeps the flange panels' layout space, so the other boxes do not shift when
            // the type changes.
            this.StackPanelbf.Visibility = Visibility.Hidden;
            this.StackPaneltf.Visibility = Visibility.Hidden;

            viga.SeccionT = false;
            if (this.seccionTSeleccionada != null)
            {
                this.seccionTSeleccionada(false);
            }
        }
        #endregion

        private void TextBoxb_LostFocus(object sender, RoutedEventArgs e)
        {
            // An unparsable entry returns the current b, so the comparison below finds no change
            // and nothing else happens.
            double valorDeSalida = ObtieneValorDeDimensionDeLaSeccionDeConcreto(TextBoxb, "b", viga.b);
            if (viga.b != valorDeSalida)
            {
                // A b above 15.24 in internal units is applied only when
                // Registro.PermisoParaEjecutar is true; otherwise a warning shows and the box is
                // restored from the unchanged beam value. Values at or below the limit, including
                // 0 from an emptied box, pass.
                if (valorDeSalida <= 15.24 || Registro.PermisoParaEjecutar)
                {

                    viga.b = valorDeSalida;
                    // The beam's setter may store a different value; only when it kept the
                    // requested one is the host notified.
                    if (RevisaSiValorFueAceptado(TextBoxb, "b", viga.b, valorDeSalida))
                    {
                        if (this.dimensionesDeSeccionModificada != null)
                        {
                            this.dimensionesDeSeccionModificada();
                            // Runs only when a listener is attached, after the listener has been
                            // notified.
                            this.viga.GeneraMomentosDeInerciaDeClaros();
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this.FindResource("SistemaNoRegistrado").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Warning);
                    TextBoxb.Text = (viga.b * VigasDeConcreto.Biblioteca.Unidades.ConversionDeCentimetros).ToString("0.##");
                }
            }
        }

        private void TextBoxh_LostFocus(object sender, RoutedEventArgs e)
        {
            double valorDeSalida = ObtieneValorDeDimensionDeLaSeccionDeConcreto(TextBoxh, "h", viga.h);
            if (viga.h != valorDeSalida)
            {
                // Same gate as for b, with a limit of 20.32 on h.
                if (valorDeSalida <= 20.32 || Registro.PermisoParaEjecutar)
                {
                    viga.h = valorDeSalida;
                    if (RevisaSiValorFueAceptado(TextBoxh, "h", viga.h, valorDeSalida))
                    {
                        if (this.dimensionesDeSeccionModificada != null)
                        {
                            this.dimensionesDeSeccionModificada();
                            this.viga.GeneraMomentosDeInerciaDeClaros();
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this.FindResource("SistemaNoRegistrado").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Warning);
                    TextBoxh.Text = (viga.h * VigasDeConcreto.Biblioteca.Unidades.ConversionDeCentimetros).ToString("0.##");
                }
            }
        }

        private void TextBoxd_LostFocus(object sender, RoutedEventArgs e)
        {
            double valorDeSalida = ObtieneValorDeDimensionDeLaSeccionDeConcreto(TextBoxd, "d", viga.d);
            if (viga.d != valorDeSalida)
            {
                // d, d', Xa, Ya, bf and tf are stored without a limit and without notifying the
                // host or regenerating inertia moments; the result of the check is not used.
                viga.d = valorDeSalida;
                RevisaSiValorFueAceptado(TextBoxd, "d", viga.d, valorDeSalida);
            }
        }

        private void TextBoxdPrima_LostFocus(object sender, RoutedEventArgs e)
        {
            double valorDeSalida = ObtieneValorDeDimensionDeLaSeccionDeConcreto(TextBoxdPrima, "d'", viga.dPrima);
            if (viga.dPrima != valorDeSalida)
            {
                viga.dPrima = valorDeSalida;
                RevisaSiValorFueAceptado(TextBoxdPrima, "d'", viga.dPrima, valorDeSalida);
            }
        }

        private void TextBoxXa_LostFocus(object sender, RoutedEventArgs e)
        {
            double valorDeSalida = ObtieneValorDeDimensionDeLaSeccionDeConcreto(TextBoxXa, "Xa", viga.Xa);
            if (viga.Xa != valorDeSalida)
            {
                viga.Xa = valorDeSalida;
                RevisaSiValorFueAceptado(TextBoxXa, "Xa", viga.Xa, valorDeSalida);
            }
        }

        private void TextBoxYa_LostFocus(object sender, RoutedEventArgs e)
        {
            double valorDeSalida = ObtieneValorDeDimensionDeLaSeccionDeConcreto(TextBoxYa, "Ya", viga.Ya);
            if (viga.Ya != valorDeSalida)
            {
                viga.Ya = valorDeSalida;
                RevisaSiValorFueAceptado(TextBoxYa, "Ya", viga.Ya, valorDeSalida);
            }
        }

        private void TextBoxbf_LostFocus(object sender, RoutedEventArgs e)
        {
            double valorDeSalida = ObtieneValorDeDimensionDeLaSeccionDeConcreto(TextBoxbf, "bf", viga.bf);
            if (viga.bf != valorDeSalida)
            {
                viga.bf = valorDeSalida;
                RevisaSiValorFueAceptado(TextBoxbf, "bf", viga.bf, valorDeSalida);
            }
        }

        private void TextBoxtf_LostFocus(object sender, RoutedEventArgs e)
        {
            double valorDeSalida = ObtieneValorDeDimensionDeLaSeccionDeConcreto(TextBoxtf, "tf", viga.tf);
            if (viga.tf != valorDeSalida)
            {
                viga.tf = valorDeSalida;
                RevisaSiValorFueAceptado(TextBoxtf, "tf", viga.tf, valorDeSalida);
            }
        }

        private double ObtieneValorDeDimensionDeLaSeccionDeConcreto(TextBox textBox, string nombreDeLaDimension, double valorOriginalDeLaDimension)
        {
            // Defaults to the current value, so an entry that fails numeric validation yields no
            // change.
            double valorDeSalida = valorOriginalDeLaDimension;
            if (textBox.Text != string.Empty)
            {
                double valorDeLaDimensionEnCaja;
                string mensajeDeValidacion = string.Format("{0} {1} {2}", this.FindResource("IntroduzcaValorNumerico").ToString(), this.FindResource("De").ToString(), nombreDeLaDimension);
                if (Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(textBox, mensajeDeValidacion, this.FindResource("WinVigas").ToString(), out valorDeLaDimensionEnCaja))
                {
                    // Differences that vanish when rounding to one decimal in display units do not
                    // count as an edit.
                    if (System.Math.Round(valorOriginalDeLaDimension * VigasDeConcreto.Biblioteca.Unidades.ConversionDeCentimetros, 1) != System.Math.Round(valorDeLaDimensionEnCaja, 1))
                    {
                        // With a factor of 1, a stored 30 and a typed 30.04 both round to 30.0, so
                        // 30 is kept. A typed 30.06 rounds to 30.1 and becomes the new value,
                        // converted back to internal units.
                        valorDeSalida = valorDeLaDimensionEnCaja / VigasDeConcreto.Biblioteca.Unidades.ConversionDeCentimetros;
                    }
                }
            }
            else
            {
                // An empty box clears the dimension to 0, which
                // MuestraDimensionesDeSeccionDeLaViga shows as empty.
                valorDeSalida = 0;
            }

            return valorDeSalida;
        }

        private bool RevisaSiValorFueAceptado(TextBox textBox, string nombreDeLaDimension, double valorDeLaDimension, double valorNuevoDeLaDimension)
        {
            bool fueAceptado = true;

            // Compares what the beam stored with what was requested; a gap over 0.001 means the
            // setter rejected or altered it. E.g. if the beam kept 30 when 25 was asked, the gap
            // of 5 triggers the message and a false result.
            if (Math.Abs(valorDeLaDimension - valorNuevoDeLaDimension) > 0.001)
            {
                MessageBox.Show(string.Format(this.FindResource("ElValorIntroducidoEsInvalido").ToString(), nombreDeLaDimension), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                fueAceptado = false;
            }
            // In both cases the box is rewritten from the stored value, so it ends up showing what
            // the beam holds.
            textBox.Text = (valorDeLaDimension * VigasDeConcreto.Biblioteca.Unidades.ConversionDeCentimetros).ToString("0.##");

            return fueAceptado;
        }
    }
}
