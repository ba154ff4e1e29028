using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using VigasDeConcreto.Biblioteca;
using Xunit;

// Units, language and the rebar catalogue are statics of the library that some tests change.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VigasDeConcreto.Tests
{
    /// <summary>
    /// Builds beams as the data window does: section and materials first, then spans, supports
    /// edited in place and loads; then analyses as the beam window does.
    /// </summary>
    internal static class Vigas
    {
        public static clsTrabe Nueva(params double[] longitudes)
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            var viga = new clsTrabe();
            viga.h = 60;
            viga.b = 30;
            viga.d = 55;
            viga.dPrima = 5;
            viga.fc = 250;
            viga.fy = 4200;
            viga.WcKgM3 = 2400;
            foreach (double longitud in longitudes)
                viga.AgregarClaro(longitud, viga.MomentoDeInerciaPorDefecto);
            return viga;
        }

        public static clsTrabe Apoyos(this clsTrabe viga, params clsApoyo.TipoDeApoyo[] tipos)
        {
            for (int i = 0; i < tipos.Length; i++)
                viga.ObtieneApoyo(i).Tipo = tipos[i];
            return viga;
        }

        public static clsTrabe Analiza(this clsTrabe viga)
        {
            viga.EjecutaAnalisisYGeneraDiagramasDeEsfuerzosSiHayCambios();
            return viga;
        }

        /// <summary>A combination from pairs of condition (from 0) and factor.</summary>
        public static clsCombinacionDeCarga Combinacion(params double[] condicionYFactor)
        {
            var combinacion = new clsCombinacionDeCarga();
            for (int i = 0; i < condicionYFactor.Length; i += 2)
                combinacion.AgregarFactorDeCarga(new clsFactorDeCarga { CondicionDeCarga = (int)condicionYFactor[i], Factor = condicionYFactor[i + 1] });
            return combinacion;
        }

        public static clsSeccion SeccionEn(this clsTrabe viga, int claro, double x)
        {
            clsClaro objClaro = viga.ObtieneClaro(claro);
            clsSeccion mejor = objClaro.ObtieneSeccion(0);
            for (int i = 0; i < objClaro.NumeroDeSecciones; i++)
            {
                if (System.Math.Abs(objClaro.ObtieneSeccion(i).DistanciaX - x) < System.Math.Abs(mejor.DistanciaX - x))
                    mejor = objClaro.ObtieneSeccion(i);
            }
            return mejor;
        }

        /// <summary>Records every line the beam draws.</summary>
        public static List<double[]> GrabaLineas(this clsTrabe viga)
        {
            var lineas = new List<double[]>();
            viga.graficaLinea = (x1, y1, lx, ly, grosor, color, tipo) => lineas.Add(new[] { x1, y1, lx, ly });
            return lineas;
        }
    }
}
