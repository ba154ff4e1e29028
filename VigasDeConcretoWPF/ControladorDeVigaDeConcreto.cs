/*
 * Opens the beam data and reinforcement windows for a clsTrabe, builds window captions, and
 * assembles one dictionary of user-interface text for the chosen language and unit system.
 * ConfigurarDiccionarioDeIdiomaYUnidadesEnUso picks a language XAML file from Idioma.InglesEnUso
 * and a units XAML file from Unidades.UnidadesInglesasEnUso. It copies or composes entries from
 * both into a third dictionary, and only that third dictionary is appended to the application's
 * merged resources. The flags and Unidades.ConversionDeCentimetros are read only during that call,
 * so the composed texts keep the values they had at that moment. The window helpers keep no state,
 * and each call wraps the given beam in a new window.
 */
using System;
using System.Windows;
using VigasDeConcreto.Biblioteca;

namespace VigasDeConcretoWPF
{
    /// <summary>
    /// Has no fields of its own. Every member works only from its arguments, from the Idioma and
    /// Unidades settings and from the running Application.
    /// </summary>
    public static class ControladorDeVigaDeConcreto
    {
        /// <summary>
        /// Shows the beam data window for the given beam as a modal dialog. ShowDialog blocks the
        /// caller until the window closes. The dialog result it returns is discarded, so a caller
        /// can't learn from this method whether the user accepted or cancelled.
        /// </summary>
        public static void DesplegarDialogoDeDatosDeLaViga (clsTrabe viga)
        {
            // A new window is built on every call, so nothing from an earlier opening is reused
            // here. Like any WPF window, it must be created on the UI thread.
            DatosDeLaViga datosDeLaViga      = new DatosDeLaViga (viga);
            datosDeLaViga.ShowDialog ();
        }

        /// <summary>
        /// Shows the reinforcement window for the given beam without blocking. Show returns at
        /// once, so code after a call runs while the window is still open. Nothing here stops
        /// several such windows, for the same beam or for different beams, from being open
        /// together.
        /// </summary>
        public static void DesplegarDialogoArmados (clsTrabe viga)
        {
            // The window is held only in this local, so this class keeps no handle through which
            // it could later close or refresh the window.
            ArmadoDeLaViga  armadoDeLaViga     = new ArmadoDeLaViga (viga);
            
            armadoDeLaViga.Show ();
        }

        /// <summary>
        /// Builds a caption from a fixed title and an optional beam name, title first even though
        /// the name is the first parameter. Only null counts as no name. For example ("V-1",
        /// "Title") gives "Title - V-1" and (null, "Title") gives "Title". An empty name gives
        /// "Title - " with the separator still present.
        /// </summary>
        public static string TituloDeVentana (string   nombreDeLaViga, string   tituloDeLaVentana)
        {
            // If the title itself is null and a name is given, String.Format prints the null as
            // empty text, so the result starts with " - ".
            return nombreDeLaViga == null ? tituloDeLaVentana : string.Format ("{0} - {1}", tituloDeLaVentana, nombreDeLaViga);
        }

        /// <summary>
        /// Builds the application-wide text resources for the current language and unit system.
        /// Application.Current must already exist, so this runs inside a started WPF application.
        /// Idioma.InglesEnUso, Unidades.UnidadesInglesasEnUso and Unidades.ConversionDeCentimetros
        /// must already hold their final values. Every text is composed once here, so a later
        /// change to any of them shows up only after this method runs again.
        /// </summary>
        public static void ConfigurarDiccionarioDeIdiomaYUnidadesEnUso ()
        {
            // Setting Source below makes WPF load and parse the XAML file at once. A missing or
            // malformed file therefore throws at that assignment, before any entry reaches the
            // application.
            ResourceDictionary resourceDictionaryIdioma      = new ResourceDictionary ();

            // Any value of InglesEnUso other than true selects the Spanish file.
            if (Idioma.InglesEnUso == true)
            {
                // The language file supplies every translated word read in this method. A
                // ResourceDictionary indexer returns null for a key it lacks. String.Format prints
                // such a null as empty text, so a gap in the file silently produces a shortened
                // label rather than an error, except for the ToString lookup of the distance unit.
                resourceDictionaryIdioma.Source = new Uri ("..\\Resources\\IdiomaInglesStringResources.xaml", UriKind.Relative);
            }
            else
            {
                resourceDictionaryIdioma.Source = new Uri ("..\\Resources\\IdiomaEspanolStringResources.xaml", UriKind.Relative);
            }

            // Receives its file inside the unit branch below. The only entries this method reads
            // from it are the symbols under m, cm and kg, and the dictionary itself is never
            // merged into the application.
            ResourceDictionary resourceDictionaryUnidades     = new ResourceDictionary ();

            // Collects every entry the rest of the application can see. Both branches add the same
            // keys, so other code can refer to a key without knowing which language or unit system
            // is active. ResourceDictionary.Add throws on a key it already holds, so each key may
            // appear only once per branch.
            ResourceDictionary traducciones                   = new ResourceDictionary ();

            // Chooses the units file, and here too any value other than true takes the metric
            // branch. The two branches differ only in the units file they load and in the language
            // entry that names the distance unit. Every key and every composed pattern after that
            // is the same in both.
            if (Unidades.UnidadesInglesasEnUso == true)
            {
                // With this file loaded, the symbols read under m, cm and kg come from it, but the
                // keys keep their metric spelling. LongitudM or AnchoCm keeps its name and shows
                // whatever text this file holds under m or cm.
                resourceDictionaryUnidades.Source = new Uri ("..\\Resources\\UnidadesInglesasStringResources.xaml", UriKind.Relative);

                // Called through ToString, so this line throws NullReferenceException if the
                // language file has no entry under this key. The other lookups just pass a null
                // on. The text is used only in the ArmadoYUnidadesDeDistancias label further down.
                string unidadDeDistancia = resourceDictionaryIdioma ["pulgadas"].ToString ();

                // Plain entries copy the language file's value under the identical key. The value
                // travels as object, so whatever the XAML stores there reaches the merged
                // dictionary unchanged, without conversion to a string.
                traducciones.Add ("WinVigas", resourceDictionaryIdioma ["WinVigas"]);
                traducciones.Add ("Viga", resourceDictionaryIdioma ["Viga"]);
                traducciones.Add ("DatosDeLaViga", resourceDictionaryIdioma ["DatosDeLaViga"]);
                traducciones.Add ("Claro", resourceDictionaryIdioma ["Claro"]);
                traducciones.Add ("Claros", resourceDictionaryIdioma ["Claros"]);
                traducciones.Add ("Todos", resourceDictionaryIdioma ["Todos"]);
                // Composite labels put the translated word first and the unit symbol in
                // parentheses after it. If Longitud holds "Span" and m holds "u", LongitudM
                // becomes "Span (u)".
                string longitudM = String.Format ("{0} ({1})", resourceDictionaryIdioma ["Longitud"], resourceDictionaryUnidades ["m"]);
                traducciones.Add ("LongitudM", longitudM);
                string momentoDeInerciaCm4 = String.Format ("{0} ({1}\u2074)", resourceDictionaryIdioma ["MomentoDeInercia"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("MomentoDeInerciaCm4", momentoDeInerciaCm4);
                traducciones.Add ("Agregar", resourceDictionaryIdioma ["Agregar"]);
                traducciones.Add ("Remover", resourceDictionaryIdioma ["Remover"]);
                traducciones.Add ("Aceptar", resourceDictionaryIdioma ["Aceptar"]);
                traducciones.Add ("Cancelar", resourceDictionaryIdioma ["Cancelar"]);
                // Support labels are copied one to one; singular and plural forms are separate
                // keys, each read from its own language entry.
                traducciones.Add ("Apoyo", resourceDictionaryIdioma ["Apoyo"]);
                traducciones.Add ("Apoyos", resourceDictionaryIdioma ["Apoyos"]);
                traducciones.Add ("Tipo", resourceDictionaryIdioma ["Tipo"]);
                // Widths and settlements use the cm symbol while lengths above use m. Both symbols
                // come from the same units file, so switching that file relabels both together.
                string anchoCm = String.Format ("{0} ({1})", resourceDictionaryIdioma ["Ancho"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("AnchoCm", anchoCm);
                string hundimientoCm = String.Format ("{0} ({1})", resourceDictionaryIdioma ["Hundimiento"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("HundimientoCm", hundimientoCm);
                traducciones.Add ("CondicionesDeCarga", resourceDictionaryIdioma ["CondicionesDeCarga"]);
                traducciones.Add ("Condicion", resourceDictionaryIdioma ["Condicion"]);
                traducciones.Add ("CondicionDeCarga", resourceDictionaryIdioma ["CondicionDeCarga"]);
                traducciones.Add ("Cargas", resourceDictionaryIdioma ["Cargas"]);
                traducciones.Add ("PesoPropio", resourceDictionaryIdioma ["PesoPropio"]);
                traducciones.Add ("Uniforme", resourceDictionaryIdioma ["Uniforme"]);
                traducciones.Add ("CargaUniforme", resourceDictionaryIdioma ["CargaUniforme"]);
                // Distributed-load labels keep the letter fixed and vary only the units. With kg
                // holding "kg" and m holding "m" this gives "W (kg/m)".
                string wKgM = String.Format ("W ({0}/{1})", resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["m"]);
                traducciones.Add ("WKg/m", wKgM);
                // W1 and W2 repeat the same pattern, and their keys differ from WKg/m only by the
                // digit.
                string w1KgM = String.Format ("W1 ({0}/{1})", resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["m"]);
                traducciones.Add ("W1Kg/m", w1KgM);
                string w2KgM = String.Format ("W2 ({0}/{1})", resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["m"]);
                traducciones.Add ("W2Kg/m", w2KgM);
                // Position labels X through X4 take only the m symbol, each under its own key, so
                // a window can show up to four positions with separate headers.
                string xM = String.Format ("X ({0})", resourceDictionaryUnidades ["m"]);
                traducciones.Add ("XM", xM);
                string x1M = String.Format ("X1 ({0})", resourceDictionaryUnidades ["m"]);
                traducciones.Add ("X1M", x1M);
                string x2M = String.Format ("X2 ({0})", resourceDictionaryUnidades ["m"]);
                traducciones.Add ("X2M", x2M);
                string x3M = String.Format ("X3 ({0})", resourceDictionaryUnidades ["m"]);
                traducciones.Add ("X3M", x3M);
                string x4M = String.Format ("X4 ({0})", resourceDictionaryUnidades ["m"]);
                traducciones.Add ("X4M", x4M);
                traducciones.Add ("Concentrada", resourceDictionaryIdioma ["Concentrada"]);
                traducciones.Add ("CargaConcentrada", resourceDictionaryIdioma ["CargaConcentrada"]);
                // The point-load label carries only the force unit, for example "P (kg)".
                string pKg = String.Format ("P ({0})", resourceDictionaryUnidades ["kg"]);
                traducciones.Add ("PKg", pKg);
                traducciones.Add ("Momento", resourceDictionaryIdioma ["Momento"]);
                traducciones.Add ("MomentoConcentrado", resourceDictionaryIdioma ["MomentoConcentrado"]);
                // Moment units join force and length with a hyphen rather than a slash, as in "M
                // (kg-m)". The key MKg-M itself contains a hyphen and has to be referenced exactly
                // as written.
                string mKgM = String.Format ("M ({0}-{1})", resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["m"]);
                traducciones.Add ("MKg-M", mKgM);
                // Load-shape names, both short and long forms, are straight copies.
                traducciones.Add ("LinealTrap", resourceDictionaryIdioma ["LinealTrap"]);
                traducciones.Add ("CargaLinealTrapezoidal", resourceDictionaryIdioma ["CargaLinealTrapezoidal"]);
                traducciones.Add ("LinealTriang", resourceDictionaryIdioma ["LinealTriang"]);
                traducciones.Add ("CargaLinealTriangular", resourceDictionaryIdioma ["CargaLinealTriangular"]);
                traducciones.Add ("CargaTrapezoidal", resourceDictionaryIdioma ["CargaTrapezoidal"]);
                traducciones.Add ("CargaGeneral", resourceDictionaryIdioma ["CargaGeneral"]);
                // Combination and factor labels are straight copies from the language file.
                traducciones.Add ("CombinacionesDeCarga", resourceDictionaryIdioma ["CombinacionesDeCarga"]);
                traducciones.Add ("Combinacion", resourceDictionaryIdioma ["Combinacion"]);
                traducciones.Add ("CombinacionDeCarga", resourceDictionaryIdioma ["CombinacionDeCarga"]);
                traducciones.Add ("FactorDeCarga", resourceDictionaryIdioma ["FactorDeCarga"]);
                traducciones.Add ("Propiedades", resourceDictionaryIdioma ["Propiedades"]);
                string ecKg_cm2 = String.Format ("Ec ({0}/{1}\u00B2)", resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("EcKg/cm2", ecKg_cm2);
                string fcKg_cm2 = String.Format ("f'c ({0}/{1}\u00B2)", resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["cm"]);
                // The extra parentheses around the argument don't change the value, and the metric
                // branch adds the same string without them.
                traducciones.Add ("fcKg/cm2", (fcKg_cm2));
                string fyKg_cm2 = String.Format ("fy ({0}/{1}\u00B2)", resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("fyKg/cm2", (fyKg_cm2));
                string wcKg_m3 = String.Format ("Wc ({0}/{1}\u00B3)", resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["m"]);
                traducciones.Add ("WcKg/m3", wcKg_m3);
                traducciones.Add ("Seccion", resourceDictionaryIdioma ["Seccion"]);
                // Section-dimension labels are a fixed symbol followed by the cm symbol in
                // parentheses. Only the unit text varies between systems.
                string bCm = String.Format ("b ({0})", resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("bCm", bCm);
                string hCm = String.Format ("h ({0})", resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("hCm", hCm);
                string dCm = String.Format ("d ({0})", resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("dCm", dCm);
                // The apostrophe belongs to the displayed symbol d'. Only the key spells it out as
                // dPrimaCm.
                string dPrimaCm = String.Format ("d' ({0})", resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("dPrimaCm", dPrimaCm);
                // Xa, Ya, bf and tf follow the same symbol-plus-cm pattern.
                string xaCm = String.Format ("Xa ({0})", resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("XaCm", xaCm);
                string yaCm = String.Format ("Ya ({0})", resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("YaCm", yaCm);
                string bfCm = String.Format ("bf ({0})", resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("bfCm", bfCm);
                string tfCm = String.Format ("tf ({0})", resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("tfCm", tfCm);
                // View and reinforcement headings are straight copies.
                traducciones.Add ("SeccionDeLaViga", resourceDictionaryIdioma ["SeccionDeLaViga"]);
                traducciones.Add ("VistaDeLaViga", resourceDictionaryIdioma ["VistaDeLaViga"]);
                traducciones.Add ("RefuerzoDeAcero", resourceDictionaryIdioma ["RefuerzoDeAcero"]);
                // A literal space and # follow the translated word. If the language file holds T
                // under Estribos, the label is "T #".
                string estribos = String.Format ("{0} #", resourceDictionaryIdioma ["Estribos"]);
                traducciones.Add ("Estribos#", estribos);
                // Two translated fragments are joined by one space. The word order is fixed by
                // this pattern, not supplied whole by the language file.
                string numeroDeBastonesEnLechoSuperior = String.Format ("{0} {1}", resourceDictionaryIdioma ["NumeroDeBastones"], resourceDictionaryIdioma ["EnLechoSuperior"]);
                traducciones.Add ("NumeroDeBastonesEnLechoSuperior", numeroDeBastonesEnLechoSuperior);
                // Built the same way as the upper-layer label, with the lower-layer fragment as
                // the second part.
                string numeroDeBastonesEnLechoInferior = String.Format ("{0} {1}", resourceDictionaryIdioma ["NumeroDeBastones"], resourceDictionaryIdioma ["EnLechoInferior"]);
                traducciones.Add ("NumeroDeBastonesEnLechoInferior", numeroDeBastonesEnLechoInferior);
                traducciones.Add ("Cerrar", resourceDictionaryIdioma ["Cerrar"]);
                // The bare unit symbols are exposed again under their own names, so other text can
                // show a unit by itself.
                traducciones.Add ("m", resourceDictionaryUnidades ["m"]);
                traducciones.Add ("cm", resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("kg", resourceDictionaryUnidades ["kg"]);
                // This entry and the kg-m entry end with a colon, unlike the parenthesised labels.
                // For example kg/m shows as "kg/m:".
                string kgSobreM = String.Format ("{0}/{1}:", resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["m"]);
                traducciones.Add ("kg/m", kgSobreM);
                traducciones.Add ("Carga", resourceDictionaryIdioma ["Carga"]);
                traducciones.Add ("Cortante", resourceDictionaryIdioma ["Cortante"]);
                string kgM = String.Format ("{0}-{1}:", resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["m"]);
                traducciones.Add ("kg-m", kgM);
                // Diagram names are straight copies.
                traducciones.Add ("Deflexion", resourceDictionaryIdioma ["Deflexion"]);
                traducciones.Add ("Torsion", resourceDictionaryIdioma ["Torsion"]);
                traducciones.Add ("ElementosMecanicos", resourceDictionaryIdioma ["ElementosMecanicos"]);
                traducciones.Add ("EdicionDeElementosMecanicos", resourceDictionaryIdioma ["EdicionDeElementosMecanicos"]);
                // Deflection is offered twice: DeflexionM uses the m symbol here and DeflexionCm
                // uses the cm symbol further down. A consumer picks the key that matches the
                // magnitude it displays.
                string deflexionM = String.Format ("{0} ({1})", resourceDictionaryIdioma ["Deflexion"], resourceDictionaryUnidades ["m"]);
                traducciones.Add ("DeflexionM", deflexionM);
                // "rad" is a fixed literal, not read from the units file. It stays the same in
                // both unit systems and both languages.
                string giroRad = String.Format ("{0} (rad)", resourceDictionaryIdioma ["Giro"]);
                traducciones.Add ("GiroRad", giroRad);
                // Load, moment, shear and torsion labels follow the word-plus-unit pattern. Moment
                // and torsion share the hyphenated force-length unit.
                string cargaKgSobreM = String.Format ("{0} ({1}/{2})", resourceDictionaryIdioma ["Carga"], resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["m"]);
                traducciones.Add ("CargaKgSobreM", cargaKgSobreM);
                string momentoKgM = String.Format ("{0} ({1}-{2})", resourceDictionaryIdioma ["Momento"], resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["m"]);
                traducciones.Add ("MomentoKgM", momentoKgM);
                string cortanteKg = String.Format ("{0} ({1})", resourceDictionaryIdioma ["Cortante"], resourceDictionaryUnidades ["kg"]);
                traducciones.Add ("CortanteKg", cortanteKg);
                string torsionKgM = String.Format ("{0} ({1}-{2})", resourceDictionaryIdioma ["Torsion"], resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["m"]);
                traducciones.Add ("TorsionKgM", torsionKgM);
                // Filter and selection texts are straight copies.
                traducciones.Add ("CondicionesYCombinacionesDeDisenoEnUso", resourceDictionaryIdioma ["CondicionesYCombinacionesDeDisenoEnUso"]);
                traducciones.Add ("Existentes", resourceDictionaryIdioma ["Existentes"]);
                traducciones.Add ("EnUso", resourceDictionaryIdioma ["EnUso"]);
                traducciones.Add ("Todas", resourceDictionaryIdioma ["Todas"]);
                // Texts for cancelled and active bars are straight copies.
                traducciones.Add ("CancelarVarillasDeAceroLongitudinal", resourceDictionaryIdioma ["CancelarVarillasDeAceroLongitudinal"]);
                traducciones.Add ("VarillasEnUso", resourceDictionaryIdioma ["VarillasEnUso"]);
                traducciones.Add ("VarillasCanceladas", resourceDictionaryIdioma ["VarillasCanceladas"]);
                traducciones.Add ("Armado", resourceDictionaryIdioma ["Armado"]);
                // Combines three texts: the translated Armado word, the UnidadesDeDistancias
                // phrase, and the distance unit read at the start of this branch. With values A, U
                // and D the label reads "A - (U D)".
                string armadoYUnidadesDeDistancias = String.Format ("{0} - ({1} {2})", resourceDictionaryIdioma ["Armado"], resourceDictionaryIdioma ["UnidadesDeDistancias"], unidadDeDistancia);
                traducciones.Add ("ArmadoYUnidadesDeDistancias", armadoYUnidadesDeDistancias);
                // This one has no parentheses and no colon, just the unit, for example "kg/cm²".
                // The key is spelled with a capital C.
                string kgSobreCm2 = String.Format ("{0}/{1}\u00B2", resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("kg/Cm2", kgSobreCm2);
                // Messages about missing load conditions are copied unchanged.
                traducciones.Add ("AgregueCondicionDeCarga", resourceDictionaryIdioma ["AgregueCondicionDeCarga"]);
                traducciones.Add ("NoExistenCondicionDeCargaParaCombinar", resourceDictionaryIdioma ["NoExistenCondicionDeCargaParaCombinar"]);
                traducciones.Add ("ReporteDeDiagramas", resourceDictionaryIdioma ["ReporteDeDiagramas"]);
                // The cm-based deflection label that pairs with DeflexionM above.
                string deflexionCm = String.Format ("{0} ({1})", resourceDictionaryIdioma ["Deflexion"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("DeflexionCm", deflexionCm);
                // The sign markers (+) and (-) are literal and sit directly after the translated
                // word with no space. If Momento holds M, the result is "M(+) (kg-m)".
                string momentoPositivoKgM = String.Format ("{0}(+) ({1}-{2})", resourceDictionaryIdioma ["Momento"], resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["m"]);
                traducciones.Add ("MomentoPositivoKgM", momentoPositivoKgM);
                string momentoNegativoKgM = String.Format ("{0}(-) ({1}-{2})", resourceDictionaryIdioma ["Momento"], resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["m"]);
                traducciones.Add ("MomentoNegativoKgM", momentoNegativoKgM);
                traducciones.Add ("ReporteDeArmado", resourceDictionaryIdioma ["ReporteDeArmado"]);
                // Steel-area labels take their wording from the language file and append the
                // squared cm symbol.
                string asInferiorCm = String.Format ("{0} ({1}\u00B2)", resourceDictionaryIdioma ["AreaDeAceroLechoInferior"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("AsInferiorCm2", asInferiorCm);
                string asSuperiorCm = String.Format ("{0} ({1}\u00B2)", resourceDictionaryIdioma ["AreaDeAceroLechoSuperior"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("AsSuperiorCm2", asSuperiorCm);
                string asPielCm = String.Format ("{0} ({1}\u00B2)", resourceDictionaryIdioma ["AsPiel"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("AsPielCm2", asPielCm);
                // Av and s are fixed symbols, so only their units vary.
                string avCm2 = String.Format ("Av ({0}\u00B2)", resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("AvCm2", avCm2);
                string sCm = String.Format ("s ({0})", resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("SCm", sCm);
                // Report, menu and window-command texts below are straight copies under the same
                // key.
                traducciones.Add ("ImprimirDiagramas", resourceDictionaryIdioma ["ImprimirDiagramas"]);
                traducciones.Add ("ImprimirRefuerzo", resourceDictionaryIdioma ["ImprimirRefuerzo"]);
                traducciones.Add ("Reportes", resourceDictionaryIdioma ["Reportes"]);
                traducciones.Add ("Diagramas", resourceDictionaryIdioma ["Diagramas"]);
                traducciones.Add ("Archivo", resourceDictionaryIdioma ["Archivo"]);
                traducciones.Add ("Nuevo", resourceDictionaryIdioma ["Nuevo"]);
                traducciones.Add ("Abrir", resourceDictionaryIdioma ["Abrir"]);
                traducciones.Add ("Salvar", resourceDictionaryIdioma ["Salvar"]);
                traducciones.Add ("SalvarComo", resourceDictionaryIdioma ["SalvarComo"]);
                traducciones.Add ("Salir", resourceDictionaryIdioma ["Salir"]);
                traducciones.Add ("Opciones", resourceDictionaryIdioma ["Opciones"]);
                traducciones.Add ("Ventana", resourceDictionaryIdioma ["Ventana"]);
                traducciones.Add ("Cascada", resourceDictionaryIdioma ["Cascada"]);
                traducciones.Add ("MosaicoHorizontal", resourceDictionaryIdioma ["MosaicoHorizontal"]);
                traducciones.Add ("MosaicoVertical", resourceDictionaryIdioma ["MosaicoVertical"]);
                traducciones.Add ("OrganizarIconos", resourceDictionaryIdioma ["OrganizarIconos"]);
                traducciones.Add ("CerrarTodas", resourceDictionaryIdioma ["CerrarTodas"]);
                traducciones.Add ("Ayuda", resourceDictionaryIdioma ["Ayuda"]);
                traducciones.Add ("Registrar", resourceDictionaryIdioma ["Registrar"]);
                // Labels of the units-and-language options are copied here too, so they follow the
                // language that is active when this method runs.
                traducciones.Add ("SistemaDeUnidadesEIdioma", resourceDictionaryIdioma ["SistemaDeUnidadesEIdioma"]);
                traducciones.Add ("SistemaDeUnidades", resourceDictionaryIdioma ["SistemaDeUnidades"]);
                traducciones.Add ("SistemaIngles", resourceDictionaryIdioma ["SistemaIngles"]);
                traducciones.Add ("SistemaMetricoDecimal", resourceDictionaryIdioma ["SistemaMetricoDecimal"]);
                traducciones.Add ("Idioma", resourceDictionaryIdioma ["Idioma"]);
                traducciones.Add ("Ingles", resourceDictionaryIdioma ["Ingles"]);
                traducciones.Add ("Espanol", resourceDictionaryIdioma ["Espanol"]);
                // Catalogue headings are copied as they are.
                traducciones.Add ("CatalogoDeVarillasDeRefuerzo", resourceDictionaryIdioma ["CatalogoDeVarillasDeRefuerzo"]);
                traducciones.Add ("VarillaDeRefuerzo", resourceDictionaryIdioma ["VarillaDeRefuerzo"]);
                traducciones.Add ("CalibreDeLaVarilla", resourceDictionaryIdioma ["CalibreDeLaVarilla"]);
                // Bar dimension labels: the diameter carries cm, and each area carries the squared
                // cm symbol.
                string diametroNominalDeLaVarillaCm = String.Format ("{0} ({1})", resourceDictionaryIdioma ["DiametroNominalDeLaVarilla"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("DiametroNominalDeLaVarillaCm", diametroNominalDeLaVarillaCm);
                string areaNominalDeLaVarillaCm2 = String.Format ("{0} ({1}\u00B2)", resourceDictionaryIdioma ["AreaNominalDeLaVarilla"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("AreaNominalDeLaVarillaCm2", areaNominalDeLaVarillaCm2);
                string areaNominalDeLaVarillaDeAcuerdoAlDiametroCm2 = String.Format ("{0} ({1}\u00B2)", resourceDictionaryIdioma ["AreaNominalDeLaVarillaDeAcuerdoAlDiametro"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("AreaNominalDeLaVarillaDeAcuerdoAlDiametroCm2", areaNominalDeLaVarillaDeAcuerdoAlDiametroCm2);
                string areaNominalDeDosVarillasCm2 = String.Format ("{0} ({1}\u00B2)", resourceDictionaryIdioma ["AreaNominalDeDosVarillas"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("AreaNominalDeDosVarillasCm2", areaNominalDeDosVarillasCm2);
                // Prompts and error messages are copied without any formatting, so a consumer of
                // these keys receives exactly what the language file holds.
                traducciones.Add ("SeleccioneVarillaARemover", resourceDictionaryIdioma ["SeleccioneVarillaARemover"]);
                traducciones.Add ("NoSePuedeRemoverLaUltimaVarilla", resourceDictionaryIdioma ["NoSePuedeRemoverLaUltimaVarilla"]);
                traducciones.Add ("NoSePuedeDisenar", resourceDictionaryIdioma ["NoSePuedeDisenar"]);
                traducciones.Add ("AumentarLaSeccion", resourceDictionaryIdioma ["AumentarLaSeccion"]);
                traducciones.Add ("LaVigaHaSidoModificada", resourceDictionaryIdioma ["LaVigaHaSidoModificada"]);
                traducciones.Add ("ElValorIntroducidoEsInvalido", resourceDictionaryIdioma ["ElValorIntroducidoEsInvalido"]);
                traducciones.Add ("IntroduzcaValorNumerico", resourceDictionaryIdioma ["IntroduzcaValorNumerico"]);
                traducciones.Add ("De", resourceDictionaryIdioma ["De"]);
                traducciones.Add ("EcEsInvalido", resourceDictionaryIdioma ["EcEsInvalido"]);
                traducciones.Add ("FcEsInvalido", resourceDictionaryIdioma ["FcEsInvalido"]);
                traducciones.Add ("FyEsInvalido", resourceDictionaryIdioma ["FyEsInvalido"]);
                traducciones.Add ("WcEsInvalido", resourceDictionaryIdioma ["WcEsInvalido"]);
                traducciones.Add ("SeRemoveranTodasLasCombinaciones", resourceDictionaryIdioma ["SeRemoveranTodasLasCombinaciones"]);
                traducciones.Add ("ElPesoPropioYaFueAsignado", resourceDictionaryIdioma ["ElPesoPropioYaFueAsignado"]);
                traducciones.Add ("SeleccioneElClaroARemover", resourceDictionaryIdioma ["SeleccioneElClaroARemover"]);
                traducciones.Add ("AgregueLosClaros", resourceDictionaryIdioma ["AgregueLosClaros"]);
                traducciones.Add ("AnchoDeApoyoEsInvalido", resourceDictionaryIdioma ["AnchoDeApoyoEsInvalido"]);
                traducciones.Add ("SeleccioneLaVarillAHabilitar", resourceDictionaryIdioma ["SeleccioneLaVarillAHabilitar"]);
                traducciones.Add ("SeleccioneLaVarillAInhablilitar", resourceDictionaryIdioma ["SeleccioneLaVarillAInhablilitar"]);
                traducciones.Add ("NoSePuedeInhabilitarLaUltimaVarilla", resourceDictionaryIdioma ["NoSePuedeInhabilitarLaUltimaVarilla"]);
                traducciones.Add ("IntroduzcaElValorDeP", resourceDictionaryIdioma ["IntroduzcaElValorDeP"]);
                traducciones.Add ("IntroduzcaElValorDeW", resourceDictionaryIdioma ["IntroduzcaElValorDeW"]);
                traducciones.Add ("IntroduzcaElValorDeW1oW2", resourceDictionaryIdioma ["IntroduzcaElValorDeW1oW2"]);
                traducciones.Add ("IntroduzcaElValorDeM", resourceDictionaryIdioma ["IntroduzcaElValorDeM"]);
                traducciones.Add ("NoSePuedeModificarLaLongitudDelClaro", resourceDictionaryIdioma ["NoSePuedeModificarLaLongitudDelClaro"]);
                traducciones.Add ("LaLongitudDelClaroEsInvalida", resourceDictionaryIdioma ["LaLongitudDelClaroEsInvalida"]);
                // Registration texts are straight copies.
                traducciones.Add ("InstruccionesParaRegistrar", resourceDictionaryIdioma ["InstruccionesParaRegistrar"]);
                traducciones.Add ("NumeroDeSerie", resourceDictionaryIdioma ["NumeroDeSerie"]);
                traducciones.Add ("ClaveDeRegistro", resourceDictionaryIdioma ["ClaveDeRegistro"]);
                traducciones.Add ("ClaveDeRegistroInvalida", resourceDictionaryIdioma ["ClaveDeRegistroInvalida"]);
                // Minimum dimensions shown in the registration notice. The constant is multiplied
                // by Unidades.ConversionDeCentimetros at this moment and printed with N2, which
                // rounds to two decimals and uses the current culture's separators. With a factor
                // of 1 the text begins "b = 15.24"; with 0.5 it begins "b = 7.62".
                string dimensionesMinimasDeLaViga = String.Format ("b = {0:N2} {1}", 15.24 * Unidades.ConversionDeCentimetros, resourceDictionaryUnidades ["cm"]);
                // The same conversion applies to the second dimension: a factor of 1 prints "h =
                // 20.32" and 0.5 prints "h = 10.16".
                string dimensionesMinimasDeLaSeccion = String.Format ("h = {0:N2} {1}", 20.32 * Unidades.ConversionDeCentimetros, resourceDictionaryUnidades ["cm"]);
                // Assembles one multi-line message from eight parts. With parts P, W, S, B, H, I,
                // A and R it reads "P W S:", a blank line, "B", "H", another blank line, then "I A
                // -> R...". Only \n line breaks are used.
                string sistemaNoEstarRegistrado = String.Format ("{0} {1} {2}:\n\n{3}\n{4}\n\n{5} {6} -> {7}...", resourceDictionaryIdioma ["PeriodoDePruebaExpirado"], resourceDictionaryIdioma ["WinVigas"],
                resourceDictionaryIdioma ["SistemaNoRegistrado"], dimensionesMinimasDeLaViga, dimensionesMinimasDeLaSeccion,
                resourceDictionaryIdioma ["InformacionDeRegistro"],
                resourceDictionaryIdioma ["Ayuda"], resourceDictionaryIdioma["Registrar"]);

                // The key matches the short fragment's key in the language file. Only this
                // composed message reaches the application, because the language dictionary itself
                // is never merged.
                traducciones.Add ("SistemaNoRegistrado", sistemaNoEstarRegistrado);
                // Prefixes the fragment with the WinVigas entry and one space. The text comes from
                // whichever language file was loaded, whatever the local is called.
                string sistemaHaSidoRegistradoIngles = String.Format ("{0} {1}", resourceDictionaryIdioma ["WinVigas"], resourceDictionaryIdioma ["SistemaHaSidoRegistrado"]);
                
                traducciones.Add ("SistemaHaSidoRegistrado", sistemaHaSidoRegistradoIngles);
                // Removal confirmations and selection prompts are straight copies.
                traducciones.Add ("SeguroDeRemoverCalibre", resourceDictionaryIdioma ["SeguroDeRemoverCalibre"]);
                traducciones.Add ("SeguroDeRemoverClaro", resourceDictionaryIdioma ["SeguroDeRemoverClaro"]);
                traducciones.Add ("SeguroDeRemoverCarga", resourceDictionaryIdioma ["SeguroDeRemoverCarga"]);
                traducciones.Add ("SeguroDeRemoverCombinacionDeCarga", resourceDictionaryIdioma ["SeguroDeRemoverCombinacionDeCarga"]);
                traducciones.Add ("SeguroDeRemoverFactorDeCondicionDeCarga", resourceDictionaryIdioma ["SeguroDeRemoverFactorDeCondicionDeCarga"]);
                traducciones.Add ("SeleccioneLaCargaARemover", resourceDictionaryIdioma ["SeleccioneLaCargaARemover"]);
                traducciones.Add ("SeleccioneFactorDeCondicionDeCargaARemover", resourceDictionaryIdioma ["SeleccioneFactorDeCondicionDeCargaARemover"]);
                // A literal F1 follows the translated help word. With parts N and A the result is
                // "N A F1".
                string ayudaWinVigas = String.Format ("{0} {1} F1", resourceDictionaryIdioma ["WinVigas"], resourceDictionaryIdioma ["Ayuda"]);
                traducciones.Add ("AyudaWinVigas", ayudaWinVigas);
                // The last entries of this branch are straight copies. The metric branch ends with
                // the same two keys.
                traducciones.Add ("DocumentosDeVigas", resourceDictionaryIdioma ["DocumentosDeVigas"]);
                traducciones.Add ("ManualDeUsuario", resourceDictionaryIdioma ["ManualDeUsuario"]);
            }
            else
            {
                // Metric counterpart. Only this file and the distance-unit entry below differ from
                // the other branch. A key added, removed or renamed in one branch must be mirrored
                // in the other, or consumers will find it under only one unit system.
                resourceDictionaryUnidades.Source = new Uri ("..\\Resources\\UnidadesMetricasStringResources.xaml", UriKind.Relative);

                // Read with ToString like its imperial counterpart, so a missing centimetros entry
                // throws here before anything is added.
                string unidadDeDistancia = resourceDictionaryIdioma ["centimetros"].ToString ();

                // From here on, each entry repeats the other branch's key and pattern. The unit
                // symbols now come from the metric file.
                traducciones.Add ("WinVigas", resourceDictionaryIdioma ["WinVigas"]);
                traducciones.Add ("Viga", resourceDictionaryIdioma ["Viga"]);
                traducciones.Add ("DatosDeLaViga", resourceDictionaryIdioma ["DatosDeLaViga"]);
                traducciones.Add ("Claro", resourceDictionaryIdioma ["Claro"]);
                traducciones.Add ("Claros", resourceDictionaryIdioma ["Claros"]);
                traducciones.Add ("Todos", resourceDictionaryIdioma ["Todos"]);
                // With a metric units file the same pattern yields the metric symbol. If Longitud
                // holds "Span" and m holds "m", the label is "Span (m)".
                string longitudM = String.Format ("{0} ({1})", resourceDictionaryIdioma ["Longitud"], resourceDictionaryUnidades ["m"]);
                traducciones.Add ("LongitudM", longitudM);
                string momentoDeInerciaCm4 = String.Format ("{0} ({1}\u2074)", resourceDictionaryIdioma ["MomentoDeInercia"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("MomentoDeInerciaCm4", momentoDeInerciaCm4);
                traducciones.Add ("Agregar", resourceDictionaryIdioma ["Agregar"]);
                traducciones.Add ("Remover", resourceDictionaryIdioma ["Remover"]);
                traducciones.Add ("Aceptar", resourceDictionaryIdioma ["Aceptar"]);
                traducciones.Add ("Cancelar", resourceDictionaryIdioma ["Cancelar"]);
                traducciones.Add ("Apoyo", resourceDictionaryIdioma ["Apoyo"]);
                traducciones.Add ("Apoyos", resourceDictionaryIdioma ["Apoyos"]);
                traducciones.Add ("Tipo", resourceDictionaryIdioma ["Tipo"]);
                string anchoCm = String.Format ("{0} ({1})", resourceDictionaryIdioma ["Ancho"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("AnchoCm", anchoCm);
                string hundimientoCm = String.Format ("{0} ({1})", resourceDictionaryIdioma ["Hundimiento"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("HundimientoCm", hundimientoCm);
                traducciones.Add ("CondicionesDeCarga", resourceDictionaryIdioma ["CondicionesDeCarga"]);
                traducciones.Add ("Condicion", resourceDictionaryIdioma ["Condicion"]);
                traducciones.Add ("CondicionDeCarga", resourceDictionaryIdioma ["CondicionDeCarga"]);
                traducciones.Add ("Cargas", resourceDictionaryIdioma ["Cargas"]);
                traducciones.Add ("PesoPropio", resourceDictionaryIdioma ["PesoPropio"]);
                traducciones.Add ("Uniforme", resourceDictionaryIdioma ["Uniforme"]);
                traducciones.Add ("CargaUniforme", resourceDictionaryIdioma ["CargaUniforme"]);
                // The load-intensity labels keep the same fixed letters W, W1 and W2. Only the
                // unit text from the metric file differs.
                string wKgM = String.Format ("W ({0}/{1})", resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["m"]);
                traducciones.Add ("WKg/m", wKgM);
                string w1KgM = String.Format ("W1 ({0}/{1})", resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["m"]);
                traducciones.Add ("W1Kg/m", w1KgM);
                string w2KgM = String.Format ("W2 ({0}/{1})", resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["m"]);
                traducciones.Add ("W2Kg/m", w2KgM);
                string xM = String.Format ("X ({0})", resourceDictionaryUnidades ["m"]);
                traducciones.Add ("XM", xM);
                string x1M = String.Format ("X1 ({0})", resourceDictionaryUnidades ["m"]);
                traducciones.Add ("X1M", x1M);
                string x2M = String.Format ("X2 ({0})", resourceDictionaryUnidades ["m"]);
                traducciones.Add ("X2M", x2M);
                string x3M = String.Format ("X3 ({0})", resourceDictionaryUnidades ["m"]);
                traducciones.Add ("X3M", x3M);
                string x4M = String.Format ("X4 ({0})", resourceDictionaryUnidades ["m"]);
                traducciones.Add ("X4M", x4M);
                traducciones.Add ("Concentrada", resourceDictionaryIdioma ["Concentrada"]);
                traducciones.Add ("CargaConcentrada", resourceDictionaryIdioma ["CargaConcentrada"]);
                string pKg = String.Format ("P ({0})", resourceDictionaryUnidades ["kg"]);
                traducciones.Add ("PKg", pKg);
                traducciones.Add ("Momento", resourceDictionaryIdioma ["Momento"]);
                traducciones.Add ("MomentoConcentrado", resourceDictionaryIdioma ["MomentoConcentrado"]);
                // The key keeps its hyphen here too, and the value uses the hyphenated
                // force-length unit.
                string mKgM = String.Format ("M ({0}-{1})", resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["m"]);
                traducciones.Add ("MKg-M", mKgM);
                traducciones.Add ("LinealTrap", resourceDictionaryIdioma ["LinealTrap"]);
                traducciones.Add ("CargaLinealTrapezoidal", resourceDictionaryIdioma ["CargaLinealTrapezoidal"]);
                traducciones.Add ("LinealTriang", resourceDictionaryIdioma ["LinealTriang"]);
                traducciones.Add ("CargaLinealTriangular", resourceDictionaryIdioma ["CargaLinealTriangular"]);
                traducciones.Add ("CargaTrapezoidal", resourceDictionaryIdioma ["CargaTrapezoidal"]);
                traducciones.Add ("CargaGeneral", resourceDictionaryIdioma ["CargaGeneral"]);
                traducciones.Add ("CombinacionesDeCarga", resourceDictionaryIdioma ["CombinacionesDeCarga"]);
                traducciones.Add ("Combinacion", resourceDictionaryIdioma ["Combinacion"]);
                traducciones.Add ("CombinacionDeCarga", resourceDictionaryIdioma ["CombinacionDeCarga"]);
                traducciones.Add ("FactorDeCarga", resourceDictionaryIdioma ["FactorDeCarga"]);
                traducciones.Add ("Propiedades", resourceDictionaryIdioma ["Propiedades"]);
                // Property labels use the same superscript characters as the other branch, so only
                // the unit words change between systems.
                string ecKg_cm2 = String.Format ("Ec ({0}/{1}\u00B2)", resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("EcKg/cm2", ecKg_cm2);
                string fcKg_cm2 = String.Format ("f'c ({0}/{1}\u00B2)", resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("fcKg/cm2", fcKg_cm2);
                string fyKg_cm2 = String.Format ("fy ({0}/{1}\u00B2)", resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("fyKg/cm2", fyKg_cm2);
                string wcKg_m3 = String.Format ("Wc ({0}/{1}\u00B3)", resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["m"]);
                traducciones.Add ("WcKg/m3", wcKg_m3);
                traducciones.Add ("Seccion", resourceDictionaryIdioma ["Seccion"]);
                string bCm = String.Format ("b ({0})", resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("bCm", bCm);
                string hCm = String.Format ("h ({0})", resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("hCm", hCm);
                string dCm = String.Format ("d ({0})", resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("dCm", dCm);
                string dPrimaCm = String.Format ("d' ({0})", resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("dPrimaCm", dPrimaCm);
                string xaCm = String.Format ("Xa ({0})", resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("XaCm", xaCm);
                string yaCm = String.Format ("Ya ({0})", resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("YaCm", yaCm);
                string bfCm = String.Format ("bf ({0})", resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("bfCm", bfCm);
                string tfCm = String.Format ("tf ({0})", resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("tfCm", tfCm);
                traducciones.Add ("SeccionDeLaViga", resourceDictionaryIdioma ["SeccionDeLaViga"]);
                traducciones.Add ("VistaDeLaViga", resourceDictionaryIdioma ["VistaDeLaViga"]);
                traducciones.Add ("RefuerzoDeAcero", resourceDictionaryIdioma ["RefuerzoDeAcero"]);
                // The stirrup and layer-bar labels are composed exactly as above.
                string estribos = String.Format ("{0} #", resourceDictionaryIdioma ["Estribos"]);
                traducciones.Add ("Estribos#", estribos);
                string numeroDeBastonesEnLechoSuperior = String.Format ("{0} {1}", resourceDictionaryIdioma ["NumeroDeBastones"], resourceDictionaryIdioma ["EnLechoSuperior"]);
                traducciones.Add ("NumeroDeBastonesEnLechoSuperior", numeroDeBastonesEnLechoSuperior);
                string numeroDeBastonesEnLechoInferior = String.Format ("{0} {1}", resourceDictionaryIdioma ["NumeroDeBastones"], resourceDictionaryIdioma ["EnLechoInferior"]);
                traducciones.Add ("NumeroDeBastonesEnLechoInferior", numeroDeBastonesEnLechoInferior);
                traducciones.Add ("Cerrar", resourceDictionaryIdioma ["Cerrar"]);
                // The bare symbols from the metric file, re-exposed under m, cm and kg.
                traducciones.Add ("m", resourceDictionaryUnidades ["m"]);
                traducciones.Add ("cm", resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("kg", resourceDictionaryUnidades ["kg"]);
                string kgSobreM = String.Format ("{0}/{1}:", resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["m"]);
                traducciones.Add ("kg/m", kgSobreM);
                traducciones.Add ("Carga", resourceDictionaryIdioma ["Carga"]);
                traducciones.Add ("Cortante", resourceDictionaryIdioma ["Cortante"]);
                // The same hyphenated label with a trailing colon as in the imperial branch.
                string kgM = String.Format ("{0}-{1}:", resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["m"]);
                traducciones.Add ("kg-m", kgM);
                traducciones.Add ("Deflexion", resourceDictionaryIdioma ["Deflexion"]);
                traducciones.Add ("Torsion", resourceDictionaryIdioma ["Torsion"]);
                traducciones.Add ("ElementosMecanicos", resourceDictionaryIdioma ["ElementosMecanicos"]);
                traducciones.Add ("EdicionDeElementosMecanicos", resourceDictionaryIdioma ["EdicionDeElementosMecanicos"]);
                // The m-based deflection and the fixed-literal rotation label, as in the other
                // branch.
                string deflexionM = String.Format ("{0} ({1})", resourceDictionaryIdioma ["Deflexion"], resourceDictionaryUnidades ["m"]);
                traducciones.Add ("DeflexionM", deflexionM);
                string giroRad = String.Format ("{0} (rad)", resourceDictionaryIdioma ["Giro"]);
                traducciones.Add ("GiroRad", giroRad);
                string cargaKgSobreM = String.Format ("{0} ({1}/{2})", resourceDictionaryIdioma ["Carga"], resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["m"]);
                traducciones.Add ("CargaKgSobreM", cargaKgSobreM);
                string momentoKgM = String.Format ("{0} ({1}-{2})", resourceDictionaryIdioma ["Momento"], resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["m"]);
                traducciones.Add ("MomentoKgM", momentoKgM);
                string cortanteKg = String.Format ("{0} ({1})", resourceDictionaryIdioma ["Cortante"], resourceDictionaryUnidades ["kg"]);
                traducciones.Add ("CortanteKg", cortanteKg);
                string torsionKgM = String.Format ("{0} ({1}-{2})", resourceDictionaryIdioma ["Torsion"], resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["m"]);
                traducciones.Add ("TorsionKgM", torsionKgM);
                traducciones.Add ("CondicionesYCombinacionesDeDisenoEnUso", resourceDictionaryIdioma ["CondicionesYCombinacionesDeDisenoEnUso"]);
                traducciones.Add ("Existentes", resourceDictionaryIdioma ["Existentes"]);
                traducciones.Add ("EnUso", resourceDictionaryIdioma ["EnUso"]);
                traducciones.Add ("Todas", resourceDictionaryIdioma ["Todas"]);
                traducciones.Add ("CancelarVarillasDeAceroLongitudinal", resourceDictionaryIdioma ["CancelarVarillasDeAceroLongitudinal"]);
                traducciones.Add ("VarillasEnUso", resourceDictionaryIdioma ["VarillasEnUso"]);
                traducciones.Add ("VarillasCanceladas", resourceDictionaryIdioma ["VarillasCanceladas"]);
                traducciones.Add ("Armado", resourceDictionaryIdioma ["Armado"]);
                // Same three-part composition as before, now ending with the metric distance-unit
                // text read at the start of this branch.
                string armadoYUnidadesDeDistancias = String.Format ("{0} - ({1} {2})", resourceDictionaryIdioma ["Armado"], resourceDictionaryIdioma ["UnidadesDeDistancias"], unidadDeDistancia);
                traducciones.Add ("ArmadoYUnidadesDeDistancias", armadoYUnidadesDeDistancias);
                string kgSobreCm2 = String.Format ("{0}/{1}\u00B2", resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("kg/Cm2", kgSobreCm2);
                traducciones.Add ("AgregueCondicionDeCarga", resourceDictionaryIdioma ["AgregueCondicionDeCarga"]);
                traducciones.Add ("NoExistenCondicionDeCargaParaCombinar", resourceDictionaryIdioma ["NoExistenCondicionDeCargaParaCombinar"]);
                traducciones.Add ("ReporteDeDiagramas", resourceDictionaryIdioma ["ReporteDeDiagramas"]);
                string deflexionCm = String.Format ("{0} ({1})", resourceDictionaryIdioma ["Deflexion"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("DeflexionCm", deflexionCm);
                // The sign markers are literal here too, directly after the translated word.
                string momentoPositivoKgM = String.Format ("{0}(+) ({1}-{2})", resourceDictionaryIdioma ["Momento"], resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["m"]);
                traducciones.Add ("MomentoPositivoKgM", momentoPositivoKgM);
                string momentoNegativoKgM = String.Format ("{0}(-) ({1}-{2})", resourceDictionaryIdioma ["Momento"], resourceDictionaryUnidades ["kg"], resourceDictionaryUnidades ["m"]);
                traducciones.Add ("MomentoNegativoKgM", momentoNegativoKgM);
                traducciones.Add ("ReporteDeArmado", resourceDictionaryIdioma ["ReporteDeArmado"]);
                string asInferiorCm = String.Format ("{0} ({1}\u00B2)", resourceDictionaryIdioma ["AreaDeAceroLechoInferior"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("AsInferiorCm2", asInferiorCm);
                string asSuperiorCm = String.Format ("{0} ({1}\u00B2)", resourceDictionaryIdioma ["AreaDeAceroLechoSuperior"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("AsSuperiorCm2", asSuperiorCm);
                string asPielCm = String.Format ("{0} ({1}\u00B2)", resourceDictionaryIdioma ["AsPiel"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("AsPielCm2", asPielCm);
                // Av and s keep their fixed letters, with the metric cm symbol.
                string avCm2 = String.Format ("Av ({0}\u00B2)", resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("AvCm2", avCm2);
                string sCm = String.Format ("s ({0})", resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("SCm", sCm);
                traducciones.Add ("ImprimirDiagramas", resourceDictionaryIdioma ["ImprimirDiagramas"]);
                traducciones.Add ("ImprimirRefuerzo", resourceDictionaryIdioma ["ImprimirRefuerzo"]);
                traducciones.Add ("Reportes", resourceDictionaryIdioma ["Reportes"]);
                traducciones.Add ("Diagramas", resourceDictionaryIdioma ["Diagramas"]);
                traducciones.Add ("Archivo", resourceDictionaryIdioma ["Archivo"]);
                traducciones.Add ("Nuevo", resourceDictionaryIdioma ["Nuevo"]);
                traducciones.Add ("Abrir", resourceDictionaryIdioma ["Abrir"]);
                traducciones.Add ("Salvar", resourceDictionaryIdioma ["Salvar"]);
                traducciones.Add ("SalvarComo", resourceDictionaryIdioma ["SalvarComo"]);
                traducciones.Add ("Salir", resourceDictionaryIdioma ["Salir"]);
                traducciones.Add ("Opciones", resourceDictionaryIdioma ["Opciones"]);
                traducciones.Add ("Ventana", resourceDictionaryIdioma ["Ventana"]);
                traducciones.Add ("Cascada", resourceDictionaryIdioma ["Cascada"]);
                traducciones.Add ("MosaicoHorizontal", resourceDictionaryIdioma ["MosaicoHorizontal"]);
                traducciones.Add ("MosaicoVertical", resourceDictionaryIdioma ["MosaicoVertical"]);
                traducciones.Add ("OrganizarIconos", resourceDictionaryIdioma ["OrganizarIconos"]);
                traducciones.Add ("CerrarTodas", resourceDictionaryIdioma ["CerrarTodas"]);
                traducciones.Add ("Ayuda", resourceDictionaryIdioma ["Ayuda"]);
                traducciones.Add ("Registrar", resourceDictionaryIdioma ["Registrar"]);
                traducciones.Add ("SistemaDeUnidadesEIdioma", resourceDictionaryIdioma ["SistemaDeUnidadesEIdioma"]);
                traducciones.Add ("SistemaDeUnidades", resourceDictionaryIdioma ["SistemaDeUnidades"]);
                traducciones.Add ("SistemaIngles", resourceDictionaryIdioma ["SistemaIngles"]);
                traducciones.Add ("SistemaMetricoDecimal", resourceDictionaryIdioma ["SistemaMetricoDecimal"]);
                traducciones.Add ("Idioma", resourceDictionaryIdioma ["Idioma"]);
                traducciones.Add ("Ingles", resourceDictionaryIdioma ["Ingles"]);
                traducciones.Add ("Espanol", resourceDictionaryIdioma ["Espanol"]);
                // The bar-catalogue labels use the same pattern: diameter with cm, areas with the
                // squared symbol.
                traducciones.Add ("CatalogoDeVarillasDeRefuerzo", resourceDictionaryIdioma ["CatalogoDeVarillasDeRefuerzo"]);
                traducciones.Add ("VarillaDeRefuerzo", resourceDictionaryIdioma ["VarillaDeRefuerzo"]);
                traducciones.Add ("CalibreDeLaVarilla", resourceDictionaryIdioma ["CalibreDeLaVarilla"]);
                string diametroNominalDeLaVarillaCm = String.Format ("{0} ({1})", resourceDictionaryIdioma ["DiametroNominalDeLaVarilla"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("DiametroNominalDeLaVarillaCm", diametroNominalDeLaVarillaCm);
                string areaNominalDeLaVarillaCm2 = String.Format ("{0} ({1}\u00B2)", resourceDictionaryIdioma ["AreaNominalDeLaVarilla"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("AreaNominalDeLaVarillaCm2", areaNominalDeLaVarillaCm2);
                string areaNominalDeLaVarillaDeAcuerdoAlDiametroCm2 = String.Format ("{0} ({1}\u00B2)", resourceDictionaryIdioma ["AreaNominalDeLaVarillaDeAcuerdoAlDiametro"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("AreaNominalDeLaVarillaDeAcuerdoAlDiametroCm2", areaNominalDeLaVarillaDeAcuerdoAlDiametroCm2);
                string areaNominalDeDosVarillasCm2 = String.Format ("{0} ({1}\u00B2)", resourceDictionaryIdioma ["AreaNominalDeDosVarillas"], resourceDictionaryUnidades ["cm"]);
                traducciones.Add ("AreaNominalDeDosVarillasCm2", areaNominalDeDosVarillasCm2);
                // Messages are copied unchanged, the same way as in the imperial branch.
                traducciones.Add ("SeleccioneVarillaARemover", resourceDictionaryIdioma ["SeleccioneVarillaARemover"]);
                traducciones.Add ("NoSePuedeRemoverLaUltimaVarilla", resourceDictionaryIdioma ["NoSePuedeRemoverLaUltimaVarilla"]);
                traducciones.Add ("NoSePuedeDisenar", resourceDictionaryIdioma ["NoSePuedeDisenar"]);
                traducciones.Add ("AumentarLaSeccion", resourceDictionaryIdioma ["AumentarLaSeccion"]);
                traducciones.Add ("LaVigaHaSidoModificada", resourceDictionaryIdioma ["LaVigaHaSidoModificada"]);
                traducciones.Add ("ElValorIntroducidoEsInvalido", resourceDictionaryIdioma ["ElValorIntroducidoEsInvalido"]);
                traducciones.Add ("IntroduzcaValorNumerico", resourceDictionaryIdioma ["IntroduzcaValorNumerico"]);
                traducciones.Add ("De", resourceDictionaryIdioma ["De"]);
                traducciones.Add ("EcEsInvalido", resourceDictionaryIdioma ["EcEsInvalido"]);
                traducciones.Add ("FcEsInvalido", resourceDictionaryIdioma ["FcEsInvalido"]);
                traducciones.Add ("FyEsInvalido", resourceDictionaryIdioma ["FyEsInvalido"]);
                traducciones.Add ("WcEsInvalido", resourceDictionaryIdioma ["WcEsInvalido"]);
                traducciones.Add ("SeRemoveranTodasLasCombinaciones", resourceDictionaryIdioma ["SeRemoveranTodasLasCombinaciones"]);
                traducciones.Add ("ElPesoPropioYaFueAsignado", resourceDictionaryIdioma ["ElPesoPropioYaFueAsignado"]);
                traducciones.Add ("SeleccioneElClaroARemover", resourceDictionaryIdioma ["SeleccioneElClaroARemover"]);
                traducciones.Add ("AgregueLosClaros", resourceDictionaryIdioma ["AgregueLosClaros"]);
                traducciones.Add ("AnchoDeApoyoEsInvalido", resourceDictionaryIdioma ["AnchoDeApoyoEsInvalido"]);
                traducciones.Add ("SeleccioneLaVarillAHabilitar", resourceDictionaryIdioma ["SeleccioneLaVarillAHabilitar"]);
                traducciones.Add ("SeleccioneLaVarillAInhablilitar", resourceDictionaryIdioma ["SeleccioneLaVarillAInhablilitar"]);
                traducciones.Add ("NoSePuedeInhabilitarLaUltimaVarilla", resourceDictionaryIdioma ["NoSePuedeInhabilitarLaUltimaVarilla"]);
                traducciones.Add ("IntroduzcaElValorDeP", resourceDictionaryIdioma ["IntroduzcaElValorDeP"]);
                traducciones.Add ("IntroduzcaElValorDeW", resourceDictionaryIdioma ["IntroduzcaElValorDeW"]);
                traducciones.Add ("IntroduzcaElValorDeW1oW2", resourceDictionaryIdioma ["IntroduzcaElValorDeW1oW2"]);
                traducciones.Add ("IntroduzcaElValorDeM", resourceDictionaryIdioma ["IntroduzcaElValorDeM"]);
                traducciones.Add ("NoSePuedeModificarLaLongitudDelClaro", resourceDictionaryIdioma ["NoSePuedeModificarLaLongitudDelClaro"]);
                traducciones.Add ("LaLongitudDelClaroEsInvalida", resourceDictionaryIdioma ["LaLongitudDelClaroEsInvalida"]);
                traducciones.Add ("InstruccionesParaRegistrar", resourceDictionaryIdioma ["InstruccionesParaRegistrar"]);
                traducciones.Add ("NumeroDeSerie", resourceDictionaryIdioma ["NumeroDeSerie"]);
                traducciones.Add ("ClaveDeRegistro", resourceDictionaryIdioma ["ClaveDeRegistro"]);
                traducciones.Add ("ClaveDeRegistroInvalida", resourceDictionaryIdioma ["ClaveDeRegistroInvalida"]);
                // Same constants and the same conversion factor as in the imperial branch. The
                // factor comes from Unidades rather than from this branch, so the printed numbers
                // depend only on what Unidades holds when the method runs.
                string dimensionesMinimasDeLaViga = String.Format ("b = {0:N2} {1}", 15.24 * Unidades.ConversionDeCentimetros, resourceDictionaryUnidades ["cm"]);
                string dimensionesMinimasDeLaSeccion = String.Format ("h = {0:N2} {1}", 20.32 * Unidades.ConversionDeCentimetros, resourceDictionaryUnidades ["cm"]);
                // Same eight-part layout as the imperial notice, so both systems show identical
                // line structure.
                string sistemaNoEstarRegistrado = String.Format ("{0} {1} {2}:\n\n{3}\n{4}\n\n{5} {6} -> {7}...", resourceDictionaryIdioma ["PeriodoDePruebaExpirado"], resourceDictionaryIdioma ["WinVigas"],
                resourceDictionaryIdioma ["SistemaNoRegistrado"], dimensionesMinimasDeLaViga, dimensionesMinimasDeLaSeccion,
                resourceDictionaryIdioma ["InformacionDeRegistro"],
                resourceDictionaryIdioma ["Ayuda"], resourceDictionaryIdioma ["Registrar"]);
                // Only this composed notice reaches the application under this key.
                traducciones.Add ("SistemaNoRegistrado", sistemaNoEstarRegistrado);
                string sistemaHaSidoRegistradoIngles = String.Format ("{0} {1}", resourceDictionaryIdioma ["WinVigas"], resourceDictionaryIdioma ["SistemaHaSidoRegistrado"]);
                traducciones.Add ("SistemaHaSidoRegistrado", sistemaHaSidoRegistradoIngles);
                traducciones.Add ("SeguroDeRemoverCalibre", resourceDictionaryIdioma ["SeguroDeRemoverCalibre"]);
                traducciones.Add ("SeguroDeRemoverClaro", resourceDictionaryIdioma ["SeguroDeRemoverClaro"]);
                traducciones.Add ("SeguroDeRemoverCarga", resourceDictionaryIdioma ["SeguroDeRemoverCarga"]);
                traducciones.Add ("SeguroDeRemoverCombinacionDeCarga", resourceDictionaryIdioma ["SeguroDeRemoverCombinacionDeCarga"]);
                traducciones.Add ("SeguroDeRemoverFactorDeCondicionDeCarga", resourceDictionaryIdioma ["SeguroDeRemoverFactorDeCondicionDeCarga"]);
                traducciones.Add ("SeleccioneLaCargaARemover", resourceDictionaryIdioma ["SeleccioneLaCargaARemover"]);
                traducciones.Add ("SeleccioneFactorDeCondicionDeCargaARemover", resourceDictionaryIdioma ["SeleccioneFactorDeCondicionDeCargaARemover"]);
                // The help label again ends with the literal F1.
                string ayudaWinVigas = String.Format ("{0} {1} F1", resourceDictionaryIdioma ["WinVigas"], resourceDictionaryIdioma ["Ayuda"]);
                traducciones.Add ("AyudaWinVigas", ayudaWinVigas);
                traducciones.Add ("DocumentosDeVigas", resourceDictionaryIdioma ["DocumentosDeVigas"]);
                traducciones.Add ("ManualDeUsuario", resourceDictionaryIdioma ["ManualDeUsuario"]);
            }

            // Appends rather than replaces. A second call adds another dictionary to
            // MergedDictionaries while the earlier one stays. WPF resolves a key from the
            // dictionary added last, so the newest call's texts win. References resolved once
            // through StaticResource keep their earlier text, while DynamicResource references
            // pick up the new entry.
            Application.Current.Resources.MergedDictionaries.Add (traducciones);
        }
    }
}
