/*
 * Reads and writes a plain-text, line-oriented description of a multi-span concrete beam, turning
 * it into a VigasDeConcreto.Biblioteca.clsTrabe and back. Abrir walks the non-blank lines once.
 * Keyword headers such as NL, LONG, APOY, CARG, COMB, CONS, SECC, PARAM, ARMADO, DISENO and VARCAN
 * set local mode flags and counters, and each data line goes to a Lectura method that splits it
 * into whitespace-separated fields and pushes the values into the beam. Field access goes through
 * helpers that give an empty string or zero for a missing or unparsable field, so a short line
 * yields zeros rather than an index error. Salvar writes the same sections through Escritura
 * methods in the order the reader depends on. Spans, load conditions and combinations are numbered
 * from 1 in the file and from 0 in the beam.
 */
using System;
using System.IO;
using System.Linq;

namespace VigasDeConcretoWPF
{
    /// <summary>
    /// Esta clase se encarga de manejar la entrada/salida de datos 
    /// de los archivos de datos de trabes ACI
    /// </summary>
    internal class ArchivoDeDatos
    {
        /// <summary>
        /// Header keywords are tested with StartsWith against the trimmed, upper-cased line, so any
        /// text after the keyword on the same line is allowed, and the NL line also carries its
        /// value as its second field.
        /// </summary>
        private const string NUMERO_DE_CLAROS = "NL";
        private const string CLAROS = "LONG";
        private const string APOYOS = "APOY";
        /// <summary>
        /// Support codes are compared for exact equality with the first field of a support line; a
        /// code that matches none of these leaves the support's type as it was.
        /// </summary>
        private const string APOYO_SIMPLE = "AS";
        private const string APOYO_SIMPLE_COMPRESION = "AC";
        private const string APOYO_SIMPLE_TENSION = "AT";
        private const string APOYO_EMPOTRADO = "E";
        private const string APOYO_LIBRE = "L";
        /// <summary>
        /// Written between the width and the settlement on each support line. The reader does not
        /// check it; it simply skips field 2 and takes the settlement from field 3.
        /// </summary>
        private const string HUNDIMIENTO = "H";
        private const string CARGA = "CARG";
        private const string CONSTANTES = "CONS";
        private const string COMBINACION = "COMB";
        private const string SECCION = "SECC";
        /// <summary>
        /// Only SECCION_T is tested when reading; any other first field on the section line,
        /// including this one, gives a rectangular section.
        /// </summary>
        private const string SECCION_RECTANGULAR = "R";
        private const string SECCION_T = "T";
        /// <summary>
        /// ARMADO also begins with "A", but it cannot be mistaken for APOY because the keyword
        /// tests compare whole prefixes.
        /// </summary>
        private const string ARMADO = "ARMADO";
        private const string ELEMENTOS_MECANICOS = "PARAM";
        private const string CONDICIONES_DE_DISENO = "DISENO";
        private const string VARILLAS_CANCELADAS = "VARCAN";
        /// <summary>
        /// Parses a data file into a new beam, runs the follow-up calculations and returns it. Each
        /// line is handled by the first matching branch: pending data lines for an open section
        /// take precedence over keyword tests, so a data line is never read as a header while its
        /// section still expects lines.
        /// </summary>
        public static VigasDeConcreto.Biblioteca.clsTrabe Abrir(string strArchivoDeDatos)
        {
            VigasDeConcreto.Biblioteca.clsTrabe viga = new VigasDeConcreto.Biblioteca.clsTrabe();
            // Counters for sections whose length is known in advance. Spans come from the NL
            // value, supports are spans + 1, and mechanical elements take one line per span.
            // condicionDeCarga holds the 0-based condition that the current CARG or PARAM block
            // refers to.
            int numeroDeClarosPorLeer = 0;
            int numeroDeApoyosPorLeer = 0;
            int condicionDeCarga = 0;
            int numeroDeClarosPorLeerSusElementosMecanicos = 0;
            // Mode flags. Spans, supports and mechanical elements stay on until their counter runs
            // out. Combinations, constants, section and reinforcement each take exactly one data
            // line. Loads stay on until a COMB or CONS line is met.
            bool leyendoClaros = false;
            bool leyendoApoyos = false;
            bool leyendoCargas = false;
            bool leyendoCombinaciones = false;
            bool leyendoConstantes = false;
            bool leyendoSeccion = false;
            bool leyendoElementosMecanicos = false;
            bool leyendoArmado = false;
            // Blank and whitespace-only lines are removed up front, so the blank separators Salvar
            // writes never consume a pending data line or break a section.
            string[] lineasDelArchivo = File.ReadAllLines(strArchivoDeDatos).Where(x => !String.IsNullOrEmpty(x.Trim())).ToArray<string>();
            foreach (String strLinea in lineasDelArchivo)
            {
                // Upper-casing makes headers, support codes, section type and cancelled-bar names
                // case-insensitive; cancelled bars are therefore stored in upper case.
                String linea = strLinea.Trim().ToUpper();
                if (leyendoClaros && numeroDeClarosPorLeer > 0)
                {
                    LecturaDeClaros(viga, linea);
                    numeroDeClarosPorLeer--;
                    // Example: after "NL 2" and "LONG", the next two lines are taken as spans
                    // whatever they contain, then the flag drops and keyword tests resume.
                    leyendoClaros = (numeroDeClarosPorLeer <= 0) ? false : leyendoClaros;
                }
                else if (leyendoApoyos && numeroDeApoyosPorLeer > 0)
                {
                    // The remaining count is passed so the reader can work out which support this
                    // line belongs to.
                    LecturaDeApoyos(viga, linea, numeroDeApoyosPorLeer);
                    numeroDeApoyosPorLeer--;
                    leyendoApoyos = (numeroDeApoyosPorLeer <= 0) ? false : leyendoApoyos;
                }
                else if (leyendoCargas)
                {
                    // In load mode every line goes to LecturaDeCargas, which may itself open a new
                    // CARG block or switch to combinations or constants through the ref flags, and
                    // returns the possibly updated condition index.
                    condicionDeCarga = LecturaDeCargas(viga, linea, condicionDeCarga, ref leyendoCargas, ref leyendoCombinaciones, ref leyendoConstantes);
                }
                else if (leyendoCombinaciones)
                {
                    LecturaDeCombinacionDeCarga(viga, linea);
                    leyendoCombinaciones = false;
                }
                else if (leyendoConstantes)
                {
                    LecturaDeConstantes(viga, linea);
                    leyendoConstantes = false;
                }
                else if (leyendoSeccion)
                {
                    LecturaDeSeccion(viga, linea);
                    leyendoSeccion = false;
                }
                else if (leyendoElementosMecanicos && numeroDeClarosPorLeerSusElementosMecanicos > 0)
                {
                    // leyendoElementosMecanicos is never cleared. Once the per-span counter
                    // reaches zero, later lines fall through to the keyword tests, and a new PARAM
                    // header restarts the counter for the next condition.
                    LecturaDeElementosMecanicos(viga, linea, numeroDeClarosPorLeerSusElementosMecanicos, condicionDeCarga);
                    numeroDeClarosPorLeerSusElementosMecanicos--;
                }
                else if (leyendoArmado)
                {
                    LecturaDeArmado(viga, linea);
                    leyendoArmado = false;
                }
                else if (linea.StartsWith(NUMERO_DE_CLAROS))
                {
                    numeroDeClarosPorLeer = LecturaDeNumeroDeClaros(linea);
                }
                else if (linea.StartsWith(CLAROS))
                {
                    // Span lines are read only if an NL line has already set a count; with a count
                    // of zero this flag stays on but no span line is consumed.
                    leyendoClaros = true;
                }
                else if (linea.StartsWith(APOYOS))
                {
                    leyendoApoyos = true;
                    // The count uses viga.NumeroDeClaros as it stands when APOY is met, so the
                    // span lines must come first. Example: 3 spans give 4 support lines.
                    numeroDeApoyosPorLeer = viga.NumeroDeClaros + 1;
                }
                else if (linea.StartsWith(CARGA) && viga.NumeroDeClaros > 0)
                {
                    condicionDeCarga = LecturaDeCondicionDeCarga(viga, linea);
                    leyendoCargas = true;
                }
                else if (linea.StartsWith(COMBINACION) && viga.NumeroDeClaros > 0)
                {
                    leyendoCargas = false;
                    leyendoCombinaciones = true;
                }
                else if (linea.StartsWith(CONSTANTES))
                {
                    leyendoConstantes = true;
                }
                else if (linea.StartsWith(SECCION))
                {
                    leyendoSeccion = true;
                }
                else if (linea.StartsWith(ELEMENTOS_MECANICOS))
                {
                    leyendoElementosMecanicos = true;
                    // Example: "PARAM 2" on a 3-span beam sets condition index 1 and expects the
                    // next 3 lines as the values for spans 0, 1 and 2.
                    numeroDeClarosPorLeerSusElementosMecanicos = viga.NumeroDeClaros;
                    condicionDeCarga = ObtieneValorEnteroEnArregloDeCaracteres(ConvierteCadenaDeCaracteresEnArregloDeValores(linea), 1) - 1;
                }
                else if (linea.StartsWith(ARMADO))
                {
                    leyendoArmado = true;
                }
                else if (linea.StartsWith(CONDICIONES_DE_DISENO))
                {
                    LecturaDeCondicionesDeDiseno(viga, linea);
                }
                else if (linea.StartsWith(VARILLAS_CANCELADAS))
                {
                    LecturaDeVarillasCanceladas(viga, linea);
                }
            }
            // The path depends on whether any PARAM header appeared. Without one, the
            // analysis-and-diagrams call is made; with one, only the diagrams call is made on top
            // of the values that were read. Salvar writes a PARAM block per load condition, so a
            // saved beam with conditions takes the second path when reopened.
            if (!leyendoElementosMecanicos)
            {
                viga.EjecutaAnalisisYGeneraDiagramasDeEsfuerzosSiHayCambios();
            }
            else
            {
                viga.GeneraDiagramasDeEsfuerzosSiHayCambios();
            }
            // Runs after the whole file is read, so the section, constants, reinforcement limits,
            // design conditions and cancelled bars are all in place first.
            viga.CalculaArmados();
            return viga;
        }
        private static String[] ConvierteCadenaDeCaracteresEnArregloDeValores(string cadena)
        {
            // Split() with no arguments splits on any whitespace. Dropping the empty pieces
            // collapses runs of spaces or tabs, so "1   U  2" gives three fields.
            return cadena.Split().Where(x => !String.IsNullOrEmpty(x)).ToArray<string>();
        }
        private static String ObtieneValorEnArregloDeCaracteres(String[] arreglo, int indice)
        {
            // Asking past the end returns an empty string instead of throwing. The numeric helpers
            // below turn that into zero, so optional trailing fields read as 0.
            if (indice >= arreglo.Length)
            {
                return String.Empty;
            }
            else
            {
                return arreglo[indice];
            }
        }
        private static double ObtieneValorDoubleEnArregloDeCaracteres(String[] arreglo, int indice)
        {
            String valor = ObtieneValorEnArregloDeCaracteres(arreglo, indice);
            double valorDouble = 0;
            // The TryParse result is discarded: an empty or non-numeric field leaves 0. It parses
            // with the current culture, matching String.Format in the writers, so a file reads
            // back with the same decimal separator it was written with.
            Double.TryParse(valor, out valorDouble);
            return valorDouble;
        }
        private static int ObtieneValorEnteroEnArregloDeCaracteres(String[] arreglo, int indice)
        {
            // Parsed as double and then cast, so the fraction is truncated toward zero: "2.9"
            // gives 2 and "-1.5" gives -1; a non-numeric field gives 0.
            return (int)ObtieneValorDoubleEnArregloDeCaracteres(arreglo, indice);
        }
        private static int LecturaDeNumeroDeClaros(string linea)
        {
            // Example: "NL 3" gives 3; "NL" alone gives 0, and then no span lines are read.
            return ObtieneValorEnteroEnArregloDeCaracteres(ConvierteCadenaDeCaracteresEnArregloDeValores(linea), 1);
        }
        /// <summary>
        /// Line layout: length, then moment of inertia; each line adds one span in file order.
        /// </summary>
        private static void LecturaDeClaros(VigasDeConcreto.Biblioteca.clsTrabe viga, string linea)
        {
            String[] arregloValoresLinea = ConvierteCadenaDeCaracteresEnArregloDeValores(linea);
            double longitud = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 0);
            double momentoDeInercia = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 1);
            viga.AgregarClaro(longitud, momentoDeInercia);
        }
        private static void LecturaDeApoyos(VigasDeConcreto.Biblioteca.clsTrabe viga, string linea, int numeroDeApoyosPorLeer)
        {
            String[] arregloValoresLinea = ConvierteCadenaDeCaracteresEnArregloDeValores(linea);
            String strTipoDeApoyo = ObtieneValorEnArregloDeCaracteres(arregloValoresLinea, 0);
            double ancho = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 1);
            // Field 2 holds the marker written by EscrituraDeApoyos and is skipped; field 3 is the
            // settlement. Example: "E 30 H 0.5" gives a fixed support, width 30, settlement 0.5.
            double hundimientoCm = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 3);
            // Maps the countdown to a 0-based support index. With 2 spans, 3 lines arrive with
            // remaining 3, 2, 1 and give indices 0, 1, 2.
            VigasDeConcreto.Biblioteca.clsApoyo apoyo = viga.ObtieneApoyo(viga.NumeroDeClaros + 1 - numeroDeApoyosPorLeer);
            switch (strTipoDeApoyo)
            {
                case APOYO_SIMPLE:
                    apoyo.Tipo = VigasDeConcreto.Biblioteca.clsApoyo.TipoDeApoyo.Simple;
                    break;
                case APOYO_SIMPLE_COMPRESION:
                    apoyo.Tipo = VigasDeConcreto.Biblioteca.clsApoyo.TipoDeApoyo.SimpleCompresion;
                    break;
                case APOYO_SIMPLE_TENSION:
                    apoyo.Tipo = VigasDeConcreto.Biblioteca.clsApoyo.TipoDeApoyo.SimpleTension;
                    break;
                case APOYO_EMPOTRADO:
                    apoyo.Tipo = VigasDeConcreto.Biblioteca.clsApoyo.TipoDeApoyo.Empotrado;
                    break;
                case APOYO_LIBRE:
                    apoyo.Tipo = VigasDeConcreto.Biblioteca.clsApoyo.TipoDeApoyo.Libre;
                    break;
            }
            apoyo.Ancho = ancho;
            apoyo.HundimientoCm = hundimientoCm;
        }
        /// <summary>
        /// Turns "CARG n" into the 0-based index n - 1 and adds a new condition to the beam. The
        /// index comes from the file, not from how many conditions have been added, so "CARG 2"
        /// gives index 1 however many CARG lines came before.
        /// </summary>
        private static int LecturaDeCondicionDeCarga(VigasDeConcreto.Biblioteca.clsTrabe viga, string linea)
        {
            int condicionDeCarga = 0;
            String[] arregloValoresLinea = ConvierteCadenaDeCaracteresEnArregloDeValores(linea);
            condicionDeCarga = ObtieneValorEnteroEnArregloDeCaracteres(arregloValoresLinea, 1) - 1;
            viga.AgregarCondicionDeCarga();
            return condicionDeCarga;
        }
        /// <summary>
        /// Sorts one line inside a load block. The first Contains test that matches picks the load
        /// type, so a command text anywhere on the line counts. The later StartsWith tests handle
        /// headers that end or extend the block; a line that matches nothing is consumed with no
        /// effect.
        /// </summary>
        private static int LecturaDeCargas(VigasDeConcreto.Biblioteca.clsTrabe viga, string linea, int condicionDeCarga, ref bool leyendoCargas, ref bool leyendoCombinaciones, ref bool leyendoConstantes)
        {
            if (linea.Contains(VigasDeConcreto.Biblioteca.clsCargaPesoPropio.Comando))
            {
                viga.AgregarPesoPropio(condicionDeCarga);
            }
            else if (linea.Contains(VigasDeConcreto.Biblioteca.clsCargaConcentrada.Comando) && !linea.StartsWith(CONSTANTES))
            {
                LecturaDeCargaConcentrada(viga, linea, condicionDeCarga);
            }
            else if (linea.Contains(VigasDeConcreto.Biblioteca.clsCargaUniforme.Comando))
            {
                LecturaDeCargaUniforme(viga, linea, condicionDeCarga);
            }
            else if (linea.Contains(VigasDeConcreto.Biblioteca.clsMomentoConcentrado.Comando))
            {
                LecturaDeMomentoConcentrado(viga, linea, condicionDeCarga);
            }
            else if (linea.Contains(VigasDeConcreto.Biblioteca.clsCargaLinealTrap.Comando))
            {
                LecturaDeCargaLinealTrapezoidal(viga, linea, condicionDeCarga);
            }
            else if (linea.Contains(VigasDeConcreto.Biblioteca.clsCargaLinealTriang.Comando))
            {
                LecturaDeCargaLinealTriangular(viga, linea, condicionDeCarga);
            }
            else if (linea.Contains(VigasDeConcreto.Biblioteca.clsCargaTrapezoidal.Comando))
            {
                LecturaDeCargaTrapezoidal(viga, linea, condicionDeCarga);
            }
            else if (linea.Contains(VigasDeConcreto.Biblioteca.clsCargaGeneral.Comando))
            {
                LecturaDeCargaGeneral(viga, linea, condicionDeCarga);
            }
            else if (linea.StartsWith(CARGA) && viga.NumeroDeClaros > 0)
            {
                condicionDeCarga = LecturaDeCondicionDeCarga(viga, linea);
                leyendoCargas = true;
            }
            else if (linea.StartsWith(COMBINACION) && viga.NumeroDeClaros > 0)
            {
                leyendoCargas = false;
                leyendoCombinaciones = true;
            }
            else if (linea.StartsWith(CONSTANTES))
            {
                leyendoCargas = false;
                leyendoCombinaciones = false;
                leyendoConstantes = true;
            }
            return condicionDeCarga;
        }
        /// <summary>
        /// Line layout: span number (1-based), command, P1, X1. Field 1 is the command and is
        /// skipped.
        /// </summary>
        private static void LecturaDeCargaConcentrada(VigasDeConcreto.Biblioteca.clsTrabe viga, string linea, int condicionDeCarga)
        {
            int claro = 0;
            double p1 = 0;
            double x1 = 0;
            String[] arregloValoresLinea = ConvierteCadenaDeCaracteresEnArregloDeValores(linea);
            // Example: fields "2", command, "5", "1.5" give span index 1, P1 5 and X1 1.5.
            claro = ObtieneValorEnteroEnArregloDeCaracteres(arregloValoresLinea, 0) - 1;
            p1 = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 2);
            x1 = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 3);
            viga.AgregaCargaConcentrada(condicionDeCarga, claro, p1, x1);
        }
        /// <summary>
        /// A line may start with the command itself, with no span number; the span then becomes -1,
        /// and the fields shift left by one. Example: "5 U 2 0 3" gives span 4, W1 2, X1 0, X2 3;
        /// "U 2 0 3" gives span -1 with the same values.
        /// </summary>
        private static void LecturaDeCargaUniforme(VigasDeConcreto.Biblioteca.clsTrabe viga, string linea, int condicionDeCarga)
        {
            int claro = 0;
            int indice = 0;
            double w1 = 0;
            double x1 = 0;
            double x2 = 0;
            String[] arregloValoresLinea = ConvierteCadenaDeCaracteresEnArregloDeValores(linea);
            // The first field is compared exactly against the command text, which must therefore
            // be upper case to ever match.
            if (arregloValoresLinea[0] == VigasDeConcreto.Biblioteca.clsCargaUniforme.Comando)
            {
                // claro starts at 0, so this makes it -1 and indice stays at 0; the pre-increments
                // below then read fields 1, 2 and 3.
                claro--;
            }
            else
            {
                claro = ObtieneValorEnteroEnArregloDeCaracteres(arregloValoresLinea, 0) - 1;
                // With a span number present, indice becomes 1, so the pre-increments read fields
                // 2, 3 and 4.
                indice++;
            }
            w1 = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, ++indice);
            x1 = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, ++indice);
            x2 = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, ++indice);
            viga.AgregaCargaUniforme(condicionDeCarga, claro, w1, x1, x2);
        }
        /// <summary>
        /// Layout: span, command, M1, X1. Example: "3", command, "10", "2" give span index 2, M1
        /// 10, X1 2.
        /// </summary>
        private static void LecturaDeMomentoConcentrado(VigasDeConcreto.Biblioteca.clsTrabe viga, string linea, int condicionDeCarga)
        {
            int claro = 0;
            double m1 = 0;
            double x1 = 0;
            String[] arregloValoresLinea = ConvierteCadenaDeCaracteresEnArregloDeValores(linea);
            claro = ObtieneValorEnteroEnArregloDeCaracteres(arregloValoresLinea, 0) - 1;
            m1 = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 2);
            x1 = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 3);
            viga.AgregaMomentoConcentrado(condicionDeCarga, claro, m1, x1);
        }
        /// <summary>
        /// Layout: span, command, W1, W2; no positions are read, only the two intensities.
        /// </summary>
        private static void LecturaDeCargaLinealTrapezoidal(VigasDeConcreto.Biblioteca.clsTrabe viga, string linea, int condicionDeCarga)
        {
            int claro = 0;
            double w1 = 0;
            double w2 = 0;
            String[] arregloValoresLinea = ConvierteCadenaDeCaracteresEnArregloDeValores(linea);
            claro = ObtieneValorEnteroEnArregloDeCaracteres(arregloValoresLinea, 0) - 1;
            w1 = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 2);
            w2 = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 3);
            viga.AgregaCargaLinealTrapezoidal(condicionDeCarga, claro, w1, w2);
        }
        /// <summary>
        /// Layout: span, command, W1, X1.
        /// </summary>
        private static void LecturaDeCargaLinealTriangular(VigasDeConcreto.Biblioteca.clsTrabe viga, string linea, int condicionDeCarga)
        {
            int claro = 0;
            double w1 = 0;
            double x1 = 0;
            String[] arregloValoresLinea = ConvierteCadenaDeCaracteresEnArregloDeValores(linea);
            claro = ObtieneValorEnteroEnArregloDeCaracteres(arregloValoresLinea, 0) - 1;
            w1 = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 2);
            x1 = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 3);
            viga.AgregaCargaLinealTriangular(condicionDeCarga, claro, w1, x1);
        }
        /// <summary>
        /// Layout: span, command, W1, W2, X1, X2.
        /// </summary>
        private static void LecturaDeCargaTrapezoidal(VigasDeConcreto.Biblioteca.clsTrabe viga, string linea, int condicionDeCarga)
        {
            // Each position defaults to 0 when the line is shorter, so a trapezoid written without
            // X2 ends at 0.
            int claro = 0;
            double w1 = 0;
            double w2 = 0;
            double x1 = 0;
            double x2 = 0;
            String[] arregloValoresLinea = ConvierteCadenaDeCaracteresEnArregloDeValores(linea);
            claro = ObtieneValorEnteroEnArregloDeCaracteres(arregloValoresLinea, 0) - 1;
            w1 = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 2);
            w2 = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 3);
            x1 = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 4);
            x2 = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 5);
            viga.AgregaCargaTrapezoidal(condicionDeCarga, claro, w1, w2, x1, x2);
        }
        /// <summary>
        /// Layout: span, command, then W1, X1, X2, X3 and X4 in fixed positions 2 to 6.
        /// </summary>
        private static void LecturaDeCargaGeneral(VigasDeConcreto.Biblioteca.clsTrabe viga, string linea, int condicionDeCarga)
        {
            int claro = 0;
            double w1 = 0;
            double x1 = 0;
            double x2 = 0;
            double x3 = 0;
            double x4 = 0;
            String[] arregloValoresLinea = ConvierteCadenaDeCaracteresEnArregloDeValores(linea);
            // Missing trailing positions read as 0, as with the other load readers.
            claro = ObtieneValorEnteroEnArregloDeCaracteres(arregloValoresLinea, 0) - 1;
            w1 = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 2);
            x1 = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 3);
            x2 = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 4);
            x3 = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 5);
            x4 = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 6);
            viga.AgregaCargaGeneral(condicionDeCarga, claro, w1, x1, x2, x3, x4);
        }
        /// <summary>
        /// Reads a combination as (condition, factor) pairs with 1-based condition numbers.
        /// Example: "1 1.4 2 1.7" gives factors (0, 1.4) and (1, 1.7).
        /// </summary>
        private static void LecturaDeCombinacionDeCarga(VigasDeConcreto.Biblioteca.clsTrabe viga, string linea)
        {
            String[] arregloValoresLinea = ConvierteCadenaDeCaracteresEnArregloDeValores(linea);
            VigasDeConcreto.Biblioteca.clsCombinacionDeCarga combinacion = new VigasDeConcreto.Biblioteca.clsCombinacionDeCarga();
            for (int i = 0; i < arregloValoresLinea.Length; i += 2)
            {
                // A trailing field with no partner is ignored.
                if (i + 1 < arregloValoresLinea.Length)
                {
                    int condicionDeCarga = 0;
                    double factorDeLaCondicionDeCarga = 0;
                    // A pair is skipped when the condition is not a whole integer ("1.0" fails
                    // int.TryParse), the factor does not parse, or the condition is 0 or negative.
                    if (int.TryParse(arregloValoresLinea[i], out condicionDeCarga) && double.TryParse(arregloValoresLinea[i + 1], out factorDeLaCondicionDeCarga) && condicionDeCarga > 0)
                    {
                        VigasDeConcreto.Biblioteca.clsFactorDeCarga factorDeCarga = new VigasDeConcreto.Biblioteca.clsFactorDeCarga();
                        factorDeCarga.CondicionDeCarga = condicionDeCarga - 1;
                        factorDeCarga.Factor = factorDeLaCondicionDeCarga;
                        combinacion.AgregarFactorDeCarga(factorDeCarga);
                    }
                }
            }
            // The combination is added only if it kept at least one factor and all of its factors
            // point to conditions already on the beam. Example: with 2 conditions, a pair "3 1.0"
            // gives index 2 and the whole line is dropped.
            if (combinacion.NumeroDeFactoresDeCarga > 0 && combinacion.FactoresDeCarga.Where(x => x.CondicionDeCarga >= viga.NumeroDeCondicionesDeCarga).Count() == 0)
            {
                viga.AgregarCombinacionDeCarga(combinacion);
            }
        }
        private static void LecturaDeConstantes(VigasDeConcreto.Biblioteca.clsTrabe viga, string linea)
        {
            // Field order on the line is modulus of elasticity, f'c, fy, unit weight; the modulus
            // is taken from field 0 even though it is assigned last.
            String[] arregloValoresLinea = ConvierteCadenaDeCaracteresEnArregloDeValores(linea);
            viga.fc = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 1);
            viga.fy = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 2);
            viga.WcKgM3 = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 3);
            viga.ModuloDeElasticidadKgCm2 = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 0);
        }
        private static void LecturaDeSeccion(VigasDeConcreto.Biblioteca.clsTrabe viga, string linea)
        {
            String[] arregloValoresLinea = ConvierteCadenaDeCaracteresEnArregloDeValores(linea);
            // A first field other than "T" gives a rectangular section. Fields 1 to 6 are then b,
            // h, d, d', Xa and Ya.
            viga.SeccionT = ObtieneValorEnArregloDeCaracteres(arregloValoresLinea, 0) == SECCION_T;
            viga.b = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 1);
            viga.h = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 2);
            viga.d = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 3);
            viga.dPrima = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 4);
            viga.Xa = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 5);
            viga.Ya = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 6);
            // Flange width and thickness are read only for T sections; a rectangular line leaves
            // bf and tf with whatever values they already had.
            if (viga.SeccionT)
            {
                viga.bf = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 7);
                viga.tf = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 8);
            }
        }
        private static void LecturaDeArmado(VigasDeConcreto.Biblioteca.clsTrabe viga, string linea)
        {
            String[] arregloValoresLinea = ConvierteCadenaDeCaracteresEnArregloDeValores(linea);
            // The stirrup gauge is kept as text, upper-cased like the rest of the line.
            viga.CalibreDeEstribos = ObtieneValorEnArregloDeCaracteres(arregloValoresLinea, 0);
            viga.MaximoNumeroDeBastonesEnLechoSuperior = ObtieneValorEnteroEnArregloDeCaracteres(arregloValoresLinea, 1);
            // The bottom-layer maximum is optional; when the line has only two fields it keeps its
            // previous value.
            if (arregloValoresLinea.Length > 2)
            {
                viga.MaximoNumeroDeBastonesEnLechoInferior = ObtieneValorEnteroEnArregloDeCaracteres(arregloValoresLinea, 2);
            }
        }
        private static void LecturaDeElementosMecanicos(VigasDeConcreto.Biblioteca.clsTrabe viga, string linea, int numeroDeClarosPorLeerSusElementosMecanicos, int condicionDeCarga)
        {
            String[] arregloValoresLinea = ConvierteCadenaDeCaracteresEnArregloDeValores(linea);
            // Maps the countdown to a 0-based span index. With 3 spans, remaining 3, 2 and 1 give
            // spans 0, 1 and 2.
            VigasDeConcreto.Biblioteca.clsClaro claro = viga.ObtieneClaro(viga.NumeroDeClaros - numeroDeClarosPorLeerSusElementosMecanicos);
            VigasDeConcreto.Biblioteca.clsElementosMecanicos elementosMecanicos = new VigasDeConcreto.Biblioteca.clsElementosMecanicos();
            // Five values per line, in the order deflection, rotation, moment, shear, torsion,
            // matching the E6 columns written by EscrituraDeElementosMecanicos; missing columns
            // read as 0.
            elementosMecanicos.DeflexionEnApoyoIzquierdo = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 0);
            elementosMecanicos.GiroEnApoyoIzquierdo = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 1);
            elementosMecanicos.MomentoEnApoyoIzquierdo = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 2);
            elementosMecanicos.CortanteEnApoyoIzquierdo = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 3);
            elementosMecanicos.TorsionEnApoyoIzquierdo = ObtieneValorDoubleEnArregloDeCaracteres(arregloValoresLinea, 4);
            claro.AsignarElementosMecanicos(elementosMecanicos, condicionDeCarga);
        }
        /// <summary>
        /// Design conditions share one 1-based numbering: 1 to the number of load conditions name
        /// load conditions, and the numbers after them name combinations.
        /// </summary>
        private static void LecturaDeCondicionesDeDiseno(VigasDeConcreto.Biblioteca.clsTrabe viga, string linea)
        {
            String[] arregloValoresLinea = ConvierteCadenaDeCaracteresEnArregloDeValores(linea);
            foreach (String elemento in arregloValoresLinea)
            {
                int condicionDeCarga = 0;
                // The DISENO keyword itself fails int.TryParse and is skipped. Numbers above
                // conditions + combinations are dropped, so CARG and COMB must precede this line.
                if (int.TryParse(elemento, out condicionDeCarga) && condicionDeCarga <= viga.NumeroDeCondicionesDeCarga + viga.NumeroDeCombinacionesDeCarga)
                {
                    VigasDeConcreto.Biblioteca.clsCondicionDeDiseño condicionDeDiseño = new VigasDeConcreto.Biblioteca.clsCondicionDeDiseño();
                    condicionDeDiseño.Condicion = condicionDeCarga - 1;
                    // Example: with 2 conditions and 1 combination, "DISENO 1 3" gives Condicion 0
                    // as a load condition and Condicion 2 flagged as a combination; "4" would be
                    // dropped.
                    if (condicionDeCarga > viga.NumeroDeCondicionesDeCarga)
                    {
                        condicionDeDiseño.EsCombinacion = true;
                    }
                    viga.AgregarCondicionDeDiseño(condicionDeDiseño);
                }
            }
        }
        private static void LecturaDeVarillasCanceladas(VigasDeConcreto.Biblioteca.clsTrabe viga, string linea)
        {
            String[] arregloValoresLinea = ConvierteCadenaDeCaracteresEnArregloDeValores(linea);
            foreach (String valor in arregloValoresLinea)
            {
                // Every field except the keyword is passed on, so one VARCAN line can name several
                // bars.
                if (valor != VARILLAS_CANCELADAS)
                {
                    viga.CancelarVarilla(valor);
                }
            }
        }
        /// <summary>
        /// Writes the beam in the section order Abrir expects. File.CreateText creates or
        /// overwrites the file as UTF-8, and the using block flushes and closes it even if a write
        /// throws.
        /// </summary>
        public static void Salvar(VigasDeConcreto.Biblioteca.clsTrabe viga, string strArchivoDeDatos)
        {
            // Abre el archivo (lo crea o lo sobre escribe) 
            using (StreamWriter streamWriter = File.CreateText(strArchivoDeDatos))
            {
                // NL must come before LONG, because the reader reads span lines only after NL has
                // set a count.
                EscrituraDeNumeroDeClaros(viga, streamWriter);
                EscrituraDeClaros(viga, streamWriter);
                // Supports follow spans, since the reader sizes the support block from the span
                // count.
                EscrituraDeApoyos(viga, streamWriter);
                EscrituraDeCargas(viga, streamWriter);
                EscrituraDeCombinaciones(viga, streamWriter);
                EscrituraDeConstantes(viga, streamWriter);
                EscrituraDeSeccion(viga, streamWriter);
                EscrituraDeElementosMecanicos(viga, streamWriter);
                EscrituraDeArmado(viga, streamWriter);
                EscrituraDeCondicionesDeDiseno(viga, streamWriter);
                EscrituraDeVarillasCanceladas(viga, streamWriter);
            }
        }
        private static void EscrituraDeNumeroDeClaros(VigasDeConcreto.Biblioteca.clsTrabe viga, StreamWriter streamWriter)
        {
            // Example: a 3-span beam writes "NL 3".
            streamWriter.WriteLine(String.Format("{0} {1}", NUMERO_DE_CLAROS, viga.NumeroDeClaros));
        }
        private static void EscrituraDeClaros(VigasDeConcreto.Biblioteca.clsTrabe viga, StreamWriter streamWriter)
        {
            streamWriter.WriteLine();
            streamWriter.WriteLine(CLAROS);
            foreach (VigasDeConcreto.Biblioteca.clsClaro claro in viga.Claros)
            {
                // One line per span, length then inertia, the two fields LecturaDeClaros reads.
                streamWriter.WriteLine(String.Format("{0} {1}", claro.Longitud, claro.MomentoDeInerciaCm4));
            }
        }
        private static void EscrituraDeApoyos(VigasDeConcreto.Biblioteca.clsTrabe viga, StreamWriter streamWriter)
        {
            streamWriter.WriteLine();
            streamWriter.WriteLine(APOYOS);
            foreach (VigasDeConcreto.Biblioteca.clsApoyo apoyo in viga.Apoyos)
            {
                // Starts as the simple-support code, which is kept if the type matches none of the
                // cases.
                String strTipoDeApoyo = APOYO_SIMPLE;
                switch (apoyo.Tipo)
                {
                    case VigasDeConcreto.Biblioteca.clsApoyo.TipoDeApoyo.Simple:
                        strTipoDeApoyo = APOYO_SIMPLE;
                        break;
                    case VigasDeConcreto.Biblioteca.clsApoyo.TipoDeApoyo.SimpleCompresion:
                        strTipoDeApoyo = APOYO_SIMPLE_COMPRESION;
                        break;
                    case VigasDeConcreto.Biblioteca.clsApoyo.TipoDeApoyo.SimpleTension:
                        strTipoDeApoyo = APOYO_SIMPLE_TENSION;
                        break;
                    case VigasDeConcreto.Biblioteca.clsApoyo.TipoDeApoyo.Empotrado:
                        strTipoDeApoyo = APOYO_EMPOTRADO;
                        break;
                    case VigasDeConcreto.Biblioteca.clsApoyo.TipoDeApoyo.Libre:
                        strTipoDeApoyo = APOYO_LIBRE;
                        break;
                }
                // Example: a fixed support of width 30 with settlement 0.5 writes "E 30 H 0.5".
                streamWriter.WriteLine(String.Format("{0} {1} {2} {3}", strTipoDeApoyo, apoyo.Ancho, HUNDIMIENTO, apoyo.HundimientoCm));
            }
        }
        /// <summary>
        /// For each condition, writes a "CARG n" header, then the loads held by the beam for that
        /// condition, then the loads held by each span. The trailing blank line is ignored when
        /// reading.
        /// </summary>
        private static void EscrituraDeCargas(VigasDeConcreto.Biblioteca.clsTrabe viga, StreamWriter streamWriter)
        {
            streamWriter.WriteLine();
            for (int condicionDeCarga = 0; condicionDeCarga < viga.NumeroDeCondicionesDeCarga; condicionDeCarga++)
            {
                VigasDeConcreto.Biblioteca.clsCondicionDeCarga condicion = viga.ObtieneCondicionDeCarga(condicionDeCarga);
                streamWriter.WriteLine(String.Format("{0} {1}", CARGA, condicionDeCarga + 1));
                EscrituraDeCargas(condicion, streamWriter);
                foreach (VigasDeConcreto.Biblioteca.clsClaro claro in viga.Claros)
                {
                    condicion = claro.ObtieneCondicionDeCarga(condicionDeCarga);
                    // Each span's condition may be null; the overload below writes nothing for it.
                    EscrituraDeCargas(condicion, streamWriter);
                }
                streamWriter.WriteLine();
            }
        }
        private static void EscrituraDeCargas(VigasDeConcreto.Biblioteca.clsCondicionDeCarga condicionDeCarga, StreamWriter streamWriter)
        {
            if (condicionDeCarga != null)
            {
                foreach (VigasDeConcreto.Biblioteca.clsCarga carga in condicionDeCarga.Cargas)
                {
                    // Each load writes its own text. It must follow the field layout the matching
                    // Lectura method expects for the load to come back on reading.
                    streamWriter.WriteLine(carga.InformacionASalvar);
                }
            }
        }
        private static void EscrituraDeCombinaciones(VigasDeConcreto.Biblioteca.clsTrabe viga, StreamWriter streamWriter)
        {
            for (int i = 0; i < viga.NumeroDeCombinacionesDeCarga; i++)
            {
                // Combinations are numbered after the load conditions. Example: with 2 conditions,
                // the first combination writes "COMB 3". The reader ignores this number and only
                // switches to combination mode.
                streamWriter.WriteLine(String.Format("{0} {1}", COMBINACION, i + viga.NumeroDeCondicionesDeCarga + 1));
                VigasDeConcreto.Biblioteca.clsCombinacionDeCarga combinacionDeCarga = viga.ObtieneCombinacionDeCarga(i);
                streamWriter.WriteLine(combinacionDeCarga.ToString());
            }
        }
        private static void EscrituraDeConstantes(VigasDeConcreto.Biblioteca.clsTrabe viga, StreamWriter streamWriter)
        {
            streamWriter.WriteLine();
            streamWriter.WriteLine(CONSTANTES);
            // Order matches LecturaDeConstantes: modulus, f'c, fy, unit weight.
            streamWriter.WriteLine(String.Format("{0} {1} {2} {3}", viga.ModuloDeElasticidadKgCm2, viga.fc, viga.fy, viga.WcKgM3));
        }
        private static void EscrituraDeSeccion(VigasDeConcreto.Biblioteca.clsTrabe viga, StreamWriter streamWriter)
        {
            streamWriter.WriteLine();
            streamWriter.WriteLine(SECCION);
            if (viga.SeccionT)
            {
                // The first field decides the shape on reading; bf and tf are appended only for T
                // sections.
                streamWriter.WriteLine(String.Format("{0} {1} {2} {3} {4} {5} {6} {7} {8}", SECCION_T, viga.b, viga.h, viga.d, viga.dPrima, viga.Xa, viga.Ya, viga.bf, viga.tf));
            }
            else
            {
                streamWriter.WriteLine(String.Format("{0} {1} {2} {3} {4} {5} {6}", SECCION_RECTANGULAR, viga.b, viga.h, viga.d, viga.dPrima, viga.Xa, viga.Ya));
            }
        }
        private static void EscrituraDeElementosMecanicos(VigasDeConcreto.Biblioteca.clsTrabe viga, StreamWriter streamWriter)
        {
            streamWriter.WriteLine();
            // One PARAM block per load condition, each with one line per span. Writing it means a
            // reopened file takes the branch that does not rerun the analysis.
            for (int condicionDeCarga = 0; condicionDeCarga < viga.NumeroDeCondicionesDeCarga; condicionDeCarga++)
            {
                VigasDeConcreto.Biblioteca.clsCondicionDeCarga condicion = viga.ObtieneCondicionDeCarga(condicionDeCarga);
                streamWriter.WriteLine(String.Format("{0} {1}", ELEMENTOS_MECANICOS, condicionDeCarga + 1));
                foreach (VigasDeConcreto.Biblioteca.clsClaro claro in viga.Claros)
                {
                    VigasDeConcreto.Biblioteca.clsElementosMecanicos elemento = claro.ObtieneElementosMecanicos(condicionDeCarga);
                    // E6 gives six decimals in scientific form with a three-digit exponent, e.g.
                    // 0.0012 becomes 1.200000E-003, which Double.TryParse reads back.
                    streamWriter.WriteLine(String.Format("{0:E6} {1:E6} {2:E6} {3:E6} {4:E6}", elemento.DeflexionEnApoyoIzquierdo, elemento.GiroEnApoyoIzquierdo, elemento.MomentoEnApoyoIzquierdo, elemento.CortanteEnApoyoIzquierdo, elemento.TorsionEnApoyoIzquierdo));
                }
                streamWriter.WriteLine();
            }
        }
        private static void EscrituraDeArmado(VigasDeConcreto.Biblioteca.clsTrabe viga, StreamWriter streamWriter)
        {
            streamWriter.WriteLine();
            streamWriter.WriteLine(ARMADO);
            // All three fields are always written, so a reload also restores the bottom-layer
            // maximum.
            streamWriter.WriteLine(String.Format("{0} {1} {2}", viga.CalibreDeEstribos, viga.MaximoNumeroDeBastonesEnLechoSuperior, viga.MaximoNumeroDeBastonesEnLechoInferior));
        }
        private static void EscrituraDeCondicionesDeDiseno(VigasDeConcreto.Biblioteca.clsTrabe viga, StreamWriter streamWriter)
        {
            streamWriter.WriteLine();
            String strLinea = String.Empty;
            for (int i = 0; i < viga.NumerodeCondicionesDeDiseño; i++)
            {
                VigasDeConcreto.Biblioteca.clsCondicionDeDiseño condicionDeDiseño = viga.CondicionDeDiseño(i);
                // Converted back to the 1-based shared numbering LecturaDeCondicionesDeDiseno
                // expects. The leading space yields a double space after the keyword, which
                // splitting on whitespace absorbs.
                strLinea += String.Format(" {0}", condicionDeDiseño.Condicion + 1);
            }
            // The DISENO line is omitted when there are no design conditions.
            if (strLinea.Trim() != String.Empty)
            {
                streamWriter.WriteLine(String.Format("{0} {1}", CONDICIONES_DE_DISENO, strLinea));
            }
        }
        private static void EscrituraDeVarillasCanceladas(VigasDeConcreto.Biblioteca.clsTrabe viga, StreamWriter streamWriter)
        {
            streamWriter.WriteLine();
            String strLinea = String.Empty;
            for (int i = 0; i < viga.NumeroDeVarillasCanceladas; i++)
            {
                String strVarilla = viga.ObtieneVarillaCancelada(i);
                strLinea += String.Format(" {0}", strVarilla);
            }
            // The VARCAN line is written only when at least one bar is cancelled.
            if (strLinea.Trim() != String.Empty)
            {
                streamWriter.WriteLine(String.Format("{0} {1}", VARILLAS_CANCELADAS, strLinea));
            }
        }
    }
}
