using System;
using System.Collections.Generic;

namespace VigasDeConcreto.Biblioteca
{
    /// <summary>
    /// Proporciona un metodo para encontrar los apoyos y regresar el que se requiere
    /// </summary>
    public static class TiposDeApoyos
    {
        /// <summary>
        /// The same dictionary instance is handed to every caller and refilled on each read. A
        /// reference someone already holds therefore changes its contents after a later read.
        /// </summary>
        private static Dictionary<int, string> colApoyos = new Dictionary<int, string>();

        /// <summary>
        /// Keys 0 to 4 mean the same support type in both languages. Only the text changes, so
        /// stored keys stay valid when the language is switched.
        /// </summary>
        private static void GeneraDiccionarioDeTiposDeApoyos()
        {
            colApoyos.Clear();
            if (Idioma.InglesEnUso)
            {
                colApoyos.Add(0, "Simple");
                colApoyos.Add(1, "Simple Tension");
                colApoyos.Add(2, "Simple Compression");
                colApoyos.Add(3, "Fixed");
                colApoyos.Add(4, "Free");
            }
            else
            {
                colApoyos.Add(0, "Simple");
                colApoyos.Add(1, "Simple Tensión");
                colApoyos.Add(2, "Simple Compresión");
                colApoyos.Add(3, "Empotrado");
                colApoyos.Add(4, "Libre");
            }
        }

        /// <summary>
        /// Regresa una lista de los tipos de apoyos existentes.
        /// </summary>
        /// 
        public static Dictionary<int, string> ListaDeTiposDeApoyos
        {
            get 
            {
                // Rebuilding on every read means the names always follow the current value of
                // Idioma.InglesEnUso.
                GeneraDiccionarioDeTiposDeApoyos();
                return colApoyos;
            }
        }
    }

    /// <summary>
    /// Proporciona características básicas globales del idioma en uso
    /// </summary>
    public static class Idioma
    {
        /// <summary>
        /// Proporciona acceso a definir y leer el idioma en uso, el cual por defecto es Español.
        /// de estar habilitada la propiedad entonces el sistema se mostrará todo en Inglés.
        /// </summary>
        public static bool InglesEnUso { get; set; }
    }

    /// <summary>
    /// Proporciona propiedades útiles para darles formatos a las unidades, así como conversiones de sistemas US y métrico
    /// </summary>
    public static class Unidades
    {
        /// <summary>
        /// Each factor multiplies a metric value to give the US value. For example, 10 cm ×
        /// 0.393700784 ≈ 3.937 in. When metric units are active, every factor below is 1.
        /// </summary>
        private const double CENTIMETROS_A_PULGADAS = 0.393700784;
        private const double METROS_A_PIES = 3.2808339;
        private const double KILOGRAMOS_A_LIBRAS = 2.20462262185;
        private const double KILOGRAMOS_SOBRE_CENTIMETRO_CUADRADO_A_PSI = 14.223595;
        private const double KILOGRAMOS_SOBRE_METRO_CUBICO_A_LIBRAS_SOBRE_PIE_CUBICO = 0.06242691048;
        private const double KILOGRAMOS_SOBRE_METRO_A_LIBRAS_SOBRE_PIE = 0.671968975;
        private const double KILOGRAMOS_METRO_A_LIBRAS_PIE = 7.23301385;

        /// <summary>
        /// Accede a establecer el o leer el módulo de unidades inglesas o métricas habilitado.
        /// </summary>
        public static bool UnidadesInglesasEnUso { get; set; } 

        /// <summary>
        /// Proporciona la conversión necesaria para trabajar con los datos metros en unidades Inglesas.
        /// </summary>
        public static double ConversionDeMetros
        {
            get
            {
                if (UnidadesInglesasEnUso)
                    return METROS_A_PIES;
                else
                    return 1;
            }
        }

        /// <summary>
        /// Proporciona la conversión necesaria para trabajar con los datos centímetros en unidades Inglesas.
        /// </summary>
        public static double ConversionDeCentimetros
        {
            get
            {
                if (UnidadesInglesasEnUso)
                    return CENTIMETROS_A_PULGADAS;
                else
                    return 1;
            }
        }

        /// <summary>
        /// Proporciona la conversión necesaria para trabajar con los datos centímetros cuadrados en unidades Inglesas.
        /// </summary>
        public static double ConversionDeCentimetrosCuadrados
        {
            get
            {
                if (UnidadesInglesasEnUso)
                    return Math.Pow(CENTIMETROS_A_PULGADAS, 2);
                else
                    return 1;
            }
        }

        /// <summary>
        /// Proporciona la conversión necesaria para trabajar con los datos centímetros a la cuarta potencia en unidades Inglesas.
        /// </summary>
        public static double ConversionDeCentimetrosCuartos
        {
            get
            {
                if (UnidadesInglesasEnUso)
                    return Math.Pow(CENTIMETROS_A_PULGADAS, 4);
                else
                    return 1;
            }
        }

        /// <summary>
        /// Proporciona la conversión necesaria para trabajar con los datos kg / cm cuadrados en unidades Inglesas.
        /// </summary>
        public static double ConversionDeKilogramosSobreCentimetroCuadrado
        {
            get
            {
                if (UnidadesInglesasEnUso)
                    return KILOGRAMOS_SOBRE_CENTIMETRO_CUADRADO_A_PSI;
                else
                    return 1;
            }
        }

        /// <summary>
        /// Proporciona la conversión necesaria para trabajar con los datos kg / cúbico en unidades Inglesas.
        /// </summary>
        public static double ConversionDeKilogramosSobreMetroCubico
        {
            get
            {
                if (UnidadesInglesasEnUso)
                    return KILOGRAMOS_SOBRE_METRO_CUBICO_A_LIBRAS_SOBRE_PIE_CUBICO;
                else
                    return 1;
            }
        }

        /// <summary>
        /// Proporciona la conversión necesaria para trabajar con los datos kg / m en unidades Inglesas.
        /// </summary>
        public static double ConversionDeKilogramosSobreMetro
        {
            get
            {
                if (UnidadesInglesasEnUso)
                    return KILOGRAMOS_SOBRE_METRO_A_LIBRAS_SOBRE_PIE;
                else
                    return 1;
            }
        }

        /// <summary>
        /// Proporciona la conversión necesaria para trabajar con el valor kg en unidades Inglesas.
        /// </summary>
        public static double ConversionDeKilogramos
        {
            get
            {
                if (UnidadesInglesasEnUso)
                    return KILOGRAMOS_A_LIBRAS;
                else
                    return 1;
            }
        }

        /// <summary>
        /// Proporciona la conversión necesaria para trabajar con el valor kg·m en unidades Inglesas.
        /// </summary>
        public static double ConversionDeKilogramosMetro
        {
            get
            {
                if (UnidadesInglesasEnUso)
                    return KILOGRAMOS_METRO_A_LIBRAS_PIE;
                else
                    return 1;
            }
        }
    }
}
