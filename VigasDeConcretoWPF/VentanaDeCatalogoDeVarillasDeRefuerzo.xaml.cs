/*
 * Window for editing the shared catalogue of reinforcing bar sizes. The list view shows the static
 * catalogue list itself, so each add, removal or edit changes that list and is then redrawn with
 * Items.Refresh. Removals and edits also set the catalogue's modified flag. Whenever the window
 * unloads, the catalogue is saved through the configuration.
 */
using System.Windows;
using System.Windows.Input;
using VigasDeConcreto.Biblioteca;

namespace VigasDeConcretoWPF
{
    /// <summary>
    /// Lógica de interacción para VentanaDeCatalogoDeVarillasDeRefuerzo.xaml
    /// </summary>
    public partial class VentanaDeCatalogoDeVarillasDeRefuerzo : Window
    {
        public VentanaDeCatalogoDeVarillasDeRefuerzo()
        {
            InitializeComponent();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The view is bound to the catalogue list itself rather than to a copy, so later
            // changes to the list show up after a Refresh.
            listViewCatalogoDeVarillasDeRefuerzo.ItemsSource = clsCalibresDeVarillas.CalibresDeVarillas;
        }

        private void BotonAgregarCalibre_Click(object sender, RoutedEventArgs e)
        {
            // This window adds no item itself; on a true result it only redraws the list.
            if (new VentanaDeVarillaDeRefuerzo()
            {
                Owner = this
            }.ShowDialog() == true){

                listViewCatalogoDeVarillasDeRefuerzo.Items.Refresh();
            }
        }

        private void BotonRemoverCalibre_Click(object sender, RoutedEventArgs e)
        {
            if (listViewCatalogoDeVarillasDeRefuerzo.SelectedItem != null)
            {
                // At least one size must remain, so removal is refused when only one item is left.
                if (listViewCatalogoDeVarillasDeRefuerzo.Items.Count > 1)
                {
                    if (MessageBox.Show(this.FindResource("SeguroDeRemoverCalibre").ToString(), 
                        this.FindResource("WinVigas").ToString(), MessageBoxButton.YesNo, MessageBoxImage.Question) 
                        == MessageBoxResult.Yes)
                    {
                        // The item is removed by value from the same list the view shows.
                        CalibreDeVarilla calibre = (CalibreDeVarilla)listViewCatalogoDeVarillasDeRefuerzo.SelectedItem;

                        clsCalibresDeVarillas.CalibresDeVarillas.Remove(calibre);
                        clsCalibresDeVarillas.FueModificada = true; 
                        listViewCatalogoDeVarillasDeRefuerzo.Items.Refresh();
                    }
                }
                else
                    MessageBox.Show(this.FindResource("NoSePuedeRemoverLaUltimaVarilla").ToString(), 
                        this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                MessageBox.Show(this.FindResource("SeleccioneVarillaARemover").ToString(), 
                    this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);

        }

        private void listViewCatalogoDeVarillasDeRefuerzo_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (listViewCatalogoDeVarillasDeRefuerzo.SelectedItem != null)
            {
                // The dialog receives the selected size, and its possibly changed version is read
                // back from the dialog's CalibreDeVarilla property.
                VentanaDeVarillaDeRefuerzo ventanaDeVarillaDeRefuerzo = new VentanaDeVarillaDeRefuerzo((CalibreDeVarilla)listViewCatalogoDeVarillasDeRefuerzo.SelectedItem) { Owner = this };
                if (ventanaDeVarillaDeRefuerzo.ShowDialog() == true)
                {
                    // CalibreDeVarilla is a struct: the dialog edits a copy, which replaces the bar
                    // at the place its area gives, so the catalogue stays ordered by area.
                    clsCalibresDeVarillas.CalibresDeVarillas.RemoveAt(listViewCatalogoDeVarillasDeRefuerzo.SelectedIndex);
                    // The old entry is removed before the position is searched, so it cannot
                    // affect where the edited size goes.
                    int posicionParaInsertarEnLista = clsCalibresDeVarillas.EncuentraPosicionEnLista(ventanaDeVarillaDeRefuerzo.CalibreDeVarilla.AreaNominal);
                    // A negative position, such as -1, means no place was found, and the size is
                    // appended at the end.
                    clsCalibresDeVarillas.CalibresDeVarillas.Insert(posicionParaInsertarEnLista >= 0 ? posicionParaInsertarEnLista : clsCalibresDeVarillas.CalibresDeVarillas.Count, ventanaDeVarillaDeRefuerzo.CalibreDeVarilla);
                    clsCalibresDeVarillas.FueModificada = true;
                    listViewCatalogoDeVarillasDeRefuerzo.Items.Refresh();
                }
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            // Saving happens on every unload, whether or not this window changed anything.
            Configuracion.SalvarCatalogoDeVarillas();
        }
    }
}
