using System;
using System.Linq;
using System.Threading;
using System.Windows;

namespace VigasDeConcretoWPF
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Saved options take precedence; regional settings are used only when they cannot be read.
        /// A culture name containing "en" selects English and one containing "US" selects English
        /// units, so en-GB gives English with metric units. The dictionary is built after the flags
        /// are final.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // cargamos la configuracion inicial
            if (!Configuracion.LeerOpcionesGenerales())
            {
                // si no existe el archivo de Opciones Generales (el programa se instalo por primera vez)
                // leemos la configuracion regional para determinar el idioma y unidades en uso
                if (Thread.CurrentThread.CurrentCulture.ToString().Contains("en"))
                {
                    VigasDeConcreto.Biblioteca.Idioma.InglesEnUso = true;
                }
                if (Thread.CurrentThread.CurrentCulture.ToString().Contains("US"))
                {
                    VigasDeConcreto.Biblioteca.Unidades.UnidadesInglesasEnUso = true;
                }
            }

            // configuramos el diccionario de idiomas y unidades
            ControladorDeVigaDeConcreto.ConfigurarDiccionarioDeIdiomaYUnidadesEnUso();

            // cargamos el catalogo de varillas desde el archivo de configuracion
            Configuracion.LeerCatalogoDeVarillas();

            // creamos los archivos de primer uso del sistema si no existen
            ArchivoDePrimerUsoDelSistema.CreaArchivosSiNoExisten();
        }
    
    }
}
