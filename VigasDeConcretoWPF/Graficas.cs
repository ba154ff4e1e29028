/*
 * Draws beam diagrams by adding WPF shapes and text straight onto a caller's Canvas, and prints a
 * Grid holding those diagrams. Each drawing method builds one element, sets its brush through
 * DeterminaColorAUsar, positions it in canvas coordinates (y grows downward) and appends it to
 * canvas.Children. The class keeps no state of its own, so calls can come in any order; later
 * elements draw over earlier ones. ImprimeDiagramas temporarily resizes the grid to the printer's
 * page and then puts back its size and first-row height.
 */
namespace VigasDeConcretoWPF 
{
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Controls;
    using System.Windows.Shapes;
    using static VigasDeConcreto.Biblioteca.Enumeraciones;
    using System.Globalization;


    internal static class Graficas
    {
        /// <summary>
        /// longitudX and longitudY are offsets from (x1, y1), not end coordinates: x1 = 10,
        /// longitudX = 5 ends the line at x = 15.
        /// </summary>
        public static void GraficaLinea(double x1, double y1, double longitudX, double longitudY, double grosorDeLaLinea, ColoresParaGraficar color, Canvas canvas)
        {
            Line line = new Line();
            line.StrokeThickness = grosorDeLaLinea;
            line.Stroke = DeterminaColorAUsar(color);
            line.X1 = x1;
            line.Y1 = y1;
            line.X2 = x1 + longitudX;
            line.Y2 = y1 + longitudY;
            canvas.Children.Add(line);
        }

        public static void ImprimeCadenaDeCaracteres(double x1, double y1, string cadenaDeCaracteres, ColoresParaGraficar color, AlineacionDeTexto alineacionDeTexto, Canvas canvas)
        {
            TextBlock texto = new TextBlock();
            texto.Height = 15;
            texto.FontWeight = FontWeights.Bold;
            texto.Foreground = DeterminaColorAUsar(color);
            texto.Text = cadenaDeCaracteres;
            // The FormattedText is built only to measure the text's rendered width with the
            // TextBlock's own font, weight and size; its black brush never reaches the screen.
            FormattedText formattedText = new FormattedText(cadenaDeCaracteres, CultureInfo.GetCultureInfo("en-us"), FlowDirection.LeftToRight, new Typeface(texto.FontFamily, texto.FontStyle, texto.FontWeight, texto.FontStretch), texto.FontSize, Brushes.Black);

            double posicionX = x1;
            // For a text 40 wide with x1 = 100, Centro puts its left edge at 80, Derecha at 60,
            // and Izquierda or any other value at 100.
            switch (alineacionDeTexto)
            {
                case AlineacionDeTexto.Centro:
                    posicionX = x1 - formattedText.Width / 2;
                    break;
                case AlineacionDeTexto.Izquierda:
                    posicionX = x1;
                    break;
                case AlineacionDeTexto.Derecha:
                    posicionX = x1 - formattedText.Width;
                    break;
                default:
                    posicionX = x1;
                    break;
            }

            texto.SetValue(Canvas.LeftProperty, posicionX);
            // The block is a fixed 15 high and its top is set 15 above y1, so y1 acts as the
            // text's bottom edge.
            texto.SetValue(Canvas.TopProperty, y1 - texto.Height);
            canvas.Children.Add(texto);
        }

        public static void GraficaCirculo(double x1, double y1, double radio, ColoresParaGraficar color, Canvas canvas)
        {
            Ellipse elipse = new Ellipse();
            elipse.Stroke = DeterminaColorAUsar(color);
            elipse.Width = radio * 2;
            elipse.Height = radio * 2;
            elipse.Fill = Brushes.LightGray;
            // Shifting by the radius on both axes centres the circle on (x1, y1) rather than using
            // that point as its top-left corner.
            elipse.SetValue(Canvas.LeftProperty, x1 - radio);
            elipse.SetValue(Canvas.TopProperty, y1 - radio);
            canvas.Children.Add(elipse);
        }

        public static void GraficaRectangulo(double x1, double y1, double x2, double y2, ColoresParaGraficar color, Canvas canvas)
        {
            Rectangle rectangulo = new Rectangle();
            rectangulo.Stroke = DeterminaColorAUsar(color);
            // The size uses absolute differences, but the position always comes from (x1, y1), so
            // x1 and y1 must be the top-left corner.
            rectangulo.Width = System.Math.Abs(x2 - x1);
            rectangulo.Height = System.Math.Abs(y2 - y1);
            rectangulo.Fill = Brushes.LightGray;
            rectangulo.SetValue(Canvas.LeftProperty, x1);
            rectangulo.SetValue(Canvas.TopProperty, y1);            
            canvas.Children.Add(rectangulo);
        }

        public static void GraficaArco(double x1, double y1, double radio, bool positivo, ColoresParaGraficar color, Canvas canvas)
        {
            Path path = new Path();
            path.Stroke = DeterminaColorAUsar(color);
            PathGeometry pathGeometry = new PathGeometry();
            // dif equals radio divided by the square root of 2, which puts both end points on a
            // circle of radius radio around (x1, y1), 45 degrees off the horizontal; for radio =
            // 10, dif is about 7.07.
            double dif = System.Math.Sqrt((radio * radio) / 2);
            // Negating dif mirrors both end points to the right of the centre, so the open side of
            // the arc swaps from left to right.
            if (positivo)
            {
                dif = -dif;
            }
            PathFigure pathFigure = new PathFigure();
            pathFigure.StartPoint = new Point(x1 - dif, y1 - dif);
            pathFigure.IsClosed = false;
            ArcSegment arco = new ArcSegment();
            // Between these two end points a large, clockwise arc of radius radio has its centre
            // at (x1, y1) and covers 270 degrees, leaving a 90-degree gap on the side facing the
            // end points.
            arco.IsLargeArc = true;
            arco.Point = new Point(x1 - dif, y1 + dif);
            arco.Size = new Size(radio, radio);
            arco.SweepDirection = SweepDirection.Clockwise;
            pathFigure.Segments.Add(arco);
            pathGeometry.Figures.Add(pathFigure);
            path.Data = pathGeometry;
            canvas.Children.Add(path);
        }

        private static Brush DeterminaColorAUsar(ColoresParaGraficar color)
        {
            // Black is the starting value, so any enum value not listed below is drawn in black.
            Brush colorBrush = Brushes.Black;
            switch (color)
            {
                case ColoresParaGraficar.Transparente:
                    colorBrush = Brushes.Transparent;
                    break;
                case ColoresParaGraficar.Primero:
                    colorBrush = Brushes.Black;
                    break;
                case ColoresParaGraficar.Segundo:
                    colorBrush = Brushes.Blue;
                    break;
                case ColoresParaGraficar.Tercero:
                    colorBrush = Brushes.Red;
                    break;
                case ColoresParaGraficar.Cuarto:
                    colorBrush = Brushes.Green;
                    break;
                case ColoresParaGraficar.Quinto:
                    colorBrush = Brushes.Brown;
                    break;
                case ColoresParaGraficar.Sexto:
                    colorBrush = Brushes.Pink;
                    break;
                case ColoresParaGraficar.Septimo:
                    colorBrush = Brushes.Cyan;
                    break;
                case ColoresParaGraficar.Octavo:
                    colorBrush = Brushes.Purple;
                    break;
                case ColoresParaGraficar.Noveno:
                    colorBrush = Brushes.Orange;
                    break;
                case ColoresParaGraficar.Decimo:
                    colorBrush = Brushes.DarkGreen;
                    break;
                case ColoresParaGraficar.Concreto:
                    colorBrush = Brushes.LightGray;
                    break;
                default:
                    break;
            }
            return colorBrush;
        }

        public static void ImprimeDiagramas(Grid grid, string descripcion)
        {
            PrintDialog printDlg = new PrintDialog();
            // Nothing changes and nothing prints unless the user confirms the dialog.
            if (printDlg.ShowDialog() == true)
            {
                // The grid must define at least one row; during printing its first row is shown at
                // 20 high, and afterwards it is hidden again by setting its height to 0.
                grid.RowDefinitions[0].Height = new GridLength(20);


                // The current width and height are saved so that the on-screen layout can be
                // restored once printing is done.
                double ancho = grid.Width;
                double alto = grid.Height;
                int margen = 20;

                // A 20-unit margin is taken off each side of the printable area, so the grid fills
                // the page apart from that border.
                grid.Width = printDlg.PrintableAreaWidth - margen * 2;
                grid.Height = printDlg.PrintableAreaHeight - margen * 2;
                grid.LayoutTransform = new ScaleTransform();

                Size size = new Size(grid.Width, grid.Height);

                // Arrange and UpdateLayout make the grid lay itself out at the new size before
                // PrintVisual captures it; without them the old on-screen layout would be printed.
                grid.Arrange(new Rect(margen, margen, size.Width, size.Height));
                grid.UpdateLayout();
                printDlg.PrintVisual(grid, descripcion);


                // Restoring runs in reverse order: transform cleared, saved size reapplied and
                // layout refreshed.
                grid.LayoutTransform = null;
                grid.Width = ancho;
                grid.Height = alto;
                grid.UpdateLayout();
                grid.RowDefinitions[0].Height = new GridLength(0);


            }
        }
    }
}
