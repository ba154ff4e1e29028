/*
 * Checks how the beam stores load combinations, each a list of condition-and-factor pairs built by
 * Vigas.Combinacion. Results for a combination are read by case index after all conditions, so
 * with n conditions combination k is case n + k. Removing a condition removes the combinations
 * that use it and shifts higher condition numbers down, in combinations and in loads alike. The
 * combination window edits a copy made with the copy constructor.
 */
using VigasDeConcreto.Biblioteca;
using Xunit;

namespace VigasDeConcreto.Tests
{
    /// <summary>Load conditions and combinations as the data and combination windows handle them.</summary>
    public class CombinacionesTests
    {
        [Fact]
        public void CombinacionEsLaSumaFactorizadaDeSusCondiciones()
        {
            var viga = Vigas.Nueva(6, 4);
            viga.AgregarCondicionDeCarga();
            viga.AgregarCondicionDeCarga();
            viga.AgregaCargaUniforme(0, -1, 1000, 0, 0);
            // Condition 1 holds only a 2000 point load at 1.5 m on the second span; condition 0
            // holds a uniform load on every span.
            viga.AgregaCargaConcentrada(1, 1, 2000, 1.5);
            viga.AgregarCombinacionDeCarga(Vigas.Combinacion(0, 1.4, 1, 1.7));
            viga.Analiza();

            for (int c = 0; c < 2; c++)
            {
                clsClaro claro = viga.ObtieneClaro(c);
                for (int i = 0; i < claro.NumeroDeSecciones; i++)
                {
                    clsSeccion s = claro.ObtieneSeccion(i);
                    // Combination 0 is kept after the two conditions, at index 2.
                    Assert.Equal(1.4 * s.ObtieneMomento(0) + 1.7 * s.ObtieneMomento(1), s.ObtieneMomento(2), 6);
                }
            }
        }

        [Fact]
        public void EliminarCondicionQuitaSusCombinacionesYRenumeraLoDemas()
        {
            var viga = Vigas.Nueva(6);
            for (int c = 0; c < 3; c++)
                viga.AgregarCondicionDeCarga();
            viga.AgregaCargaUniforme(0, 0, 1000, 0, 6);
            viga.AgregaCargaConcentrada(1, 0, 2000, 3);
            viga.AgregaCargaUniforme(2, 0, 500, 0, 6);
            viga.AgregarCombinacionDeCarga(Vigas.Combinacion(1, 1.4));
            viga.AgregarCombinacionDeCarga(Vigas.Combinacion(1, 1.2, 2, 1.6));
            viga.AgregarCombinacionDeCarga(Vigas.Combinacion(0, 1.2, 2, 1.5));

            // Condition index 1 is used by the first two combinations.
            viga.EliminarCondicionDeCarga(1);

            // Both combinations of condition 2 (counted from 1) go, the two in a row included.
            Assert.Equal(1, viga.NumeroDeCombinacionesDeCarga);
            // The third combination keeps condition 0, and its condition 2 becomes 1; the text
            // counts from 1, so 0 and 1 print as 1 and 2.
            Assert.Equal("1 1.2 2 1.5", viga.ObtieneCombinacionDeCarga(0).ToString());
            clsCarga carga = viga.ObtieneClaro(0).ObtieneCondicionDeCarga(1).Cargas[0];
            // The 500 load of old condition 2 moves to condition 1, with its own field renumbered.
            Assert.Equal(1, carga.CondicionDeCarga);

            viga.Analiza();
            // Midspan: wL²/8 of 1000 and of 500 kg/m, 4500 and 2250 kg·m.
            Assert.Equal(1.2 * 4500 + 1.5 * 2250, viga.SeccionEn(0, 3).ObtieneMomento(2), 0);
        }

        [Fact]
        public void CombinacionEditadaYCanceladaQuedaComoEstaba()
        {
            var viga = Vigas.Nueva(6);
            viga.AgregarCondicionDeCarga();
            viga.AgregarCondicionDeCarga();
            viga.AgregarCombinacionDeCarga(Vigas.Combinacion(0, 1.4, 1, 1.7));

            // The combination window edits a copy; Cancelar drops it.
            var copia = new clsCombinacionDeCarga(viga.ObtieneCombinacionDeCarga(0));
            copia.ObtieneFactorDeCarga(0).Factor = 2;
            copia.EliminarFactorDeCarga(1);

            // The original still prints both factors unchanged.
            Assert.Equal("1 1.4 2 1.7", viga.ObtieneCombinacionDeCarga(0).ToString());
        }
    }
}
