/*
 * Tests that change the library's shared statics: the rebar catalogue, the stirrup gauge, the
 * English-units flag and the English-language flag. Each test that changes a shared static takes a
 * copy first and puts it back in a finally block, so a failed assertion does not leave the
 * catalogue or a flag changed for other tests. The data-class stirrup test changes only its own
 * beam. The constructor fixes the culture so numbers format with a decimal point.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using VigasDeConcreto.Biblioteca;
using Xunit;
using static VigasDeConcreto.Biblioteca.clsApoyo.TipoDeApoyo;

namespace VigasDeConcreto.Tests
{
    /// <summary>
    /// The library's shared statics: the rebar catalogue, the units and the language. Each test puts
    /// back what it changes.
    /// </summary>
    [Collection("Estaticos")]
    public class CatalogoYUnidadesTests
    {
        public CatalogoYUnidadesTests()
        {
            // Without this, a comma-decimal culture would write "671,97" and the expected load
            // text would not match.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        // VentanaDeVarillaDeRefuerzo's rule: insert at EncuentraPosicionEnLista(area), or at the end
        // when it gives -1. 12 cm² falls between #11 (10.06) and #14 (14.52): index 10; 30 cm² is
        // above #18J (27.68): the end, index 14.
        [Fact]
        public void VarillaNuevaSeInsertaEnOrdenDeArea()
        {
            List<CalibreDeVarilla> catalogo = clsCalibresDeVarillas.CalibresDeVarillas;
            // ToList takes a copy of the entries, so the restore does not depend on the list being
            // edited.
            var original = catalogo.ToList();
            try
            {
                // The first insert grows the 13-gauge catalogue to 14, so the second, appended,
                // lands at index 14.
                Assert.Equal(10, Inserta("12", 3.9, 12));
                Assert.Equal(14, Inserta("20", 6.2, 30));
                Assert.Equal(new[] { "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "14", "18", "18J", "20" },
                    catalogo.Select(c => c.Calibre));
                // Checks that both insertions kept the list sorted by area, the order
                // EncuentraPosicionEnLista relies on.
                Assert.Equal(catalogo.Select(c => c.AreaNominal).OrderBy(a => a), catalogo.Select(c => c.AreaNominal));
            }
            finally
            {
                // Refilling the same list object, rather than assigning a new one, leaves
                // CalibresDeVarillas holding the reference it had.
                catalogo.Clear();
                catalogo.AddRange(original);
            }
        }

        // The default stirrup is the smallest bar, #2: Av = 2·0.32 = 0.64. Choosing #3 gives
        // 2·0.71 = 1.42, and the armado labels the stirrups "e#3".
        [Fact]
        public void CalibreDeEstribosFijaAv()
        {
            var viga = Vigas.Nueva(6);
            viga.AgregarCondicionDeCarga();
            viga.AgregaCargaUniforme(0, 0, 1000, 0, 6);
            // Av is two legs of the stirrup gauge, so it follows CalibreDeEstribos as soon as that
            // is set.
            Assert.Equal(0.64, viga.Av, 9);
            viga.CalibreDeEstribos = "3";
            Assert.Equal(1.42, viga.Av, 9);
            viga.Analiza();
            viga.CalculaArmados();
            var textos = new List<string>();
            // Assigned after CalculaArmados, so only the text drawn by DibujaArmado is collected.
            viga.imprimeCadenaDeCaracteres = (x, y, s, c, a, t) => textos.Add(s);
            viga.DibujaArmado(600, 1000);
            Assert.Contains("e#3", textos);
        }

        // 1000 kg/m · 0.671968975 = 671.97 lb/ft; 6 m · 3.2808339 = 19.69 ft.
        [Fact]
        public void CargaSeMuestraEnUnidadesInglesas()
        {
            var viga = Vigas.Nueva(6);
            viga.AgregarCondicionDeCarga();
            viga.AgregaCargaUniforme(0, 0, 1000, 0, 6);
            // The flag is saved because the test changes a shared static.
            bool antes = Unidades.UnidadesInglesasEnUso;
            try
            {
                Unidades.UnidadesInglesasEnUso = true;
                Assert.Equal("1 U 671.97 0 19.69", viga.ObtieneCarga(0, 0, 0).ToString());
            }
            finally
            {
                Unidades.UnidadesInglesasEnUso = antes;
            }
        }

        [Fact]
        public void PesoPropioYApoyosSeNombranEnIngles()
        {
            var viga = Vigas.Nueva(6).Apoyos(Empotrado, Libre);
            viga.AgregarCondicionDeCarga();
            viga.AgregarPesoPropio(0);
            bool antes = Idioma.InglesEnUso;
            try
            {
                Idioma.InglesEnUso = true;
                Assert.Equal("OWN WEIGHT", viga.ObtieneCarga(0, -1, 0).ToString());
                var tipos = TiposDeApoyos.ListaDeTiposDeApoyos;
                // Only the first five entries are compared, in the order TipoDeApoyo declares
                // them.
                Assert.Equal(new[] { "Simple", "Simple Tension", "Simple Compression", "Fixed", "Free" }, Enumerable.Range(0, 5).Select(i => tipos[i]));
                Assert.Equal("Fixed", viga.ObtieneApoyo(0).NombreDelTipoDeApoyo);
            }
            finally
            {
                Idioma.InglesEnUso = antes;
            }
        }

        /// <summary>
        /// Returns the index found by gauge name, which is -1 if the varilla is not in the list.
        /// </summary>
        private static int Inserta(string calibre, double diametro, double area)
        {
            var varilla = new CalibreDeVarilla { Calibre = calibre, DiametroNominal = diametro, AreaNominal = area };
            int posicion = clsCalibresDeVarillas.EncuentraPosicionEnLista(area);
            if (posicion >= 0)
                clsCalibresDeVarillas.CalibresDeVarillas.Insert(posicion, varilla);
            else
                clsCalibresDeVarillas.CalibresDeVarillas.Add(varilla);
            return clsCalibresDeVarillas.CalibresDeVarillas.FindIndex(c => c.Calibre == calibre);
        }
    }
}
