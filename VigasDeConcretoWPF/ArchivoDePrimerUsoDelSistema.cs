/*
 * Tracks a one-month trial window by placing a hidden marker file inside a hidden folder under
 * both the shared Documents folder and the shared application-data folder. CreaArchivosSiNoExisten
 * lays down the markers. PeriodoDePruebaVigente then reads their file-system creation times and
 * reports whether the current time is still within one month of the earlier one. The path
 * properties rebuild each location on every read, from the special folder plus the fixed names
 * held in the static fields.
 */
using System;
using System.IO;
using System.Windows;
using VigasDeConcreto.Biblioteca;

namespace VigasDeConcretoWPF
{
    internal static class ArchivoDePrimerUsoDelSistema
    {
        // Se crean dos directorios, uno en Documentos y otro en Datos de la Aplicación ( ApplicationData ),
        // cada uno con su archivo oculto.

        private static string nombreDeDirectorioDeDocumentosComunes        = "Eabrtniw";
        private static string nombreDeArchivoDeDocumentosComunes           = "Eabrtniw.xtw";

        private static string nombreDeDirectorioDeDatosDeLaAplicacion      = "Bwajkzy";
        private static string nombreDeArchivoDeDatosDeLaAplicacion         = "Bwajkzy.xtw";
        
        private static string DirectorioDeDocumentosComunes
        {
            get
            {
                Environment.SpecialFolder carpetaPublica = Environment.SpecialFolder.CommonDocuments;
                // The folder and name are joined with a literal backslash rather than
                // Path.Combine, so the path uses the Windows separator.
                string rutaYNombreDeArchivo = string.Format("{0}\\{1}", Environment.GetFolderPath(carpetaPublica), nombreDeDirectorioDeDocumentosComunes);
                return rutaYNombreDeArchivo;
            }
            
        }

        private static string ArchivoDeDocumentosComunes
        {
            get
            {
                string rutaYNombreDeArchivo = string.Format("{0}\\{1}", DirectorioDeDocumentosComunes, nombreDeArchivoDeDocumentosComunes);
                return rutaYNombreDeArchivo;
            }
        }

        private static string DirectorioDeDatosDeLaAplicacion
        {
            get
            {
                Environment.SpecialFolder carpetaPublica = Environment.SpecialFolder.CommonApplicationData;
                string rutaYNombreDeArchivo = string.Format("{0}\\{1}", Environment.GetFolderPath(carpetaPublica), nombreDeDirectorioDeDatosDeLaAplicacion);
                return rutaYNombreDeArchivo;
            }
            
        }

        private static string ArchivoDeDatosDeLaAplicacion
        {
            get
            {
                string rutaYNombreDeArchivo = string.Format("{0}\\{1}", DirectorioDeDatosDeLaAplicacion, nombreDeArchivoDeDatosDeLaAplicacion);
                return rutaYNombreDeArchivo;
            }
        }

        public static void CreaArchivosSiNoExisten()
        {
            CreaArchivoSiNoExiste(DirectorioDeDocumentosComunes, ArchivoDeDocumentosComunes);
            CreaArchivoSiNoExiste(DirectorioDeDatosDeLaAplicacion, ArchivoDeDatosDeLaAplicacion);
          
        }

        public static void CreaArchivoSiNoExiste(string directorio, string archivo)
        {
            // Acts when either the folder or the file is missing. If both exist nothing is
            // touched, so the existing creation times keep marking the start of the trial.
            if ( ( !Directory.Exists( directorio ) ) || ( !File.Exists( archivo ) ) )
            {
                // CreateDirectory returns the folder's info whether it already existed or was just
                // made, so the attributes below apply in both cases.
                DirectoryInfo di = Directory.CreateDirectory( directorio );
                
                // Sets the hidden flag while keeping the Directory flag in the attribute set.
                di.Attributes = System.IO.FileAttributes.Hidden | FileAttributes.Directory;
                
                // Reaching here means the file is absent, so the new file's creation time becomes
                // the trial start.
                File.Create(archivo);

                File.SetAttributes(archivo, FileAttributes.Hidden);
            }
        }

        public static bool PeriodoDePruebaVigente
        {
            get
            {
                // If any of the four paths is missing the trial counts as over, so deleting a
                // marker ends the trial rather than restarting it.
                if ( !Directory.Exists( DirectorioDeDocumentosComunes ) || ( !File.Exists( ArchivoDeDocumentosComunes ) ) || !Directory.Exists( DirectorioDeDatosDeLaAplicacion ) || ( !File.Exists( ArchivoDeDatosDeLaAplicacion ) ) )
                    return false;
                
                DateTime fechaDeCreacionDelArchivoDeDocumentosComunes = File.GetCreationTime( ArchivoDeDocumentosComunes );
                DateTime fechaDeCreacionDelArchivoDeDatosDeLaAplicacion = File.GetCreationTime( ArchivoDeDatosDeLaAplicacion );
                DateTime fechaDeCreacionMasReciente;

                // Takes the earlier of the two creation times plus one month. Files created on 10
                // March and 20 March give a limit of 10 April. AddMonths clamps the day, so 31
                // January gives the last day of February.
                if ( fechaDeCreacionDelArchivoDeDocumentosComunes < fechaDeCreacionDelArchivoDeDatosDeLaAplicacion )
                    fechaDeCreacionMasReciente = fechaDeCreacionDelArchivoDeDocumentosComunes.AddMonths( 1 );
                else
                    fechaDeCreacionMasReciente = fechaDeCreacionDelArchivoDeDatosDeLaAplicacion.AddMonths( 1 );

                // Compared in local time, and a moment exactly equal to the limit still counts as
                // inside the trial.
                if ( DateTime.Now > fechaDeCreacionMasReciente )
                    return false;

                return true;
            }
        }
    }
}
