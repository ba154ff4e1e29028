using System;
using VigasDeConcreto.Biblioteca;
using Xunit;

namespace VigasDeConcreto.Tests
{
    /// <summary>
    /// Each load kind on a fixed-ended 6 m span: the support moments and the left shear of the
    /// analysis equal the fixed-end ones, ∫w·x·(L-x)²/L² and -∫w·x²·(L-x)/L² for the moments
    /// and ∫w·(L-x)²·(L+2x)/L³ for the shear.
    /// </summary>
    public class CargasTests
    {
        private const double L = 6;

        private static clsTrabe VigaEmpotrada()
        {
            var viga = Vigas.Nueva(L).Apoyos(clsApoyo.TipoDeApoyo.Empotrado, clsApoyo.TipoDeApoyo.Empotrado);
            viga.AgregarCondicionDeCarga();
            return viga;
        }

        private static void RevisaApoyos(clsTrabe viga, double izquierdo, double derecho, double cortante)
        {
            viga.Analiza();
            clsClaro claro = viga.ObtieneClaro(0);
            Assert.Equal(cortante, claro.ObtieneSeccion(0).ObtieneCortante(0), 6);
            // The section moment is the negative of the left fixed-end moment and equals the right one.
            Assert.Equal(-izquierdo, claro.ObtieneSeccion(0).ObtieneMomento(0), 6);
            Assert.Equal(derecho, claro.ObtieneSeccion(claro.NumeroDeSecciones - 1).ObtieneMomento(0), 6);
        }

        [Theory]
        [InlineData("uniforme")]
        [InlineData("uniforme parcial")]
        [InlineData("trapezoidal")]
        [InlineData("triangular")]
        [InlineData("lineal trapezoidal")]
        [InlineData("lineal triangular")]
        [InlineData("general")]
        public void CargaRepartidaDaSusMomentosDeEmpotramiento(string tipo)
        {
            var viga = VigaEmpotrada();
            Func<double, double> w;
            switch (tipo)
            {
                case "uniforme":
                    viga.AgregaCargaUniforme(0, 0, 1000, 0, L);
                    w = x => 1000;
                    break;
                case "uniforme parcial":
                    viga.AgregaCargaUniforme(0, 0, 1200, 0, 3);
                    w = x => x < 3 ? 1200 : 0;
                    break;
                case "trapezoidal":
                    viga.AgregaCargaTrapezoidal(0, 0, 600, 1200, 1, 5);
                    w = x => x >= 1 && x < 5 ? 600 + 150 * (x - 1) : 0;
                    break;
                case "triangular":
                    // The larger end on the left takes the trapezoid's mirrored triangle.
                    viga.AgregaCargaTrapezoidal(0, 0, 1200, 0, 1, 5);
                    w = x => x >= 1 && x < 5 ? 1200 - 300 * (x - 1) : 0;
                    break;
                case "lineal trapezoidal":
                    viga.AgregaCargaLinealTrapezoidal(0, 0, 600, 1200);
                    w = x => 600 + 100 * x;
                    break;
                case "lineal triangular":
                    viga.AgregaCargaLinealTriangular(0, 0, 1200, 2);
                    w = x => x < 2 ? 600 * x : 300 * (L - x);
                    break;
                default:
                    viga.AgregaCargaGeneral(0, 0, 1200, 1, 5, 2, 4);
                    w = x => x < 1 || x > 5 ? 0 : x < 2 ? 1200 * (x - 1) : x <= 4 ? 1200 : 1200 * (5 - x);
                    break;
            }
            RevisaApoyos(viga, Integra(x => w(x) * x * (L - x) * (L - x) / (L * L)),
                -Integra(x => w(x) * x * x * (L - x) / (L * L)), Integra(x => w(x) * (L - x) * (L - x) * (L + 2 * x) / (L * L * L)));
        }

        [Fact]
        public void CargaConcentradaDaSusMomentosDeEmpotramiento()
        {
            var viga = VigaEmpotrada();
            viga.AgregaCargaConcentrada(0, 0, 1000, 2);
            // Pab²/L², -Pa²b/L² and Pb²(3a + b)/L³ with a = 2, b = 4.
            RevisaApoyos(viga, 1000 * 2 * 16 / 36.0, -1000 * 4 * 4 / 36.0, 1000 * 16 * 10 / 216.0);
        }

        [Fact]
        public void MomentoConcentradoDaSusMomentosDeEmpotramiento()
        {
            var viga = VigaEmpotrada();
            viga.AgregaMomentoConcentrado(0, 0, 1000, 1.5);
            // M·b·(2a - b)/L², M·a·(2b - a)/L² and 6Mab/L³ with a = 1.5, b = 4.5.
            RevisaApoyos(viga, 1000 * 4.5 * (3 - 4.5) / 36, 1000 * 1.5 * (9 - 1.5) / 36, 6 * 1000 * 1.5 * 4.5 / 216);
        }

        // Three-point Gauss-Legendre on each metre: exact for these loads, whose breaks all fall
        // on whole metres and whose pieces times the cubic weights are at most quartic.
        private static double Integra(Func<double, double> f)
        {
            double suma = 0, r = Math.Sqrt(0.6) / 2;
            for (int k = 0; k < L; k++)
                suma += (5 * f(k + 0.5 - r) + 8 * f(k + 0.5) + 5 * f(k + 0.5 + r)) / 18;
            return suma;
        }

        [Fact]
        public void PesoPropioEsLaSeccionPorElPesoVolumetrico()
        {
            var viga = Vigas.Nueva(6);
            viga.AgregarCondicionDeCarga();
            viga.AgregarPesoPropio(0);
            // 0.30 m · 0.60 m · 2400 kg/m³.
            Assert.Equal(432, ((clsCargaPesoPropio)viga.ObtieneCondicionDeCarga(0).Cargas[0]).W1, 9);
            Assert.False(viga.AgregarPesoPropio(0));
        }

        [Fact]
        public void CargaUniformeEnTodosLosClarosSeDibuja()
        {
            var viga = Vigas.Nueva(4, 5);
            viga.AgregarCondicionDeCarga();
            // The uniform-load window sends x1 = x2 = 0 for "Todos".
            viga.AgregaCargaUniforme(0, -1, 1000, 0, 0);
            var lineas = viga.GrabaLineas();
            viga.DibujaVistaDeLaTrabe(500, 800);

            Assert.Equal(1000, viga.SeccionEn(1, 4.5).ObtieneCarga(0));
            Assert.Contains(lineas, l => l[3] != 0 && l[0] > 40);
        }

        [Fact]
        public void CargaDeMagnitudCeroNoSeAgrega()
        {
            var viga = Vigas.Nueva(6);
            viga.AgregarCondicionDeCarga();
            Assert.False(viga.AgregaCargaConcentrada(0, 0, 0, 2));
            viga.AgregaCargaUniforme(0, 0, 0, 0, 6);
            Assert.Null(viga.ObtieneClaro(0).ObtieneCondicionDeCarga(0));
        }
    }
}
