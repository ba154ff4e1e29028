/*
 * Window that lists the mechanical elements of each span of a beam, one row per span, for a chosen
 * load condition. Only plain load conditions are offered, not combinations. Changing the selected
 * condition rebuilds the rows. Double-clicking a cell opens the edit dialog for that span and
 * condition, and a true result redraws the list.
 */
using System;
using System.Linq;
using System.Windows;
using VigasDeConcreto.Biblioteca;

namespace VigasDeConcretoWPF
{
    /// <summary>
    /// Lógica de interacción para VentanaDeElementosMecanicos.xaml
    /// </summary>
    public partial class VentanaDeElementosMecanicos : Window
    {
        private clsTrabe viga;

        public VentanaDeElementosMecanicos(clsTrabe viga)
        {
            InitializeComponent();
            this.viga = viga;
            Title = ControladorDeVigaDeConcreto.TituloDeVentana(viga.Nombre, 
            this.FindResource("ElementosMecanicos").ToString());
            // Setting SelectedIndex at the end of this method raises SelectionChanged, which fills
            // the span list for the first condition.
            MostrarCondicionesDeCarga();
        }

        private void ButtonCerrar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void MostrarCondicionesDeCarga()
        {
            ComboBoxCondicionDeCarga.Items.Clear();

            for (int c = 0; c < viga.NumeroDeCondicionesDeCarga; c++)
            {
                String nombreCondicionCarga = String.Format("{0} {1}", 
                    this.FindResource("Condicion"), c + 1);
                // Items are added in condition order, so the combo index equals the condition
                // index used below.
                ComboBoxCondicionDeCarga.Items.Add(nombreCondicionCarga);
            }

            ComboBoxCondicionDeCarga.SelectedIndex = 0;
        }

        private void ComboBoxCondicionDeCarga_SelectionChanged(object sender, 
            System.Windows.Controls.SelectionChangedEventArgs e)
        {
            listViewElementosMecanicos.Items.Clear();

            for (int c = 0; c < viga.NumeroDeClaros; c++)
            {
                // Each row is the object held by the span, so later edits to it show up after a
                // Refresh.
                clsElementosMecanicos elementosMecanicos =
                    viga.ObtieneClaro(c).ObtieneElementosMecanicos(
                    ComboBoxCondicionDeCarga.SelectedIndex);
                listViewElementosMecanicos.Items.Add(elementosMecanicos);
            }
        }

        private void listViewElementosMecanicos_MouseDoubleClick(object sender, 
            System.Windows.Input.MouseButtonEventArgs e)
        {
            // The click is handled only when a row is selected and the click landed on a TextBlock
            // whose text is not a column header's text; this filters out clicks on the header row.
            if (listViewElementosMecanicos.SelectedIndex > -1 &&
                e.OriginalSource is System.Windows.Controls.TextBlock &&
                !gridViewElementosMecanicos.Columns.Any(c => 
                    c.Header.ToString() == ((System.Windows.Controls.TextBlock)
                        e.OriginalSource).Text))
            {
                // The dialog edits the same object that is shown in the list, which is why a
                // Refresh is enough to show the change.
                if (new VentanaDeEdicionDeElementosMecanicos(viga.ObtieneClaro
                    (listViewElementosMecanicos.SelectedIndex).ObtieneElementosMecanicos
                    (ComboBoxCondicionDeCarga.SelectedIndex))
                {
                    Owner = this
                }.ShowDialog() == true)
                {
                    listViewElementosMecanicos.Items.Refresh();
                }
            }
        }
    }
}
