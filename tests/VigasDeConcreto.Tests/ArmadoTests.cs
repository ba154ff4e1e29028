using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VigasDeConcreto.Biblioteca;
using Xunit;
using static VigasDeConcreto.Biblioteca.clsApoyo.TipoDeApoyo;

namespace VigasDeConcreto.Tests
{
    /// <summary>
    /// Reinforcement design through clsTrabe.CalculaArmados, the armado and section drawings and
    /// the reinforcement report. Beam of Vigas.Nueva: b 30, h 60, d 55, d' 5, f'c 250, fy 4200;
    /// Mu in kg·cm; As = bd/k - √((bd/k)² - 2·Mu·b/(0.9·fy·k)), k = fy/(0.85·f'c) = 19.765,
    /// bd/k = 83.48. Canvas 600 × 1000.
    /// </summary>
    public class ArmadoTests
    {
        private static clsTrabe Diseña(double w, params clsApoyo.TipoDeApoyo[] apoyos)
        {
            var viga = Vigas.Nueva(6).Apoyos(apoyos);
            viga.AgregarCondicionDeCarga();
            viga.AgregaCargaUniforme(0, 0, w, 0, 6);
            viga.Analiza();
            viga.CalculaArmados();
            return viga;
        }

        // 1000 kg/m: Mu = wL²/8 = 450000, As = 2.19; 1.33·As = 2.91 < 0.0018·b·h = 3.24, which governs.
        //   Vu at d from the support = 3000 - 550 = 2450 < 0.85·Vc/2 = 5544 (Vc = 0.5·√f'c·b·d = 13044,
        //   no steel at the support): no stirrups needed, the 30 cm cap.
        // 4000 kg/m: Mu = 1.8e6, As = 83.48 - 74.32 = 9.16 (above 14·b·d/fy = 5.5, kept). Vu at d = 9800
        //   > 5544 and Vu/0.85 < Vc: minimum Av/s = 3.5·b/fy = 0.025, s = 0.64 (2#2) / 0.025 = 25.6 → 25.
        // At midspan V = 0: 30 cm in both.
        [Theory]
        [InlineData(1000, 3.24, 30)]
        [InlineData(4000, 9.16, 25)]
        public void ArmadoDeVigaSimplementeApoyadaSigueLaReglaDelReglamento(double w, double asInferior, int separacionEnApoyo)
        {
            var viga = Diseña(w);
            Assert.Equal(asInferior, viga.ColSeccionesDeAceroLongitudinalLechoInferior.Max(s => s.AreaDeAcero), 2);
            Assert.Equal(separacionEnApoyo, viga.ColSeccionesDeAceroTransversal[0].SeparacionEstribos);
            Assert.Equal(30, viga.ColSeccionesDeAceroTransversal[55].SeparacionEstribos);

            var coordenadas = new List<double>();
            viga.graficaLinea = (x, y, lx, ly, g, c, t) => coordenadas.AddRange(new[] { x, y, lx, ly });
            viga.graficaCirculo = (x, y, r, c, t) => coordenadas.AddRange(new[] { x, y, r });
            viga.graficaRectangulo = (x1, y1, x2, y2, c, t) => coordenadas.AddRange(new[] { x1, y1, x2, y2 });
            viga.imprimeCadenaDeCaracteres = (x, y, s, c, a, t) => coordenadas.AddRange(new[] { x, y });
            Assert.True(viga.DibujaArmado(600, 1000));
            viga.DibujaSeccionDeLaTrabe(600, 1000, "cm", "kg/cm²");
            Assert.True(coordenadas.Count > 100);
            Assert.All(coordenadas, c => Assert.True(double.IsFinite(c)));
        }

        // Conditions of 1000 and 4000 kg/m; with only the first chosen the design is the 1000 kg/m
        // one (3.24 and 30 cm everywhere), not the envelope's 9.16 and 25.
        [Fact]
        public void ConUnaSolaCondicionDeDiseñoElArmadoSigueEsaCondicion()
        {
            var viga = Vigas.Nueva(6);
            viga.AgregarCondicionDeCarga();
            viga.AgregarCondicionDeCarga();
            viga.AgregaCargaUniforme(0, 0, 1000, 0, 6);
            viga.AgregaCargaUniforme(1, 0, 4000, 0, 6);
            viga.AgregarCondicionDeDiseño(new clsCondicionDeDiseño { Condicion = 0, EsCombinacion = false });
            viga.Analiza();
            viga.CalculaArmados();
            Assert.Equal(3.24, viga.ColSeccionesDeAceroLongitudinalLechoInferior.Max(s => s.AreaDeAcero), 2);
            Assert.All(viga.ColSeccionesDeAceroTransversal, s => Assert.Equal(30, s.SeparacionEstribos));
        }

        // 1000 kg/m needs 3.24 in each bed, covered by one pair of the first gauge in the catalogue
        // that reaches it: #5 (2·2.00 = 4.00); with #5 cancelled, #6 (2·2.84). Of the 13 gauges 12
        // can be cancelled; the last free one cannot.
        [Fact]
        public void VarillaCanceladaQuedaFueraDelArmadoHastaHabilitarla()
        {
            var viga = Diseña(1000);
            var varillas = new List<string>();
            viga.imprimeCadenaDeCaracteres = (x, y, s, c, a, t) => { if (s.Contains(" # ")) varillas.Add(s); };

            Assert.True(viga.CancelarVarilla("5"));
            viga.CalculaArmados();
            viga.DibujaArmado(600, 1000);
            Assert.Equal(new[] { "2 # 6", "2 # 6" }, varillas);

            varillas.Clear();
            viga.HabilitarVarilla("5");
            viga.CalculaArmados();
            viga.DibujaArmado(600, 1000);
            Assert.Equal(new[] { "2 # 5", "2 # 5" }, varillas);

            var canceladas = clsCalibresDeVarillas.CalibresDeVarillas.Select(c => viga.CancelarVarilla(c.Calibre)).ToList();
            Assert.Equal(Enumerable.Repeat(true, 12).Append(false), canceladas);

            // The free gauge taken out of the catalogue leaves every gauge cancelled: the design
            // sets the cancellations aside instead of searching without end.
            var libre = clsCalibresDeVarillas.CalibresDeVarillas[12];
            clsCalibresDeVarillas.CalibresDeVarillas.RemoveAt(12);
            try
            {
                varillas.Clear();
                Assert.True(Task.Run(() => viga.CalculaArmados()).Wait(10000));
                viga.DibujaArmado(600, 1000);
                Assert.Equal(new[] { "2 # 5", "2 # 5" }, varillas);
            }
            finally
            {
                clsCalibresDeVarillas.CalibresDeVarillas.Insert(12, libre);
            }
        }

        // Spans 6 and 4 m, a section every d/1000 = 0.055 m plus one at the end: 110 + 1 and 73 + 1
        // rows, each span after a header row.
        [Fact]
        public void ReporteDeArmadoDaUnRenglonPorSeccionYUnEncabezadoPorClaro()
        {
            var viga = Vigas.Nueva(6, 4);
            viga.AgregarCondicionDeCarga();
            viga.AgregaCargaUniforme(0, -1, 1000, 0, 0);
            viga.Analiza();
            viga.CalculaArmados();
            var reporte = viga.ObtieneSeccionesDeReporteDeArmado();
            Assert.Equal(1 + 111 + 1 + 74, reporte.Count);
            Assert.Equal(new[] { "Claro - 1", "0.00", "6.00", "Claro - 2", "0.00", "4.00" },
                new[] { 0, 1, 111, 112, 113, 186 }.Select(i => reporte[i].DistanciaX));
        }

        // Fixed ends, 4000 kg/m: -wL²/12 = -12000 kg·m at each support needs 5.99 on top
        // (d = h - d' = 55). Running bars: max(5.99/3, 3.24) → 2#5 (4.00); first cut-off bars
        // (5.99 - 4.00)/2 = 1.00 → 2#3 (1.42); second 5.99 - 5.42 = 0.57 → 2#2 (0.64). Top labels lie
        // above the canvas middle (y < 300); one of each over the left half and one over the right.
        [Fact]
        public void VigaEmpotradaSimetricaTieneLosMismosBastonesSobreAmbosApoyos()
        {
            var viga = Diseña(4000, Empotrado, Empotrado);
            var textos = new List<(double x, string s)>();
            viga.imprimeCadenaDeCaracteres = (x, y, s, c, a, t) => { if (y < 300) textos.Add((x, s)); };
            viga.DibujaArmado(600, 1000);
            // Each bar and its length in cm, measured from its own support: 110 and 90.
            foreach (string texto in new[] { "2 # 3", "2 # 2", "110", "90" })
            {
                Assert.Single(textos, t => t.s == texto && t.x < 500);
                Assert.Single(textos, t => t.s == texto && t.x > 500);
            }
        }

        // 6000 kg/m: Mu = 2.7e6, As = 14.19 at the bottom; running bars max(14.19/3, 3.24) =
        // 4.73 → 2#6 (r 0.9525); top 3.24 → 2#5 (r 0.79375). Scale 0.8·600/h = 8 per cm, section from
        // y 60 to 540. Bottom cover = (h - d) - 0.9525 - 0.635 (#2 stirrup) = 3.4125 (3.571 with the top
        // bars' radius): cover line at 540 - 8·3.4125, bar centres at 540 - 8·5 = 500, radius 8·0.9525.
        [Fact]
        public void VarillasInferioresSeDibujanConSuPropioRadio()
        {
            var viga = Diseña(6000);
            var circulos = new List<double[]>();
            var rectangulos = new List<double[]>();
            viga.graficaCirculo = (x, y, r, c, t) => circulos.Add(new[] { x, y, r });
            viga.graficaRectangulo = (x1, y1, x2, y2, c, t) => rectangulos.Add(new[] { x1, y1, x2, y2 });
            viga.DibujaSeccionDeLaTrabe(600, 1000, "cm", "kg/cm²");

            Assert.Equal(540, rectangulos[0][3], 6);
            Assert.Equal(540 - 8 * 3.4125, rectangulos[1][3], 6);
            // The running bars of each bed are drawn first.
            var corridasInferiores = circulos.Where(c => c[1] > 300).Take(2).ToList();
            Assert.Equal(2, corridasInferiores.Count);
            Assert.All(corridasInferiores, c =>
            {
                Assert.Equal(500, c[1], 6);
                Assert.Equal(8 * 0.9525, c[2], 6);
            });
        }

        // 30000 kg/m: Vu at d from the support = 30000·2.45 = 73500; Vu/0.85 = 86471 >
        // 2.63·√f'c·b·d = 68612, so the section is too small and the report has no rows.
        [Fact]
        public void ReporteDeArmadoDeUnDiseñoFallidoEstaVacio()
        {
            var viga = Diseña(30000);
            Assert.True(viga.NoPudoDiseñar);
            Assert.Empty(viga.ObtieneSeccionesDeReporteDeArmado());
        }
    }
}
