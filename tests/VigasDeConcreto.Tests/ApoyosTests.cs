using VigasDeConcreto.Biblioteca;
using Xunit;

namespace VigasDeConcreto.Tests
{
    /// <summary>Support types and settlements, edited in place as the support window does.</summary>
    public class ApoyosTests
    {
        [Fact]
        public void VoladizoTieneLaFlechaDeSuExtremo()
        {
            var viga = Vigas.Nueva(3).Apoyos(clsApoyo.TipoDeApoyo.Empotrado, clsApoyo.TipoDeApoyo.Libre);
            viga.AgregarCondicionDeCarga();
            viga.AgregaCargaUniforme(0, 0, 1000, 0, 3);
            viga.Analiza();

            clsClaro claro = viga.ObtieneClaro(0);
            double ei = viga.ModulodeElasticidad * claro.MomentoDeInercia;
            // wL⁴/8EI down (positive) at the free end, -wL²/2 at the fixed one.
            Assert.Equal(1000 * 81 / (8 * ei), claro.ObtieneSeccion(claro.NumeroDeSecciones - 1).ObtieneDeflexion(0), 9);
            Assert.Equal(-4500, claro.ObtieneSeccion(0).ObtieneMomento(0), 6);
        }

        [Fact]
        public void ApoyosSimplesEnTensionOCompresionSoloCambianLosPuntosDeDiseno()
        {
            var simple = Vigas.Nueva(6);
            var tension = Vigas.Nueva(6).Apoyos(clsApoyo.TipoDeApoyo.SimpleTension, clsApoyo.TipoDeApoyo.SimpleCompresion);
            foreach (var viga in new[] { simple, tension })
            {
                viga.ObtieneApoyo(0).Ancho = 30;
                viga.ObtieneApoyo(1).Ancho = 30;
                viga.AgregarCondicionDeCarga();
                viga.AgregaCargaUniforme(0, 0, 1000, 0, 6);
                viga.Analiza();
            }

            clsClaro claroSimple = simple.ObtieneClaro(0), claro = tension.ObtieneClaro(0);
            for (int i = 0; i < claro.NumeroDeSecciones; i++)
                Assert.Equal(claroSimple.ObtieneSeccion(i).ObtieneMomento(0), claro.ObtieneSeccion(i).ObtieneMomento(0), 9);
            // Sections every 0.055 m. Simple: shear at 0.15 + 0.55 m from each axis, moment at the
            // axes. Tension: both at 0.15 m. Compression: shear as Simple, moment at 0.15 m.
            Assert.Equal(new[] { 13, 0, 96, 110 }, Paños(claroSimple));
            Assert.Equal(new[] { 3, 3, 96, 106 }, Paños(claro));
        }

        private static int[] Paños(clsClaro claro)
        {
            return new[] { claro.IndiceParaCortantePañoIzquierdo, claro.IndiceParaMomentoPañoIzquierdo,
                claro.IndiceParaCortantePañoDerecho, claro.IndiceParaMomentoPañoDerecho };
        }

        [Fact]
        public void HundimientoDelApoyoCentralCambiaSuMomento()
        {
            var viga = Vigas.Nueva(5, 5);
            viga.AgregarCondicionDeCarga();
            viga.AgregaCargaUniforme(0, -1, 1000, 0, 0);
            viga.Analiza();
            double sinHundimiento = viga.ObtieneClaro(1).ObtieneSeccion(0).ObtieneMomento(0);

            viga.ObtieneApoyo(1).HundimientoCm = 1;
            viga.Analiza();

            double ei = viga.ModulodeElasticidad * viga.ObtieneClaro(0).MomentoDeInercia;
            // A settlement Δ of the middle of two equal spans takes 3EIΔ/L² off its hogging moment.
            Assert.Equal(3 * ei * 0.01 / 25, viga.ObtieneClaro(1).ObtieneSeccion(0).ObtieneMomento(0) - sinHundimiento, 6);
        }

        [Fact]
        public void EmpotradoLibreAlternadosSeAnalizan()
        {
            var viga = Vigas.Nueva(4, 4, 4).Apoyos(clsApoyo.TipoDeApoyo.Empotrado, clsApoyo.TipoDeApoyo.Libre,
                clsApoyo.TipoDeApoyo.Empotrado, clsApoyo.TipoDeApoyo.Libre);
            viga.AgregarCondicionDeCarga();
            viga.AgregaCargaUniforme(0, -1, 1000, 0, 0);
            viga.Analiza();

            // The last span hangs from the fixed support 3: -wL²/2 there, nothing at its free end.
            clsClaro voladizo = viga.ObtieneClaro(2);
            Assert.Equal(-8000, voladizo.ObtieneSeccion(0).ObtieneMomento(0), 6);
            Assert.Equal(0, voladizo.ObtieneSeccion(voladizo.NumeroDeSecciones - 1).ObtieneMomento(0), 6);
        }
    }
}
