/*
 * A WPF user control that holds one clsTrabe beam and is its working window: menu commands open
 * dialogs and reports for the beam, and five canvases show its loads, shear, moment, deflection
 * and torsion diagrams. Drawing is done by the beam itself, which calls back into GraficaLinea and
 * GraficaArco; DibujaDiagramas hands it those callbacks and picks the target canvas by diagram
 * type. Moving the mouse over a canvas asks the beam to turn the pointer position into a distance
 * and a value, which are shown in a tooltip shared by all five canvases. When the control unloads
 * with unsaved changes, the user is asked, and a yes answer passes the beam to the salvarViga
 * delegate.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VigasDeConcreto.Biblioteca;
using static VigasDeConcreto.Biblioteca.Enumeraciones;

namespace VigasDeConcretoWPF.Controls
{
    public partial class MdiChildVigaDeConcreto : UserControl
    {
        #region "PROPIEDADES"
            /// <summary>
            /// Signature of the save callback; it receives the beam to be saved.
            /// </summary>
            public delegate void SalvarVigaEventHandler(clsTrabe viga);
            private clsTrabe viga;
            /// <summary>
            /// A public delegate field, not an event, so the owner assigns it directly; while it is
            /// null, SalvaViga does nothing.
            /// </summary>
            public SalvarVigaEventHandler salvarViga;
            /// <summary>
            /// Supplied by the owner and reused by every canvas mouse handler, so only one readout
            /// is open at a time.
            /// </summary>
            private ToolTip toolTip;
        #endregion

        #region "CONSTRUCTORES"
            /// <summary>
            /// Starts with a new empty beam. The constructors draw nothing; the diagrams first
            /// appear on a size change of GridDiagramas or after a menu command redraws them.
            /// </summary>
            public MdiChildVigaDeConcreto(ToolTip toolTip)
            {
                InitializeComponent();
                CreaViga();
                this.toolTip = toolTip;
            }

            /// <summary>
            /// Wraps an existing beam; the caller keeps the same reference, so edits made here are
            /// visible to it.
            /// </summary>
            public MdiChildVigaDeConcreto(clsTrabe viga, ToolTip toolTip)
            {
                InitializeComponent();
                this.viga = viga;
                this.toolTip = toolTip;
            }
        #endregion

        #region "EVENTOS"
            private void MenuItemDatos_Click(object sender, RoutedEventArgs e)
            {
                // The dialog edits the beam in place; the steps below then run in order, analysis,
                // reinforcement and drawing, so the canvases reflect the edited data.
                ControladorDeVigaDeConcreto.DesplegarDialogoDeDatosDeLaViga(viga);

                //Resetea el diseño
                viga.EjecutaAnalisisYGeneraDiagramasDeEsfuerzosSiHayCambios();
                viga.CalculaArmados();
                //Actualiza diagramas
                DibujaDiagramas();
            }

            private void MenuItemArmado_Click(object sender, RoutedEventArgs e)
            {
                // Two checks: if reinforcement can't be calculated at all, the "cannot design"
                // message shows; if it can but the design failed, the user is told to enlarge the
                // section; only otherwise does the reinforcement dialog open.
                if (viga.SePuedeCalcularArmado == true)
                {
                    if (viga.NoPudoDiseñar == false)
                        ControladorDeVigaDeConcreto.DesplegarDialogoArmados(viga);
                    else
                        MessageBox.Show(this.FindResource("AumentarLaSeccion").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                    MessageBox.Show(this.FindResource("NoSePuedeDisenar").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Information);
            }

            private void MenuItemElementosMecanicos_Click(object sender, RoutedEventArgs e)
            {
                // Modal; once it closes the diagrams are regenerated and redrawn, but unlike the
                // data command no analysis or reinforcement is rerun.
                var ventana = new VentanaDeElementosMecanicos(viga);
                ventana.ShowDialog();
                viga.GeneraDiagramasDeEsfuerzosSiHayCambios();
                DibujaDiagramas();
            }

            private void MenuItemCancelarVarillas_Click(object sender, RoutedEventArgs e)
            {
                // Modal, with no redraw afterwards.
                var ventana = new VentanaDeCancelacionDeVarillasDeAceroLongitudinal(viga);
                ventana.ShowDialog();
            }

            private void MenuItemCondicionesDeDiseno_Click(object sender, RoutedEventArgs e)
            {
                // Modal, with no redraw afterwards.
                var ventana = new VentanaDeCondicionesYCombinacionesDeDiseno(viga);
                ventana.ShowDialog();
            }

            private void MenuItemImprimirDiagramas_Click(object sender, RoutedEventArgs e)
            {
                // The name text block is set first so it shows the current beam name when
                // GridDiagramas is printed.
                TextBlockNombreDeLaViga.Text = viga.Nombre;
                Graficas.ImprimeDiagramas(GridDiagramas, viga.Nombre);
            }

            private void MenuItemReporteDeDiagramas_Click(object sender, RoutedEventArgs e)
            {
                // Shown modeless, so the user can keep working in this control while the report is
                // open.
                var ventana = new VentanaDeReporteDeDiagramas(viga);
                ventana.Show();
            }

            private void MenuItemReporteDeArmado_Click(object sender, RoutedEventArgs e)
            {
                // Only SePuedeCalcularArmado is checked here; a failed design (NoPudoDiseñar)
                // still opens the report.
                if (viga.SePuedeCalcularArmado == true)
                {
                    var ventana = new VentanaDeReporteDeArmado(viga);
                    ventana.Show();
                }
                else
                    MessageBox.Show(this.FindResource("NoSePuedeDisenar").ToString(), this.FindResource("WinVigas").ToString(), MessageBoxButton.OK, MessageBoxImage.Information);
            }


            #region "EVENTOS DE CONTROL"
                private void UserControl_Unloaded(object sender, RoutedEventArgs e)
                {
                    // Closing or removing the control is where the save prompt happens.
                    PreguntaSiSeQuiereSalvarAntesDeCerrar();
                }

                private void GridDiagramas_SizeChanged(object sender, SizeChangedEventArgs e)
                {
                    // Drawing uses the canvases' actual sizes, so every resize must redraw all
                    // five diagrams.
                    DibujaDiagramas();
                }

                private void LienzoDeCargas_MouseMove(object sender, MouseEventArgs e)
                {
                    // The tooltip is closed before the lookup and reopened after its content is
                    // set, so each move reopens it with the new text.
                    toolTip.IsOpen = false;
                    double carga;
                    // Width comes before height here, the reverse of the Dibuja methods; the beam
                    // maps the pointer's pixel position to a distance along the beam and returns
                    // the load there in the out parameter.
                    double x = viga.ObtieneDistanciaXyValorDeCarga(LienzoDeCargas.ActualWidth,
                                                                LienzoDeCargas.ActualHeight,
                                                                Mouse.GetPosition(LienzoDeCargas).X,
                                                                Mouse.GetPosition(LienzoDeCargas).Y,
                                                                out carga);
                    // Values use N2, so x = 2.5 shows as 2.50 in a culture with a period
                    // separator; unit and label texts come from resources.
                    this.toolTip.Content = string.Format("X = {0:N2} {1}, {2} = {3:N2} {4}",
                                                    x,
                                                    this.FindResource("m"),
                                                    this.FindResource("Carga"),
                                                    carga,
                                                    this.FindResource("kg/m"));
                    this.toolTip.IsOpen = true;
                }

                private void LienzoDeCortantes_MouseMove(object sender, MouseEventArgs e)
                {
                    toolTip.IsOpen = false;
                    double cortante;
                    // Same mapping as for loads, returning the shear value at the pointer.
                    double x = viga.ObtieneDistanciaXyValorDeCortante(LienzoDeCortantes.ActualWidth,
                                                                    LienzoDeCortantes.ActualHeight,
                                                                    Mouse.GetPosition(LienzoDeCortantes).X,
                                                                    Mouse.GetPosition(LienzoDeCortantes).Y,
                                                                    out cortante);
                    this.toolTip.Content = string.Format("X = {0:N2} {1}, {2} = {3:N2} {4}",
                                                    x,
                                                    this.FindResource("m"),
                                                    this.FindResource("Cortante"),
                                                    cortante,
                                                    this.FindResource("kg"));
                    this.toolTip.IsOpen = true;
                }

                private void LienzoDeMomentos_MouseMove(object sender, MouseEventArgs e)
                {
                    toolTip.IsOpen = false;
                    double momento;
                    // Same mapping, returning the bending moment at the pointer.
                    double x = viga.ObtieneDistanciaXyValorDeMomento(LienzoDeMomentos.ActualWidth,
                                                                    LienzoDeMomentos.ActualHeight,
                                                                    Mouse.GetPosition(LienzoDeMomentos).X,
                                                                    Mouse.GetPosition(LienzoDeMomentos).Y,
                                                                    out momento);
                    this.toolTip.Content = string.Format("X = {0:N2} {1}, {2} = {3:N2} {4}",
                                                    x,
                                                    this.FindResource("m"),
                                                    this.FindResource("Momento"),
                                                    momento,
                                                    this.FindResource("kg-m"));
                    this.toolTip.IsOpen = true;
                }

                private void LienzoDeDeflexiones_MouseMove(object sender, MouseEventArgs e)
                {
                    toolTip.IsOpen = false;
                    double deflexion;
                    // Same mapping, returning the deflection at the pointer; its unit is shown
                    // from the "cm" resource.
                    double x = viga.ObtieneDistanciaXyValorDeDeflexion(LienzoDeDeflexiones.ActualWidth,
                                                                    LienzoDeDeflexiones.ActualHeight,
                                                                    Mouse.GetPosition(LienzoDeDeflexiones).X,
                                                                    Mouse.GetPosition(LienzoDeDeflexiones).Y,
                                                                    out deflexion);
                    this.toolTip.Content = string.Format("X = {0:N2} {1}, {2} = {3:N2} {4}",
                                                    x,
                                                    this.FindResource("m"),
                                                    this.FindResource("Deflexion"),
                                                    deflexion,
                                                    this.FindResource("cm"));
                    this.toolTip.IsOpen = true;
                }

                private void LienzoDeTorsiones_MouseMove(object sender, MouseEventArgs e)
                {
                    toolTip.IsOpen = false;
                    double torsion;
                    // Same mapping, returning the torsion at the pointer.
                    double x = viga.ObtieneDistanciaXyValorDeTorsion(LienzoDeTorsiones.ActualWidth,
                                                                    LienzoDeTorsiones.ActualHeight,
                                                                    Mouse.GetPosition(LienzoDeTorsiones).X,
                                                                    Mouse.GetPosition(LienzoDeTorsiones).Y,
                                                                    out torsion);
                    this.toolTip.Content = string.Format("X = {0:N2} {1}, {2} = {3:N2} {4}",
                                                    x,
                                                    this.FindResource("m"),
                                                    this.FindResource("Torsion"),
                                                    torsion,
                                                    this.FindResource("kg-m"));
                    this.toolTip.IsOpen = true;
                }

                /// <summary>
                /// Each canvas closes the shared tooltip on leave so no stale value stays visible.
                /// </summary>
                private void LienzoDeCargas_MouseLeave(object sender, MouseEventArgs e)
                {
                    toolTip.IsOpen = false;
                }

                private void LienzoDeCortantes_MouseLeave(object sender, MouseEventArgs e)
                {
                    toolTip.IsOpen = false;
                }

                private void LienzoDeMomentos_MouseLeave(object sender, MouseEventArgs e)
                {
                    toolTip.IsOpen = false;
                }

                private void LienzoDeDeflexiones_MouseLeave(object sender, MouseEventArgs e)
                {
                    toolTip.IsOpen = false;
                }

                private void LienzoDeTorsiones_MouseLeave(object sender, MouseEventArgs e)
                {
                    toolTip.IsOpen = false;
                }
            #endregion
        #endregion

        #region "MÉTODOS"
            /// <summary>
            /// With no handler assigned the call is silently skipped and nothing is saved.
            /// </summary>
            private void SalvaViga(clsTrabe viga)
            {
                if (salvarViga != null)
                {
                    salvarViga(viga);
                }
            }

            private void CreaViga()
            {
                // Only the parameterless constructor uses this; the other one keeps the beam it
                // receives.
                viga = new clsTrabe();
            }

           
            private void DibujaDiagramas()
            {
                // The callbacks are set before each draw so the beam's drawing methods reach this
                // control's canvases.
                viga.graficaLinea = GraficaLinea;
                viga.graficaArco = GraficaArco;
                // Old shapes are removed first; without this each redraw would stack new lines on
                // top of the previous ones.
                LienzoDeCargas.Children.Clear();
                LienzoDeCortantes.Children.Clear();
                LienzoDeMomentos.Children.Clear();
                LienzoDeDeflexiones.Children.Clear();
                LienzoDeTorsiones.Children.Clear();

                // Height is passed before width, the reverse of the mouse lookup methods.
                viga.DibujaVistaDeLaTrabe(LienzoDeCargas.ActualHeight, LienzoDeCargas.ActualWidth);
                viga.DibujaDiagramaDeCortantes(LienzoDeCortantes.ActualHeight, LienzoDeCortantes.ActualWidth);
                viga.DibujaDiagramadeMomentos(LienzoDeMomentos.ActualHeight, LienzoDeMomentos.ActualWidth);
                viga.DibujaDiagramaDeDeflexiones(LienzoDeDeflexiones.ActualHeight, LienzoDeDeflexiones.ActualWidth);
                viga.DibujaDiagramaDeTorsiones(LienzoDeTorsiones.ActualHeight, LienzoDeTorsiones.ActualWidth);
            }

            private void GraficaArco(double x1, double y1, double radio, bool positivo, ColoresParaGraficar color)
            {
                // Arcs always go to the loads canvas, whatever diagram the beam is drawing.
                Graficas.GraficaArco(x1, y1, radio, positivo, color, LienzoDeCargas);
            }

            private void GraficaLinea(double x1,
                                double y1,
                                double longitudX,
                                double longitudY,
                                double grosorDeLaLinea,
                                ColoresParaGraficar color,
                                TipoDeDiagrama tipoDeDiagrama)
            {
                Canvas canvas = null;
                // Maps the beam's diagram type to its canvas; a type with no case leaves canvas
                // null and the line is not drawn.
                switch (tipoDeDiagrama)
                {
                    case TipoDeDiagrama.Cargas:
                        canvas = LienzoDeCargas;
                        break;
                    case TipoDeDiagrama.Cortantes:
                        canvas = LienzoDeCortantes;
                        break;
                    case TipoDeDiagrama.Momentos:
                        canvas = LienzoDeMomentos;
                        break;
                    case TipoDeDiagrama.Deflexiones:
                        canvas = LienzoDeDeflexiones;
                        break;
                    case TipoDeDiagrama.Torsiones:
                        canvas = LienzoDeTorsiones;
                        break;
                }

                if (canvas != null)
                {
                    Graficas.GraficaLinea(x1,
                                        y1,
                                        longitudX,
                                        longitudY,
                                        grosorDeLaLinea,
                                        color,
                                        canvas);
                }
            }

            /// <summary>
            /// Public so the owner can also prompt before closing. The resource text is a format
            /// string that receives the beam name; answering No discards nothing and saves nothing,
            /// and with no changes no prompt appears.
            /// </summary>
            public void PreguntaSiSeQuiereSalvarAntesDeCerrar()
            {
                if (viga.HuboCambios == true)
                {
                    if (MessageBox.Show(string.Format(this.FindResource("LaVigaHaSidoModificada").ToString(), viga.Nombre),
                                        this.FindResource("WinVigas").ToString(),
                                        MessageBoxButton.YesNo,
                                        MessageBoxImage.Question) == MessageBoxResult.Yes)
                        SalvaViga(viga);
                }
            }
        #endregion

        #region "GET Y SET"
            /// <summary>
            /// Read-only access to the beam, for example to save it or list it in the owner.
            /// </summary>
            public clsTrabe Viga
            {
                get
                {
                    return viga;
                }
            }
        #endregion
    }
}
