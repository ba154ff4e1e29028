/*
 * Reads a number from a text box for the dialogs. Blank text counts as zero, while unparsable text
 * shows a message, puts focus on the box and selects its contents so the user can correct it, then
 * returns false.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace VigasDeConcretoWPF
{
    static class Validaciones
    {
        public static bool RevisaYObtieneValorNumericoEnCajaDeTexto(TextBox cajaDeTexto, string mensaje, string subtitulo,
            out double valorNumerico)
        {
            // Example: "  " gives 0 and true, and "abc" gives 0 and false. Only FormatException is
            // handled here.
            try
            {
                if (cajaDeTexto.Text.Trim() != string.Empty)
                {
                    valorNumerico = Convert.ToDouble(cajaDeTexto.Text);
                }
                else
                {
                    valorNumerico = 0;
                }
            }
            catch (FormatException)
            {
                MessageBox.Show(mensaje, subtitulo, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                cajaDeTexto.Focus();
                cajaDeTexto.SelectAll();
                valorNumerico = 0;
                return false;
            }

            return true;
        }
    }
}
