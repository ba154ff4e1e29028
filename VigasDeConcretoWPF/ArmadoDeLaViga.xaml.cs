/*
 * Shows a beam's reinforcement drawing and its cross-section on two canvases and lets the user
 * print them. Whenever the grid changes size, the beam is handed four drawing callbacks, both
 * canvases are cleared, and the beam is asked to redraw both diagrams at the canvases' current
 * sizes. Each callback picks its canvas from the diagram type through DeterminaLienzoAUsar and
 * then draws through Graficas. Printing first copies the beam's name into a text block so that it
 * is part of the printed grid.
 */
using System.Windows;
using System.Windows.Controls;
using VigasDeConcreto.Biblioteca;

namespace VigasDeConcretoWPF
{
	public partial class ArmadoDeLaViga : Window
	{
		/// <summary>
		/// Beam whose diagrams are drawn; it is set once in the constructor and used by the resize
		/// and print handlers.
		/// </summary>
		clsTrabe viga;

		public ArmadoDeLaViga(clsTrabe viga)
		{
			InitializeComponent();
			this.viga = viga;
            Title = ControladorDeVigaDeConcreto.TituloDeVentana(viga.Nombre, FindResource("Armado").ToString());
		}

        /// <summary>
        /// Passed to the beam as its line-drawing callback; if the diagram type maps to no canvas,
        /// nothing is drawn.
        /// </summary>
        void GraficaLinea(double x1, double y1, double longitudX, double longitudY, double grosorDeLaLinea,
            Enumeraciones.ColoresParaGraficar color, Enumeraciones.TipoDeDiagrama tipoDeDiagrama)
        {
            Canvas lienzo = DeterminaLienzoAUsar(tipoDeDiagrama);

            if (lienzo != null)
            {
                Graficas.GraficaLinea(x1, y1, longitudX, longitudY, grosorDeLaLinea, color, lienzo);
            }
        }

        /// <summary>
        /// Text callback for the beam, routed to a canvas the same way as lines.
        /// </summary>
        void ImprimeCadenaDeCaracteres(double x1, double y1, string cadenaDeCaracteres,
            Enumeraciones.ColoresParaGraficar color, Enumeraciones.AlineacionDeTexto alineacionDeTexto,
            Enumeraciones.TipoDeDiagrama tipoDeDiagrama)
        {
            Canvas lienzo = DeterminaLienzoAUsar(tipoDeDiagrama);

            if (lienzo != null)
            {
                Graficas.ImprimeCadenaDeCaracteres(x1, y1, cadenaDeCaracteres, color, alineacionDeTexto, lienzo);
            }
        }

        void GraficaCirculo(double x1, double y1, double radio, Enumeraciones.ColoresParaGraficar color,
            Enumeraciones.TipoDeDiagrama tipoDeDiagrama)
        {
            Canvas lienzo = DeterminaLienzoAUsar(tipoDeDiagrama);

            if (lienzo != null)
            {
                Graficas.GraficaCirculo(x1, y1, radio, color, lienzo);
            }
        }

        void GraficaRectangulo(double x1, double y1, double x2, double y2, Enumeraciones.ColoresParaGraficar color,
            Enumeraciones.TipoDeDiagrama tipoDeDiagrama)
        {
            Canvas lienzo = DeterminaLienzoAUsar(tipoDeDiagrama);

            if (lienzo != null)
            {
                Graficas.GraficaRectangulo(x1, y1, x2, y2, color, lienzo);
            }
        }


        /// <summary>
        /// The callbacks are reattached before drawing so that the beam's drawing calls reach this
        /// window's canvases. Sizes come from ActualHeight and ActualWidth, so the diagrams are
        /// rescaled to the layout after each resize.
        /// </summary>
        private void GridArmadoDeLaViga_SizeChanged(object sender, SizeChangedEventArgs e)
		{
            viga.graficaLinea = new clsTrabe.GraficaLineaDelegate(GraficaLinea);
            viga.imprimeCadenaDeCaracteres = new clsTrabe.ImprimeCadenaDeCaracteresDelegate(ImprimeCadenaDeCaracteres);
            viga.graficaCirculo = new clsTrabe.GraficaCirculoDelegate(GraficaCirculo);
            viga.graficaRectangulo = new clsTrabe.GraficaRectanguloDelegate(GraficaRectangulo);

            // Without clearing, each resize would stack another full set of shapes on top of the
            // previous drawing.
            LienzoDeArmado.Children.Clear();            
            LienzoDeSeccion.Children.Clear();

            viga.DibujaArmado(LienzoDeArmado.ActualHeight, LienzoDeArmado.ActualWidth);            
            // The section drawing also receives the localized unit labels for centimetres and
            // kg/cm2.
            viga.DibujaSeccionDeLaTrabe(LienzoDeSeccion.ActualHeight, LienzoDeSeccion.ActualWidth,
                FindResource("cm").ToString(), FindResource("kg/Cm2").ToString());
		}

        /// <summary>
        /// Only Armado and Seccion map to a canvas; any other value returns null, which all four
        /// callbacks treat as nothing to draw.
        /// </summary>
        Canvas DeterminaLienzoAUsar(Enumeraciones.TipoDeDiagrama tipoDeDiagrama)
        {
            Canvas lienzo = null;

            switch (tipoDeDiagrama)
            {
                case Enumeraciones.TipoDeDiagrama.Armado:
                    lienzo = LienzoDeArmado;
                    break;
                case Enumeraciones.TipoDeDiagrama.Seccion:
                    lienzo = LienzoDeSeccion;
                    break;
            }

            return lienzo;
        }

        void MenuItemImprimirArmado_Click(object sender, RoutedEventArgs e)
        {
            // Set just before printing so the printed output carries the current beam name.
            TextBlockNombreDeLaViga.Text = viga.Nombre;
            Graficas.ImprimeDiagramas(GridArmadoDeLaViga, viga.Nombre);            
        }
	}
}
