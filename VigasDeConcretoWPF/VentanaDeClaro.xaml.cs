/*
 * Dialog that adds a new span to the beam or edits an existing one, reading a length and a moment
 * of inertia. A span whose Longitud is 0 is treated as new: the boxes start with the beam's
 * default inertia, and accept calls AgregarClaro. Otherwise the span's own values are shown and
 * accept updates that span in place. Both inputs are divided by their conversion factors before
 * any check or storage.
 */
using System;
using System.Windows;
using Biblioteca = VigasDeConcreto.Biblioteca;





namespace VigasDeConcretoWPF
{
    public partial class VentanaDeClaro : Window
    {
        #region Campos
        private Biblioteca.clsTrabe viga;
        private Biblioteca.clsClaro claro;
        #endregion

        #region Constructor
        public VentanaDeClaro(Biblioteca.clsTrabe viga, Biblioteca.clsClaro claro)
        {
            InitializeComponent();
            this.viga = viga;
            this.claro = claro;
        }
        #endregion

        #region Manejadores de eventos
        private void ButtonCancelar_Click(object sender, RoutedEventArgs e)
        {
            // Setting false tells the ShowDialog caller that nothing changed.
            this.DialogResult = false;
            Close();
        }

        private void ButtonAceptar_Click(object sender, RoutedEventArgs e)
        {
            double longitud = 0;
            double momentoDeInercia = 0;

            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(this.TextBoxLongitud, this.FindResource("IntroduzcaValorNumerico").ToString(), this.FindResource("WinVigas").ToString(), out longitud))
            {
                return;
            }
            longitud /= VigasDeConcreto.Biblioteca.Unidades.ConversionDeMetros;

            if (!Validaciones.RevisaYObtieneValorNumericoEnCajaDeTexto(this.TextBoxMomentoDeInercia, this.FindResource("IntroduzcaValorNumerico").ToString(), this.FindResource("WinVigas").ToString(), out momentoDeInercia))
            {
                return;
            }
            momentoDeInercia /= VigasDeConcreto.Biblioteca.Unidades.ConversionDeCentimetrosCuartos;

            // A length that is zero or negative after conversion keeps the dialog open with a
            // message and changes nothing.
            if (longitud > 0)
            {
                // A nonzero stored length marks an existing span. For example, if the stored
                // length displays as 4.57 and the box still reads 4.57, the difference is 0, so
                // only the inertia is written.
                if (this.claro.Longitud != 0)
                {
                    // The typed length is compared in display units with the stored one as the
                    // two-decimal display shows it, so an unchanged box does not register as an edit.
                    if (Math.Abs(Math.Round(this.claro.Longitud * VigasDeConcreto.Biblioteca.Unidades.ConversionDeMetros, 2) - longitud * VigasDeConcreto.Biblioteca.Unidades.ConversionDeMetros) > 0.001)
                    {
                        // A real change of length is refused while the span carries loads, and
                        // both the length and the inertia stay unchanged.
                        if (this.claro.TieneCargas)
                        {
                            MessageBox.Show(this.FindResource("NoSePuedeModificarLaLongitudDelClaro").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            return;
                        }
                        else
                        {
                            // The span is identified by its position in the beam's list. The
                            // uniform loads are adjusted only after the new length has been
                            // stored.
                            this.viga.ModificarLongitudDeClaro(this.viga.Claros.IndexOf(this.claro), longitud);
                            this.viga.AjustaLongitudesDeCargasUniformes();
                        }
                    }
                    // Inertia is written on every accepted edit, whether or not the length
                    // changed.
                    this.claro.MomentoDeInerciaCm4 = momentoDeInercia;
                }
                else
                {
                    // For a new span, the passed claro object is not modified; the beam receives
                    // the converted length and inertia.
                    this.viga.AgregarClaro(longitud, momentoDeInercia);
                }
                this.DialogResult = true;
                Close();
            }
            else
            {
                MessageBox.Show(this.FindResource("LaLongitudDelClaroEsInvalida").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.claro.Longitud > 0)
            {
                this.TextBoxLongitud.Text = (this.claro.Longitud * VigasDeConcreto.Biblioteca.Unidades.ConversionDeMetros).ToString("0.##");
                this.TextBoxMomentoDeInercia.Text = (this.claro.MomentoDeInerciaCm4 * VigasDeConcreto.Biblioteca.Unidades.ConversionDeCentimetrosCuartos).ToString("0.##");
            }
            else
            {
                // A new span starts with the beam's default inertia shown in display units, and
                // the length box is not filled.
                this.TextBoxMomentoDeInercia.Text = (this.viga.MomentoDeInerciaPorDefecto * VigasDeConcreto.Biblioteca.Unidades.ConversionDeCentimetrosCuartos).ToString("0.##");
            }
        }
        #endregion
    }
}
