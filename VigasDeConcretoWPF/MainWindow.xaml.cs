/*
 * Runs the main window, which hosts beam documents as MDI child windows, each holding an
 * MdiChildVigaDeConcreto control that owns one clsTrabe beam. Menu handlers create or open
 * children, save the beam of the focused child, change the MDI layout and open the option,
 * registration and rebar catalog dialogs. Saving goes through SalvarViga, which each child also
 * calls through its salvarViga event; it writes straight to the beam's file name when one is known
 * and asks for a path through SalvarArchivo otherwise. One ToolTip instance is passed to every
 * child.
 */
using System;
using System.Windows;
using WPF.MDI;
using VigasDeConcretoWPF.Controls;
using System.Windows.Controls;
using VigasDeConcreto.Biblioteca;
using System.IO;
using static VigasDeConcretoWPF.Registro;
using System.Diagnostics;

namespace VigasDeConcretoWPF
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Builds a two-entry dialog filter: the localized document label followed by "(*.beam)"
        /// for *.beam files, then "(*.tra)" for *.tra files.
        /// </summary>
        private string filtroDeArchivoDeDatos { get { return string.Format("{0} {1}", FindResource("DocumentosDeVigas").ToString(), "(*.beam)|*.beam|(*.tra)|*.tra"); } }
        ToolTip toolTip = new ToolTip();

        public MainWindow()
        {
            InitializeComponent();
            // The window layout menu items only change Container.MdiLayout, which rearranges the
            // existing children.
            MenuItemCascada.Click += (delegate(Object o, RoutedEventArgs e)
            {
                Container.MdiLayout = MdiLayout.Cascade;
            });
            MenuItemMosaicoHorizontal.Click += (delegate(Object o, RoutedEventArgs e)
            {
                Container.MdiLayout = MdiLayout.TileHorizontal;
            });
            MenuItemMosaicoVertical.Click += (delegate(Object o, RoutedEventArgs e)
            {
                Container.MdiLayout = MdiLayout.TileVertical;
            });
            MenuItemOrganizarIconos.Click += (delegate(Object o, RoutedEventArgs e)
            {
                Container.MdiLayout = MdiLayout.ArrangeIcons;
            });
            MenuItemCerrarTodas.Click += (delegate(Object o, RoutedEventArgs e)
            {
                Container.Children.Clear();
            });
        }

        private void AddWindow_Click(object sender, RoutedEventArgs e)
        {
            // Subscribing to salvarViga lets the child request a save that reuses the same
            // file-name logic as the Save menu.
            MdiChildVigaDeConcreto vigaNueva = new MdiChildVigaDeConcreto(toolTip);
            vigaNueva.salvarViga += SalvarViga;
            // A new beam window starts at the top-left corner of the container, at 90 percent of
            // the main window's current width and height.
            MdiChild window = new MdiChild
            {
                Title = FindResource("Viga").ToString(),
                Content = vigaNueva,
                Width = Width * .9,
                Height = Height * .9,
                Position = new Point(0, 0)
            };
            Container.Children.Add(window);
        }

        private void MenuItemSalvar_Click(object sender, RoutedEventArgs e)
        {
            clsTrabe viga = ObtieneVigaSeleccionada();
            SalvarViga(viga);
        }

        private void SalvarViga(VigasDeConcreto.Biblioteca.clsTrabe viga)
        {
            if (viga != null)
            {
                // A beam that has never been saved has no file name, so the Save As dialog is
                // shown instead of writing directly.
                if (string.IsNullOrEmpty(viga.NombreDeArchivo))
                {
                    SalvarArchivo(viga);
                }
                else
                {
                    ArchivoDeDatos.Salvar(viga, viga.NombreDeArchivo);
                    // Clearing HuboCambios only after the write marks the beam as unchanged on
                    // disk.
                    viga.HuboCambios = false;
                }
            }
            return;
        }

        private void SalvarArchivo(clsTrabe viga)
        {
            System.Windows.Forms.SaveFileDialog dialogoDeSalvar = new System.Windows.Forms.SaveFileDialog();
            dialogoDeSalvar.Filter = filtroDeArchivoDeDatos;
            // If the dialog is cancelled, the beam keeps its previous file name and change flag.
            if (dialogoDeSalvar.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                viga.NombreDeArchivo = dialogoDeSalvar.FileName;
                ArchivoDeDatos.Salvar(viga, viga.NombreDeArchivo);
                viga.HuboCambios = false;
            }
            return;
        }

        private clsTrabe ObtieneVigaSeleccionada()
        {
            clsTrabe viga = null;
            // The loop does not stop at a match, so if several children report Focused, the last
            // one wins; null comes back when none is focused, and the save handlers then do
            // nothing.
            foreach (MdiChild child in Container.Children)
            {
                if (child.Focused)
                {
                    // Each child's Content is cast to MdiChildVigaDeConcreto, so every MDI child
                    // must hold that control.
                    var contenido = (MdiChildVigaDeConcreto)child.Content;
                    viga = contenido.Viga;
                }
            }
            return viga;
        }

        private void MenuItemAbrir_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dialogoDeAbrir = new System.Windows.Forms.OpenFileDialog();
            dialogoDeAbrir.Filter = filtroDeArchivoDeDatos;
            dialogoDeAbrir.FilterIndex = 1;
            dialogoDeAbrir.CheckFileExists = true;
            dialogoDeAbrir.Multiselect = true;

            if (dialogoDeAbrir.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                int i = 0;
                // FileNames and SafeFileNames are walked in parallel through the counter i, which
                // advances for every file, including ones that are skipped later as already open.
                foreach (string nombre in dialogoDeAbrir.FileNames)
                {
                    clsTrabe viga = ArchivoDeDatos.Abrir(nombre);
                    viga.NombreDeArchivoSeguro = dialogoDeAbrir.SafeFileNames[i++];
                    viga.NombreDeArchivo = nombre;
                    viga.HuboCambios = false;
                    // A file that is already open is still read from disk, but no second window is
                    // created for it.
                    if (ElArchivoYaEstaAbierto(viga.NombreDeArchivo) == false)
                    {
                        MdiChildVigaDeConcreto vigaNueva = new MdiChildVigaDeConcreto(viga, toolTip);
                        vigaNueva.salvarViga += SalvarViga;
                        MdiChild window = new MdiChild
                        {
                            Title = viga.Nombre,
                            Content = vigaNueva
                        };
                        Container.Children.Add(window);
                    }
                }
                // After any confirmed open, the children are tiled vertically, including those
                // that were open before.
                Container.MdiLayout = MdiLayout.TileVertical;
            }
        }

        private bool ElArchivoYaEstaAbierto(string nombreDeArchivo)
        {
            foreach (MdiChild child in Container.Children)
            {
                // Matching uses exact, case-sensitive string equality on the full path, so the
                // same file reached through a differently written path counts as not open.
                if ((((MdiChildVigaDeConcreto)child.Content).Viga.NombreDeArchivo) == nombreDeArchivo)
                {
                    return true;
                }
            }
            return false;
        }

        private void MenuRegistrar_Click(object sender, RoutedEventArgs e)
        {
            // The registration window opens only when the stored key differs from the configured
            // one; otherwise a message says that the system is registered.
            if (ClaveDeRegistro.ToString() != Configuracion.ClaveDeRegistro)
            {
                VentanaDeRegistro registro = new VentanaDeRegistro();
                registro.ShowDialog();
            }
            else
                MessageBox.Show(FindResource("SistemaHaSidoRegistrado").ToString(), FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void MenuIdiomaYSistemaDeUnidades_Click(object sender, RoutedEventArgs e)
        {
            VentanaDeOpcionesGenerales ventana = new VentanaDeOpcionesGenerales();
            ventana.ShowDialog();
        }

        private void MenuItemSalvarComo_Click(object sender, RoutedEventArgs e)
        {
            clsTrabe viga = ObtieneVigaSeleccionada();
            if (viga != null)
                SalvarArchivo(viga);
        }
    
        private void MenuItemSalir_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Each child is asked in turn whether to save; the closing event is not cancelled
            // here, so the window closes after the prompts.
            foreach (MdiChild child in Container.Children)
            {
                ((MdiChildVigaDeConcreto)child.Content).PreguntaSiSeQuiereSalvarAntesDeCerrar();
            }
        }

        private void MenuCatalogoDeVarillasDeRefuerzo_Click(object sender, RoutedEventArgs e)
        {
            VentanaDeCatalogoDeVarillasDeRefuerzo ventana = new VentanaDeCatalogoDeVarillasDeRefuerzo();
            ventana.ShowDialog();
        }

        private void MenuAyudaWinVigas_Click(object sender, RoutedEventArgs e)
        {
            MostrarManualDeUsuario();

        }
        private void MostrarManualDeUsuario()
        {
            // The manual's path is the process's current directory joined with a file name taken
            // from a resource; if that file does not exist, nothing happens.
            string nombreDeArchivo = string.Format("{0}\\{1}", Directory.GetCurrentDirectory(), FindResource("ManualDeUsuario"));
            if (File.Exists(nombreDeArchivo))
            {
                // Process.Start on a document path lets the shell open it with its associated
                // application.
                Process.Start(nombreDeArchivo);
            }
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // F1 opens the same manual as the Help menu; every other key is ignored here.
            switch (e.Key)
            {
                case System.Windows.Input.Key.F1:
                    MostrarManualDeUsuario();
                    break;
                default:
                    break;
            }
        }

    }
}
