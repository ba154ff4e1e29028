using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using VigasDeConcreto.Biblioteca;
using VigasDeConcretoWPF;
using Xunit;
using static VigasDeConcreto.Biblioteca.clsApoyo.TipoDeApoyo;

namespace VigasDeConcreto.Tests
{
    /// <summary>
    /// The data file as MainWindow uses it: ArchivoDeDatos.Salvar and ArchivoDeDatos.Abrir.
    /// </summary>
    public class ArchivoDeDatosTests
    {
        // Every support type (and a width and a 1 cm settlement), every load kind, two combinations,
        // a condition and a combination chosen for design and #4 cancelled, analysed and designed.
        // Opened again it has the same data: the loads' own text per condition (self-weight recomputed
        // from the section read after it: b·h·Wc = 30·60·0.24 = 432 in the library's units; the load on
        // all spans keeps X2 = 17, the beam's length), and the same moments in every condition and
        // combination at sections on both grids (multiples of 0.55 m). Saved again, the same text.
        [Fact]
        public void VigaGuardadaSeAbreConLosMismosDatosYResultados()
        {
            var viga = Vigas.Nueva(5, 4, 6, 2).Apoyos(Empotrado, Simple, SimpleTension, SimpleCompresion, Libre);
            viga.ObtieneApoyo(1).Ancho = 30;
            viga.ObtieneApoyo(2).HundimientoCm = 1;
            viga.AgregarCondicionDeCarga();
            viga.AgregarCondicionDeCarga();
            viga.AgregarPesoPropio(0);
            viga.AgregaCargaUniforme(0, -1, 500, 0, 0);
            viga.AgregaCargaConcentrada(0, 1, 2000, 2);
            viga.AgregaCargaUniforme(1, 0, 1000, 1, 4);
            viga.AgregaCargaLinealTrapezoidal(1, 0, 200, 400);
            viga.AgregaCargaLinealTriangular(1, 1, 300, 2);
            viga.AgregaMomentoConcentrado(1, 2, 1500, 3);
            viga.AgregaCargaTrapezoidal(1, 2, 500, 1000, 1, 5);
            viga.AgregaCargaGeneral(1, 3, 800, 0.5, 1.5, 1, 1.2);
            viga.AgregarCombinacionDeCarga(Vigas.Combinacion(0, 1.4, 1, 1.7));
            viga.AgregarCombinacionDeCarga(Vigas.Combinacion(0, 0.9));
            viga.AgregarCondicionDeDiseño(new clsCondicionDeDiseño { Condicion = 0 });
            viga.AgregarCondicionDeDiseño(new clsCondicionDeDiseño { Condicion = 2, EsCombinacion = true });
            viga.CancelarVarilla("4");
            viga.Analiza();
            viga.CalculaArmados();

            string archivo = Path.GetTempFileName(), otraVez = Path.GetTempFileName();
            try
            {
                ArchivoDeDatos.Salvar(viga, archivo);
                clsTrabe abierta = ArchivoDeDatos.Abrir(archivo);
                ArchivoDeDatos.Salvar(abierta, otraVez);

                Assert.Equal(new[] { 5.0, 4, 6, 2 }, abierta.Claros.Select(c => c.Longitud));
                Assert.Equal(new[] { (Empotrado, 0.0, 0.0), (Simple, 30, 0), (SimpleTension, 0, 1), (SimpleCompresion, 0, 0), (Libre, 0, 0) },
                    abierta.Apoyos.Select(a => (a.Tipo, a.Ancho, a.HundimientoCm)));
                Assert.Equal(new[] { "PPROPIO", "0 U 500 0 17", "2 CON 2000 2" }, Cargas(abierta, 0));
                Assert.Equal(new[] { "1 U 1000 1 4", "1 LINTRAP 200 400", "2 LINTRIANG 300 2", "3 CMOM 1500 3", "3 TRAP 500 1000 1 5", "4 GEN 800 0.5 1.5 1 1.2" },
                    Cargas(abierta, 1));
                Assert.Equal(432, ((clsCargaUniforme)abierta.ObtieneCarga(0, -1, 0)).W1, 9);
                Assert.Equal(new[] { "1 1.4 2 1.7", "1 0.9" },
                    Enumerable.Range(0, abierta.NumeroDeCombinacionesDeCarga).Select(i => abierta.ObtieneCombinacionDeCarga(i).ToString()));
                Assert.Equal(new[] { (0, false), (2, true) },
                    Enumerable.Range(0, abierta.NumerodeCondicionesDeDiseño).Select(i => (abierta.CondicionDeDiseño(i).Condicion, abierta.CondicionDeDiseño(i).EsCombinacion)));
                Assert.Equal(new[] { "4" }, Enumerable.Range(0, abierta.NumeroDeVarillasCanceladas).Select(abierta.ObtieneVarillaCancelada));
                Assert.True(abierta.TieneArmado);
                foreach (var (claro, x) in new[] { (0, 0.0), (0, 1.1), (1, 2.2), (2, 3.3), (2, 6.0), (3, 1.1) })
                {
                    for (int caso = 0; caso < 4; caso++)
                    {
                        double momento = viga.SeccionEn(claro, x).ObtieneMomento(caso);
                        Assert.Equal(momento, abierta.SeccionEn(claro, x).ObtieneMomento(caso), 1e-5 * System.Math.Abs(momento) + 1e-6);
                    }
                }
                Assert.Equal(File.ReadAllText(archivo), File.ReadAllText(otraVez));
            }
            finally
            {
                File.Delete(archivo);
                File.Delete(otraVez);
            }
        }

        // ArchivoDeDatos drops a combination that names a condition the file has not loaded; the rest
        // opens and, with no PARAM blocks, is analysed: 1.5·wL²/8 = 1.5·1000·36/8 = 6750 at midspan.
        [Fact]
        public void CombinacionConUnaCondicionQueNoExisteSeDescarta()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            string archivo = Path.GetTempFileName();
            try
            {
                File.WriteAllText(archivo, "NL 1\nLONG\n6 270000\nAPOY\nAS 0 H 0\nAS 0 H 0\nCARG 1\n1 U 1000 0 6\n" +
                    "COMB 2\n1 1.4 2 1.7\nCOMB 3\n1 1.5\nCONS\n221359 250 4200 2400\nSECC\nR 30 60 55 5 0 0\n");
                clsTrabe viga = ArchivoDeDatos.Abrir(archivo);
                Assert.Equal(1, viga.NumeroDeCombinacionesDeCarga);
                Assert.Equal("1 1.5", viga.ObtieneCombinacionDeCarga(0).ToString());
                Assert.Equal(6750, viga.SeccionEn(0, 3).ObtieneMomento(1), 6);
            }
            finally
            {
                File.Delete(archivo);
            }
        }

        // The loads of a condition as the file writes them: the beam-wide ones, then each span's.
        private static IEnumerable<string> Cargas(clsTrabe viga, int condicion)
        {
            return new[] { viga.ObtieneCondicionDeCarga(condicion) }
                .Concat(viga.Claros.Select(c => c.ObtieneCondicionDeCarga(condicion)))
                .Where(c => c != null)
                .SelectMany(c => c.Cargas)
                .Select(c => c.InformacionASalvar);
        }
    }
}
