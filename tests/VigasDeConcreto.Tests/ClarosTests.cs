/*
 * Checks spans built through the Vigas helpers against closed-form beam results and against the
 * editing rules the data window relies on. Most tests make a beam with Nueva, add a load condition
 * before any load that refers to it, add loads by condition index and then span index, run
 * Analiza, and read sections by index or, through SeccionEn, the section nearest a distance.
 * Removing a span, refilling an emptied beam, a refused length change and edits of fc and WcKgM3
 * are checked through the same beam state.
 */
using System;
using VigasDeConcreto.Biblioteca;
using Xunit;

namespace VigasDeConcreto.Tests
{
    /// <summary>Spans, their sections and loads, through the beam as the data window drives it.</summary>
    public class ClarosTests
    {
        [Fact]
        public void ClaroSimplementeApoyadoConCargaUniforme()
        {
            var viga = Vigas.Nueva(6);
            viga.AgregarCondicionDeCarga();
            // Condition 0, span 0, 1000 per metre from 0 to 6 m, so the whole 6 m span is loaded.
            viga.AgregaCargaUniforme(0, 0, 1000, 0, 6);
            viga.Analiza();

            clsClaro claro = viga.ObtieneClaro(0);
            // wL/2 up at the left end and down at the right one; M = w·x·(L - x)/2 in between.
            Assert.Equal(3000, claro.ObtieneSeccion(0).ObtieneCortante(0), 6);
            Assert.Equal(-3000, claro.ObtieneSeccion(claro.NumeroDeSecciones - 1).ObtieneCortante(0), 6);
            for (int i = 0; i < claro.NumeroDeSecciones; i++)
            {
                double x = claro.ObtieneSeccion(i).DistanciaX;
                // At x = 3 this gives 1000 · 3 · 3 / 2 = 4500, the midspan maximum; at both ends
                // it gives zero.
                Assert.Equal(1000 * x * (6 - x) / 2, claro.ObtieneSeccion(i).ObtieneMomento(0), 6);
            }
        }

        [Fact]
        public void CargaConcentradaTieneSuSeccionExacta()
        {
            var viga = Vigas.Nueva(6);
            viga.AgregarCondicionDeCarga();
            // The sections step 0.055 m (d = 55), so none falls on 3 m but the load's own.
            Assert.True(viga.AgregaCargaConcentrada(0, 0, 2000, 3));
            viga.Analiza();

            // SeccionEn takes the nearest section, so DistanciaX is exactly 3 only if a section
            // sits on the load.
            clsSeccion seccion = viga.SeccionEn(0, 3);
            Assert.Equal(3, seccion.DistanciaX);
            Assert.True(seccion.TieneCargaConcentrada);
            // 2000 · 6 / 4 = 3000.
            Assert.Equal(2000 * 6 / 4.0, seccion.ObtieneMomento(0), 6);   // PL/4
        }

        [Fact]
        public void DosClarosContinuosConCargaEnTodos()
        {
            var viga = Vigas.Nueva(5, 5);
            viga.AgregarCondicionDeCarga();
            // Span -1 with ends 0 and 0 loads every span in full, which the support moment checked
            // below on both spans needs.
            viga.AgregaCargaUniforme(0, -1, 1000, 0, 0);
            viga.Analiza();

            // -wL²/8 over the middle support, from both sides.
            clsClaro izquierdo = viga.ObtieneClaro(0);
            // 1000 · 5² / 8 = 3125, read at the last section of the left span.
            Assert.Equal(-3125, izquierdo.ObtieneSeccion(izquierdo.NumeroDeSecciones - 1).ObtieneMomento(0), 6);
            Assert.Equal(-3125, viga.ObtieneClaro(1).ObtieneSeccion(0).ObtieneMomento(0), 6);
        }

        [Fact]
        public void RemoverClaroRecorreLosSiguientesConSusCargas()
        {
            var viga = Vigas.Nueva(4, 5, 6);
            viga.AgregarCondicionDeCarga();
            // The load sits on the third span, index 2, at 3 m.
            viga.AgregaCargaConcentrada(0, 2, 1000, 3);

            viga.RemoverClaro(0);

            Assert.Equal(2, viga.NumeroDeClaros);
            // Two spans remain, with one more support than spans.
            Assert.Equal(3, viga.NumeroDeApoyos);
            clsCarga carga = viga.ObtieneClaro(1).ObtieneCondicionDeCarga(0).Cargas[0];
            Assert.Equal(1, carga.Claro);
            // The saved text begins with 2 while Claro is 1.
            Assert.StartsWith("2 CON", carga.InformacionASalvar);
            // Removal goes by the load's span, so it finds the load where it now is.
            viga.EliminarCarga(carga);
            Assert.False(viga.ObtieneClaro(1).TieneCargas);
        }

        [Fact]
        public void VigaVaciadaYVueltaALlenarTomaPesoPropio()
        {
            var viga = Vigas.Nueva(6);
            viga.AgregarCondicionDeCarga();
            Assert.True(viga.AgregarPesoPropio(0));

            viga.RemoverClaro(0);
            // Removing the only span leaves no support at all.
            Assert.Equal(0, viga.NumeroDeApoyos);
            viga.AgregarClaro(6, viga.MomentoDeInerciaPorDefecto);

            viga.DibujaVistaDeLaTrabe(500, 800);
            // Self-weight is accepted again on the rebuilt span.
            Assert.True(viga.AgregarPesoPropio(0));
        }

        [Fact]
        public void ClaroConCargasNoCambiaDeLongitud()
        {
            var viga = Vigas.Nueva(6);
            viga.AgregarCondicionDeCarga();
            viga.AgregaCargaConcentrada(0, 0, 1000, 2.5);

            // A span carrying a load refuses a new length and returns false, so it stays at 6 m.
            Assert.False(viga.ModificarLongitudDeClaro(0, 7));
            Assert.Equal(6, viga.LongitudDeClaro(0));
        }

        [Fact]
        public void LaFlechaSigueAFcYWcEditadosEnLaVentanaDeDatos()
        {
            foreach (Action<clsTrabe> edicion in new Action<clsTrabe>[] { v => v.fc = 350, v => v.WcKgM3 = 2000 })
            {
                var viga = Vigas.Nueva(6);
                viga.AgregarCondicionDeCarga();
                viga.AgregaCargaUniforme(0, 0, 1000, 0, 6);
                // Deflection times the modulus of elasticity serves as the reference, since a
                // change of modulus alone leaves that product fixed.
                double flechaPorEc = viga.Analiza().SeccionEn(0, 3).ObtieneDeflexion(0) * viga.ModulodeElasticidad;

                // The data window switches the analysis off when it opens.
                viga.RealizaAnalisis = false;
                edicion(viga);
                // After the edit, deflection times the modulus now reported must give the same
                // reference, so the rerun analysis has to use that same modulus.
                Assert.Equal(flechaPorEc / viga.ModulodeElasticidad, viga.Analiza().SeccionEn(0, 3).ObtieneDeflexion(0), 12);
            }
        }
    }
}
