/*
 * Keeps general options, a registration key and a rebar catalogue in two .config files inside a
 * WinBeams folder under the shared Documents folder. Both files are opened with
 * ConfigurationManager as mapped exe configurations. Options and key are stored as appSettings
 * entries through one shared save helper. The catalogue is stored as one entry per bar size, whose
 * value holds diameter and area separated by a comma, and is read back by splitting that value.
 * Reads first check that the file exists; saves open the mapped path and call Save on the opened
 * configuration.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows;
using VigasDeConcreto.Biblioteca;

namespace VigasDeConcretoWPF
{
    internal static class Configuracion
    {
        private static string nombreDelDirectorioDeConfiguracion = "WinBeams";
        private static string nombreDelArchivoDeConfiguracion    = "App.config";
        private static string RutaYNombreDeArchivoDeConfiguracion
        {
            get
            {
                Environment.SpecialFolder carpetaPublica = Environment.SpecialFolder.CommonDocuments;
                // Path.Combine adds the file name, while the folder part is joined with a literal
                // backslash.
                string rutaYNombreDeArchivo = Path.Combine( string.Format( "{0}\\{1}", Environment.GetFolderPath( carpetaPublica ), nombreDelDirectorioDeConfiguracion ), nombreDelArchivoDeConfiguracion );
                return rutaYNombreDeArchivo;
            }
        }
        private static Configuration ArchivoDeConfiguracion
        {
            get
            {
                ExeConfigurationFileMap mapa = new ExeConfigurationFileMap();
                mapa.ExeConfigFilename = RutaYNombreDeArchivoDeConfiguracion;
                // ConfigurationUserLevel.None opens the mapped file itself rather than a per-user
                // file. Each read of this property returns a new Configuration object, so edits
                // must be saved on the same instance they were made on.
                return ConfigurationManager.OpenMappedExeConfiguration( mapa, ConfigurationUserLevel.None );
            }
        }

        private static string claveDeLaConfiguracionDelIdiomaIngles = "English";
        private static string claveDeLaConfiguracionDelSistemaInglesDeUnidades = "UnitedStatesCustomary";

        private static string claveDeLaConfiguracionDeLaClaveDeRegistro = "RegistrationKey";

        /// <summary>
        /// Returns true when at least one of the two keys was found. A missing file or the absence
        /// of both keys yields false, and Idioma and Unidades then keep their current values.
        /// </summary>
        public static bool LeerOpcionesGenerales()
        {
            if ( File.Exists( RutaYNombreDeArchivoDeConfiguracion ) )
            {
                Configuration conf = ArchivoDeConfiguracion;
                bool encontroEnArchivo = false;

                if ( conf.AppSettings.Settings.AllKeys.Contains( claveDeLaConfiguracionDelIdiomaIngles ) )
                {
                    // Convert.ToBoolean accepts "True" or "False" in any letter case, which
                    // matches what bool.ToString writes in SalvarOpcionesGenerales. Any other text
                    // throws FormatException.
                    Idioma.InglesEnUso = Convert.ToBoolean( conf.AppSettings.Settings[claveDeLaConfiguracionDelIdiomaIngles].Value );
                    encontroEnArchivo = true;
                }
                if ( conf.AppSettings.Settings.AllKeys.Contains( claveDeLaConfiguracionDelSistemaInglesDeUnidades ) )
                {
                    VigasDeConcreto.Biblioteca.Unidades.UnidadesInglesasEnUso = Convert.ToBoolean( conf.AppSettings.Settings[claveDeLaConfiguracionDelSistemaInglesDeUnidades].Value );
                    encontroEnArchivo = true;
                }
                
                return encontroEnArchivo;
            }

            return false;
        }

        /// <summary>
        /// Yields an empty string both when the file is missing and when the key is absent, so
        /// callers cannot tell these two cases apart.
        /// </summary>
        public static string ClaveDeRegistro
        {
            get
            {
                if ( File.Exists( RutaYNombreDeArchivoDeConfiguracion ) )
                {
                    Configuration conf = ArchivoDeConfiguracion;
                    string claveDeRegistro = string.Empty;

                    if ( conf.AppSettings.Settings.AllKeys.Contains( claveDeLaConfiguracionDeLaClaveDeRegistro ) )
                        claveDeRegistro = conf.AppSettings.Settings[claveDeLaConfiguracionDeLaClaveDeRegistro].Value;

                    return claveDeRegistro;
                }

                return string.Empty;
            }
        }


        public static void SalvarOpcionesGenerales()
        {
            SalvarClaveYValorEnArchivoDeConfiguracion
                (
                claveDeLaConfiguracionDelIdiomaIngles,
                VigasDeConcreto.Biblioteca.Idioma.InglesEnUso.ToString()
                );

            SalvarClaveYValorEnArchivoDeConfiguracion
                (
                claveDeLaConfiguracionDelSistemaInglesDeUnidades,
                VigasDeConcreto.Biblioteca.Unidades.UnidadesInglesasEnUso.ToString()
                );
        }

        public static void SalvarClaveDeRegistro(string claveDeRegistro)
        {
            SalvarClaveYValorEnArchivoDeConfiguracion
                (
                claveDeLaConfiguracionDeLaClaveDeRegistro,
                claveDeRegistro
                );
        }

        /// <summary>
        /// Overwrites the value when the key exists and adds it otherwise, so repeated saves keep a
        /// single entry per key. Save then writes the whole configuration back.
        /// </summary>
        private static void SalvarClaveYValorEnArchivoDeConfiguracion(string clave, string valor)
        {
            Configuration conf                          = ArchivoDeConfiguracion;
            
            if ( conf.AppSettings.Settings.AllKeys.Contains( clave ) )
            {
                conf.AppSettings.Settings[clave].Value  = valor;
            }
            else
            {
                conf.AppSettings.Settings.Add( clave, valor );
            }
            conf.Save();
        }

        private static string nombreDelArchivoDeCatalogoDeVarillas = "RebarCatalog.config";
        private static string RutaYNombreDeArchivoDeCatalogoDeVarillas
        {
            get
            {
                Environment.SpecialFolder carpetaPublica = Environment.SpecialFolder.CommonDocuments;
                string rutaYNombreDeArchivo = Path.Combine( string.Format( "{0}\\{1}", Environment.GetFolderPath( carpetaPublica ), nombreDelDirectorioDeConfiguracion ), nombreDelArchivoDeCatalogoDeVarillas );
                return rutaYNombreDeArchivo;
            }
        }
        private static Configuration ArchivoDeCatalogoDeVarillas
        {
            get
            {
                ExeConfigurationFileMap mapa = new ExeConfigurationFileMap();
                mapa.ExeConfigFilename = RutaYNombreDeArchivoDeCatalogoDeVarillas;
                return ConfigurationManager.OpenMappedExeConfiguration( mapa, ConfigurationUserLevel.None );
            }
        }
        /// <summary>
        /// Writes only when the catalogue is flagged as changed, then clears the flag, so a second
        /// call without edits does nothing.
        /// </summary>
        public static void SalvarCatalogoDeVarillas()
        {
            if ( clsCalibresDeVarillas.FueModificada )
            {
                Configuration conf = ArchivoDeCatalogoDeVarillas;
                // Clearing first makes the saved entries match the in-memory list exactly, so
                // sizes removed from the list disappear from the file.
                conf.AppSettings.Settings.Clear();                 
                foreach ( CalibreDeVarilla calibre in clsCalibresDeVarillas.CalibresDeVarillas )
                {
                    // The invariant culture keeps the decimal mark a period, so the comma only
                    // separates the two numbers. A diameter of 0.5 and an area of 0.2 are stored
                    // as "0.5, 0.2" under the size's name.
                    conf.AppSettings.Settings.Add( calibre.Calibre, string.Format( "{0}, {1}", calibre.DiametroNominal.ToString( CultureInfo.InvariantCulture ), calibre.AreaNominal.ToString( CultureInfo.InvariantCulture ) ) );
                }
                conf.Save();
                
                clsCalibresDeVarillas.FueModificada  = false;
            }
        }

        public static void LeerCatalogoDeVarillas()
        {
            if ( File.Exists( RutaYNombreDeArchivoDeCatalogoDeVarillas ) )
            {
                Configuration conf = ArchivoDeCatalogoDeVarillas;
                
                // A file with no entries leaves the current catalogue as it is instead of emptying
                // it.
                if ( conf.AppSettings.Settings.AllKeys.Count() > 0 )
                {
                    clsCalibresDeVarillas.CalibresDeVarillas.Clear();

                    foreach ( string clave in conf.AppSettings.Settings.AllKeys )
                    {
                        CalibreDeVarilla calibre;
                        calibre = new CalibreDeVarilla();
                        
                        var values = conf.AppSettings.Settings[clave].Value.Split(',');
                        calibre.Calibre             = clave;
                        calibre.DiametroNominal     = Convert.ToDouble( values[0], CultureInfo.InvariantCulture );
                        calibre.AreaNominal         = Convert.ToDouble( values[1], CultureInfo.InvariantCulture );

                        clsCalibresDeVarillas.CalibresDeVarillas.Add( calibre );
                    }
                }
            }
        }
    }
}
