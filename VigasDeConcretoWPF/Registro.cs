/*
 * Decides whether the program may run: it derives a numeric key from the serial number of the
 * volume that holds the current directory, then accepts either a match with the key stored in the
 * configuration or a trial period that is still in force.
 */
using System;
using System.Management;

namespace VigasDeConcretoWPF
{
    class Registro
    {
        // numero de serie del volumen de la unidad actual
        public static int NumeroDeSerie
        {
            get
            {
                // The drive letter comes from the working directory at the time of the call, not
                // from where the executable lives.
                String letraDeUnidad = Environment.CurrentDirectory.Substring(0, 1);
                ManagementObject disco = new ManagementObject(
                    String.Format("win32_logicaldisk.deviceid=\"{0}:\"", letraDeUnidad));
                disco.Get();
                // WMI reports the serial as a hexadecimal string, so it is parsed as hex and made
                // non-negative.
                return Math.Abs(int.Parse(disco["VolumeSerialNumber"].ToString(), 
                    System.Globalization.NumberStyles.HexNumber, null));
            }
        }

        // clave de registro generada a partir del número de serie
        public static String ClaveDeRegistro
        {
            get
            {
                // The first division is integer division and truncates before the double
                // arithmetic. Convert.ToInt32 then rounds to the nearest integer, with halves
                // going to even, and the key is compared as text. Each read of NumeroDeSerie
                // queries WMI again.
                return Convert.ToInt32(
                ((Math.Abs(NumeroDeSerie) - 2851) / 452 - 3234) / Math.Sqrt(
                Math.Abs(NumeroDeSerie)) * 5 *
                Math.Pow(Math.Abs(NumeroDeSerie), 0.345) + Math.Abs(NumeroDeSerie) % 8750).ToString();
            }
        }
        // proporciona permiso para ejecución del programa
        public static Boolean PermisoParaEjecutar
        {
            get
            {
                // The trial period is checked only when the key does not match.
                return ClaveDeRegistro == Configuracion.ClaveDeRegistro ||
                    ArchivoDePrimerUsoDelSistema.PeriodoDePruebaVigente;
            }
        }
    }
}
