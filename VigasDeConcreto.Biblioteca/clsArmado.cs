/*
 * Designs the longitudinal and transverse reinforcement of a multi-span concrete beam and draws
 * the result through callbacks that the host supplies. CalculaArmados runs a fixed pipeline.
 * Required areas for each section and load condition are enveloped into three parallel lists (top,
 * bottom, transverse). A running bar set and nested bastones are chosen from those envelopes, and
 * their ends are located relative to span axes and rounded. Stirrup spacings are then unified per
 * span and cut into segments, and a bar layout per face gives the cover thicknesses. Every step
 * indexes the parallel lists with one global section counter that walks spans and their sections
 * in order; DibujaArmado and DibujaSeccionDeLaTrabe only read the state the last calculation left
 * behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VigasDeConcreto.Biblioteca
{	
    /// <summary>
    /// Holds both the inputs handed to CalculaArmados and every intermediate result, so an instance
    /// is stateful. Each pass that gets past the data check clears and rebuilds the section lists
    /// and bar collections, and the drawing methods read whatever that pass left.
    /// </summary>
    public class clsArmado
	{	
        /// <summary>
        /// Callback signatures the host assigns to the public fields below. The drawing code
        /// converts beam geometry to canvas coordinates and passes positions, lengths, colours and
        /// the diagram type: Armado for the elevation, Seccion for the cross section.
        /// </summary>
        public delegate void GraficaLineaDelegate(double x1, double y1, double longitudX, double longitudY, double grosorDeLaLinea, Enumeraciones.ColoresParaGraficar color, Enumeraciones.TipoDeDiagrama tipoDeDiagrama);
        public delegate void GraficaCirculoDelegate(double x1, double y1, double radio, Enumeraciones.ColoresParaGraficar color, Enumeraciones.TipoDeDiagrama tipoDeDiagrama);
        public delegate void GraficaRectanguloDelegate(double x1, double y1, double x2, double y2, Enumeraciones.ColoresParaGraficar color, Enumeraciones.TipoDeDiagrama tipoDeDiagrama);
        public delegate void ImprimeCadenaDeCaracteresDelegate(double x1, double y1, string cadenaDeCaracteres, Enumeraciones.ColoresParaGraficar color, Enumeraciones.AlineacionDeTexto alineacionDeTexto, Enumeraciones.TipoDeDiagrama tipoDeDiagrama);

        /// <summary>
        /// Its values are used as sign multipliers in the vertical position formulas of the
        /// elevation drawing. DibujaAceroCorrido adds the offset while DibujaBastones and
        /// DibujaCotaBaston subtract it, which is why DibujaAceroLongitudinal passes opposite
        /// members to the two kinds of call.
        /// </summary>
        private enum Lecho : int
        {
            iLechoSuperior = -1,
            iLechoInferior = 1,
        }
        
        /// <summary>
        /// A callback left null is skipped by the private wrappers further down. Several drawing
        /// methods call imprimeCadenaDeCaracteres through the field itself, though, so that one has
        /// to be set before any drawing.
        /// </summary>
        public GraficaLineaDelegate              graficaLinea;
        public GraficaCirculoDelegate            graficaCirculo;
        public GraficaRectanguloDelegate         graficaRectangulo;
        public ImprimeCadenaDeCaracteresDelegate imprimeCadenaDeCaracteres;


        /// <summary>
        /// Elevation offsets are expressed in units of canvas size divided by 1000, so 20 here
        /// means 2% of the canvas height between consecutive bar levels. The same constant also
        /// divides the canvas width to give the horizontal margin (width/20) used by most elevation
        /// methods.
        /// </summary>
        const double   DISTANCIA_VERTICAL_ENTRE_CAPAS_DE_ACERO_LONGITUDINAL             = 20;
        /// <summary>
        /// The beam body is drawn from 0.35 to 0.65 of the canvas height, so 0.15 of the height
        /// away from the centre line lands on its top and bottom edges; bar lines are then pulled
        /// inward from there.
        /// </summary>
        const double   DISTANCIA_VERTICAL_PROPORCIONAL_ENTRE_CENTRO_Y_PANOS             = 0.15;
        /// <summary>
        /// Vertical offset, in canvas/1000 units, from a bar line to the horizontal part of its
        /// size label leader.
        /// </summary>
        const double   DISTANCIA_VERTICAL_ENTRE_ACERO_LONGITUDINAL_Y_LINEAS_DE_CALIBRES_DE_ACERO          = 55;

        /// <summary>
        /// Calculators reused for every section and condition. Their result properties are read
        /// right after each call and are overwritten by the next one.
        /// </summary>
        private clsAcerodeFlexion m_objAcerodeFlexion = new clsAcerodeFlexion();
        private clsAceroTransversal m_objAceroTransversal = new clsAceroTransversal();
        private clsDimSeccDeLaTrabe m_objDimensionesdeSeccion;
        private clsPropiedadesDeMateriales m_objPropiedadesDeMateriales;
        /// <summary>
        /// Effective depth read by the minimum steel check. CalculoDeAceroLongitudinalYTransversal
        /// sets it just before calling CalculaAreasDeAceroMinimoPorTemperaturaYFlexion: to d for a
        /// positive moment and to h − d' otherwise.
        /// </summary>
        private double m_dbld_Efectivo;
        private int m_iNumeroDeCondiciones;
        private int m_iNumeroDeCombinaciones;
        /// <summary>
        /// Envelopes of required steel per design section, in global spans-then-sections order.
        /// Each section iteration adds exactly one entry to the top, bottom and transverse lists,
        /// so index i refers to the same section in all three.
        /// </summary>
        private List<clsSeccionDeAceroLongitudinal> m_objColSeccionesDeAceroLongitudinalLechoSuperior = new List<clsSeccionDeAceroLongitudinal>();
        private List<clsSeccionDeAceroLongitudinal> m_objColSeccionesDeAceroLongitudinalLechoInferior = new List<clsSeccionDeAceroLongitudinal>();
        private List<clsSeccionDeAceroTransversal> m_objColSeccionesDeAceroTransversal = new List<clsSeccionDeAceroTransversal>();
        private clsColClaros m_objColClaros;
        private clsColApoyos m_objColApoyos;
        /// <summary>
        /// Chosen bars per face: one running set (AceroCorrido) plus the bastones added by
        /// ObtieneBastonesDeAceroLongitudinal, in creation order. DeterminaInicioYFinDeBaston later
        /// hands them out with the collection's IndiceBastonActual counter.
        /// </summary>
        private clsVarsDeAceroLongitudinal m_objColVarillasAceroLongitudinalLechoSuperior = new clsVarsDeAceroLongitudinal();
        private clsVarsDeAceroLongitudinal m_objColVarillasAceroLongitudinalLechoInferior = new clsVarsDeAceroLongitudinal();
        /// <summary>
        /// Stirrup segments along the beam; rebuilt by ObtieneCotasDeEstribos and drawn by
        /// DibujaAceroTransversal.
        /// </summary>
        private List<clsSegmentoDeEstribos> m_objColSegmentosDeEstribos = new List<clsSegmentoDeEstribos>();
        /// <summary>
        /// Layout per face chosen by AsignaValoresDeAcomodoDeVarillas. Its level-1 radius feeds the
        /// cover thicknesses, and its Nivel selects how DibujaVarillasDeLechos places the bars.
        /// </summary>
        private clsAcomodoDeVarillas m_objAcomodoDeVarillasLechoSuperior = new clsAcomodoDeVarillas();
        private clsAcomodoDeVarillas m_objAcomodoDeVarillasLechoInferior = new clsAcomodoDeVarillas();
        /// <summary>
        /// Stored as the user value plus one, so the range is 1 to 3. Stored 1 disables the bastón
        /// search, and larger values set the divisors used in ObtieneAreasDeAceroReal.
        /// </summary>
        private int m_iMaximoNumeroDeBastonesDeAceroLongitudinalEnLechoSuperior;
        private int m_iMaximoNumeroDeBastonesDeAceroLongitudinalEnLechoInferior;
        /// <summary>
        /// Sum of all span lengths, recomputed in
        /// CalculaAreasRequeridasDeAceroLongitudinalYTransversal. It clamps bastón ends and divides
        /// every horizontal scale factor of the elevation, so a zero total makes those factors
        /// infinite.
        /// </summary>
        private double m_dblLongitudDeLaTrabe;
        /// <summary>
        /// Upper bound for the per-span minimum stirrup spacing in UniformizaSeparacionDeEstribos,
        /// in the same units as SeparacionEstribos.
        /// </summary>
        private const int cSeparacionMaximaDeEstribos = 60;
        /// <summary>
        /// Selected load conditions. When the list is empty, every condition and combination is
        /// designed for.
        /// </summary>
        private List<clsCondicionDeDiseño> m_colCondicionesDeDiseño = new List<clsCondicionDeDiseño>();
        /// <summary>
        /// Bar sizes excluded from selection. The list is passed to every CalculaParDeVarillas call
        /// except the one for the stirrup size label, and to clsClaro.AlCaras.
        /// </summary>
        private List<string> m_colVarillasCanceladas = new List<string>();
        /// <summary>
        /// m_bCalculoRealizado becomes true only after the whole pipeline has finished.
        /// m_bNoPudoDiseñar becomes true when a section could not be designed, and DibujaArmado
        /// refuses to draw in that case.
        /// </summary>
        private bool m_bCalculoRealizado;
        private bool m_bNoPudoDiseñar;
        /// <summary>
        /// Computed at the end of CalculaArmados as d' (top) or h − d (bottom) minus the level-1
        /// bar radius and the stirrup diameter; the section drawing uses them to inset outlines and
        /// bars.
        /// </summary>
        private double espesorDeRecubrimientoDelAceroLechoSuperior;
        private double espesorDeRecubrimientoDelAceroLechoInferior;
        public int NumeroDeVarillasCanceladas
        {
            get
            {
                return m_colVarillasCanceladas.Count;                              
            }            
        }
        /// <summary>
        /// Access is by position in the selection list, not by condition number; an index outside
        /// the list throws ArgumentOutOfRangeException.
        /// </summary>
        public clsCondicionDeDiseño CondicionDeDiseño(int iCondicion)
        {
            return m_colCondicionesDeDiseño[iCondicion];
        }

        public int NumerodeCondicionesDeDiseño
        {
            get
            {
                return m_colCondicionesDeDiseño.Count;
            }
        }

        public List<clsSeccionDeAceroLongitudinal> ColSeccionesDeAceroLongitudinalLechoSuperior
        {
            get
            {
                return m_objColSeccionesDeAceroLongitudinalLechoSuperior;
            }
        }

        public List<clsSeccionDeAceroLongitudinal> ColSeccionesDeAceroLongitudinalLechoInferior
        {
            get
            {
                return m_objColSeccionesDeAceroLongitudinalLechoInferior;
            }
        }

        public List<clsSeccionDeAceroTransversal> ColSeccionesDeAceroTransversal
        {
            get
            {
                return m_objColSeccionesDeAceroTransversal;
            }
        }

        /// <summary>
        /// Exposes the user value, which is the stored count minus one. After the constructor
        /// stores 3, this returns 2.
        /// </summary>
        public int MaximoNumeroDeBastonesEnLechoSuperior
        {
            get
            {
                return m_iMaximoNumeroDeBastonesDeAceroLongitudinalEnLechoSuperior - 1;
            }
            // Out-of-range input is not rejected but replaced by 2. Setting −1 or 5 therefore
            // stores 3.
            set
            {
                if ((value < 0) || (value > 2))
                {
                    value = 2;
                }

                m_iMaximoNumeroDeBastonesDeAceroLongitudinalEnLechoSuperior = value + 1;
            }
        }

        public int MaximoNumeroDeBastonesEnLechoInferior
        {
            get
            {
                return m_iMaximoNumeroDeBastonesDeAceroLongitudinalEnLechoInferior - 1;
            }
            set
            {
                if ((value < 0) || (value > 2))
                {
                    value = 2;
                }

                m_iMaximoNumeroDeBastonesDeAceroLongitudinalEnLechoInferior = value + 1;
            }

        }

        public bool CalculoRealizado
        {
            get
            {
                return m_bCalculoRealizado;
            }
        }

        public bool NoPudoDiseñar
        {
            get
            {
                return m_bNoPudoDiseñar;
            }
        }

        /// <summary>
        /// Both faces default to stored value 3, which the public properties report as 2.
        /// NoPudoDiseñar starts false by field default.
        /// </summary>
        public clsArmado()
        {
            m_iMaximoNumeroDeBastonesDeAceroLongitudinalEnLechoSuperior = 3;
            m_iMaximoNumeroDeBastonesDeAceroLongitudinalEnLechoInferior = 3;
            m_bCalculoRealizado = false;
        }

        /// <summary>
        /// Position is insertion order; an index out of range throws ArgumentOutOfRangeException
        /// from ElementAt.
        /// </summary>
        public string ObtieneVarillaCancelada(int iVarillaCancelada)
        {
            return m_colVarillasCanceladas.ElementAt(iVarillaCancelada);
        }

        /// <summary>
        /// Returns false only when the list is full. A size that is already cancelled is left as is
        /// and the call still returns true.
        /// </summary>
        public bool CancelarVarilla(string strCalibreDeVarilla)
        {

            // Count + 1 must be below MaximoNumeroDeVarillasEnUso before adding, so the list holds
            // at most MaximoNumeroDeVarillasEnUso − 1 sizes. With a limit of 8, adding is allowed
            // while Count ≤ 6, so the seventh entry is the last; an eighth call returns false even
            // for a size already present.
            if (m_colVarillasCanceladas.Count + 1 < clsCalibresDeVarillas.MaximoNumeroDeVarillasEnUso)
            {
                if (!m_colVarillasCanceladas.Exists((string c) =>
                {
                    return c == strCalibreDeVarilla;                    
                }))
                {
                    m_colVarillasCanceladas.Add(strCalibreDeVarilla);                   
                }
            }
            else
            {
                return false;                
            }

            return true;
        }

        /// <summary>
        /// Removes every matching entry; a size that is not cancelled is ignored.
        /// </summary>
        public void HabilitarVarilla(string strCalibreDeVarilla)
        {
            m_colVarillasCanceladas.RemoveAll((string c) =>
                {
                    return c == strCalibreDeVarilla;
                });
        }

        public bool EstaLaVarillaCancelada(string calibreDeVarilla)
        {
            return m_colVarillasCanceladas.Exists((string c) =>
            {
                return c == calibreDeVarilla;
            });
        }

        /// <summary>
        /// Appends without a duplicate check and always returns true. Once the list is non-empty,
        /// only the selected conditions are designed for.
        /// </summary>
        public bool AgregarCondicionDeDiseño(clsCondicionDeDiseño objCondicionDeDiseño)
        {
            m_colCondicionesDeDiseño.Add(objCondicionDeDiseño);

            return true;
        }

        /// <summary>
        /// Matches both the number and the combination flag.
        /// CalculaAreasRequeridasDeAceroLongitudinalYTransversal passes the global index, in which
        /// combinations follow the plain conditions.
        /// </summary>
        public bool EsCondicionDeDiseño(int iCondicion, bool esCombinacion)
        {
            return m_colCondicionesDeDiseño.Exists((clsCondicionDeDiseño c) =>
                {
                    return c.Condicion == iCondicion && c.EsCombinacion == esCombinacion;
                });
        }

        /// <summary>
        /// Removes only the first entry that matches the given object.
        /// </summary>
        public void EliminarCondiciondeDiseño(clsCondicionDeDiseño objCondicionDeDiseño)
        {
            m_colCondicionesDeDiseño.Remove(objCondicionDeDiseño);
        }

        /// <summary>
        /// Entry point of the design pipeline. The inputs are kept in fields because the later
        /// steps and the drawing methods read them; nothing is stored when the section data are
        /// incomplete.
        /// </summary>
        public void CalculaArmados(clsDimSeccDeLaTrabe objDimensionesdeSeccion, clsPropiedadesDeMateriales objPropiedadesDeMateriales, clsColClaros objColClaros, clsColApoyos objColApoyos, int iNumeroDeCondiciones, int iNumeroDeCombinaciones)
        {
            // Cleared first so that a failure flagged by an earlier run does not block drawing
            // after a new run. In the incomplete-data branch it stays false and only
            // CalculoRealizado is cleared.
            m_bNoPudoDiseñar = false;

            // With incomplete section data, the results of the previous design stay in the fields
            // but CalculoRealizado turns false.
            if (objDimensionesdeSeccion.EstanLosDatosNecesariosParaDisenarAsignados == true)
            {
                m_objDimensionesdeSeccion = objDimensionesdeSeccion;
                m_objPropiedadesDeMateriales = objPropiedadesDeMateriales;
                m_objColClaros = objColClaros;
                m_objColApoyos = objColApoyos;
                m_iNumeroDeCondiciones = iNumeroDeCondiciones;
                m_iNumeroDeCombinaciones = iNumeroDeCombinaciones;

                // Each step reads what the previous one wrote: real areas need the envelopes,
                // cotas need NivelDelBaston, rounding needs the cotas, stirrup segments split
                // where the unified spacing changes, and covers need the bar layout. If the
                // envelope step fails, it has already set the failure flags, and the lists hold
                // only the sections built so far.
                if (CalculaAreasRequeridasDeAceroLongitudinalYTransversal())
                {
                    ObtieneAreasDeAceroReal();
                    ObtieneCotasYDimensionesDeBastones();
                    RedondeaDimensionesDeBastones();
                    UniformizaSeparacionDeEstribos();
                    ObtieneCotasDeEstribos();
                    AcomodoDeVarillas();
                    CalculaEspesoresDeRecubrimientoDelAcero();
                    m_bCalculoRealizado = true;
                }
            }
            else
            {
                m_bCalculoRealizado = false;
            }

        }

        /// <summary>
        /// Subtracts the level-1 bar radius and the stirrup diameter from d' for the top face and
        /// from h − d for the bottom face. For example, d' = 5 with a radius of 0.95 and a stirrup
        /// diameter of 0.95 gives 3.1 on the top face.
        /// </summary>
        private void CalculaEspesoresDeRecubrimientoDelAcero()
        {
            espesorDeRecubrimientoDelAceroLechoSuperior = m_objDimensionesdeSeccion.dPrima - m_objAcomodoDeVarillasLechoSuperior.RadioDeVarillasEnNivel1 - m_objDimensionesdeSeccion.DiametroDeEstribos;
            espesorDeRecubrimientoDelAceroLechoInferior = (m_objDimensionesdeSeccion.h - m_objDimensionesdeSeccion.d) - m_objAcomodoDeVarillasLechoInferior.RadioDeVarillasEnNivel1 - m_objDimensionesdeSeccion.DiametroDeEstribos;
        }

        /// <summary>
        /// Builds the three envelope lists by walking spans and their sections in order. For each
        /// section it designs every selected load condition and keeps the most demanding results.
        /// It returns false at the first section and condition that cannot be designed, after
        /// setting the failure flags.
        /// </summary>
        private bool CalculaAreasRequeridasDeAceroLongitudinalYTransversal()                          
        {
            int iCondicionDeCarga = 0;
            clsClaro objClaro = null;
            int lClaro = 0;
            int lSeccionEjeDeDiseño = 0;
            int lCaraEjeDeDiseño = 0;
            clsSeccion objSeccionDeDisenoCortante = null;
            clsSeccion objSeccionDeDisenoMomento = null;
            int iIndiceDeSeccionDeDisenoCortante = 0;
            int iIndiceDeSeccionDeDisenoMomento = 0;
            clsElementosMecanicosdeDiseño objElementosMecanicosdeDiseño = new clsElementosMecanicosdeDiseño();
            double dblAl_h = 0;
            double dblAlCarasMaximo = 0;

            // Clearing all five collections restarts the global section index at 0 and keeps the
            // three lists in step.
            m_objColSeccionesDeAceroLongitudinalLechoSuperior.Clear();
            m_objColSeccionesDeAceroLongitudinalLechoInferior.Clear();
            m_objColSeccionesDeAceroTransversal.Clear();
            m_objColVarillasAceroLongitudinalLechoSuperior.Clear();
            m_objColVarillasAceroLongitudinalLechoInferior.Clear();

            m_dblLongitudDeLaTrabe = 0;
            lCaraEjeDeDiseño = 0;

            // Spans are visited in collection order, and each adds its length to the beam total
            // before its sections are designed.
            for (lClaro = 0; lClaro < m_objColClaros.NumeroDeClaros; lClaro++)
            {
                objClaro = m_objColClaros.ObtieneClaro(lClaro);

                m_dblLongitudDeLaTrabe += objClaro.Longitud;
                // The torsion longitudinal steel share is tracked per span: the maximum restarts
                // for each span and is handed to that span once its sections are done.
                dblAlCarasMaximo = 0; 
                for (lSeccionEjeDeDiseño = 0; lSeccionEjeDeDiseño < objClaro.NumeroDeSecciones; lSeccionEjeDeDiseño++)
                {
                    clsSeccionDeAceroLongitudinal objSeccionDeAceroLongitudinalLechoSuperior = new clsSeccionDeAceroLongitudinal();
                    clsSeccionDeAceroLongitudinal objSeccionDeAceroLongitudinalLechoInferior = new clsSeccionDeAceroLongitudinal();
                    clsSeccionDeAceroTransversal objSeccionDeAceroTransversal = new clsSeccionDeAceroTransversal();

                    // Sections outside the face-of-support range are designed with the forces at
                    // the nearest face section, using separate face indices for shear and for
                    // moment.
                    iIndiceDeSeccionDeDisenoCortante = ObtieneIndiceDeSeccionParaDiseño(objClaro.IndiceParaCortantePañoIzquierdo, objClaro.IndiceParaCortantePañoDerecho, lSeccionEjeDeDiseño);
                    iIndiceDeSeccionDeDisenoMomento = ObtieneIndiceDeSeccionParaDiseño(objClaro.IndiceParaMomentoPañoIzquierdo, objClaro.IndiceParaMomentoPañoDerecho, lSeccionEjeDeDiseño);

                    objSeccionDeDisenoCortante = objClaro.ObtieneSeccion(iIndiceDeSeccionDeDisenoCortante);
                    objSeccionDeDisenoMomento = objClaro.ObtieneSeccion(iIndiceDeSeccionDeDisenoMomento);

                    // Indices 0 to m_iNumeroDeCondiciones − 1 are plain conditions, and the next
                    // m_iNumeroDeCombinaciones indices are combinations. With 3 conditions and 2
                    // combinations, index 3 is the first combination.
                    for (iCondicionDeCarga = 0; iCondicionDeCarga < m_iNumeroDeCondiciones + m_iNumeroDeCombinaciones; iCondicionDeCarga++)
                    {
                        
                        bool esCombinacion = iCondicionDeCarga >= m_iNumeroDeCondiciones;

                        // An empty selection means design for every condition.
                        if (EsCondicionDeDiseño(iCondicionDeCarga, esCombinacion) || NumerodeCondicionesDeDiseño == 0)
                        {

                            objElementosMecanicosdeDiseño.Cortante = objSeccionDeDisenoCortante.ObtieneCortante(iCondicionDeCarga);
                            // Moments and torsion are multiplied by MetrosACentimetros before
                            // design; shear is passed unchanged.
                            objElementosMecanicosdeDiseño.MomentoParaCortante = objSeccionDeDisenoCortante.ObtieneMomento(iCondicionDeCarga) * clsFactoresDeConversion.MetrosACentimetros;
                            objElementosMecanicosdeDiseño.MomentoParaFlexion = objSeccionDeDisenoMomento.ObtieneMomento(iCondicionDeCarga) * clsFactoresDeConversion.MetrosACentimetros;
                            objElementosMecanicosdeDiseño.Torsion = objClaro.ObtieneMomentoDeTorsion(iCondicionDeCarga) * clsFactoresDeConversion.MetrosACentimetros;

                            // The same section objects are passed for every condition, so the
                            // callee can compare with the values from earlier conditions and keep
                            // the larger area or the smaller spacing.
                            if (CalculoDeAceroLongitudinalYTransversal(objSeccionDeAceroLongitudinalLechoSuperior, objSeccionDeAceroLongitudinalLechoInferior, objSeccionDeAceroTransversal, objElementosMecanicosdeDiseño, iCondicionDeCarga, ref dblAl_h) == false)
                            {
                                m_bCalculoRealizado = false;
                                m_bNoPudoDiseñar = true;
                                return false;
                            }
                          
                            // dblAl_h is written by the callee for this condition only; the
                            // largest value over all sections and conditions of the span is kept
                            // here.
                            if (dblAl_h > dblAlCarasMaximo)
                            {
                                dblAlCarasMaximo = dblAl_h;
                            }

                        }
                        
                    }

                    // Added only after all conditions are processed, so each section appears once.
                    // UniformizaArmados then compares it with the previous entry; the
                    // post-incremented global index equals the position just added.
                    m_objColSeccionesDeAceroLongitudinalLechoSuperior.Add(objSeccionDeAceroLongitudinalLechoSuperior);
                    m_objColSeccionesDeAceroLongitudinalLechoInferior.Add(objSeccionDeAceroLongitudinalLechoInferior);
                    m_objColSeccionesDeAceroTransversal.Add(objSeccionDeAceroTransversal);
                    UniformizaArmados(lCaraEjeDeDiseño++);

                }
                // Passes the largest dblAl_h found in the span, together with the cancelled sizes,
                // to the span.
                objClaro.AlCaras(dblAlCarasMaximo, m_colVarillasCanceladas);
            }

            // True here means every section of every span has an entry in each of the three lists.
            return true;
        }

        /// <summary>
        /// Clamps a section index into the range between the left and right face indices. With
        /// faces at 2 and 8, section 0 gives 2, section 10 gives 8 and section 5 gives 5.
        /// </summary>
        private int ObtieneIndiceDeSeccionParaDiseño(int iIndiceIzquierdoDeDiseñoAPaño, int iIndiceDerechoDeDiseñoAPaño, int iSeccion)
        {
            int iIndiceDeSeccionParaDiseño = 0;

            if (iSeccion < iIndiceIzquierdoDeDiseñoAPaño)
            {
                iIndiceDeSeccionParaDiseño = iIndiceIzquierdoDeDiseñoAPaño;
            }
            else if (iSeccion > iIndiceDerechoDeDiseñoAPaño)
            {
                iIndiceDeSeccionParaDiseño = iIndiceDerechoDeDiseñoAPaño;
            }
            else 
            {
                iIndiceDeSeccionParaDiseño = iSeccion;
            }

            return iIndiceDeSeccionParaDiseño;
        }

        /// <summary>
        /// Designs one section for one condition and merges the result into the section envelopes.
        /// As1 ends up as the bottom face area and As2 as the top one; the sign of the flexural
        /// moment decides which of AsFlexion and AsPrima goes where.
        /// </summary>
        private bool CalculoDeAceroLongitudinalYTransversal(clsSeccionDeAceroLongitudinal objSeccionDeAceroLongitudinalLechoSuperior, clsSeccionDeAceroLongitudinal objSeccionDeAceroLongitudinalLechoInferior, clsSeccionDeAceroTransversal objSeccionDeAceroTransversal, clsElementosMecanicosdeDiseño objElementosMecanicosdeDiseño, int iCondicionDeCarga, ref double dblAl_h) 
        {
            double dblAs1 = 0;
            double dblAs2 = 0;
            double dblAl1_h = 0;

            // A false from the flexural calculator aborts the whole design through the caller.
            if (m_objAcerodeFlexion.CalculaAreasDeAceroDeFlexion(objElementosMecanicosdeDiseño.MomentoParaFlexion, m_objDimensionesdeSeccion, m_objPropiedadesDeMateriales) == false) 
            {
                return false;
            }
           
            // A positive moment puts AsFlexion on the bottom face; a zero or negative moment puts
            // it on the top face.
            if (objElementosMecanicosdeDiseño.MomentoParaFlexion > 0)
            {
                dblAs1 = m_objAcerodeFlexion.AsFlexion;
                dblAs2 = m_objAcerodeFlexion.AsPrima;

                // The transverse calculation receives the tension-side area, so it has to run
                // after the flexural areas are assigned.
                if (m_objAceroTransversal.CalculaAceroTransversal(objElementosMecanicosdeDiseño, m_objDimensionesdeSeccion, m_objPropiedadesDeMateriales, dblAs1) == false)
                {
                    return false;
                }

                // Half of the part of Al proportional to b is added to both faces. For example, Al
                // = 4, b = 30 and h = 60 give 4·30/90/2 ≈ 0.67 added to each face.
                dblAl1_h = (m_objAceroTransversal.Al * m_objDimensionesdeSeccion.b) / (m_objDimensionesdeSeccion.b + m_objDimensionesdeSeccion.h) / 2;

                dblAs1 = dblAs1 + dblAl1_h;
                dblAs2 = dblAs2 + dblAl1_h;
                // Effective depth for the tension side: d for bottom tension here, h − d' for top
                // tension in the other branch. It must be set before the minimum check reads it.
                m_dbld_Efectivo = m_objDimensionesdeSeccion.d;

                // The first argument is the tension face, which gets the full flexural minimum;
                // the second gets only the 0.0018·b·h floor.
                CalculaAreasDeAceroMinimoPorTemperaturaYFlexion(ref dblAs1, ref dblAs2);
            }
            else 
            {
                dblAs2 = m_objAcerodeFlexion.AsFlexion;
                dblAs1 = m_objAcerodeFlexion.AsPrima;

                if (m_objAceroTransversal.CalculaAceroTransversal(objElementosMecanicosdeDiseño, m_objDimensionesdeSeccion, m_objPropiedadesDeMateriales, dblAs2) == false)
                {
                    return false;
                }

                dblAl1_h = (m_objAceroTransversal.Al * m_objDimensionesdeSeccion.b) / (m_objDimensionesdeSeccion.b + m_objDimensionesdeSeccion.h) / 2;

                dblAs2 = dblAs2 + dblAl1_h;
                dblAs1 = dblAs1 + dblAl1_h;
                m_dbld_Efectivo = (m_objDimensionesdeSeccion.h - m_objDimensionesdeSeccion.dPrima);

                // Arguments are swapped so that the top face, now in tension, goes first.
                CalculaAreasDeAceroMinimoPorTemperaturaYFlexion(ref dblAs2, ref dblAs1);                
            }

            // Envelope update: the larger area wins, and CondicionAs records the condition that
            // produced it. On equal areas the earlier condition is kept.
            if (dblAs1 > objSeccionDeAceroLongitudinalLechoInferior.AreaDeAcero)
            {
                objSeccionDeAceroLongitudinalLechoInferior.AreaDeAcero = dblAs1;
                objSeccionDeAceroLongitudinalLechoInferior.CondicionAs = iCondicionDeCarga;
            }

            if (dblAs2 > objSeccionDeAceroLongitudinalLechoSuperior.AreaDeAcero)
            {
                objSeccionDeAceroLongitudinalLechoSuperior.AreaDeAcero = dblAs2;
                objSeccionDeAceroLongitudinalLechoSuperior.CondicionAs = iCondicionDeCarga;
            }

            // The smaller spacing wins, and a stored spacing of 0 is always replaced, so the first
            // condition that reaches here writes its spacing.
            if ((m_objAceroTransversal.Separacion < objSeccionDeAceroTransversal.SeparacionEstribos) || (objSeccionDeAceroTransversal.SeparacionEstribos == 0))
            {
                objSeccionDeAceroTransversal.SeparacionEstribos = m_objAceroTransversal.Separacion;
                objSeccionDeAceroTransversal.CondicionSeparacionEstribos = iCondicionDeCarga;
            }

            if (m_objAceroTransversal.Al > objSeccionDeAceroTransversal.Al_Torsion)
            {
                objSeccionDeAceroTransversal.Al_Torsion = m_objAceroTransversal.Al;
                objSeccionDeAceroTransversal.CondicionAl_Torsion = iCondicionDeCarga;
            }

            // The share of Al proportional to h is returned to the caller for the per-span
            // maximum, and half of it is kept as the skin steel envelope. Al = 4, b = 30 and h =
            // 60 give 2.67 returned and 1.33 stored as As_Piel.
            dblAl_h = (m_objAceroTransversal.Al * m_objDimensionesdeSeccion.h) / (m_objDimensionesdeSeccion.b + m_objDimensionesdeSeccion.h);

            if (dblAl_h / 2 > objSeccionDeAceroTransversal.As_Piel)
            {
                objSeccionDeAceroTransversal.As_Piel = dblAl_h / 2;
                objSeccionDeAceroTransversal.CondicionAs_Piel = iCondicionDeCarga;
            }
            
            return true;
        }
        
        /// <summary>
        /// Applies minimums to a tension area (first argument) and a compression area (second). A
        /// tension area up to 14·b·d/fy is multiplied by 1.33 but kept between 0.0018·b·h and
        /// 14·b·d/fy, while larger areas pass through unchanged. With b = 30, h = 60, d = 55 and fy
        /// = 4200 (limits 3.24 and 5.5): 2 becomes 3.24, 3 becomes 3.99, 5 becomes 5.5 and 6 stays
        /// 6.
        /// </summary>
        private void CalculaAreasDeAceroMinimoPorTemperaturaYFlexion(ref double dblAs1, ref double dblAs2) 
        {
            if (dblAs1 <= (14 * m_objDimensionesdeSeccion.b * m_dbld_Efectivo) / m_objPropiedadesDeMateriales.fy)
            {
                // Below the temperature floor, the result is the larger of 1.33·As and the floor.
                if (dblAs1 < 0.0018 * m_objDimensionesdeSeccion.b * m_objDimensionesdeSeccion.h)
                {
                    if ((dblAs1 * 1.33) < (0.0018 * m_objDimensionesdeSeccion.b * m_objDimensionesdeSeccion.h))
                    {
                        dblAs1 = 0.0018 * m_objDimensionesdeSeccion.b * m_objDimensionesdeSeccion.h;
                    }
                    else 
                    {
                        dblAs1 = dblAs1 * 1.33;
                    }
                }
                else if (dblAs1 * 1.33 > (14 * m_objDimensionesdeSeccion.b * m_dbld_Efectivo) / m_objPropiedadesDeMateriales.fy)
                {
                    // Between the floor and 14·b·d/fy, the area is multiplied by 1.33 but capped
                    // at 14·b·d/fy.
                    dblAs1 = (14 * m_objDimensionesdeSeccion.b * m_dbld_Efectivo) / m_objPropiedadesDeMateriales.fy;
                }
                else 
                {
                    dblAs1 = dblAs1 * 1.33;
                }
            }
            
            // The compression face gets only the temperature floor, without the 1.33 factor.
            if (dblAs2 <= 0.0018 * m_objDimensionesdeSeccion.b * m_objDimensionesdeSeccion.h) 
            {
                dblAs2 = 0.0018 * m_objDimensionesdeSeccion.b * m_objDimensionesdeSeccion.h;
            }
        }

        /// <summary>
        /// Smooths the envelopes one step backward: the previous section takes the current
        /// section's area where larger and its stirrup spacing where smaller. It runs right after
        /// each section is added, so a large demand spreads only to the immediately preceding
        /// section.
        /// </summary>
        private void UniformizaArmados(int iSeccion)
        {
            clsSeccionDeAceroLongitudinal objSeccionDeAceroLongitudinalLechoSuperiorAnterior = null;
            clsSeccionDeAceroLongitudinal objSeccionDeAceroLongitudinalLechoSuperiorActual = null;
            clsSeccionDeAceroLongitudinal objSeccionDeAceroLongitudinalLechoInferiorAnterior = null;
            clsSeccionDeAceroLongitudinal objSeccionDeAceroLongitudinalLechoInferiorActual = null;

            clsSeccionDeAceroTransversal objSeccionDeAceroTransversalAnterior = null;
            clsSeccionDeAceroTransversal objSeccionDeAceroTransversalActual = null;

            // Only positions 2 and up are compared, so position 1 never raises position 0. Because
            // the index is global, across a span boundary the previous entry is the last section
            // of the prior span.
            if (iSeccion > 1)
            {
                objSeccionDeAceroLongitudinalLechoSuperiorAnterior = m_objColSeccionesDeAceroLongitudinalLechoSuperior[iSeccion - 1];
                objSeccionDeAceroLongitudinalLechoSuperiorActual = m_objColSeccionesDeAceroLongitudinalLechoSuperior[iSeccion];

                objSeccionDeAceroLongitudinalLechoInferiorAnterior = m_objColSeccionesDeAceroLongitudinalLechoInferior[iSeccion - 1];
                objSeccionDeAceroLongitudinalLechoInferiorActual = m_objColSeccionesDeAceroLongitudinalLechoInferior[iSeccion];

                objSeccionDeAceroTransversalAnterior = m_objColSeccionesDeAceroTransversal[iSeccion - 1];
                objSeccionDeAceroTransversalActual = m_objColSeccionesDeAceroTransversal[iSeccion];

                if (objSeccionDeAceroLongitudinalLechoSuperiorAnterior.AreaDeAcero < objSeccionDeAceroLongitudinalLechoSuperiorActual.AreaDeAcero)
                {
                    objSeccionDeAceroLongitudinalLechoSuperiorAnterior.AreaDeAcero = objSeccionDeAceroLongitudinalLechoSuperiorActual.AreaDeAcero;
                }

                if (objSeccionDeAceroLongitudinalLechoInferiorAnterior.AreaDeAcero < objSeccionDeAceroLongitudinalLechoInferiorActual.AreaDeAcero)
                {
                    objSeccionDeAceroLongitudinalLechoInferiorAnterior.AreaDeAcero = objSeccionDeAceroLongitudinalLechoInferiorActual.AreaDeAcero;
                }

                // Spacing moves toward the smaller value, the same direction as the envelope
                // update.
                if (objSeccionDeAceroTransversalAnterior.SeparacionEstribos > objSeccionDeAceroTransversalActual.SeparacionEstribos)
                {
                    objSeccionDeAceroTransversalAnterior.SeparacionEstribos = objSeccionDeAceroTransversalActual.SeparacionEstribos;          
                }                

            }
            
        }


        /// <summary>
        /// Chooses the running bar set of each face, then the bastones. The running area is the
        /// largest required area divided by the stored bastón count (by 3 when that count is 2),
        /// but never less than the smallest required area. Each section then gets AsReal =
        /// max(running bars, required) and NivelDelBaston 1, and the recursive bastón search covers
        /// whatever the running bars leave.
        /// </summary>
        private void ObtieneAreasDeAceroReal()
        {
            double dblAs1 = 0;
            double dblAs2 = 0;
            double dblAreaMinimaLechoSuperior = 0;
            double dblAreaMinimaLechoInferior = 0;
            double dblAreaMaximaLechoSuperior = 0;
            double dblAreaMaximaLechoInferior = 0;
            int iSeccion;
            clsSeccionDeAceroLongitudinal objSeccionDeAceroLongitudinalLechoSuperior = null;
            clsSeccionDeAceroLongitudinal objSeccionDeAceroLongitudinalLechoInferior = null;
            clsVarillas objVarillasAceroCorridoLechoInferior = new clsVarillas();
            clsVarillas objVarillasAceroCorridoLechoSuperior = new clsVarillas();

            // A start value of 1000000 is large enough that the first section always replaces it.
            dblAreaMinimaLechoSuperior = 1000000;
            dblAreaMinimaLechoInferior = 1000000;

            // All three lists have the same length, so the top list's count bounds both faces.
            for (iSeccion = 0; iSeccion < m_objColSeccionesDeAceroLongitudinalLechoSuperior.Count; iSeccion++)
            {
                objSeccionDeAceroLongitudinalLechoSuperior = m_objColSeccionesDeAceroLongitudinalLechoSuperior[iSeccion];
                objSeccionDeAceroLongitudinalLechoInferior = m_objColSeccionesDeAceroLongitudinalLechoInferior[iSeccion];

                if (objSeccionDeAceroLongitudinalLechoSuperior.AreaDeAcero < dblAreaMinimaLechoSuperior)
                {
                    dblAreaMinimaLechoSuperior = objSeccionDeAceroLongitudinalLechoSuperior.AreaDeAcero;
                }

                if (objSeccionDeAceroLongitudinalLechoInferior.AreaDeAcero < dblAreaMinimaLechoInferior)
                {
                    dblAreaMinimaLechoInferior = objSeccionDeAceroLongitudinalLechoInferior.AreaDeAcero;
                }

                if (objSeccionDeAceroLongitudinalLechoSuperior.AreaDeAcero > dblAreaMaximaLechoSuperior)
                {
                    dblAreaMaximaLechoSuperior = objSeccionDeAceroLongitudinalLechoSuperior.AreaDeAcero;
                }

                if (objSeccionDeAceroLongitudinalLechoInferior.AreaDeAcero > dblAreaMaximaLechoInferior)
                {
                    dblAreaMaximaLechoInferior = objSeccionDeAceroLongitudinalLechoInferior.AreaDeAcero;
                }
            }

            // Stored 2 divides by 3, like stored 3; stored 1 divides by 1, so the running bars
            // carry the whole maximum. With a maximum of 12 and stored 3 the result is 4, or 5 if
            // the smallest required area is 5.
            if (m_iMaximoNumeroDeBastonesDeAceroLongitudinalEnLechoSuperior == 2)
            {
                dblAs1 = dblAreaMaximaLechoSuperior / 3;
            }
            else 
            {
                dblAs1 = dblAreaMaximaLechoSuperior / m_iMaximoNumeroDeBastonesDeAceroLongitudinalEnLechoSuperior;
            }

             if (m_iMaximoNumeroDeBastonesDeAceroLongitudinalEnLechoInferior == 2)
            {
                dblAs2 = dblAreaMaximaLechoInferior / 3;
            }
            else 
            {
                dblAs2 = dblAreaMaximaLechoInferior / m_iMaximoNumeroDeBastonesDeAceroLongitudinalEnLechoInferior;
            }
                        
            // Raised to the smallest required area when the division gives less.
            if (dblAs1 < dblAreaMinimaLechoSuperior)
            {
                dblAs1 = dblAreaMinimaLechoSuperior;
            }

            if (dblAs2 < dblAreaMinimaLechoInferior)
            {
                dblAs2 = dblAreaMinimaLechoInferior;
            }
            
            // Bars are chosen from the requested area, skipping cancelled sizes. The area of the
            // chosen bars is read back from AreaDeAcero and is what the comparisons below use.
            objVarillasAceroCorridoLechoSuperior.CalculaParDeVarillas(dblAs1, m_colVarillasCanceladas);
            objVarillasAceroCorridoLechoInferior.CalculaParDeVarillas(dblAs2, m_colVarillasCanceladas);

            m_objColVarillasAceroLongitudinalLechoSuperior.AceroCorrido = objVarillasAceroCorridoLechoSuperior;
            m_objColVarillasAceroLongitudinalLechoInferior.AceroCorrido = objVarillasAceroCorridoLechoInferior;

            for (iSeccion = 0; iSeccion < m_objColSeccionesDeAceroLongitudinalLechoSuperior.Count; iSeccion++)
            {
                objSeccionDeAceroLongitudinalLechoSuperior = m_objColSeccionesDeAceroLongitudinalLechoSuperior[iSeccion];
                objSeccionDeAceroLongitudinalLechoInferior = m_objColSeccionesDeAceroLongitudinalLechoInferior[iSeccion];

                // AsReal is the larger of the running bars' area and the required area. Sections
                // the running bars already cover end up exactly at that area and are skipped by
                // the bastón search.
                if (objVarillasAceroCorridoLechoSuperior.AreaDeAcero > objSeccionDeAceroLongitudinalLechoSuperior.AreaDeAcero)
                {
                    objSeccionDeAceroLongitudinalLechoSuperior.AsReal = objVarillasAceroCorridoLechoSuperior.AreaDeAcero;
                }
                else 
                {
                    objSeccionDeAceroLongitudinalLechoSuperior.AsReal = objSeccionDeAceroLongitudinalLechoSuperior.AreaDeAcero;
                }

                if (objVarillasAceroCorridoLechoInferior.AreaDeAcero > objSeccionDeAceroLongitudinalLechoInferior.AreaDeAcero)
                {
                    objSeccionDeAceroLongitudinalLechoInferior.AsReal = objVarillasAceroCorridoLechoInferior.AreaDeAcero;
                }
                else 
                {
                    objSeccionDeAceroLongitudinalLechoInferior.AsReal = objSeccionDeAceroLongitudinalLechoInferior.AreaDeAcero;
                }

                // Level 1 means running bars only; ObtieneBastonesDeAceroLongitudinal adds 1 for
                // every bastón that covers the section.
                objSeccionDeAceroLongitudinalLechoSuperior.NivelDelBaston = 1;
                objSeccionDeAceroLongitudinalLechoInferior.NivelDelBaston = 1;
            }

            // Stored 1 makes no bastones. Otherwise the first level divides its excess by stored −
            // 1 and a nested level by stored − 2. With stored 3, a first-level bastón requests
            // half the peak excess over the running bars, and a nested one requests all of what
            // remains.
            if (m_iMaximoNumeroDeBastonesDeAceroLongitudinalEnLechoSuperior != 1)
            {
                ObtieneBastonesDeAceroLongitudinal(m_objColSeccionesDeAceroLongitudinalLechoSuperior, m_objColVarillasAceroLongitudinalLechoSuperior, 0, m_objColSeccionesDeAceroLongitudinalLechoSuperior.Count, objVarillasAceroCorridoLechoSuperior.AreaDeAcero, m_iMaximoNumeroDeBastonesDeAceroLongitudinalEnLechoSuperior - 1, m_iMaximoNumeroDeBastonesDeAceroLongitudinalEnLechoSuperior);
            }

            if (m_iMaximoNumeroDeBastonesDeAceroLongitudinalEnLechoInferior != 1)
            {
                ObtieneBastonesDeAceroLongitudinal(m_objColSeccionesDeAceroLongitudinalLechoInferior, m_objColVarillasAceroLongitudinalLechoInferior, 0, m_objColSeccionesDeAceroLongitudinalLechoInferior.Count, objVarillasAceroCorridoLechoInferior.AreaDeAcero, m_iMaximoNumeroDeBastonesDeAceroLongitudinalEnLechoInferior - 1, m_iMaximoNumeroDeBastonesDeAceroLongitudinalEnLechoInferior);
            }   
        }
       
        /// <summary>
        /// Finds each maximal run of consecutive sections in [lInicio, lFin) whose AsReal exceeds
        /// dblAreaDeAceroYaCubierta. For each run it adds one bastón sized from the run's peak,
        /// raises the run's NivelDelBaston and AsReal, and recurses inside the run with the larger
        /// covered area. Bastones are appended depth-first: a run's bastón comes before those
        /// nested in it and before later runs.
        /// </summary>
        private void ObtieneBastonesDeAceroLongitudinal(List<clsSeccionDeAceroLongitudinal> objColSeccionesdeAceroLongitudinal, clsVarsDeAceroLongitudinal objColVarillasAceroLongitudinal, int lInicio, int lFin, double dblAreaDeAceroYaCubierta, int iFactor, int maximoNumeroDeBastonesDeAceroLongitudinal) 
        {
            double dblAsMax = 0;
            int lIni = 0;
            int lFinal = 0;
            bool bEntrar = false;
            int lSeccionEjeDeDiseño = 0;
            clsSeccionDeAceroLongitudinal objSeccionDeAceroLongitudinal = null;
            int lSeccionEjeDeDisenoDestino = 0;
            clsSeccionDeAceroLongitudinal objSeccionDeAceroLongitudinalDestino = null;

            for (lSeccionEjeDeDiseño = lInicio; lSeccionEjeDeDiseño < lFin; lSeccionEjeDeDiseño++)
            {
                objSeccionDeAceroLongitudinal = objColSeccionesdeAceroLongitudinal[lSeccionEjeDeDiseño];

                // bEntrar marks an open run; lIni records its first section, and dblAsMax restarts
                // for it.
                if ((objSeccionDeAceroLongitudinal.AsReal > dblAreaDeAceroYaCubierta) && (bEntrar == false))
                {
                    lIni = lSeccionEjeDeDiseño;
                    bEntrar = true;
                    dblAsMax = 0;
                }

                if ((bEntrar == true) && (dblAsMax < objSeccionDeAceroLongitudinal.AsReal))
                {
                    dblAsMax = objSeccionDeAceroLongitudinal.AsReal;
                }

                // A run closes at the first section back at or below the covered area, or at the
                // end of the range while still open.
                if (((objSeccionDeAceroLongitudinal.AsReal <= dblAreaDeAceroYaCubierta) && (bEntrar != false)) || ((lSeccionEjeDeDiseño == lFin - 1) && (bEntrar != false)))
                {
                    clsBaston objBastonDeAceroLongitudinal = new clsBaston();
                   
                    // At the last section of the range a section that still needs the bar belongs
                    // to the run. Otherwise the run ends at the section before the current one.
                    if (objSeccionDeAceroLongitudinal.AsReal > dblAreaDeAceroYaCubierta)
                    {
                        lFinal = lSeccionEjeDeDiseño;
                    }
                    else 
                    {
                        lFinal = lSeccionEjeDeDiseño - 1;
                    }

                    bEntrar = false;
                    // Requests (peak − covered) / iFactor. With covered 4 and AsReal values 4, 6,
                    // 9, 7, 4, the run opens at the second value and closes at the fifth, so
                    // lFinal points to the 7; with iFactor 2 the request is (9 − 4)/2 = 2.5.
                    objBastonDeAceroLongitudinal.Varillas.CalculaParDeVarillas((dblAsMax - dblAreaDeAceroYaCubierta) / iFactor, m_colVarillasCanceladas);
                    objColVarillasAceroLongitudinal.AgregarBaston(objBastonDeAceroLongitudinal);

                    // Every section of the run gains one level, and its AsReal rises to at least
                    // the covered area plus the bastón's real area. The nested search therefore
                    // only finds sections that still exceed the new total.
                    for (lSeccionEjeDeDisenoDestino = lIni; lSeccionEjeDeDisenoDestino <= lFinal; lSeccionEjeDeDisenoDestino++)
                    {
                        objSeccionDeAceroLongitudinalDestino = objColSeccionesdeAceroLongitudinal[lSeccionEjeDeDisenoDestino];
                        objSeccionDeAceroLongitudinalDestino.NivelDelBaston = objSeccionDeAceroLongitudinalDestino.NivelDelBaston + 1;

                        if (objSeccionDeAceroLongitudinalDestino.AsReal < objBastonDeAceroLongitudinal.Varillas.AreaDeAcero + dblAreaDeAceroYaCubierta)
                        {
                            objSeccionDeAceroLongitudinalDestino.AsReal = objBastonDeAceroLongitudinal.Varillas.AreaDeAcero + dblAreaDeAceroYaCubierta;
                        }
                    }
     
                    // lFin is past the range, so the run's own last section is scanned too.
                    ObtieneBastonesDeAceroLongitudinal(objColSeccionesdeAceroLongitudinal, objColVarillasAceroLongitudinal, lIni, lFinal + 1, objBastonDeAceroLongitudinal.Varillas.AreaDeAcero + dblAreaDeAceroYaCubierta, maximoNumeroDeBastonesDeAceroLongitudinal - 2, maximoNumeroDeBastonesDeAceroLongitudinal);
                }
            }

        }

        /// <summary>
        /// Walks all design sections in the same spans-then-sections order used to build the lists
        /// and runs two trackers per face: one for sections above level 1 and one for sections
        /// above level 2. Distances are accumulated from the beam start, with
        /// dblLongitudAlEjePrevio and dblLongitudAlEjeSiguiente bracketing the current span.
        /// </summary>
        private void ObtieneCotasYDimensionesDeBastones()
        {
            
            int iClaro = 0;
            clsClaro objClaro = null;
            int lSeccionEjeDeDiseño = 0;
            int lCaraEjeDeDiseño = 0;
            clsSeccion objSeccionEjeDeDiseño = null;
            double dblDistanciaAlEjeActual = 0;
            clsBndLocBastones objBndLocBastonesLechoSuperior1 = new clsBndLocBastones();
            clsBndLocBastones objBndLocBastonesLechoSuperior2 = new clsBndLocBastones();
            clsBndLocBastones objBndLocBastonesLechoInferior1 = new clsBndLocBastones();
            clsBndLocBastones objBndLocBastonesLechoInferior2 = new clsBndLocBastones();
            double dblLongitudAlEjePrevio = 0;
            double dblLongitudAlEjeSiguiente = 0;

            for (iClaro = 0; iClaro < m_objColClaros.NumeroDeClaros; iClaro++)
            {
                objClaro = m_objColClaros.ObtieneClaro(iClaro);
                dblLongitudAlEjeSiguiente = dblLongitudAlEjeSiguiente + objClaro.Longitud;
                // CruzoEje is set back to true at every span start; a bastón that opens in this
                // span sets it false.
                objBndLocBastonesLechoSuperior1.CruzoEje = true;
                objBndLocBastonesLechoSuperior2.CruzoEje = true;
                objBndLocBastonesLechoInferior1.CruzoEje = true;
                objBndLocBastonesLechoInferior2.CruzoEje = true;
                
                for (lSeccionEjeDeDiseño = 0; lSeccionEjeDeDiseño < objClaro.NumeroDeSecciones; lSeccionEjeDeDiseño++)
                {
                    objSeccionEjeDeDiseño = objClaro.ObtieneSeccion(lSeccionEjeDeDiseño);
                    dblDistanciaAlEjeActual = dblLongitudAlEjePrevio + objSeccionEjeDeDiseño.DistanciaX;

                    // Both faces share one section counter, but each face has its own bastón
                    // counter, so the calls for one face never advance the other.
                    DeterminaInicioYFinDeBaston(iClaro, lCaraEjeDeDiseño, 1, dblDistanciaAlEjeActual, dblLongitudAlEjePrevio, dblLongitudAlEjeSiguiente, objBndLocBastonesLechoSuperior1, m_objColSeccionesDeAceroLongitudinalLechoSuperior, m_objColVarillasAceroLongitudinalLechoSuperior);
                    DeterminaInicioYFinDeBaston(iClaro, lCaraEjeDeDiseño, 2, dblDistanciaAlEjeActual, dblLongitudAlEjePrevio, dblLongitudAlEjeSiguiente, objBndLocBastonesLechoSuperior2, m_objColSeccionesDeAceroLongitudinalLechoSuperior, m_objColVarillasAceroLongitudinalLechoSuperior);
                    DeterminaInicioYFinDeBaston(iClaro, lCaraEjeDeDiseño, 1, dblDistanciaAlEjeActual, dblLongitudAlEjePrevio, dblLongitudAlEjeSiguiente, objBndLocBastonesLechoInferior1, m_objColSeccionesDeAceroLongitudinalLechoInferior, m_objColVarillasAceroLongitudinalLechoInferior);
                    DeterminaInicioYFinDeBaston(iClaro, lCaraEjeDeDiseño, 2, dblDistanciaAlEjeActual, dblLongitudAlEjePrevio, dblLongitudAlEjeSiguiente, objBndLocBastonesLechoInferior2, m_objColSeccionesDeAceroLongitudinalLechoInferior, m_objColVarillasAceroLongitudinalLechoInferior);

                    lCaraEjeDeDiseño++;
                }

                // The right axis of this span becomes the left axis of the next.
                dblLongitudAlEjePrevio = dblLongitudAlEjeSiguiente;
            }  
        }

        /// <summary>
        /// State machine for one face and one level, called once per section in order. It opens a
        /// bastón where NivelDelBaston rises above iNivelDelBaston, moving the start back by d, and
        /// closes it where the level drops back, moving the end forward by d. Both ends are
        /// expressed as cotas from a span axis. Results go to the bastón taken from the face
        /// collection, whose shared IndiceBastonActual hands bastones out in detection order.
        /// </summary>
        private void DeterminaInicioYFinDeBaston(int iEje, int iSeccion, int iNivelDelBaston, double dblDistanciaX, double dblLongitudAlEjePrevio, double dblLongitudAlEjeSiguiente, clsBndLocBastones objBndLocBastones, List<clsSeccionDeAceroLongitudinal> objColSeccionesdeAceroLongitudinal, clsVarsDeAceroLongitudinal objColVarillasAceroLongitudinal) 
        {
            clsSeccionDeAceroLongitudinal objSeccionDeAceroLongitudinal = new clsSeccionDeAceroLongitudinal();
            clsSeccionDeAceroLongitudinal objSeccionDeAceroLongitudinalPrevia = new clsSeccionDeAceroLongitudinal();
            double dblDistanciaFinalTemp = 0;
            double dblDistanciaFinal = 0;
            int iEjeDeFinal = 0;
            double dblDistanciaInicial = 0;
            double dblDistanciaFinalCalculado = 0;
            int iEjeDeInicial = 0;
            int iEjeDeFinalCalculado = 0;

            dblDistanciaInicial = dblLongitudAlEjePrevio;
            dblDistanciaFinalCalculado = dblLongitudAlEjePrevio;
            iEjeDeInicial = iEje;
            iEjeDeFinalCalculado = iEje;

            // iSeccion is the global section index, so the list passed in must be the one built in
            // that same order.
            objSeccionDeAceroLongitudinal = objColSeccionesdeAceroLongitudinal[iSeccion];

            // At the very first section, a bastón already present takes an index from the counter,
            // but no start distance, axis or EncontroBaston is recorded here.
            if ((iSeccion == 0) && (objSeccionDeAceroLongitudinal.NivelDelBaston > iNivelDelBaston))
            {
                objBndLocBastones.IndiceBastonActual = objColVarillasAceroLongitudinal.IndiceBastonActual;
                objColVarillasAceroLongitudinal.IndiceBastonActual++;
            }

            if (iSeccion > 0)
            {
                objSeccionDeAceroLongitudinalPrevia = objColSeccionesdeAceroLongitudinal[iSeccion - 1];

                if ((objSeccionDeAceroLongitudinal.NivelDelBaston > iNivelDelBaston) && (objSeccionDeAceroLongitudinalPrevia.NivelDelBaston <= iNivelDelBaston))
                {
                    objBndLocBastones.IndiceBastonActual = objColVarillasAceroLongitudinal.IndiceBastonActual;
                    objColVarillasAceroLongitudinal.IndiceBastonActual++;
                    objBndLocBastones.CruzoEje = false;
                    // d is divided by MetrosACentimetros to put it in span-length units. A section
                    // at 7, with d giving 0.5, starts the bastón at 6.5.
                    objBndLocBastones.DistanciaInicialDelBaston = dblDistanciaX - (m_objDimensionesdeSeccion.d / clsFactoresDeConversion.MetrosACentimetros);
                    objBndLocBastones.EncontroBaston = true;

                    // If the extended start falls before the span's left axis, the start axis is
                    // that left axis; otherwise it is the span's right axis.
                    if (objBndLocBastones.DistanciaInicialDelBaston < dblLongitudAlEjePrevio)
                    {
                        objBndLocBastones.DistEjeDeInicio = dblLongitudAlEjePrevio;
                        objBndLocBastones.EjeDeInicio = iEje;
                    }
                    else 
                    {
                        objBndLocBastones.DistEjeDeInicio = dblLongitudAlEjeSiguiente;
                        objBndLocBastones.EjeDeInicio = iEje + 1;
                    }
                }
            }

            // Closing needs at least two earlier sections and a level that drops at this section;
            // dblDistanciaFinalTemp extends the end by d past the current section.
            if ((iSeccion > 1) && (objSeccionDeAceroLongitudinal.NivelDelBaston <= iNivelDelBaston) && (objSeccionDeAceroLongitudinalPrevia.NivelDelBaston > iNivelDelBaston))
            {
                dblDistanciaFinalTemp = dblDistanciaX + (m_objDimensionesdeSeccion.d / clsFactoresDeConversion.MetrosACentimetros);

                // An end past the right axis is referenced to that axis; otherwise to this span's
                // left axis.
                if (dblDistanciaFinalTemp > dblLongitudAlEjeSiguiente)
                {
                    dblDistanciaFinal = dblLongitudAlEjeSiguiente;
                    iEjeDeFinal = iEje + 1;
                }
                else
                {
                    dblDistanciaFinal = dblLongitudAlEjePrevio;
                    iEjeDeFinal = iEje;
                }

                // The bastón crosses an axis when its start is before this span's left axis (other
                // than the beam start) or its end is past the right axis (other than the beam
                // end). In that case the stored start axis and the end axis chosen above are used.
                if (((objBndLocBastones.DistanciaInicialDelBaston < dblLongitudAlEjePrevio) && (dblLongitudAlEjePrevio > 0)) || ((dblDistanciaFinalTemp > dblLongitudAlEjeSiguiente) && (dblLongitudAlEjeSiguiente < m_dblLongitudDeLaTrabe)))
                {
                    objBndLocBastones.CruzoEje = true;
                    dblDistanciaInicial = objBndLocBastones.DistEjeDeInicio;
                    dblDistanciaFinalCalculado = dblDistanciaFinal;
                    iEjeDeInicial = objBndLocBastones.EjeDeInicio;
                    iEjeDeFinalCalculado = iEjeDeFinal;
                }

                // Without a crossing, the start cota is measured from the left axis and the end
                // cota from the right axis, so the end cota is negative. With span axes at 5 and
                // 11, a start of 6.5 and an end of 9.5 give cotas 1.5 and −1.5 on axes iEje and
                // iEje + 1.
                if (objBndLocBastones.CruzoEje == true)
                {
                    AsignaDimensionesABastones(objBndLocBastones, objColVarillasAceroLongitudinal, objBndLocBastones.DistanciaInicialDelBaston - dblDistanciaInicial, dblDistanciaFinalTemp - dblDistanciaFinalCalculado, iEjeDeInicial, iEjeDeFinalCalculado, objBndLocBastones.DistanciaInicialDelBaston, dblDistanciaFinalTemp, iNivelDelBaston + 1);
                }
                else 
                {
                    AsignaDimensionesABastones(objBndLocBastones, objColVarillasAceroLongitudinal, objBndLocBastones.DistanciaInicialDelBaston - dblLongitudAlEjePrevio, dblDistanciaFinalTemp - dblLongitudAlEjeSiguiente, iEje, iEje + 1, objBndLocBastones.DistanciaInicialDelBaston, dblDistanciaFinalTemp, iNivelDelBaston + 1);
                }

                // Clearing EncontroBaston keeps the end-of-beam step below from closing the same
                // bastón again.
                objBndLocBastones.EncontroBaston = false;
            }

            // A bastón still open at the face's last section runs to the end of the beam: its end
            // cota is 0 and both reference axes are the last one.
            if ((iSeccion == objColSeccionesdeAceroLongitudinal.Count - 1) && (objBndLocBastones.EncontroBaston))
            {
                AsignaDimensionesABastones(objBndLocBastones, objColVarillasAceroLongitudinal, objBndLocBastones.DistanciaInicialDelBaston - dblLongitudAlEjeSiguiente, 0, iEje + 1, iEje + 1, objBndLocBastones.DistanciaInicialDelBaston, dblLongitudAlEjeSiguiente, iNivelDelBaston + 1);
                objBndLocBastones.EncontroBaston = false;
            }
              
        }

        /// <summary>
        /// Writes the final geometry into the bastón at the tracker's current index. Ends beyond
        /// the beam are clamped to 0 or to the beam length with a zero cota, which the rounding
        /// keeps at 0 and DibujaCotaBaston skips.
        /// </summary>
        private void AsignaDimensionesABastones(clsBndLocBastones objBndLocBastones, clsVarsDeAceroLongitudinal objColVarillasAceroLongitudinal, double dblCotaInicial, double dblCotaFinal, int iEjeDeInicial, int iEjeDeFinal, double dblDistInicial, double dblDistFinal, int iNivel)
        {
            clsBaston objBaston = objColVarillasAceroLongitudinal.ObtieneBaston(objBndLocBastones.IndiceBastonActual);

            if (dblDistInicial < 0)
            {
                dblDistInicial = 0;
                dblCotaInicial = 0;
            }

            if (dblDistFinal > m_dblLongitudDeLaTrabe)
            {
                dblDistFinal = m_dblLongitudDeLaTrabe;
                dblCotaFinal = 0;
            }

            objBaston.CotaInicial = dblCotaInicial;
            objBaston.CotaFinal = dblCotaFinal;
            objBaston.EjeDeReferenciaInicial = iEjeDeInicial;
            objBaston.EjeDeReferenciaFinal = iEjeDeFinal;
            objBaston.DistanciaInicial = dblDistInicial;
            objBaston.DistanciaFinal = dblDistFinal;
            objBaston.Nivel = iNivel;
        }

        /// <summary>
        /// Runs after cotas are assigned and before drawing; both faces use the same rules.
        /// </summary>
        private void RedondeaDimensionesDeBastones()
        {
            RedondeaDimensionesDeCotasYLongitudesDeBastones(m_objColVarillasAceroLongitudinalLechoSuperior);
            RedondeaDimensionesDeCotasYLongitudesDeBastones(m_objColVarillasAceroLongitudinalLechoInferior);
        }

        private void RedondeaDimensionesDeCotasYLongitudesDeBastones(clsVarsDeAceroLongitudinal objColVarillasAceroLongitudinal) 
        {
            int iVarilla = 0;
            clsBaston objBaston = null;

            for (iVarilla = 0; iVarilla < objColVarillasAceroLongitudinal.NumeroDeBastones; iVarilla++)
            {
                objBaston = objColVarillasAceroLongitudinal.ObtieneBaston(iVarilla);


                RedondeoDeCotaInicial(objBaston);
                RedondeoDeCotaFinal(objBaston);
            }
        }

        /// <summary>
        /// Rounds the start cota to a step of 5 hundredths in a way that only lengthens the bastón.
        /// Negative cotas not on a step move further from zero, positive cotas below h/100 become
        /// 0, and larger positive ones are truncated down. DistanciaInicial moves by the same
        /// amount and is kept at or above 0.
        /// </summary>
        private void RedondeoDeCotaInicial(clsBaston objBaston) 
        {
            int lCota = 0;
            double dblCotaAnterior = 0;
            
            dblCotaAnterior = objBaston.CotaInicial;

            if (objBaston.CotaInicial < 0)
            {
                // Integer division truncates toward zero, so a value already on a multiple of 5 is
                // left untouched and any other goes one step further negative. For example, −0.125
                // gives −12, truncated to −10, then −15, i.e. −0.15, and DistanciaInicial moves
                // 0.025 earlier.
                if (((int)(objBaston.CotaInicial * 100) / 5 * 5 != (int)(objBaston.CotaInicial * 100)))
                {
                    lCota = (int)(objBaston.CotaInicial * 100) / 5 * 5 - 5;
                    objBaston.CotaInicial = lCota / 100.0;
                }
            }
            else if (objBaston.CotaInicial * 100 < m_objDimensionesdeSeccion.h)
            {
                objBaston.CotaInicial = 0;
            }
            else 
            {
                // For example, 1.375 gives 137, which truncates to 135, i.e. 1.35, and
                // DistanciaInicial moves 0.025 earlier.
                lCota = (int)(objBaston.CotaInicial * 100) / 5 * 5;
                objBaston.CotaInicial = lCota / 100.0;
            }

            // Shifting by the change in cota keeps the absolute start position consistent with the
            // rounded cota.
            objBaston.DistanciaInicial = objBaston.DistanciaInicial - (dblCotaAnterior - objBaston.CotaInicial);

            if (objBaston.DistanciaInicial < 0)
            {
                objBaston.DistanciaInicial = 0;
            }
        }

        /// <summary>
        /// Mirror of RedondeoDeCotaInicial for the end. Positive cotas round up to the next 5
        /// hundredths, negative ones with magnitude below h/100 become 0, and larger negative ones
        /// are truncated toward zero, so the end never moves earlier. DistanciaFinal is kept within
        /// the beam length.
        /// </summary>
        private void RedondeoDeCotaFinal(clsBaston objBaston) 
        {
            int iCotaRedondeada = 0;
            double dblCotaCalculada = 0;

            dblCotaCalculada = objBaston.CotaFinal;

            if (objBaston.CotaFinal > 0)
            {
                if ((int)(objBaston.CotaFinal * 100) / 5 * 5 != (int)(objBaston.CotaFinal * 100))
                {
                    // For example, 0.125 gives 12, truncated to 10, then 15, i.e. 0.15, and
                    // DistanciaFinal moves 0.025 later.
                    iCotaRedondeada = (int)(objBaston.CotaFinal * 100) / 5 * 5 + 5;
                    objBaston.CotaFinal = iCotaRedondeada / 100.0;
                }
            }
            else if ((-objBaston.CotaFinal) * 100 < m_objDimensionesdeSeccion.h)
            {
                objBaston.CotaFinal = 0;
            }
            else
            {
                iCotaRedondeada = (int)(objBaston.CotaFinal * 100) / 5 * 5;
                objBaston.CotaFinal = iCotaRedondeada / 100.0;
            }

            objBaston.DistanciaFinal = objBaston.DistanciaFinal - (dblCotaCalculada - objBaston.CotaFinal);

            if (objBaston.DistanciaFinal > m_dblLongitudDeLaTrabe)
            {
                objBaston.DistanciaFinal = m_dblLongitudDeLaTrabe;
            }
        }

        /// <summary>
        /// Gives each span one minimum spacing, capped at cSeparacionMaximaDeEstribos, then rounds
        /// each section's spacing down to a multiple of 5 but not below that span minimum. With a
        /// span minimum of 12, a section at 12 stays 12 (10 would fall below it), 23 becomes 20 and
        /// 70 stays 70, because only the minimum is capped.
        /// </summary>
        private void UniformizaSeparacionDeEstribos()
        {
            clsSeccionDeAceroTransversal objSeccionDeAceroTransversal = new clsSeccionDeAceroTransversal();
            int[] iSeparacionMinimaPorClaro = null;
            int lCara = 0;
            int lClaro = 0;
            int iSeccion = 0;
            clsClaro objClaro = null;

            iSeparacionMinimaPorClaro = new int[m_objColClaros.NumeroDeClaros];

            // Each span's minimum starts at cSeparacionMaximaDeEstribos, so a span whose sections
            // all ask for more gets that value.
            for (lClaro = 0; lClaro < m_objColClaros.NumeroDeClaros; lClaro++)
            {
                objClaro = m_objColClaros.ObtieneClaro(lClaro);
                iSeparacionMinimaPorClaro[lClaro] = cSeparacionMaximaDeEstribos;

                for (iSeccion = 0; iSeccion < objClaro.NumeroDeSecciones; iSeccion++)
                {
                    // lCara walks the global list in the same spans-then-sections order it was
                    // filled in, so it ends exactly at the list length.
                    objSeccionDeAceroTransversal = m_objColSeccionesDeAceroTransversal[lCara++];

                    if (objSeccionDeAceroTransversal.SeparacionEstribos < iSeparacionMinimaPorClaro[lClaro])
                    {
                        iSeparacionMinimaPorClaro[lClaro] = objSeccionDeAceroTransversal.SeparacionEstribos;
                    }
                }
            }

            // The second pass restarts the global index to revisit the same sections.
            lCara = 0;

            for (lClaro = 0; lClaro < m_objColClaros.NumeroDeClaros; lClaro++)
            {
                objClaro = m_objColClaros.ObtieneClaro(lClaro);

                for (iSeccion = 0; iSeccion < objClaro.NumeroDeSecciones; iSeccion++)
                {
                    objSeccionDeAceroTransversal = m_objColSeccionesDeAceroTransversal[lCara++];

                    // SeparacionEstribos is stored into an int array above, so it is integral and
                    // /5*5 truncates it to a multiple of 5.
                    if ((objSeccionDeAceroTransversal.SeparacionEstribos / 5 * 5) < iSeparacionMinimaPorClaro[lClaro])
                    {
                        objSeccionDeAceroTransversal.SeparacionEstribos = iSeparacionMinimaPorClaro[lClaro];
                    }
                    else
                    {
                        objSeccionDeAceroTransversal.SeparacionEstribos = objSeccionDeAceroTransversal.SeparacionEstribos / 5 * 5;
                    }
                }
            }
        }

        /// <summary>
        /// Cuts each span into stirrup segments. A segment starts at the left support face (at the
        /// span start for a fixed support) and ends where the unified spacing changes between
        /// consecutive sections inside the span's shear face range. A last segment closes at the
        /// right support face with the spacing of the right shear face section.
        /// </summary>
        private void ObtieneCotasDeEstribos() 
        {
            clsSeccionDeAceroTransversal objSeccionDeAceroTransversal = new clsSeccionDeAceroTransversal();
            clsSeccionDeAceroTransversal objSeccionDeAceroTransversalPasada = new clsSeccionDeAceroTransversal();
            double dblIniClaro = 0;
            double dblFinClaro = 0;
            clsClaro objClaro = null;
            clsSeccion objSeccion = null;
            double dblDistanciaAlFinalDelClaro = 0;
            double dblDistanciaInicial = 0;
            int iClaro = 0;
            double dblDistanciaAlPañoIzquierdo = 0;
            double dblDistanciaAlPañoDerecho = 0;
            int lCara = 0;
            int iPrimeraSeccionDelClaro = 0;


            int lSeccionParaCalcular = 0;
            double dblDistanciaParaCalcular = 0;

            // Rebuilt from scratch on each design.
            m_objColSegmentosDeEstribos.Clear();

            for (iClaro = 0; iClaro < m_objColClaros.NumeroDeClaros; iClaro++)
            {
                objClaro = m_objColClaros.ObtieneClaro(iClaro);

                //La longitud para el final del claro
                dblDistanciaAlFinalDelClaro = dblDistanciaAlFinalDelClaro + objClaro.Longitud;

                //Ajusto la distancia que se usára al pano.
                objSeccion = objClaro.ObtieneSeccion(objClaro.IndiceParaCortantePañoIzquierdo);

                // Distances of the shear face sections from the beam start; only spacing changes
                // between them start a new segment.
                dblIniClaro = dblDistanciaInicial + objSeccion.DistanciaX;
                objSeccion = objClaro.ObtieneSeccion(objClaro.IndiceParaCortantePañoDerecho);

                dblFinClaro = dblDistanciaInicial + objSeccion.DistanciaX;


                // Support i is at the left of span i and support i + 1 at its right, so the
                // support collection needs one more entry than there are spans.
                dblDistanciaAlPañoIzquierdo = CalculaDistanciaAlPañoDelApoyo(iClaro);

                dblDistanciaAlPañoDerecho = CalculaDistanciaAlPañoDelApoyo(iClaro + 1);

                // The first segment of the span starts at the left support face, not at the axis.
                double dblDistanciaInicialDeLosEstribos = dblDistanciaInicial + dblDistanciaAlPañoIzquierdo;
                iPrimeraSeccionDelClaro = lCara;

                for (lSeccionParaCalcular = 0; lSeccionParaCalcular < objClaro.NumeroDeSecciones; lSeccionParaCalcular++)
                {

                    objSeccion = objClaro.ObtieneSeccion(lSeccionParaCalcular);


                    dblDistanciaParaCalcular = dblDistanciaInicial + objSeccion.DistanciaX;

                    objSeccionDeAceroTransversal = m_objColSeccionesDeAceroTransversal[lCara];

                    // At a span's first section the previous entry is the last section of the
                    // prior span, and a change there only counts if this section lies inside the
                    // shear face range.
                    if (lCara > 0)
                    {
                        objSeccionDeAceroTransversalPasada = m_objColSeccionesDeAceroTransversal[lCara - 1];

                        if ((objSeccionDeAceroTransversalPasada.SeparacionEstribos != objSeccionDeAceroTransversal.SeparacionEstribos) && (dblDistanciaParaCalcular >= dblIniClaro) && (dblDistanciaParaCalcular <= dblFinClaro))
                        {
                            // The segment up to this section uses the previous section's spacing,
                            // and the next segment starts here.
                            AsignaDimensionesASeccionDeEstribos(dblDistanciaInicialDeLosEstribos, dblDistanciaParaCalcular, objSeccionDeAceroTransversalPasada.SeparacionEstribos);
                            dblDistanciaInicialDeLosEstribos = dblDistanciaParaCalcular;
                        }
                    }

                    lCara++;
                }

                // The face index is relative to the span, so the span's first global position is
                // added to reach the list entry.
                objSeccionDeAceroTransversalPasada = m_objColSeccionesDeAceroTransversal[iPrimeraSeccionDelClaro + objClaro.IndiceParaCortantePañoDerecho];
                AsignaDimensionesASeccionDeEstribos(dblDistanciaInicialDeLosEstribos, dblDistanciaAlFinalDelClaro - dblDistanciaAlPañoDerecho, objSeccionDeAceroTransversalPasada.SeparacionEstribos);

                // The next span starts where this one ends.
                dblDistanciaInicial = dblDistanciaAlFinalDelClaro;

            }

        }

        /// <summary>
        /// Returns 0 for a fixed support; otherwise Ancho scaled by 0.005, half the 0.01 scale
        /// PintaApoyo uses for the full drawn width. For example, Ancho 30 gives 0.15.
        /// </summary>
        private double CalculaDistanciaAlPañoDelApoyo(int iApoyo)
        {
            double dblDistanciaAlPañoDelApoyo = 0;
            clsApoyo objApoyo = null;

            objApoyo = m_objColApoyos.ObtieneApoyo(iApoyo);

            if (objApoyo.Tipo == clsApoyo.TipoDeApoyo.Empotrado)
            {
                dblDistanciaAlPañoDelApoyo = 0;
            }
            else
            {
                dblDistanciaAlPañoDelApoyo = objApoyo.Ancho * 0.005;
            }

            return dblDistanciaAlPañoDelApoyo;
        }

        /// <summary>
        /// Segments are appended in beam order, span by span, because ObtieneCotasDeEstribos walks
        /// the spans from left to right.
        /// </summary>
        private void AsignaDimensionesASeccionDeEstribos(double dblDistanciaInicial, double dblDistanciaFinal, int iSeparacion)
        {
            clsSegmentoDeEstribos objSegmentoDeEstribos = new clsSegmentoDeEstribos();

            objSegmentoDeEstribos.Separacion = iSeparacion;
            objSegmentoDeEstribos.DistanciaInicial = dblDistanciaInicial;
            objSegmentoDeEstribos.DistanciaFinal = dblDistanciaFinal;

            m_objColSegmentosDeEstribos.Add(objSegmentoDeEstribos);
        }

        /// <summary>
        /// Recomputes both face layouts from the running bars and bastones. Clear is needed because
        /// AsignaValoresDeAcomodoDeVarillas only replaces the stored layout when a larger diameter
        /// sum comes along.
        /// </summary>
        private void AcomodoDeVarillas()
        {
            m_objAcomodoDeVarillasLechoSuperior.Clear();
            m_objAcomodoDeVarillasLechoInferior.Clear();

            RecorreAceroCorridoYBastonesEnAcomodoDeVarillas(m_objColVarillasAceroLongitudinalLechoSuperior, m_objAcomodoDeVarillasLechoSuperior);
            RecorreAceroCorridoYBastonesEnAcomodoDeVarillas(m_objColVarillasAceroLongitudinalLechoInferior, m_objAcomodoDeVarillasLechoInferior);
        }

        /// <summary>
        /// Tries each stacking that can occur along the face: running bars alone, then running bars
        /// with each level-2 bastón and any level-3 bastones that follow it in the collection. Each
        /// combination goes through AsignaValoresDeAcomodoDeVarillas, which keeps the one with the
        /// largest sum of bar diameters.
        /// </summary>
        private void RecorreAceroCorridoYBastonesEnAcomodoDeVarillas(clsVarsDeAceroLongitudinal objColVarillasAceroLongitudinal, clsAcomodoDeVarillas objAcomodoDeVarillas) 
        {
            int iVarilla = 0;
            clsBaston objBaston = null;
            clsBaston objBastonAnterior = null;
            clsVarillas objVarillaAceroCorrido = null;
            clsAcomodoDeVarillas objAcomodoDeVarillasTemporal = new clsAcomodoDeVarillas();

            objVarillaAceroCorrido = objColVarillasAceroLongitudinal.AceroCorrido;
            // The first candidate is the running bars alone, evaluated before any bastón.
            objAcomodoDeVarillasTemporal.NumeroDeVarillasEnNivel1 = objVarillaAceroCorrido.NumeroDeVarillas;
            objAcomodoDeVarillasTemporal.DiametroDeVarillasEnNivel1 = objVarillaAceroCorrido.DiametroCalculado;
            AsignaValoresDeAcomodoDeVarillas(objAcomodoDeVarillasTemporal, objAcomodoDeVarillas);

            // Levels 2 and 3 are zeroed so that the bastón loop starts from a stack of running
            // bars only.
            objAcomodoDeVarillasTemporal.NumeroDeVarillasEnNivel2 = 0;
            objAcomodoDeVarillasTemporal.DiametroDeVarillasEnNivel2 = 0;
            objAcomodoDeVarillasTemporal.NumeroDeVarillasEnNivel3 = 0;
            objAcomodoDeVarillasTemporal.DiametroDeVarillasEnNivel3 = 0;

            for (iVarilla = 0; iVarilla < objColVarillasAceroLongitudinal.NumeroDeBastones; iVarilla++)
            {
                objBaston = objColVarillasAceroLongitudinal.ObtieneBaston(iVarilla);
                
                if (objBastonAnterior != null)
                {
                    // A bastón at the same or a lower level than the one before starts a new
                    // stack, so the level-2 and level-3 data of the previous stack are dropped.
                    // Levels 2, 3, 2 give the stacks (2), (2+3), and then (2) again with level 3
                    // cleared.
                    if (objBaston.Nivel <= objBastonAnterior.Nivel)
                    {
                        objAcomodoDeVarillasTemporal.NumeroDeVarillasEnNivel2 = 0;
                        objAcomodoDeVarillasTemporal.NumeroDeVarillasEnNivel3 = 0;
                        objAcomodoDeVarillasTemporal.DiametroDeVarillasEnNivel3 = 0;
                        objAcomodoDeVarillasTemporal.DiametroDeVarillasEnNivel2 = 0;
                    }
                }

                // Nivel comes from AsignaDimensionesABastones, which writes the tracker level plus
                // one, that is 2 or 3.
                if (objBaston.Nivel == 2)
                {
                    objAcomodoDeVarillasTemporal.NumeroDeVarillasEnNivel2 = objBaston.Varillas.NumeroDeVarillas;
                    objAcomodoDeVarillasTemporal.DiametroDeVarillasEnNivel2 = objBaston.Varillas.DiametroCalculado;
                }

                if (objBaston.Nivel == 3)
                {
                    objAcomodoDeVarillasTemporal.NumeroDeVarillasEnNivel3 = objBaston.Varillas.NumeroDeVarillas;
                    objAcomodoDeVarillasTemporal.DiametroDeVarillasEnNivel3 = objBaston.Varillas.DiametroCalculado;
                }

                // Every intermediate stack is a candidate, not only complete ones.
                AsignaValoresDeAcomodoDeVarillas(objAcomodoDeVarillasTemporal, objAcomodoDeVarillas);

                objBastonAnterior = objBaston;
            }
        }

        /// <summary>
        /// Picks a layout case from the free width b − 2·5 left after all bar diameters. Case 1
        /// needs at least 6 per gap with n2 + n3 + 1 gaps, case 2 with n3 + 1 gaps, and case 3 with
        /// n3/2 + 1 gaps. Otherwise case 4 drops the level-3 widths from the sum and reports the
        /// whole remaining width. The target takes the candidate only when its full diameter sum
        /// exceeds the stored one.
        /// </summary>
        private void AsignaValoresDeAcomodoDeVarillas(clsAcomodoDeVarillas objAcomodoDeVarillasTemporal, clsAcomodoDeVarillas objAcomodoDeVarillas) 
        {
            double dblSumaDeDiametros = 0;
            double dblSeparacion = 0;
            int iNivel = 0;

            dblSumaDeDiametros = objAcomodoDeVarillasTemporal.NumeroDeVarillasEnNivel1 * objAcomodoDeVarillasTemporal.DiametroDeVarillasEnNivel1 +
                               objAcomodoDeVarillasTemporal.NumeroDeVarillasEnNivel2 * objAcomodoDeVarillasTemporal.DiametroDeVarillasEnNivel2 +
                               objAcomodoDeVarillasTemporal.NumeroDeVarillasEnNivel3 * objAcomodoDeVarillasTemporal.DiametroDeVarillasEnNivel3;

            // For example, b = 30 with two running bars of 1.9 and two level-2 bars of 1.6 gives a
            // sum of 7.0 and (20 − 7)/3 ≈ 4.33. That is below 6, so case 2 tries (20 − 7)/1 = 13
            // and stops there with iNivel 2.
            dblSeparacion = (m_objDimensionesdeSeccion.b - 2 * 5 - dblSumaDeDiametros) / (objAcomodoDeVarillasTemporal.NumeroDeVarillasEnNivel2 + objAcomodoDeVarillasTemporal.NumeroDeVarillasEnNivel3 + 1);

            iNivel = 1;

            // 6 is the smallest gap accepted between bars, in the same units as b.
            if (dblSeparacion < 6)
            {
                dblSeparacion = (m_objDimensionesdeSeccion.b - 2 * 5 - dblSumaDeDiametros) / (objAcomodoDeVarillasTemporal.NumeroDeVarillasEnNivel3 + 1);

                iNivel = 2;

                if (dblSeparacion < 6)
                {
                    // Muy bien, lo haremos a la mitad de la capacidad
                    dblSeparacion = (m_objDimensionesdeSeccion.b - 2 * 5 - dblSumaDeDiametros) / (objAcomodoDeVarillasTemporal.NumeroDeVarillasEnNivel3 / 2 + 1);

                    iNivel = 3;

                    if (dblSeparacion < 6)
                    {
                        // ni modo ya no se podrá
                        dblSumaDeDiametros = dblSumaDeDiametros - (objAcomodoDeVarillasTemporal.NumeroDeVarillasEnNivel3 * objAcomodoDeVarillasTemporal.DiametroDeVarillasEnNivel3);
                        // Case 4 reports the free width left by levels 1 and 2 as one value,
                        // without dividing it into gaps.
                        dblSeparacion = m_objDimensionesdeSeccion.b - 2 * 5 - dblSumaDeDiametros;
                        iNivel = 4;
                    }

                }
            }

            // The comparison uses the full sum again, because case 4 reduced dblSumaDeDiametros
            // above.
            dblSumaDeDiametros = objAcomodoDeVarillasTemporal.NumeroDeVarillasEnNivel1 * objAcomodoDeVarillasTemporal.DiametroDeVarillasEnNivel1 +
                               objAcomodoDeVarillasTemporal.NumeroDeVarillasEnNivel2 * objAcomodoDeVarillasTemporal.DiametroDeVarillasEnNivel2 +
                               objAcomodoDeVarillasTemporal.NumeroDeVarillasEnNivel3 * objAcomodoDeVarillasTemporal.DiametroDeVarillasEnNivel3;


            // Only a strictly larger diameter sum replaces the stored layout; on a tie the earlier
            // candidate stays.
            if (dblSumaDeDiametros > objAcomodoDeVarillas.SumaDeDiametros)
            {
                objAcomodoDeVarillas.SumaDeDiametros = dblSumaDeDiametros;
                objAcomodoDeVarillas.Separacion = dblSeparacion;
                objAcomodoDeVarillas.Nivel = iNivel;
                objAcomodoDeVarillas.NumeroDeVarillasEnNivel1 = objAcomodoDeVarillasTemporal.NumeroDeVarillasEnNivel1;
                objAcomodoDeVarillas.NumeroDeVarillasEnNivel2 = objAcomodoDeVarillasTemporal.NumeroDeVarillasEnNivel2;
                objAcomodoDeVarillas.NumeroDeVarillasEnNivel3 = objAcomodoDeVarillasTemporal.NumeroDeVarillasEnNivel3;
                objAcomodoDeVarillas.DiametroDeVarillasEnNivel1 = objAcomodoDeVarillasTemporal.DiametroDeVarillasEnNivel1;
                objAcomodoDeVarillas.DiametroDeVarillasEnNivel2 = objAcomodoDeVarillasTemporal.DiametroDeVarillasEnNivel2;
                objAcomodoDeVarillas.DiametroDeVarillasEnNivel3 = objAcomodoDeVarillasTemporal.DiametroDeVarillasEnNivel3;
            }
        }
        /// <summary>
        /// Like the three wrappers after it, this skips the call when the host left the callback
        /// null.
        /// </summary>
        private void GraficaLinea(double x1, double y1, double longitudX, double longitudY, double grosorDeLaLinea, Enumeraciones.ColoresParaGraficar color, Enumeraciones.TipoDeDiagrama tipoDeDiagrama)
        {
            if (graficaLinea != null)
            {
                graficaLinea(x1, y1, longitudX, longitudY, grosorDeLaLinea, color, tipoDeDiagrama);
            }
        }

        private void GraficaCirculo(double x1, double y1, double radio, Enumeraciones.ColoresParaGraficar color, Enumeraciones.TipoDeDiagrama tipoDeDiagrama)
        {
            if (graficaCirculo != null)
            {
                graficaCirculo(x1, y1, radio, color, tipoDeDiagrama);
            }
        }

        private void GraficaRectangulo(double x1, double y1, double x2, double y2, Enumeraciones.ColoresParaGraficar color, Enumeraciones.TipoDeDiagrama tipoDeDiagrama)
        {
            if (graficaRectangulo != null)
            {
                graficaRectangulo(x1, y1, x2, y2, color, tipoDeDiagrama);
            }
        }

        private void ImprimeCadenaDeCaracteres(double x1, double y1, string cadenaDeCaracteres, Enumeraciones.ColoresParaGraficar color, Enumeraciones.AlineacionDeTexto alineacionDeTexto, Enumeraciones.TipoDeDiagrama tipoDeDiagrama)
        {
            if (imprimeCadenaDeCaracteres != null)
            {
                imprimeCadenaDeCaracteres(x1, y1, cadenaDeCaracteres, color, alineacionDeTexto, tipoDeDiagrama);
            }
        }

        /// <summary>
        /// Draws the elevation only when the section data are complete and the last design did not
        /// fail, and returns false otherwise; CalculoRealizado itself is not checked.
        /// </summary>
        public bool DibujaArmado(double canvasHeight, double canvasWidth)
        {

            if ((m_objDimensionesdeSeccion != null) && (m_objDimensionesdeSeccion.EstanLosDatosNecesariosParaDisenarAsignados == true) && (m_bNoPudoDiseñar == false))
            {
                DibujaCuerpoDeTrabe(canvasHeight, canvasWidth);
                DibujaApoyosYAceroDePiel(canvasHeight, canvasWidth);
                DibujaAceroLongitudinal(canvasHeight, canvasWidth);
                DibujaAceroTransversal(canvasHeight, canvasWidth);
                DibujaEjesDeClarosEnDiagramas(canvasHeight, canvasWidth);
                return true;
            }

            return false;
        }

        private void DibujaAceroLongitudinal(double canvasHeight, double canvasWidth) 
        {
            double dblMejorCota = 0;
            double dblMejorCotaDelLadoOpuesto = 0;

            // Top bastones are passed with iLechoInferior and bottom ones with iLechoSuperior
            // because DibujaBastones subtracts the lecho offset while DibujaAceroCorrido adds it.
            // This puts each face's bastones and running bars on the same side of the centre line.
            // The x returned for the widest gap between level-2 bastones places the running bar
            // label.
            dblMejorCota = DibujaBastones(Lecho.iLechoInferior, m_objColVarillasAceroLongitudinalLechoSuperior, canvasHeight, canvasWidth);
            dblMejorCotaDelLadoOpuesto = DibujaBastones(Lecho.iLechoSuperior, m_objColVarillasAceroLongitudinalLechoInferior, canvasHeight, canvasWidth);

            DibujaAceroCorrido(Lecho.iLechoSuperior, dblMejorCota, m_objColVarillasAceroLongitudinalLechoSuperior.AceroCorrido, canvasHeight, canvasWidth);
            DibujaAceroCorrido(Lecho.iLechoInferior, dblMejorCotaDelLadoOpuesto, m_objColVarillasAceroLongitudinalLechoInferior.AceroCorrido, canvasHeight, canvasWidth);
          
        }

        private void DibujaAceroCorrido(Lecho iLecho, double dblPosicion, clsVarillas objAceroCorrido, double canvasHeight, double canvasWidth) 
        {
            double dblX = 0;
            double dblY = 0;
            double dblAjusteX = 0;
            double dblAjustey = 0;
            double dblLongitudTrabe = 0;
            double dblFactorDeEscalaHorizontal = 0;
            double dblPosX3 = 0;
            double dblDistanciaTotalRecubrimiento = 0;
            double dblPosX2 = 0;
            double dblDeltaY = 0;
            double dblPosX1 = 0;
            
            // One unit of dblAjustey or dblAjusteX is a thousandth of the canvas height or width.
            dblAjustey = canvasHeight / 1000.0;
            dblAjusteX = canvasWidth / 1000.0;

            dblX = canvasWidth / 25.0 + dblAjusteX * 5;
            // y = H/2 + lecho·(0.15·H − 20 units). iLechoSuperior (−1) gives the smaller y, 20
            // units inside the top edge of the body; iLechoInferior gives the mirror position.
            dblY = canvasHeight / 2.0 + ((int)iLecho) * (canvasHeight * DISTANCIA_VERTICAL_PROPORCIONAL_ENTRE_CENTRO_Y_PANOS - dblAjustey * DISTANCIA_VERTICAL_ENTRE_CAPAS_DE_ACERO_LONGITUDINAL);

            // The end hooks are 70 units long and point toward the centre line for either face.
            dblDeltaY = -((int)iLecho) * dblAjustey * 70;

            // The scaled length equals canvasWidth − 2·dblX, so the line fills the width between
            // the two margins.
            dblFactorDeEscalaHorizontal = (canvasWidth - dblX * 2) / m_dblLongitudDeLaTrabe;
            dblLongitudTrabe = m_dblLongitudDeLaTrabe * dblFactorDeEscalaHorizontal;

            GraficaLinea(dblX, dblY, dblLongitudTrabe, 0, 1, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Armado);
            GraficaLinea(dblX, dblY, 0, dblDeltaY, 1, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Armado);
            GraficaLinea(dblX + dblLongitudTrabe, dblY, 0, dblDeltaY, 1, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Armado);

            // The size label leader starts 15 units right of the given x, bends 3 units right of
            // it, and runs to 35 units left of it. dblDeltaY puts the bend 55 units from the bar
            // line, toward the centre.
            dblPosX1 = dblPosicion + dblAjusteX * 15;
            dblPosX2 = dblPosicion + dblAjusteX * 3;

            dblPosX3 = dblPosicion - dblAjusteX * 35;

            dblDistanciaTotalRecubrimiento = dblY;
            dblDeltaY = dblDistanciaTotalRecubrimiento - ((int)iLecho) * dblAjustey * DISTANCIA_VERTICAL_ENTRE_ACERO_LONGITUDINAL_Y_LINEAS_DE_CALIBRES_DE_ACERO;

            ImprimeLineasDeCalibresDeAceroLongitudinal(dblPosX1, dblDistanciaTotalRecubrimiento, dblPosX2, dblDeltaY, dblPosX3, objAceroCorrido.NumeroDeVarillasYCalibre);  
        }

        /// <summary>
        /// Draws each bastón at its level, labels its bar count and size, and draws its two end
        /// cotas. Returns the x position of the widest free stretch between level-2 bastones, where
        /// the running bar label goes.
        /// </summary>
        private double DibujaBastones(Lecho iLecho, clsVarsDeAceroLongitudinal objColVarillasAceroLongitudinal, double canvasHeight, double canvasWidth) 
        {
            int iVarilla = 0;
            clsBaston objBastonDeAceroLongitudinal = null;
            double dblX = 0;
            double dblY = 0;
            double dblTamañoDelBaston = 0;
            double dblLongitudTrabeYEstribo = 0;
            double dblPosX1 = 0;
            double dblPosX2 = 0;
            double dblPosX3 = 0;
            double dblPosY1 = 0;
            double dblMayorLugar = 0;
            double dblXPosicionDeMejorCota = 0;
            double dblDimInicio = 0;
            bool bAumentoEnY = false;

            double dblAjustey = canvasHeight / 1000.0;
            double dblAjusteX = canvasWidth / 1000.0;

            // The horizontal margin is canvasWidth/20, reusing the layer constant as a divisor.
            double dblSeparacionLibre = canvasWidth / DISTANCIA_VERTICAL_ENTRE_CAPAS_DE_ACERO_LONGITUDINAL;

            double dblFactorDeEscalaHorizontal = (canvasWidth - dblSeparacionLibre * 2) / m_dblLongitudDeLaTrabe;

            // d scaled by 0.01 and the horizontal factor; it shifts the size labels that distance
            // inward from the bastón ends.
            dblLongitudTrabeYEstribo = m_objDimensionesdeSeccion.d * 0.01 * dblFactorDeEscalaHorizontal;

            for (iVarilla = 0; iVarilla < objColVarillasAceroLongitudinal.NumeroDeBastones; iVarilla++)
            {
                objBastonDeAceroLongitudinal = objColVarillasAceroLongitudinal.ObtieneBaston(iVarilla);

                dblX = dblSeparacionLibre + objBastonDeAceroLongitudinal.DistanciaInicial * dblFactorDeEscalaHorizontal;
                dblY = canvasHeight / 2.0 - ((int)iLecho) * (canvasHeight * DISTANCIA_VERTICAL_PROPORCIONAL_ENTRE_CENTRO_Y_PANOS - dblAjustey * DISTANCIA_VERTICAL_ENTRE_CAPAS_DE_ACERO_LONGITUDINAL * objBastonDeAceroLongitudinal.Nivel);
                dblTamañoDelBaston = objBastonDeAceroLongitudinal.Longitud * dblFactorDeEscalaHorizontal;

                // The length comes from the bastón's Longitud, scaled like the distances.
                GraficaLinea(dblX, dblY, dblTamañoDelBaston, 0, 1, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Armado);
                
                // Level-2 labels go near the bastón start and level-3 labels near its end; any
                // other level keeps the positions from the previous bastón.
                if (objBastonDeAceroLongitudinal.Nivel == 2)
                {
                    dblPosX1 = dblX + dblAjusteX * 15 + dblLongitudTrabeYEstribo;
                    dblPosX2 = dblX + dblAjusteX * 3 + dblLongitudTrabeYEstribo;
                    dblPosX3 = dblX - dblAjusteX * 35 + dblLongitudTrabeYEstribo;
                }

                if (objBastonDeAceroLongitudinal.Nivel == 3)
                {
                    dblPosX1 = dblX + dblTamañoDelBaston - dblAjusteX * 15 - dblLongitudTrabeYEstribo;
                    dblPosX2 = dblX + dblTamañoDelBaston - dblAjusteX * 3 - dblLongitudTrabeYEstribo;
                    dblPosX3 = dblX + dblTamañoDelBaston + dblAjusteX * 35 - dblLongitudTrabeYEstribo;
                }

                dblPosY1 = dblY + ((int)iLecho) * dblAjustey * DISTANCIA_VERTICAL_ENTRE_ACERO_LONGITUDINAL_Y_LINEAS_DE_CALIBRES_DE_ACERO;

                ImprimeLineasDeCalibresDeAceroLongitudinal(dblPosX1, dblY, dblPosX2, dblPosY1, dblPosX3, objBastonDeAceroLongitudinal.Varillas.NumeroDeVarillasYCalibre);

                if (iLecho == Lecho.iLechoSuperior)
                {
                    if ((objBastonDeAceroLongitudinal.CotaInicial <= 0) && (objBastonDeAceroLongitudinal.CotaFinal >= 0))
                    {
                        bAumentoEnY = true;
                    }
                    else
                    {
                        bAumentoEnY = false;
                    }

                }
                else if (iLecho == Lecho.iLechoInferior)
                {
                    if ((objBastonDeAceroLongitudinal.CotaInicial >= 0) && (objBastonDeAceroLongitudinal.CotaFinal <= 0))
                    {
                        bAumentoEnY = true;
                    }
                    else
                    {
                        bAumentoEnY = false;
                    }
                }

                // The start cota is drawn from the start reference axis and the end cota from the
                // end one.
                DibujaCotaBaston(objBastonDeAceroLongitudinal.EjeDeReferenciaInicial, objBastonDeAceroLongitudinal.CotaInicial, objBastonDeAceroLongitudinal.Nivel, iLecho, bAumentoEnY, canvasHeight, canvasWidth);
                DibujaCotaBaston(objBastonDeAceroLongitudinal.EjeDeReferenciaFinal, objBastonDeAceroLongitudinal.CotaFinal, objBastonDeAceroLongitudinal.Nivel, iLecho, bAumentoEnY, canvasHeight, canvasWidth);

               
                // Tracks the widest gap between consecutive level-2 bastones and remembers its
                // midpoint. With bastones from x 100 to 200 and 500 to 650 and a scaled length of
                // 900, the gaps are 100, 300 and 250, so 350 is returned. If the first bastón
                // starts exactly at the margin, the position is set 10 units left of the beam's
                // right end instead.
                if (objBastonDeAceroLongitudinal.Nivel == 2)
                {
                    if (dblX - dblDimInicio > dblMayorLugar)
                    {
                        dblMayorLugar = dblX - dblDimInicio;

                        if ((dblX == dblSeparacionLibre) && (dblDimInicio == 0))
                        {
                            dblXPosicionDeMejorCota = dblSeparacionLibre + m_dblLongitudDeLaTrabe * dblFactorDeEscalaHorizontal - dblAjusteX * 10;
                        }
                        else
                        {
                            dblXPosicionDeMejorCota = dblX / 2 + dblDimInicio / 2;
                        }
                    }

                    dblDimInicio = dblX + dblTamañoDelBaston;
                }
            }

            // After the loop, the stretch from the last level-2 end to the scaled beam length also
            // competes. With no level-2 bastones that whole length wins, and the label goes to its
            // middle.
            if (m_dblLongitudDeLaTrabe * dblFactorDeEscalaHorizontal - dblDimInicio > dblMayorLugar)
            {
                dblXPosicionDeMejorCota = m_dblLongitudDeLaTrabe * dblFactorDeEscalaHorizontal / 2 + dblDimInicio / 2;
            }

            return dblXPosicionDeMejorCota;
        }

        /// <summary>
        /// Draws a leader from (x1, y1) to (x2, y2), then a horizontal line to x3, with the text
        /// centred between x2 and x3 on that line.
        /// </summary>
        private void ImprimeLineasDeCalibresDeAceroLongitudinal(double sngX1, double sngY1, double sngX2, double sngY2, double sngX3, string strNumeroDeVarillasYCalibre) 
        {
            GraficaLinea(sngX1, sngY1, sngX2 - sngX1, sngY2 - sngY1, 1, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Armado);
            GraficaLinea(sngX2, sngY2, sngX3 - sngX2, 0, 1, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Armado);
            imprimeCadenaDeCaracteres(sngX2 + (sngX3 - sngX2) / 2, sngY2, strNumeroDeVarillasYCalibre, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.AlineacionDeTexto.Centro, Enumeraciones.TipoDeDiagrama.Armado);
        }

        /// <summary>
        /// Draws one cota as a dimension line from span axis iEje to the axis plus the cota, with
        /// end ticks and the absolute value in display units; zero cotas are skipped.
        /// </summary>
        private void DibujaCotaBaston(int iEje, double dblCota, int iNivel, Lecho iLecho, bool bAumentoEnY, double canvasHeight, double canvasWidth) 
        {
            double dblSeparacionDeTrabeLibre = 0;
            double dblSeparacion = 0;
            double dblLongitudPrevia = 0;
            double dblLugarTemporal = 0;
            double dblX1 = 0;
            double dblX2 = 0;
            double dblY = 0;
            int iClaros = 0;
            clsClaro objClaro = null;
            double dblAjusteY = 0;
            string strTamano = null;

            if (dblCota != 0)
            {
                dblAjusteY = canvasHeight / 1000.0;
                dblSeparacion = canvasWidth / DISTANCIA_VERTICAL_ENTRE_CAPAS_DE_ACERO_LONGITUDINAL;

                dblSeparacionDeTrabeLibre = (canvasWidth - dblSeparacion * 2) / m_dblLongitudDeLaTrabe;

                // Sums the lengths of the spans before iEje to locate that axis; an iEje equal to
                // the span count gives the beam end.
                for (iClaros = 0; iClaros < iEje; iClaros++)
                {
                    objClaro = m_objColClaros.ObtieneClaro(iClaros);
                    dblLongitudPrevia = dblLongitudPrevia + objClaro.Longitud;
                }

                dblLugarTemporal = dblLongitudPrevia + dblCota;
                dblX1 = dblSeparacion + dblLongitudPrevia * dblSeparacionDeTrabeLibre;
                dblX2 = dblSeparacion + dblLugarTemporal * dblSeparacionDeTrabeLibre;
                // Level 2 is drawn 50 units beyond the body edge at 0.15·H and level 3 100 units
                // beyond it, on the side given by the lecho sign; bAumentoEnY adds another 100.
                dblY = canvasHeight / 2.0 - ((int)iLecho) * (canvasHeight * DISTANCIA_VERTICAL_PROPORCIONAL_ENTRE_CENTRO_Y_PANOS + dblAjusteY * 50 * (iNivel - 1));

                if (bAumentoEnY == true)
                {
                    dblY = dblY - ((int)iLecho) * dblAjusteY * 100;
                }

                GraficaLinea(dblX1, dblY, dblX2 - dblX1, 0, 1, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Armado);
                // End ticks are 14 units tall and centred on the dimension line.
                GraficaLinea(dblX1, dblY - dblAjusteY * 7, 0, dblAjusteY * 7 * 2, 1.5, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Armado);
                GraficaLinea(dblX2, dblY - dblAjusteY * 7, 0, dblAjusteY * 7 * 2, 1.5, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Armado);

                // The label converts the cota with MetrosACentimetros and then
                // Unidades.ConversionDeCentimetros; Abs drops the sign, so cotas measured leftward
                // read as positive.
                strTamano = Convert.ToString(System.Math.Abs(System.Math.Round(dblCota * clsFactoresDeConversion.MetrosACentimetros * Unidades.ConversionDeCentimetros)));

                imprimeCadenaDeCaracteres((dblX1 + dblX2) / 2, dblY, strTamano, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.AlineacionDeTexto.Centro, Enumeraciones.TipoDeDiagrama.Armado);
            }
        }

        /// <summary>
        /// The body spans 0.35 to 0.65 of the canvas height, and its scaled length equals
        /// canvasWidth − 2·dblX.
        /// </summary>
        private void DibujaCuerpoDeTrabe(double canvasHeight, double canvasWidth) 
        {
            double dblX = 0;
            double dblY = 0;

            double dblSeparacionDeTrabeLibre = 0;
            double dblLongitudTrabe = 0;
            double dblParentesisY = 0;

            dblX = canvasWidth / 25;
            dblSeparacionDeTrabeLibre = (canvasWidth - dblX * 2) / m_dblLongitudDeLaTrabe;
            dblY = canvasHeight * 0.35;
            dblParentesisY = canvasHeight - dblY * 2;
            dblLongitudTrabe = m_dblLongitudDeLaTrabe * dblSeparacionDeTrabeLibre;
            GraficaRectangulo(dblX, dblY, dblX + dblLongitudTrabe, dblY + dblParentesisY, Enumeraciones.ColoresParaGraficar.Transparente, Enumeraciones.TipoDeDiagrama.Armado);
      
        }

        /// <summary>
        /// Draws NumeroDeClaros + 1 axes: one at the start of each span and the last one, after the
        /// loop, at the beam end with iEje equal to the span count, so it gets the next letter.
        /// </summary>
        private void DibujaEjesDeClarosEnDiagramas(double canvasHeight, double canvasWidth) 
        {
            int iEje = 0;
            double dblX = 0;
            double dblDesplazamientoEnX = 0;
            double dblSeparacionLibre = 0;
            double dblFactorDeEscalaHorizontal = 0;
            
            dblSeparacionLibre = canvasWidth / DISTANCIA_VERTICAL_ENTRE_CAPAS_DE_ACERO_LONGITUDINAL;

            dblFactorDeEscalaHorizontal = (canvasWidth - dblSeparacionLibre * 2) / m_dblLongitudDeLaTrabe;
            dblX = dblSeparacionLibre;

            for (iEje = 0; iEje < m_objColClaros.NumeroDeClaros; iEje++)
            {
                // Each span advances the axis position by its scaled length.
                dblDesplazamientoEnX = (m_objColClaros.ObtieneClaro(iEje).Longitud * dblFactorDeEscalaHorizontal);
                DibujaEjesDeClaros(dblX, dblFactorDeEscalaHorizontal, iEje, canvasHeight, canvasWidth);
                dblX = dblX + dblDesplazamientoEnX;
            }

            DibujaEjesDeClaros(dblX, dblFactorDeEscalaHorizontal, iEje, canvasHeight, canvasWidth);
        }

        /// <summary>
        /// Draws the supports at the same positions as the span axes: support 0 at the margin and
        /// support i + 1 at the end of span i.
        /// </summary>
        private void DibujaApoyosYAceroDePiel(double canvasHeight, double canvasWidth) 
        {
            clsApoyo objApoyo = null;
            double dblFactorDeEscalaHorizontal = 0;
            double dblSeparacionLibre = 0;
            double dblLugar = 0;
            int iApoyos = 0;
            clsClaro objClaro = null;

            dblSeparacionLibre = canvasWidth / DISTANCIA_VERTICAL_ENTRE_CAPAS_DE_ACERO_LONGITUDINAL;
            dblFactorDeEscalaHorizontal = (canvasWidth - dblSeparacionLibre * 2) / m_dblLongitudDeLaTrabe;
            dblLugar = dblSeparacionLibre;

            // Support 0 is drawn at the margin before the loop.
            objApoyo = m_objColApoyos.ObtieneApoyo(0);
            PintaApoyo(objApoyo, dblLugar, canvasHeight, canvasWidth);

            for (iApoyos = 0; iApoyos < m_objColClaros.NumeroDeClaros; iApoyos++)
            {
                objClaro = m_objColClaros.ObtieneClaro(iApoyos);
                objApoyo = m_objColApoyos.ObtieneApoyo(iApoyos + 1);
                dblLugar = dblLugar + objClaro.Longitud * dblFactorDeEscalaHorizontal;
                PintaApoyo(objApoyo, dblLugar, canvasHeight, canvasWidth);
            }

        }

        /// <summary>
        /// Free supports draw nothing. Others are a concrete rectangle of the scaled support width,
        /// centred on the axis and sized from the beam body (top at 0.35·H, height 0.3·H). With H =
        /// 800 the body spans y 280 to 520; a simple support spans 280 to 550, a tension support
        /// 250 to 520, and a fixed one 250 to 550.
        /// </summary>
        private void PintaApoyo(clsApoyo objApoyo, double dblLongitudAlApoyo, double canvasHeight, double canvasWidth) 
        {
            double dblXInicialDibujo = 0;
            double dblYInicialDelDibujo = 0;
            double dblYInicialDibujo = 0;
            double dblSeparacionLibre = 0;
            double dblAjusteX = 0;
            double dblYLongitudDelDibujo = 0;
            double dblProporcionYDelDibujo = 0;

            if (objApoyo.Tipo != clsApoyo.TipoDeApoyo.Libre)
            {
                dblYInicialDibujo = canvasHeight / 1000.0;
                dblSeparacionLibre = canvasWidth / DISTANCIA_VERTICAL_ENTRE_CAPAS_DE_ACERO_LONGITUDINAL;
                // Ancho is scaled by 0.01 before the horizontal factor, matching the 0.005 half
                // width in CalculaDistanciaAlPañoDelApoyo.
                dblAjusteX = ((canvasWidth - dblSeparacionLibre * 2) / m_dblLongitudDeLaTrabe) * objApoyo.Ancho * 0.01;
                dblXInicialDibujo = dblLongitudAlApoyo - dblAjusteX / 2;
                dblYInicialDelDibujo = canvasHeight * 0.35;
                dblYLongitudDelDibujo = canvasHeight - dblYInicialDelDibujo * 2;
                

                if ((objApoyo.Tipo == clsApoyo.TipoDeApoyo.Simple) || (objApoyo.Tipo == clsApoyo.TipoDeApoyo.SimpleCompresion))
                {
                    dblYInicialDibujo = dblYInicialDelDibujo;
                    dblProporcionYDelDibujo = 1.125;
                }

                else if (objApoyo.Tipo == clsApoyo.TipoDeApoyo.SimpleTension)
                {
                    dblYInicialDibujo = dblYInicialDelDibujo - (dblYLongitudDelDibujo / 8);
                    dblProporcionYDelDibujo = 1.125;
                }

                else if (objApoyo.Tipo == clsApoyo.TipoDeApoyo.Empotrado)
                {
                    dblYInicialDibujo = dblYInicialDelDibujo - (dblYLongitudDelDibujo / 8);
                    dblProporcionYDelDibujo = 1.25;
                }



                GraficaRectangulo(dblXInicialDibujo, dblYInicialDibujo, dblXInicialDibujo + dblAjusteX, dblYInicialDibujo + dblYLongitudDelDibujo * dblProporcionYDelDibujo, Enumeraciones.ColoresParaGraficar.Concreto, Enumeraciones.TipoDeDiagrama.Armado);
            }
        }

        /// <summary>
        /// Draws a vertical axis line from 12% to 90% of the canvas height, with a label circle of
        /// radius 5% resting on its top and the axis letter inside.
        /// </summary>
        private void DibujaEjesDeClaros(double sngCoordX, double dblFactorDeEscalaHorizontal, int iEje, double canvasHeight, double canvasWidth) 
        {
            double dblYInferiorDeEjeDeClaros = 0;
            double dblLongitud = 0;
            double dblAlturaDelCirculo = 0;

            var dblAlto = canvasHeight / 100;

            dblYInferiorDeEjeDeClaros = dblAlto * 12;
            dblLongitud = dblAlto * 78;
            dblAlturaDelCirculo = dblAlto * 5;

            GraficaLinea(sngCoordX, dblYInferiorDeEjeDeClaros, 0, dblLongitud, 1, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Armado);
            GraficaCirculo(sngCoordX, dblYInferiorDeEjeDeClaros - dblAlturaDelCirculo, dblAlturaDelCirculo, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Armado);            
            GraficaCirculo(sngCoordX, dblYInferiorDeEjeDeClaros - dblAlturaDelCirculo, dblAlturaDelCirculo, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Armado);
            // Letters come from character code 65 + iEje, so axis 0 is A, axis 1 is B, and so on.
            imprimeCadenaDeCaracteres(sngCoordX, dblYInferiorDeEjeDeClaros - dblAlturaDelCirculo + 6, Convert.ToChar(65 + iEje).ToString(), Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.AlineacionDeTexto.Centro, Enumeraciones.TipoDeDiagrama.Armado);
        }

        /// <summary>
        /// Draws the stirrup size label and then, for each stirrup segment whose rounded length is
        /// positive, a dimension line with the spacing, prefixed by @, on one side and the length
        /// on the other.
        /// </summary>
        private void DibujaAceroTransversal(double canvasHeight, double canvasWidth)
        {
            clsSegmentoDeEstribos objSegmentoDeEstribos = null;
            double dblFactorDeEscalaVertical = 0;
            double dblFactorDeEscalaHorizontal = 0;
            double dblSeparacionLibre = 0;
            double dblX = 0;
            double dblY = 0;
            double dblXInicial = 0;
            double dblXFinal = 0;
            double dblCotaY = 0;
            double dblLecturaTemporal = 0;
            string strSeparacion = null;
            string strLongitudDeSeparacion = null;

            DibujaCalibreDeEstribos(canvasHeight, canvasWidth);

            dblFactorDeEscalaVertical = canvasHeight / 1000.0;
            dblSeparacionLibre = canvasWidth / DISTANCIA_VERTICAL_ENTRE_CAPAS_DE_ACERO_LONGITUDINAL;
            dblFactorDeEscalaHorizontal = (canvasWidth - dblSeparacionLibre * 2) / m_dblLongitudDeLaTrabe;

            foreach (clsSegmentoDeEstribos objSegmento in m_objColSegmentosDeEstribos)
            {
                objSegmentoDeEstribos = objSegmento;
                // The length is rounded to one decimal in display units and parsed back, so
                // segments that round to 0 are not drawn.
                strLongitudDeSeparacion = System.Convert.ToString(System.Math.Round(objSegmentoDeEstribos.Longitud * clsFactoresDeConversion.MetrosACentimetros * Unidades.ConversionDeCentimetros, 1));

                if (System.Convert.ToDouble(strLongitudDeSeparacion) > 0)
                {
                    dblXInicial = dblSeparacionLibre + objSegmentoDeEstribos.DistanciaInicial * dblFactorDeEscalaHorizontal;
                    dblXFinal = dblSeparacionLibre + objSegmentoDeEstribos.DistanciaFinal * dblFactorDeEscalaHorizontal;
                    // Dimension lines sit at 92.5% of the canvas height, the same height as the
                    // stirrup size label.
                    dblY = canvasHeight * 0.925;
                    GraficaLinea(dblXInicial, dblY, dblXFinal - dblXInicial, 0, 1, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Armado);
                    GraficaLinea(dblXInicial, dblY - dblFactorDeEscalaVertical * 7, 0, dblFactorDeEscalaVertical * 2 * 7, 1.5, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Armado);
                    GraficaLinea(dblXFinal, dblY - dblFactorDeEscalaVertical * 7, 0, dblFactorDeEscalaVertical * 2 * 7, 1.5, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Armado);

                    // The spacing label is the segment spacing converted with
                    // Unidades.ConversionDeCentimetros and rounded to an integer.
                    strSeparacion = "@" + System.Math.Round(objSegmentoDeEstribos.Separacion * Unidades.ConversionDeCentimetros);
                    dblCotaY = (dblXInicial + dblXFinal) / 2;
                    dblX = dblCotaY;
                    dblLecturaTemporal = dblY - 2;

                    imprimeCadenaDeCaracteres(dblX, dblLecturaTemporal, strSeparacion, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.AlineacionDeTexto.Centro, Enumeraciones.TipoDeDiagrama.Armado);

                    dblLecturaTemporal = dblY + dblFactorDeEscalaVertical * 50;

                    imprimeCadenaDeCaracteres(dblX, dblLecturaTemporal, strLongitudDeSeparacion, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.AlineacionDeTexto.Centro, Enumeraciones.TipoDeDiagrama.Armado);
                }
            }
        
        }

        /// <summary>
        /// Sizes the label from the section's Av with no cancelled-size list (null). The text is
        /// right-aligned at canvasWidth/22, at the height of the stirrup dimension lines.
        /// </summary>
        private void DibujaCalibreDeEstribos(double canvasHeight, double canvasWidth)
        {
            clsVarillas objVarillaEstribos = new clsVarillas();
            double dblX = 0;
            double dblY = 0;
            string strTamaño = null;
           
            // Only CalibreCalculado is used from the result.
            objVarillaEstribos.CalculaParDeVarillas(m_objDimensionesdeSeccion.Av, null);

            strTamaño = "e#" + objVarillaEstribos.CalibreCalculado;

            dblX = canvasWidth / 22;
            dblY = canvasHeight * 0.925;

            imprimeCadenaDeCaracteres(dblX, dblY, strTamaño, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.AlineacionDeTexto.Derecha, Enumeraciones.TipoDeDiagrama.Armado);
        }

        /// <summary>
        /// Draws the cross section: material and dimension text, an optional flange, the web
        /// outline, the stirrup outer and inner outlines, and the bars of both faces. It needs only
        /// complete section data, so the covers and bar layouts are those of the last completed
        /// design.
        /// </summary>
        public void DibujaSeccionDeLaTrabe(double canvasHeight, double canvasWidth, string unidadesDeLongitud, string unidadesDeResistenciaDeMateriales) 
        {
            if ((m_objDimensionesdeSeccion != null) && (m_objDimensionesdeSeccion.EstanLosDatosNecesariosParaDisenarAsignados == true))
            {
                double dblAjustey = 0;
                double dblAjusteX = 0;
                double dblEscalaVertical = 0;
                double dblEscalaHorizontal = 0;
                double dblDiferenciaX = 0;
                double dblDiferenciaY = 0;
                double dblAnchoDibujado = 0;
                double dblAltoDibujado = 0;
                bool bAlaSuperior = false;
                
                dblAjustey = canvasHeight / 1000.0;
                dblAjusteX = canvasWidth / 1000.0;

                // 0.8·W/h·H/W reduces to 0.8·H/h, so both scales are equal and the section keeps
                // its proportions while its height fills 80% of the canvas.
                dblEscalaVertical = canvasHeight * 0.8 / m_objDimensionesdeSeccion.h;
                dblEscalaHorizontal = canvasWidth * 0.8 / m_objDimensionesdeSeccion.h * canvasHeight / canvasWidth;

                // The flange is drawn only for a T section with bf wider than b and a positive tf.
                if ((m_objDimensionesdeSeccion.SeccionT == true) && (m_objDimensionesdeSeccion.bf > m_objDimensionesdeSeccion.b) && (m_objDimensionesdeSeccion.tf > 0))
                {
                    dblAnchoDibujado = m_objDimensionesdeSeccion.bf * dblEscalaHorizontal;
                    dblAltoDibujado = m_objDimensionesdeSeccion.tf * dblEscalaVertical;
                    bAlaSuperior = true;
                }
                else
                {
                    dblAnchoDibujado = m_objDimensionesdeSeccion.b * dblEscalaHorizontal;
                }

                dblDiferenciaX = canvasWidth / 2 - dblAnchoDibujado / 2;
                // Vertical centring uses the full height h, so the flange top and the web top
                // coincide.
                dblDiferenciaY = canvasHeight / 2 - m_objDimensionesdeSeccion.h * dblEscalaVertical / 2;

                // Text lines go to the right of the widest drawn part, 40 units apart, with values
                // converted to display units through Unidades.
                string f_prima_c = string.Format("f'c = {0:0} {1}", m_objPropiedadesDeMateriales.fc * Unidades.ConversionDeKilogramosSobreCentimetroCuadrado, unidadesDeResistenciaDeMateriales);
                imprimeCadenaDeCaracteres(dblDiferenciaX + dblAnchoDibujado + dblAjusteX * 20, dblDiferenciaY, f_prima_c, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.AlineacionDeTexto.Izquierda, Enumeraciones.TipoDeDiagrama.Seccion);

                string fy = string.Format("fy = {0:0} {1}", m_objPropiedadesDeMateriales.fy * Unidades.ConversionDeKilogramosSobreCentimetroCuadrado, unidadesDeResistenciaDeMateriales);
                imprimeCadenaDeCaracteres(dblDiferenciaX + dblAnchoDibujado + dblAjusteX * 20, dblDiferenciaY + dblAjustey * 40, fy, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.AlineacionDeTexto.Izquierda, Enumeraciones.TipoDeDiagrama.Seccion);

                string b = string.Format("b = {0:0.##} {1}", m_objDimensionesdeSeccion.b * Unidades.ConversionDeCentimetros, unidadesDeLongitud);
                imprimeCadenaDeCaracteres(dblDiferenciaX + dblAnchoDibujado + dblAjusteX * 20, dblDiferenciaY + dblAjustey * 80, b, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.AlineacionDeTexto.Izquierda, Enumeraciones.TipoDeDiagrama.Seccion);

                string h = string.Format("h = {0:0.##} {1}", m_objDimensionesdeSeccion.h * Unidades.ConversionDeCentimetros, unidadesDeLongitud);
                imprimeCadenaDeCaracteres(dblDiferenciaX + dblAnchoDibujado + dblAjusteX * 20, dblDiferenciaY + dblAjustey * 120, h, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.AlineacionDeTexto.Izquierda, Enumeraciones.TipoDeDiagrama.Seccion);

                string d = string.Format("d = {0:0.##} {1}", m_objDimensionesdeSeccion.d * Unidades.ConversionDeCentimetros, unidadesDeLongitud);
                imprimeCadenaDeCaracteres(dblDiferenciaX + dblAnchoDibujado + dblAjusteX * 20, dblDiferenciaY + dblAjustey * 160, d, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.AlineacionDeTexto.Izquierda, Enumeraciones.TipoDeDiagrama.Seccion);

                string d_prima = string.Format("d' = {0:0.##} {1}", m_objDimensionesdeSeccion.dPrima * Unidades.ConversionDeCentimetros, unidadesDeLongitud);
                imprimeCadenaDeCaracteres(dblDiferenciaX + dblAnchoDibujado + dblAjusteX * 20, dblDiferenciaY + dblAjustey * 200, d_prima, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.AlineacionDeTexto.Izquierda, Enumeraciones.TipoDeDiagrama.Seccion);

                if (bAlaSuperior == true)
                {
                    string bf = string.Format("bf = {0:0.##} {1}", m_objDimensionesdeSeccion.bf * Unidades.ConversionDeCentimetros, unidadesDeLongitud);
                    imprimeCadenaDeCaracteres(dblDiferenciaX + dblAnchoDibujado + dblAjusteX * 20, dblDiferenciaY + dblAjustey * 240, bf, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.AlineacionDeTexto.Izquierda, Enumeraciones.TipoDeDiagrama.Seccion);

                    string tf = string.Format("tf = {0:0.##} {1}", m_objDimensionesdeSeccion.tf * Unidades.ConversionDeCentimetros, unidadesDeLongitud);
                    imprimeCadenaDeCaracteres(dblDiferenciaX + dblAnchoDibujado + dblAjusteX * 20, dblDiferenciaY + dblAjustey * 280, tf, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.AlineacionDeTexto.Izquierda, Enumeraciones.TipoDeDiagrama.Seccion);

                    // Flange rectangle, bf wide and tf tall, centred horizontally with its top at
                    // the web top.
                    DibujaRectangulo(dblDiferenciaX, dblDiferenciaY, dblAnchoDibujado, dblAltoDibujado, Enumeraciones.ColoresParaGraficar.Concreto);
                }

                // Web outline, b by h, centred on the canvas.
                dblAnchoDibujado = m_objDimensionesdeSeccion.b * dblEscalaHorizontal;
                dblAltoDibujado = m_objDimensionesdeSeccion.h * dblEscalaVertical;

                dblDiferenciaX = canvasWidth / 2 - dblAnchoDibujado / 2;
                dblDiferenciaY = canvasHeight / 2 - dblAltoDibujado / 2;
                DibujaRectangulo(dblDiferenciaX, dblDiferenciaY, dblAnchoDibujado, dblAltoDibujado, Enumeraciones.ColoresParaGraficar.Concreto);

                // The stirrup outer outline is inset by the top cover on both sides and at the
                // top, and by the bottom cover at the bottom.
                dblAnchoDibujado = dblAnchoDibujado - espesorDeRecubrimientoDelAceroLechoSuperior * 2 * dblEscalaHorizontal;

                dblDiferenciaX = canvasWidth / 2 - dblAnchoDibujado / 2;
                dblDiferenciaY = canvasHeight / 2 - dblAltoDibujado / 2 + espesorDeRecubrimientoDelAceroLechoSuperior * dblEscalaVertical;
                dblAltoDibujado = (m_objDimensionesdeSeccion.h - (espesorDeRecubrimientoDelAceroLechoSuperior + espesorDeRecubrimientoDelAceroLechoInferior)) * dblEscalaVertical;
                DibujaRectangulo(dblDiferenciaX, dblDiferenciaY, dblAnchoDibujado, dblAltoDibujado, Enumeraciones.ColoresParaGraficar.Primero);

                
                // The inner outline is inset by a further stirrup diameter on every side.
                dblAnchoDibujado = dblAnchoDibujado - m_objDimensionesdeSeccion.DiametroDeEstribos * 2 * dblEscalaHorizontal;

                dblDiferenciaX = canvasWidth / 2 - dblAnchoDibujado / 2;
                dblDiferenciaY = canvasHeight / 2 - m_objDimensionesdeSeccion.h * dblEscalaVertical / 2 + (espesorDeRecubrimientoDelAceroLechoSuperior + m_objDimensionesdeSeccion.DiametroDeEstribos) * dblEscalaVertical;
                dblAltoDibujado = (m_objDimensionesdeSeccion.h - (espesorDeRecubrimientoDelAceroLechoSuperior + espesorDeRecubrimientoDelAceroLechoInferior + m_objDimensionesdeSeccion.DiametroDeEstribos * 2)) * dblEscalaVertical;
                DibujaRectangulo(dblDiferenciaX, dblDiferenciaY, dblAnchoDibujado, dblAltoDibujado, Enumeraciones.ColoresParaGraficar.Primero);

                // Here Lecho is a y sign for the bar drawing: 1 gives the top face the smaller y
                // values, and −1 gives the bottom face the larger ones.
                m_objAcomodoDeVarillasLechoSuperior.Lecho = 1;
                m_objAcomodoDeVarillasLechoInferior.Lecho = -1;

                DibujaVarillasDeLechos(m_objAcomodoDeVarillasLechoSuperior, canvasHeight, canvasWidth);
                DibujaVarillasDeLechos(m_objAcomodoDeVarillasLechoInferior, canvasHeight, canvasWidth);
            }
        }

        private void DibujaRectangulo(double sngCoordX, double sngCoordY, double sng_b, double sng_H, Enumeraciones.ColoresParaGraficar color) 
        {
            GraficaRectangulo(sngCoordX, sngCoordY, sngCoordX + sng_b, sngCoordY + sng_H, color, Enumeraciones.TipoDeDiagrama.Seccion);
        }

        /// <summary>
        /// Maps the layout case to offsets. Case 1 puts the level-2 pair one separation inside the
        /// corner bars and the level-3 pair half a separation each side of the centre. Case 2 puts
        /// level 2 beside the corner bars and level 3 as in case 1. Case 3 puts level 2 beside the
        /// corners and level 3 one radius each side of the centre. Case 4 puts level 2 beside the
        /// corners and the level-3 pair under the corner bars, one level-1 diameter deeper.
        /// </summary>
        private void DibujaVarillasDeLechos(clsAcomodoDeVarillas objAcomodoDeVarillas, double canvasHeight, double canvasWidth) 
        {
            // Horizontal insets use the top cover for both faces; only the vertical position uses
            // the face's own cover.
            double espesorDelRecubrimiento = objAcomodoDeVarillas.Lecho == 1 ? espesorDeRecubrimientoDelAceroLechoSuperior : espesorDeRecubrimientoDelAceroLechoInferior;

            switch (objAcomodoDeVarillas.Nivel)
            {
                case 1:
                    DibujaVarillasDeLechosDeAcuerdoANivel(objAcomodoDeVarillas, objAcomodoDeVarillas.Separacion, objAcomodoDeVarillas.Separacion / 2, 0, 0, 0, canvasHeight, canvasWidth, espesorDelRecubrimiento);
                    break;
                case 2:
                    DibujaVarillasDeLechosDeAcuerdoANivel(objAcomodoDeVarillas, 0, objAcomodoDeVarillas.Separacion / 2, 0, 0, 0, canvasHeight, canvasWidth, espesorDelRecubrimiento);
                    break;
                case 3:
                    DibujaVarillasDeLechosDeAcuerdoANivel(objAcomodoDeVarillas, 0, 0, 0, 0, 1, canvasHeight, canvasWidth, espesorDelRecubrimiento);
                    break;
                case 4:
                    DibujaVarillasDeLechosDeAcuerdoANivel(objAcomodoDeVarillas, 0, 0, m_objDimensionesdeSeccion.b / 2 - espesorDeRecubrimientoDelAceroLechoSuperior - m_objDimensionesdeSeccion.DiametroDeEstribos, objAcomodoDeVarillas.DiametroDeVarillasEnNivel1, -1, canvasHeight, canvasWidth, espesorDelRecubrimiento);
                    break;
            }
        }

        /// <summary>
        /// Draws the corner running bars, then one mirrored pair for level 2 and, when present, one
        /// pair for level 3, whatever the bar counts. The four offsets come from
        /// DibujaVarillasDeLechos.
        /// </summary>
        private void DibujaVarillasDeLechosDeAcuerdoANivel(clsAcomodoDeVarillas objAcomodoDeVarillas, double dblSeparacion1, double dblSeparacion2, double dblSeparacion3, double dblSeparacion4, int iSigno, double canvasHeight, double canvasWidth, double espesorDelRecubrimiento)
        {
            double dblFactorDeEscalaVertical = 0;
            double dblFactorDeEscalaHorizontal = 0;
            double dblX = 0;
            double dblY = 0;
            double dblRadio = 0;
            double dblXUltimaVarilla = 0;

            // Running bars are drawn first in every case.
            DibujaVarillasDeAceroCorrido(objAcomodoDeVarillas, canvasHeight, canvasWidth, espesorDelRecubrimiento);

            dblFactorDeEscalaVertical = canvasHeight * 0.8 / m_objDimensionesdeSeccion.h;
            dblFactorDeEscalaHorizontal = canvasWidth * 0.8 / m_objDimensionesdeSeccion.h * canvasHeight / canvasWidth;
            // Level-2 x offset from the centre: the inside of the stirrup minus the level-2
            // radius, dblSeparacion1 and one level-1 diameter.
            dblX = canvasWidth / 2 - (m_objDimensionesdeSeccion.b / 2 - espesorDeRecubrimientoDelAceroLechoSuperior - m_objDimensionesdeSeccion.DiametroDeEstribos - objAcomodoDeVarillas.RadioDeVarillasEnNivel2 - dblSeparacion1 - objAcomodoDeVarillas.DiametroDeVarillasEnNivel1) * dblFactorDeEscalaHorizontal;
            dblXUltimaVarilla = canvasWidth / 2 + (m_objDimensionesdeSeccion.b / 2 - espesorDeRecubrimientoDelAceroLechoSuperior - m_objDimensionesdeSeccion.DiametroDeEstribos - objAcomodoDeVarillas.RadioDeVarillasEnNivel2 - dblSeparacion1 - objAcomodoDeVarillas.DiametroDeVarillasEnNivel1) * dblFactorDeEscalaHorizontal;
            // Level-2 bars share the running bars' layer, measured from the face down to their own
            // radius.
            dblY = canvasHeight / 2 - (m_objDimensionesdeSeccion.h / 2 - espesorDelRecubrimiento - m_objDimensionesdeSeccion.DiametroDeEstribos - objAcomodoDeVarillas.RadioDeVarillasEnNivel2) * dblFactorDeEscalaVertical * objAcomodoDeVarillas.Lecho;
            dblRadio = objAcomodoDeVarillas.RadioDeVarillasEnNivel2 * dblFactorDeEscalaHorizontal;
            GraficaCirculo(dblX, dblY, dblRadio, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Seccion);
            GraficaCirculo(dblXUltimaVarilla, dblY, dblRadio, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Seccion);

            // The level-3 pair is skipped when its radius or its count is zero.
            if ((objAcomodoDeVarillas.RadioDeVarillasEnNivel3 != 0) && (objAcomodoDeVarillas.NumeroDeVarillasEnNivel3 != 0))
            {
                // Level-3 x offset: dblSeparacion2 + dblSeparacion3 plus iSigno times its radius.
                dblX = canvasWidth / 2 - (dblSeparacion2 + dblSeparacion3 + iSigno * objAcomodoDeVarillas.RadioDeVarillasEnNivel3) * dblFactorDeEscalaHorizontal;
                dblXUltimaVarilla = canvasWidth / 2 + (dblSeparacion2 + dblSeparacion3 + iSigno * objAcomodoDeVarillas.RadioDeVarillasEnNivel3) * dblFactorDeEscalaHorizontal;
                // dblSeparacion4 moves the level-3 pair one layer deeper in case 4.
                dblY = canvasHeight / 2 - (m_objDimensionesdeSeccion.h / 2 - espesorDelRecubrimiento - m_objDimensionesdeSeccion.DiametroDeEstribos - dblSeparacion4 - objAcomodoDeVarillas.RadioDeVarillasEnNivel3) * dblFactorDeEscalaVertical * objAcomodoDeVarillas.Lecho;
                dblRadio = objAcomodoDeVarillas.RadioDeVarillasEnNivel3 * dblFactorDeEscalaHorizontal;
                GraficaCirculo(dblX, dblY, dblRadio, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Seccion);
                GraficaCirculo(dblXUltimaVarilla, dblY, dblRadio, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Seccion);
            }
        }

        /// <summary>
        /// Draws one pair of circles at the inside corners of the stirrup, b/2 − cover − stirrup −
        /// r1 from the centre horizontally.
        /// </summary>
        private void DibujaVarillasDeAceroCorrido(clsAcomodoDeVarillas objAcomodoDeVarillas, double canvasHeight, double canvasWidth, double espesorDelRecubrimiento)
        {
            double dblFactorDeEscalaVertical = 0;
            double dblFactorDeEscalaHorizontal = 0;
            double dblX = 0;
            double dblY = 0;
            double dblRadio = 0;
            double dblXUltimaVarilla = 0;

            dblFactorDeEscalaVertical = canvasHeight * 0.8 / m_objDimensionesdeSeccion.h;
            dblFactorDeEscalaHorizontal = canvasWidth * 0.8 / m_objDimensionesdeSeccion.h * canvasHeight / canvasWidth;
            dblX = canvasWidth / 2 - (m_objDimensionesdeSeccion.b / 2 - espesorDeRecubrimientoDelAceroLechoSuperior - m_objDimensionesdeSeccion.DiametroDeEstribos - objAcomodoDeVarillas.RadioDeVarillasEnNivel1) * dblFactorDeEscalaHorizontal;
            dblXUltimaVarilla = canvasWidth / 2 + (m_objDimensionesdeSeccion.b / 2 - espesorDeRecubrimientoDelAceroLechoSuperior - m_objDimensionesdeSeccion.DiametroDeEstribos - objAcomodoDeVarillas.RadioDeVarillasEnNivel1) * dblFactorDeEscalaHorizontal;
            // The vertical offset uses the face's own cover, and Lecho sets whether the pair goes
            // toward smaller or larger y.
            dblY = canvasHeight / 2 - (m_objDimensionesdeSeccion.h / 2 - espesorDelRecubrimiento - m_objDimensionesdeSeccion.DiametroDeEstribos - objAcomodoDeVarillas.RadioDeVarillasEnNivel1) * dblFactorDeEscalaVertical * objAcomodoDeVarillas.Lecho;
            dblRadio = objAcomodoDeVarillas.RadioDeVarillasEnNivel1 * dblFactorDeEscalaHorizontal;
            GraficaCirculo(dblX, dblY, dblRadio, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Seccion);
            GraficaCirculo(dblXUltimaVarilla, dblY, dblRadio, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Seccion);
        }
    }
}
