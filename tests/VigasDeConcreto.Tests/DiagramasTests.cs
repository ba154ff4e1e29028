/*
 * Checks the five diagrams through the drawing callbacks, through the readers that map a pointer
 * position back to a section, and through the tabular report. Dibuja swaps the beam's graficaLinea
 * for a recorder, then draws the view and the shear, moment, deflection and torsion diagrams; each
 * line keeps its diagram type, colour and four numbers. Mechanical elements edited on a span take
 * effect through GeneraDiagramasDeEsfuerzosSiHayCambios, without a new Analiza. Assertions pick
 * lines by type and colour, so the case order decides which colour each condition or combination
 * gets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VigasDeConcreto.Biblioteca;
using Xunit;
using static VigasDeConcreto.Biblioteca.Enumeraciones;

namespace VigasDeConcreto.Tests
{
    /// <summary>The diagrams as the beam window draws and reads them, and their report.</summary>
    public class DiagramasTests
    {
        /// <summary>
        /// Drawing methods take height then width; the readers take width then height.
        /// </summary>
        private const double Alto = 500, Ancho = 800;

        /// <summary>
        /// Each record holds the start x and y, then the x and y extents, so a line ends at start
        /// plus extent; every drawing call appends to the same list.
        /// </summary>
        private static List<(TipoDeDiagrama tipo, ColoresParaGraficar color, double[] linea)> Dibuja(clsTrabe viga)
        {
            var lineas = new List<(TipoDeDiagrama, ColoresParaGraficar, double[])>();
            viga.graficaLinea = (x1, y1, lx, ly, grosor, color, tipo) => lineas.Add((tipo, color, new[] { x1, y1, lx, ly }));
            viga.DibujaVistaDeLaTrabe(Alto, Ancho);
            viga.DibujaDiagramaDeCortantes(Alto, Ancho);
            viga.DibujaDiagramadeMomentos(Alto, Ancho);
            viga.DibujaDiagramaDeDeflexiones(Alto, Ancho);
            viga.DibujaDiagramaDeTorsiones(Alto, Ancho);
            return lineas;
        }

        [Fact]
        public void SeDibujanTodasLasCondicionesYCombinaciones()
        {
            var viga = Vigas.Nueva(6, 4);
            viga.AgregarCondicionDeCarga();
            viga.AgregarCondicionDeCarga();
            viga.AgregaCargaUniforme(0, -1, 1000, 0, 0);
            viga.AgregaCargaConcentrada(1, 1, 2000, 1.5);
            viga.AgregaMomentoConcentrado(1, 0, 500, 2);
            viga.AgregarCombinacionDeCarga(Vigas.Combinacion(0, 1.4, 1, 1.7));
            viga.Analiza();
            // Torsion at the left support of span 0 in condition 1, set on the span's own elements
            // object.
            viga.ObtieneClaro(0).ObtieneElementosMecanicos(1).TorsionEnApoyoIzquierdo = 100;
            viga.GeneraDiagramasDeEsfuerzosSiHayCambios();
            int arcos = 0;
            // Counts only arcs drawn with a non-zero radius.
            viga.graficaArco = (x, y, radio, positivo, color) => arcos += radio != 0 ? 1 : 0;

            var lineas = Dibuja(viga);

            // No drawn coordinate may be NaN or infinite.
            Assert.All(lineas, l => Assert.True(l.linea.All(v => !double.IsNaN(v) && !double.IsInfinity(v))));
            // Cases 0, 1 and 2 (the combination) take colours 1, 2 and 3 in every diagram.
            foreach (TipoDeDiagrama tipo in new[] { TipoDeDiagrama.Cargas, TipoDeDiagrama.Cortantes, TipoDeDiagrama.Momentos, TipoDeDiagrama.Deflexiones, TipoDeDiagrama.Torsiones })
                foreach (var color in new[] { ColoresParaGraficar.Segundo, ColoresParaGraficar.Tercero, ColoresParaGraficar.Cuarto })
                    Assert.Contains(lineas, l => l.tipo == tipo && l.color == color && (l.linea[2] != 0 || l.linea[3] != 0));
            // No torsion curve past the last case.
            Assert.Equal(3 * 2, lineas.Count(l => l.tipo == TipoDeDiagrama.Torsiones && l.color != ColoresParaGraficar.Primero));
            // The concentrated moment shows in its condition and in the combination.
            Assert.Equal(2, arcos);
            // Torsion: 100 in condition 2 and 1.7 · 100 in the combination.
            Assert.Equal(170, viga.ObtieneClaro(0).ObtieneMomentoDeTorsion(2), 9);
        }

        [Fact]
        public void LosLectoresDanElValorDeLaSeccionBajoElPuntero()
        {
            var viga = Vigas.Nueva(6);
            viga.AgregarCondicionDeCarga();
            // Only the first 4 m of the 6 m span carry load.
            viga.AgregaCargaUniforme(0, 0, 1000, 0, 4);
            viga.Analiza();
            viga.ObtieneClaro(0).ObtieneElementosMecanicos(0).TorsionEnApoyoIzquierdo = 300;
            viga.GeneraDiagramasDeEsfuerzosSiHayCambios();
            var lineas = Dibuja(viga);
            // Section 40 lies at about 2.2 m with 0.055 m steps, inside the loaded stretch, so its
            // load reads 1000.
            const int k = 40;
            clsSeccion seccion = viga.ObtieneClaro(0).ObtieneSeccion(k);

            // Line k of a curve ends at section k; reading its end point back gives that section.
            double[] Punto(TipoDeDiagrama tipo, int i)
            {
                // Only the first case's curve, colour Segundo; ElementAt counts its lines in
                // drawing order.
                double[] l = lineas.Where(x => x.tipo == tipo && x.color == ColoresParaGraficar.Segundo).ElementAt(i).linea;
                return new[] { l[0] + l[2], l[1] + l[3] };
            }
            double[] p;
            double valor;
            p = Punto(TipoDeDiagrama.Cargas, k);
            // The load reader returns the distance and gives the value through its out parameter.
            Assert.Equal(seccion.DistanciaX, viga.ObtieneDistanciaXyValorDeCarga(Ancho, Alto, p[0], p[1], out valor), 9);
            Assert.Equal(1000, valor, 6);
            p = Punto(TipoDeDiagrama.Cortantes, k);
            viga.ObtieneDistanciaXyValorDeCortante(Ancho, Alto, p[0], p[1], out valor);
            Assert.Equal(seccion.ObtieneCortante(0), valor, 6);
            p = Punto(TipoDeDiagrama.Momentos, k);
            viga.ObtieneDistanciaXyValorDeMomento(Ancho, Alto, p[0], p[1], out valor);
            Assert.Equal(seccion.ObtieneMomento(0), valor, 6);
            p = Punto(TipoDeDiagrama.Deflexiones, k);
            viga.ObtieneDistanciaXyValorDeDeflexion(Ancho, Alto, p[0], p[1], out valor);
            // The deflection reader reports the section's deflection times 100.
            Assert.Equal(seccion.ObtieneDeflexion(0) * 100, valor, 9);
            // The torsion curve is read at its first line and must give the 300 set at the left
            // support.
            p = Punto(TipoDeDiagrama.Torsiones, 0);
            viga.ObtieneDistanciaXyValorDeTorsion(Ancho, Alto, p[0], p[1], out valor);
            Assert.Equal(300, valor, 6);
        }

        [Fact]
        public void ElementosMecanicosEditadosCambianElDiagrama()
        {
            var viga = Vigas.Nueva(6);
            viga.AgregarCondicionDeCarga();
            viga.AgregaCargaUniforme(0, 0, 1000, 0, 6);
            viga.Analiza();

            // As the mechanical-elements editor does: the span's own object, then the diagrams.
            viga.ObtieneClaro(0).ObtieneElementosMecanicos(0).MomentoEnApoyoIzquierdo = -1000;
            viga.GeneraDiagramasDeEsfuerzosSiHayCambios();

            // The diagram starts from M = -M_left and keeps the shear: w·x·(L - x)/2 + 1000.
            clsClaro claro = viga.ObtieneClaro(0);
            for (int i = 0; i < claro.NumeroDeSecciones; i++)
            {
                double x = claro.ObtieneSeccion(i).DistanciaX;
                // At x = 3 this gives 4500 + 1000 = 5500; at x = 0 it gives 1000.
                Assert.Equal(1000 * x * (6 - x) / 2 + 1000, claro.ObtieneSeccion(i).ObtieneMomento(0), 6);
            }
        }

        [Fact]
        public void ReporteDeDiagramasDaLosMaximosDeLasCondicionesElegidas()
        {
            var viga = Vigas.Nueva(6);
            viga.AgregarCondicionDeCarga();
            viga.AgregarCondicionDeCarga();
            viga.AgregaCargaConcentrada(0, 0, 1000, 3);
            viga.AgregaCargaConcentrada(1, 0, 3000, 3);
            viga.Analiza();

            // An empty list covers every condition; the list holding 0 restricts the report to the
            // first condition.
            var todas = viga.ObtieneSeccionesDeReporteDeDiagramas(new List<int>());
            var primera = viga.ObtieneSeccionesDeReporteDeDiagramas(new List<int> { 0 });

            // A span header row, then one row per section; PL/4 under the loads.
            Assert.Equal(1 + viga.ObtieneClaro(0).NumeroDeSecciones, todas.Count);
            Assert.Equal("Claro - 1", todas[0].DistanciaX);
            // Section rows give DistanciaX with two decimals, so the 3 m section is the row
            // "3.00".
            var filaTodas = todas.Single(f => f.DistanciaX == "3.00");
            var filaPrimera = primera.Single(f => f.DistanciaX == "3.00");
            // Condition 2's 3000 load gives 3000 · 6 / 4 = 4500 in E6 format, above condition 1's
            // 1500; conditions print from 1.
            Assert.Equal((3000 * 1.5).ToString("E6"), filaTodas.MomentoPositivoMaximo);
            Assert.Equal("2", filaTodas.CondicionDeCargaDeMomentoPositivoMaximo);
            // With only condition 0 chosen, its 1000 load gives 1500, labelled 1.
            Assert.Equal((1000 * 1.5).ToString("E6"), filaPrimera.MomentoPositivoMaximo);
            Assert.Equal("1", filaPrimera.CondicionDeCargaDeMomentoPositivoMaximo);
        }
    }
}
