using System;
using System.Collections.Generic;

namespace VigasDeConcreto.Biblioteca
{
	/// <summary>
	/// Holds one continuous beam: spans, supports, section, materials, load conditions and
	/// combinations. It keeps change and analysis flags so the analysis, diagrams and design are
	/// recomputed only after edits. Drawing goes through host delegates.
	/// </summary>
	public class clsTrabe
	{
		private clsColClaros m_objColClaros = new clsColClaros();
		/// <summary>
		/// Supports are indexed from the left. Span i lies between supports i and i + 1.
		/// </summary>
		private clsColApoyos m_objColApoyos = new clsColApoyos();
		private clsAnalisis m_objAnalisis = new clsAnalisis();
		private clsColCondicionesDeCarga m_objColCondicionesDeCarga = new clsColCondicionesDeCarga();
		private clsColCombinacionesDeCarga m_objColCombinacionesDeCarga = new clsColCombinacionesDeCarga();
		private clsDimSeccDeLaTrabe m_objDimSeccionDeLaTrabe = new clsDimSeccDeLaTrabe();
		private clsPropiedadesDeMateriales m_objPropiedadesDeMateriales = new clsPropiedadesDeMateriales();
		private clsArmado m_objArmado = new clsArmado();
		
//Longitud total de la trabe
		private double m_dblLongitudDeLaTrabe;
		
//Datos para dibujo del diagrama de carga
		private double m_dblCargaMinima;
		private double m_dblCargaMaxima;
		private double m_dblCortanteMinimo;
		private double m_dblCortanteMaximo;
		private double m_dblMomentoMinimo;
		private double m_dblMomentoMaximo;
		private double m_dblDeflexionMinima;
		private double m_dblDeflexionMaxima;
		private double m_dblTorsionMinima;
		private double m_dblTorsionMaxima;
		
		//Número de condiciones de carga
		private int m_iNumeroDeCondicionesDeCarga;
		
		//Para saber si se han realizado cambios en los datos de la trabe
		private bool m_bHuboCambios;
		
		//Para saber si hay que realizar el análisis
		private bool m_bRealizaAnalisis;
		
		//Nombre de la trabe
		private string m_strNombre;
		
		//Nombre del archivo de la trabe
		private string m_strNombreDeArchivo;
		
		//Nombre del archivo de la trabe
		private string m_strNombreDeArchivoSeguro;
		
		//Nombre del calculista de la trabe
		private string m_strCalculo;
		
		//Nombre del revisor de la trabe
		private string m_strReviso;
		
		//Compañía a la que pertenecen los calculos de la trabe
		private string m_strCompañia;
		
		//Nombre del proyecto
		private string m_strProyecto;
		
		//Descripción de la trabe
		private string m_strDescripcion;
		
		//Se asignó peso propio
		private bool m_bSeAsignoPesoPropio;
		
		//Delegados para graficar
		public GraficaLineaDelegate graficaLinea;
		public GraficaArcoDelegate graficaArco;
		public GraficaCirculoDelegate graficaCirculo;
		public GraficaRectanguloDelegate graficaRectangulo;
		public ImprimeCadenaDeCaracteresDelegate imprimeCadenaDeCaracteres;
		
		
		//Atributos públicos
		//Colección de claros
		public List<clsClaro> Claros
		{
			get {return m_objColClaros.Claros;}
		}
		//Colección de apoyos
		public List<clsApoyo> Apoyos
		{
			get {return m_objColApoyos.Apoyos;}
		}
		//Nombre del calculista de la trabe
		public string Calculo
		{
			get {return m_strCalculo;}
			set
			{
				m_strCalculo = value;
				m_bHuboCambios = true;
			}
		}
		//Nombre del revisor de la trabe
		public string Reviso
		{
			get {return m_strReviso;}
			set
			{
				m_strReviso = value;
				m_bHuboCambios = true;
			}
		}
		//Compañía a la que pertenecen los cálculos de la trabe
		public string Compañia
		{
			get {return m_strCompañia;}
			set
			{
				m_strCompañia = value;
				m_bHuboCambios = true;
			}
		}
		//Nombre del proyecto
		public string Proyecto
		{
			get {return m_strProyecto;}
			set
			{
				m_strProyecto = value;
				m_bHuboCambios = true;
			}
		}
		//Descripción de la trabe
		public string Descripcion
		{
			get {return m_strDescripcion;}
			set
			{
				m_strDescripcion = value;
				m_bHuboCambios = true;
			}
		}
		//Obtiene el nombre de la trabe
		public string Nombre
		{
			get {return m_strNombre;}
		}
		//Obtiene el nombre del archivo de la trabe
		public string NombreDeArchivo
		{
			get {return m_strNombreDeArchivo;}
			set {m_strNombreDeArchivo = value;}
		}
		//Obtiene el nombre del archivo de la trabe
		public string NombreDeArchivoSeguro
		{
			get {return m_strNombreDeArchivoSeguro;}
			set
			{
				m_strNombreDeArchivoSeguro = value;
				// The beam name is the file name up to its first dot. "viga.1.beam" gives "viga"; a
				// name without a dot is used whole.
				int iPunto = value.IndexOf('.');
				m_strNombre = iPunto >= 0 ? value.Substring(0, iPunto) : value;
			}
		}
		
		/// <summary>
		/// Callers can clear this after an analysis so the next request skips the work until data
		/// changes again.
		/// </summary>
		public bool RealizaAnalisis
		{
			get {return m_bRealizaAnalisis;}
			set {m_bRealizaAnalisis = value;}
		}
		
		//Ve si hubo cambios y si hay claros
		public bool HuboCambios
		{
			get
			{
				// Reports changes only when at least one span exists. An empty beam never asks for
				// analysis or design, even after edits.
				if (m_objColClaros.NumeroDeClaros != 0 && m_bHuboCambios)
					return true;
				else
					return false;
			}
			set
			{m_bHuboCambios = value;
				m_bRealizaAnalisis = value;}
		}
		
		//Para ver si se puede realizar el armado
		public bool SePuedeCalcularArmado
		{
			get
			{
				if (m_objDimSeccionDeLaTrabe.EstanLosDatosNecesariosParaDisenarAsignados)
					return true;
				else
					return false;
			}
		}
		
		//Obtiene la combinación de carga en el índice especificado
		public clsCombinacionDeCarga ObtieneCombinacionDeCarga(int iIndice)
		{
			return m_objColCombinacionesDeCarga.ObtieneCombinacionDeCarga(iIndice);
		}
		
		//Número de claros
		public int NumeroDeClaros
		{get {return m_objColClaros.NumeroDeClaros;}}
		//Número de apoyos
		public int NumeroDeApoyos
		{get {return m_objColApoyos.NumeroDeApoyos;}}
		//Obtiene la longitud en el índice especificado
		public double ObtieneLongitudDeClaro(int iIndice)
		{return m_objColClaros.ObtieneClaro(iIndice).Longitud;}
		//Obtiene el momento de inercia en el índice especificado
		public double ObtieneMomentoDeInercia(int iIndice)
		{return m_objColClaros.ObtieneClaro(iIndice).MomentoDeInercia;}
		//Obtiene el tipo de apoyo en el índice especificado
		public clsApoyo.TipoDeApoyo ObtieneTipoDeApoyo(int iIndice)
		{return m_objColApoyos.ObtieneApoyo(iIndice).Tipo;}
		//Obtiene el ancho de apoyo en el índice especificado
		public double ObtieneAnchoApoyo(int iIndice)
		{return m_objColApoyos.ObtieneApoyo(iIndice).Ancho;}
		//Obtiene el hundimiento del apoyo en el índice especificado
		public double ObtieneHundimientoApoyo(int iIndice)
		{return m_objColApoyos.ObtieneApoyo(iIndice).Hundimiento;}
		//Número de combinaciones de carga
		public int NumeroDeCombinacionesDeCarga
		{
			get {return m_objColCombinacionesDeCarga.NumeroDeCombinacionesDeCarga;}
		}
		//Obtiene el claro en el índice especificado
		public clsClaro ObtieneClaro(int iClaro)
		{
			return m_objColClaros.ObtieneClaro(iClaro);
		}
		//Obtiene el apoyo en el íncice especificado
		public clsApoyo ObtieneApoyo(int iApoyo)
		{
			return m_objColApoyos.ObtieneApoyo(iApoyo);
		}
		//Wc
		public double WcKgM3
		{
			// Wc is stored in internal units and shown here divided by the unit-weight conversion
			// factor. The setter multiplies back, so a get after a set returns the same value.
			get {return m_objPropiedadesDeMateriales.Wc / clsFactoresDeConversion.PesoVolumetricoDelConcreto;}
			set
			{
				m_objPropiedadesDeMateriales.Wc = value * clsFactoresDeConversion.PesoVolumetricoDelConcreto;
				m_bHuboCambios = true;
				m_bRealizaAnalisis = true;
				// Changing Wc has to update the stored self-weight load, otherwise it keeps the
				// old weight.
				ModificaWEnPesoPropio();
			}
		}
		
		//Obtiene la longitud del claro indicado
		public double LongitudDeClaro(int iClaro)
		{
			return m_objColClaros.LongitudDeClaro(iClaro);
		}
		
		//SeccionT
		public bool SeccionT
		{
			get {return m_objDimSeccionDeLaTrabe.SeccionT;}
			set
			{
				if (m_objDimSeccionDeLaTrabe.SeccionT != value)
				{
					m_objDimSeccionDeLaTrabe.SeccionT = value;
					m_bHuboCambios = true;
				}
			}
		}
		
		//Realizó análisis
		public bool RealizoAnalisis
		{
			get
			{
				// True when the analysis ran, or when none is pending, so callers can treat
				// "nothing to do" as done.
				if (m_objAnalisis.RealizoAnalisis || !m_bRealizaAnalisis)
					return true;
				else
					return false;
			}
		}
		//Condicion de diseño
		public clsCondicionDeDiseño CondicionDeDiseño(int iCondicion)
		{return m_objArmado.CondicionDeDiseño(iCondicion);}
		//Número de condiciones de diseño
		public int NumerodeCondicionesDeDiseño
		{
			get {return m_objArmado.NumerodeCondicionesDeDiseño;}
		}
		//Av
		public double Av
		{
			get {return m_objDimSeccionDeLaTrabe.Av;}
			set
			{
				if (m_objDimSeccionDeLaTrabe.Av != value)
				{
					{
						m_objDimSeccionDeLaTrabe.Av = value;
						m_bHuboCambios = true;
					}
					
				}
			}
		}
		//Calibre de estibos
		public string CalibreDeEstribos
		{
			get {return m_objDimSeccionDeLaTrabe.CalibreDeEstribos;}
			set
			{
				if (m_objDimSeccionDeLaTrabe.CalibreDeEstribos != value)
				{
					{
						m_objDimSeccionDeLaTrabe.CalibreDeEstribos = value;
						m_bHuboCambios = true;
					}
				}
			}
		}
		
		//Obtiene el tipo de sección
		public string TipoDeSeccion
		{
			get {return m_objDimSeccionDeLaTrabe.TipoDeSeccion;}
		}
		//ModulodeElasticidad
		public double ModulodeElasticidad
		{
			get {return m_objPropiedadesDeMateriales.ModulodeElasticidad;}
			set
			{
				m_objPropiedadesDeMateriales.ModulodeElasticidad = value;
				m_bHuboCambios = true;
				m_bRealizaAnalisis = true;
			}
		}
		public double ModuloDeElasticidadKgCm2
		{
			// The elastic modulus is stored in internal units; this property converts it to and
			// from kg/cm².
			get {return m_objPropiedadesDeMateriales.ModulodeElasticidad / clsFactoresDeConversion.ModulodeElasticidad;}
			set
			{m_objPropiedadesDeMateriales.ModulodeElasticidad = value * clsFactoresDeConversion.ModulodeElasticidad;
				m_bHuboCambios = true;
				m_bRealizaAnalisis = true;}
		}
		//fc
		public double fc
		{
			get{return m_objPropiedadesDeMateriales.fc;}
			set
			{
				m_objPropiedadesDeMateriales.fc = value;
				m_bHuboCambios = true;
				m_bRealizaAnalisis = true;
			}
		}
		//fy
		public double fy
		{
			get{return m_objPropiedadesDeMateriales.fy;}
			set
			{
				m_objPropiedadesDeMateriales.fy = value;
				m_bHuboCambios = true;
			}
		}
		//Máximo número de bastones aceptables en el lecho superior
		public int MaximoNumeroDeBastonesEnLechoSuperior
		{
			get {return m_objArmado.MaximoNumeroDeBastonesEnLechoSuperior;}
			set
			{
				if (m_objArmado.MaximoNumeroDeBastonesEnLechoSuperior != value)
				{
					m_objArmado.MaximoNumeroDeBastonesEnLechoSuperior = value;
					m_bHuboCambios = true;
				}
			}
		}
		//Máximo número de bastones aceptables en el lecho inferior
		public int MaximoNumeroDeBastonesEnLechoInferior
		{
			get {return m_objArmado.MaximoNumeroDeBastonesEnLechoInferior;}
			set
			{
				if (m_objArmado.MaximoNumeroDeBastonesEnLechoInferior != value)
				{
					m_objArmado.MaximoNumeroDeBastonesEnLechoInferior = value;
					m_bHuboCambios = true;
				}
			}
		}
		//Determina si se ha realizado el cálculo del armado
		public bool CalculoRealizado
		{
			get{ return m_objArmado.CalculoRealizado; }
		}
		//ColSeccionesDeAceroLongitudinalLechoSuperior
		public List<clsSeccionDeAceroLongitudinal> ColSeccionesDeAceroLongitudinalLechoSuperior
		{
			get {return m_objArmado.ColSeccionesDeAceroLongitudinalLechoSuperior;}
		}
		//ColSeccionesDeAceroLongitudinalLechoInferior
		public List<clsSeccionDeAceroLongitudinal> ColSeccionesDeAceroLongitudinalLechoInferior
		{
			get {return m_objArmado.ColSeccionesDeAceroLongitudinalLechoInferior;}
		}
		//ColSeccionesDeAceroTransversal
		public List<clsSeccionDeAceroTransversal> ColSeccionesDeAceroTransversal
		{
			get {return m_objArmado.ColSeccionesDeAceroTransversal;}
		}
		//NumeroDeVarillasCanceladas
		public int NumeroDeVarillasCanceladas
		{
			get{ return m_objArmado.NumeroDeVarillasCanceladas; }
		}
		//Para saber si no pudo diseñar con las condiciones actuales
		public bool NoPudoDiseñar
		{
			get{ return m_objArmado.NoPudoDiseñar; }
		}
		//Para saber si existe armado
		public bool TieneArmado
		{
			get {return m_objArmado.CalculoRealizado;}
		}
		
		//Regresa el valor de carga en cada una de las condiciones de carga
		private double CalculaCargaDeCondicionDeCarga(clsCondicionDeCarga objCondicionDeCarga, double dblDistanciaX)
		{
			double dblCarga = 0;
			if (objCondicionDeCarga != null)
			{
				foreach (clsCarga objCarga in objCondicionDeCarga.Cargas)
					dblCarga += objCarga.Carga(dblDistanciaX);
			}
			return dblCarga;
		}
		
		//Obtiene el valor de la carga concentrada
		private double ObtieneCargaConcentrada(clsCondicionDeCarga objCondicionDeCarga, double dblDistanciaX)
		{
			double dblCargaConcentrada = 0;
			if (objCondicionDeCarga != null)
			{
				foreach (clsCarga objCarga in objCondicionDeCarga.Cargas)
				{
					// A concentrated load is picked up only when the section X is exactly equal to
					// the load position X1. A section that is only close to X1 will not show it.
					if (objCarga is clsCargaConcentrada && dblDistanciaX == ((clsCargaConcentrada)objCarga).X1)
						dblCargaConcentrada += ((clsCargaConcentrada)objCarga).P;
				}
			}
			return dblCargaConcentrada;
		}
		
		
		//Obtiene el valor del momento concentrado
		private double ObtieneMomentoConcentrado(clsCondicionDeCarga objCondicionDeCarga, double dblDistanciaX)
		{
			double dblMomentoConcentrado = 0;
			double dblMomento = 0;
			
			if (objCondicionDeCarga != null)
			{
				foreach (clsCarga objCarga in objCondicionDeCarga.Cargas)
				{
					if (objCarga is clsMomentoConcentrado)
					{
						dblMomento = objCarga.Momento(dblDistanciaX);
						if (dblMomento != 0)
							dblMomentoConcentrado += dblMomento / 2;
					}
				}
			}
			return dblMomentoConcentrado;
		}
		
		//Regresa el valor de carga en cada una de las combinaciones de carga
		private double CalculaCargaDeCombinacionDeCarga(clsSeccion objSeccion, clsFactorDeCarga objFactorDeCarga)
		{
			// A combination load at a section is the stored load of the referenced condition times
			// its factor: for example 1.4 × 500 = 700.
			return objSeccion.ObtieneCarga(objFactorDeCarga.CondicionDeCarga) * objFactorDeCarga.Factor;
		}
		
		//Obtiene la máxima y la mínima carga
		private void ObtieneCargasMaximaYMinima()
		{
			// Both extremes start at zero, so the load scale always includes the zero baseline
			// even when all loads share one sign.
			m_dblCargaMaxima = 0;
			m_dblCargaMinima = 0;
			BuscaCargasMaximasEnCondicionesDeCarga();
			BuscaCargasMaximasEnCombinacionesDeCarga();
		}
		
		//Busca las cargas máximas en las condiciones de carga de todos los claros
		private void BuscaCargasMaximasEnCondicionesDeCarga()
		{
			clsCondicionDeCarga objCondicionDeCarga = null;
			int iCont1 = 0;
			double dblCarga = 0;
			clsClaro objClaro = null;
			int iCont2 = 0;
			double dblMomento = 0;
			double dblCargaConcentradaTemporal = 0;
			
			int iCont3 = 0;
			iCont1 = 0;
			for (; iCont1 <= m_iNumeroDeCondicionesDeCarga - 1; iCont1++)
			{
				iCont2 = 0;
				for (; iCont2 <= m_objColClaros.NumeroDeClaros - 1; iCont2++)
				{
					objClaro = m_objColClaros.ObtieneClaro(iCont2);
					
					iCont3 = 0;
					for (; iCont3 <= objClaro.NumeroDeSecciones - 1; iCont3++)
					{
						clsSeccion objSeccion = objClaro.ObtieneSeccion(iCont3);
						dblCarga = 0;
						dblMomento = 0;
						double dblDistanciaX = objSeccion.DistanciaX;
						
						//Calcula la suma parcial de cada condición de carga en la distancia X
						objCondicionDeCarga = m_objColCondicionesDeCarga.ObtieneCondicionDeCarga(iCont1);
						// A section's load is the beam-wide condition's load plus the span's own
						// load for the same condition index.
						dblCarga += CalculaCargaDeCondicionDeCarga(objCondicionDeCarga, dblDistanciaX);
						
						objCondicionDeCarga = objClaro.ObtieneCondicionDeCarga(iCont1);
						dblCarga += CalculaCargaDeCondicionDeCarga(objCondicionDeCarga, dblDistanciaX);
						
						// Concentrated loads and moments are read only from the span's condition.
						// The beam-wide conditions hold only uniform loads.
						dblCargaConcentradaTemporal = ObtieneCargaConcentrada(objCondicionDeCarga, dblDistanciaX);
						
						dblMomento = ObtieneMomentoConcentrado(objCondicionDeCarga, dblDistanciaX);
						
						//Comprueba si la carga actual es mayor a la carga máxima
						if (dblCargaConcentradaTemporal > m_dblCargaMaxima)
							m_dblCargaMaxima = dblCargaConcentradaTemporal;
						
						//Comprueba si la carga actual es menor a la carga mínima
						if (dblCargaConcentradaTemporal < m_dblCargaMinima)
							m_dblCargaMinima = dblCargaConcentradaTemporal;
						
						//Comprueba si el momento actual es mayor a la carga máxima
						if (Math.Abs(dblMomento) > m_dblCargaMaxima)
							m_dblCargaMaxima = Math.Abs(dblMomento);
						
						//Comprueba si el momento actual es menor a la carga mínima
						if (- Math.Abs(dblMomento) < m_dblCargaMinima)
							m_dblCargaMinima = - Math.Abs(dblMomento);
						
						//Comprueba si la carga actual es mayor a la carga máxima
						if (dblCarga > m_dblCargaMaxima)
							m_dblCargaMaxima = dblCarga;
						
						//Comprueba si la carga actual es menor a la carga mínima
						if (dblCarga < m_dblCargaMinima)
							m_dblCargaMinima = dblCarga;
						
						//Asigna la carga en cada una de las secciones
						objSeccion.AsignaCarga(dblCarga, iCont1);
					}
				}
			}
		}
		
		//Busca las cargas máximas en las combinaciones de carga de todos los claros
		private void BuscaCargasMaximasEnCombinacionesDeCarga()
		{
			int iCont1 = 0;
			int iCont2 = 0;
			int iCont3 = 0;
			double dblDistanciaX = 0;
			int iCont4 = 0;
			clsCondicionDeCarga objCondicionDeCarga = null;
			clsCombinacionDeCarga objCombinacionDeCarga = null;
			clsFactorDeCarga objFactorDeCarga = null;
			double dblCarga = 0;
			clsClaro objClaro = null;
			clsSeccion objSeccion = null;
			double dblMomento = 0;
			double dblCargaConcentrada = 0;
			
			//Calcula la suma parcial de cada factor de carga
			iCont1 = 0;
			for (; iCont1 <= m_objColCombinacionesDeCarga.NumeroDeCombinacionesDeCarga - 1; iCont1++)
			{
				//Obtiene el objeto combinación de carga actual
				objCombinacionDeCarga = m_objColCombinacionesDeCarga.ObtieneCombinacionDeCarga(iCont1);
				
				iCont2 = 0;
				//Lee cada claro
				for (iCont2 = 0; iCont2 <= m_objColClaros.NumeroDeClaros - 1; iCont2++)
				{
					//Obtiene el objeto claro actual
					objClaro = m_objColClaros.ObtieneClaro(iCont2);
					dblDistanciaX = 0;
					
					iCont3 = 0;
					//Lee cada una de las secciones del claro actual
					for (iCont3 = 0; iCont3 <= objClaro.NumeroDeSecciones - 1; iCont3++)
					{
						//Obtiene el objeto sección actual
						objSeccion = objClaro.ObtieneSeccion(iCont3);
						dblCarga = 0;
						dblMomento = 0;
						dblCargaConcentrada = 0;
						dblDistanciaX = objSeccion.DistanciaX;
						
						iCont4 = 0;
						//Lee cada uno de los factores de carga en la combinación de carga actual
						for (iCont4 = 0; iCont4 <= objCombinacionDeCarga.NumeroDeFactoresDeCarga - 1; iCont4++)
						{
							//Obtiene la siguiente carga en la combinación
							objFactorDeCarga = objCombinacionDeCarga.ObtieneFactorDeCarga(iCont4);
							// The load comes from the values stored per condition by
							// BuscaCargasMaximasEnCondicionesDeCarga, so that pass must run first;
							// ObtieneCargasMaximaYMinima keeps this order.
							dblCarga += CalculaCargaDeCombinacionDeCarga(objSeccion, objFactorDeCarga);
							objCondicionDeCarga = objClaro.ObtieneCondicionDeCarga(objFactorDeCarga.CondicionDeCarga);
							dblMomento += ObtieneMomentoConcentrado(objCondicionDeCarga, dblDistanciaX) * objFactorDeCarga.Factor;
							dblCargaConcentrada += ObtieneCargaConcentrada(objCondicionDeCarga, dblDistanciaX) * objFactorDeCarga.Factor;
						}
						
						if (dblCargaConcentrada > m_dblCargaMaxima)
							m_dblCargaMaxima = dblCargaConcentrada;
						
						//Comprueba si la carga actual es menor a la carga mínima
						if (dblCargaConcentrada < m_dblCargaMinima)
							m_dblCargaMinima = dblCargaConcentrada;
						
						//Comprueba si el momento actual es mayor a la carga máxima
						if (Math.Abs(dblMomento) > m_dblCargaMaxima)
							m_dblCargaMaxima = Math.Abs(dblMomento);
						
						//Comprueba si el momento actual es menor a la carga mínima
						if (- Math.Abs(dblMomento) < m_dblCargaMinima)
							m_dblCargaMinima = - Math.Abs(dblMomento);
						
						//Comprueba si la carga actual es mayor a la carga máxima
						if (dblCarga > m_dblCargaMaxima)
							m_dblCargaMaxima = dblCarga;
						
						//Comprueba si la carga actual es menor a la carga mínima
						if (dblCarga < m_dblCargaMinima)
							m_dblCargaMinima = dblCarga;
						
						//Asigna la carga en cada una de las secciones
						objSeccion.AsignaCarga(dblCarga, m_iNumeroDeCondicionesDeCarga + iCont1);
					}
				}
			}
		}
		
		//Agrega una condicion de carga a la trabe
		public void AgregarCondicionDeCarga()
		{
			m_iNumeroDeCondicionesDeCarga = m_iNumeroDeCondicionesDeCarga + 1;
			m_bHuboCambios = true;
			m_bRealizaAnalisis = true;
		}
		//Número de condiciones de carga
		public int NumeroDeCondicionesDeCarga
		{ get{ return m_iNumeroDeCondicionesDeCarga; } }
		
		//Obtiene la condición de carga en el índice especificado
		public clsCondicionDeCarga ObtieneCondicionDeCarga(int iCondicionDeCarga)
		{ return m_objColCondicionesDeCarga.ObtieneCondicionDeCarga(iCondicionDeCarga); }
		
		//Elimina la condición de carga en el numero especificado de la trabe
		public void EliminarCondicionDeCarga(int iCondicionDeCarga)
		{
			// Both branches remove the condition and rebuild the design points. Only with
			// combinations present are the combinations that used it deleted.
			if (m_objColCombinacionesDeCarga.NumeroDeCombinacionesDeCarga > 0)
			{
				RemoverCondicionDeCarga(iCondicionDeCarga);
				EliminarCombinacionesDeCargaEliminada(iCondicionDeCarga);
				m_bHuboCambios = true;
				m_bRealizaAnalisis = true;
				GenerarDistanciasDeDiseñoAPaños();
			}
			else
			{
				RemoverCondicionDeCarga(iCondicionDeCarga);
				m_bHuboCambios = true;
				m_bRealizaAnalisis = true;
				GenerarDistanciasDeDiseñoAPaños();
			}
		}
		
		private void RemoverCondicionDeCarga(int iCondicionDeCarga)
		{
			clsCondicionDeCarga objCondicionDeCarga = m_objColCondicionesDeCarga.ObtieneCondicionDeCarga(iCondicionDeCarga);
			if (objCondicionDeCarga != null)
			{
				foreach (clsCarga objCarga in objCondicionDeCarga.Cargas)
				{
					// If the removed condition held the self-weight load, the flag is cleared so
					// self-weight can be added again.
					if (objCarga is clsCargaPesoPropio)
						m_bSeAsignoPesoPropio = false;
				}
			}
			
			m_objColCondicionesDeCarga.EliminarCondicionDeCarga(iCondicionDeCarga);
			// The condition is removed from the beam-wide collection and from every span, so the
			// indices stay aligned across both.
			m_objColClaros.EliminarCondicionDeCarga(iCondicionDeCarga);
			
			// The count follows the removal; it is the bound used by every analysis and drawing
			// loop.
			m_iNumeroDeCondicionesDeCarga = m_iNumeroDeCondicionesDeCarga - 1;
		}
		
		private void EliminarCombinacionesDeCargaEliminada(int iCondicionDeCarga)
		{
			int iCont1 = 0;
			int iCont2 = 0;
			clsCombinacionDeCarga objCombinacionDeCarga = null;
			
			iCont1 = 0;
			for (; iCont1 < m_objColCombinacionesDeCarga.NumeroDeCombinacionesDeCarga; iCont1++)
			{
				objCombinacionDeCarga = m_objColCombinacionesDeCarga.ObtieneCombinacionDeCarga(iCont1);
				
				for (iCont2 = 0; iCont2 < objCombinacionDeCarga.NumeroDeFactoresDeCarga; iCont2++)
				{
					// Any combination that uses the removed condition is deleted whole. The inner
					// loop stops because that combination no longer exists.
					if (objCombinacionDeCarga.ObtieneFactorDeCarga(iCont2).CondicionDeCarga == iCondicionDeCarga)
					{
						m_objColCombinacionesDeCarga.EliminarCombinacionCarga(iCont1);
						// The next combination has moved into this slot, so it is looked at next.
						iCont1--;
						break;
					}
				}
			}
			
			// The conditions after the removed one move down by one, and the factors of the
			// remaining combinations follow them.
			for (iCont1 = 0; iCont1 < m_objColCombinacionesDeCarga.NumeroDeCombinacionesDeCarga; iCont1++)
			{
				foreach (clsFactorDeCarga objFactorDeCarga in m_objColCombinacionesDeCarga.ObtieneCombinacionDeCarga(iCont1).FactoresDeCarga)
				{
					if (objFactorDeCarga.CondicionDeCarga > iCondicionDeCarga)
						objFactorDeCarga.CondicionDeCarga--;
				}
			}
		}
		
		//Agrega un nuevo claro a la trabe
		public bool AgregarClaro(double dblLongitud, double dblMomentoDeInercia)
		{
			clsClaro objClaro = new clsClaro();
			objClaro.huboCambios = new clsClaro.HuboCambiosDelegate(HuboModificaciones);
			
			//Verificar si elementos son vacios o iguales 0
			if (dblLongitud <= 0)
				return false;
			if (dblMomentoDeInercia <= 0)
				return false;
			
			//Actualizar datos del objeto clsClaro
			objClaro.Longitud = dblLongitud;
			// The inertia is kept in internal units, converted by the moment-of-inertia factor on
			// entry.
			objClaro.MomentoDeInercia = dblMomentoDeInercia * clsFactoresDeConversion.MomentoDeInercia;
			m_objColClaros.AgregarClaro(objClaro);
			
			//Acumula las longitudes
			m_dblLongitudDeLaTrabe = m_dblLongitudDeLaTrabe + dblLongitud;
			
			//Agrega apoyos
			AgregarApoyoSimple();
			
			if (m_objColClaros.NumeroDeClaros == 1)
			{ AgregarApoyoSimple(); }
			
			// Sections are regenerated for every span, not only the new one, because the spacing
			// depends on the total length.
			GenerarSeccionesDeLaTrabeYDistanciasDeDiseñoAPaños();
			//Indica que hubo cambios
			m_bHuboCambios = true;
			m_bRealizaAnalisis = true;
			return true;
		}
		
		//Genera las secciones de la trabe
		private void GenerarSeccionesDeLaTrabeYDistanciasDeDiseñoAPaños()
		{
			GenerarSeccionesDeLaTrabe();
			GenerarDistanciasDeDiseñoAPaños();
		}
		
		//Genera las secciones de la trabe
		private void GenerarSeccionesDeLaTrabe()
		{
			int iCont = 0;
			double dblSeparacionEntreSecciones = 0;
			
			// One spacing is computed for the whole beam, so every span is divided at the same
			// step.
			dblSeparacionEntreSecciones = SeparacionEntreSecciones();
			//Generar las secciones de todos los claros
			for (iCont = 0; iCont <= m_objColClaros.NumeroDeClaros - 1; iCont++)
			{
				m_objColClaros.ObtieneClaro(iCont).GenerarSeccionesDelClaro(dblSeparacionEntreSecciones);
			}
		}
		
		//Genera las distancias a paños si hay 2 apoyos
		private void GenerarDistanciasDeDiseñoAPaños()
		{
			int iCont = 0;
			clsApoyo objApoyoIzquierdo = null;
			clsApoyo objApoyoDerecho = null;
			
			for (iCont = 0; iCont <= m_objColClaros.NumeroDeClaros - 1; iCont++)
			{
				clsClaro objClaro = m_objColClaros.ObtieneClaro(iCont);
				objApoyoIzquierdo = m_objColApoyos.ObtieneApoyo(iCont);
				objApoyoDerecho = m_objColApoyos.ObtieneApoyo(iCont + 1);
				// Design points at the support faces need the span's left and right supports and
				// the depth d. They are recomputed whenever supports, d or spans change.
				objClaro.ObtienePuntosDeDiseñoAPaños(objApoyoIzquierdo, objApoyoDerecho, m_objDimSeccionDeLaTrabe.d);
			}
		}
		
		//Agrega apoyos a los extremos de la trabe
		private void AgregarApoyoSimple()
		{
			clsApoyo objApoyo = new clsApoyo();
			objApoyo.Tipo = clsApoyo.TipoDeApoyo.Simple;
			objApoyo.Ancho = 0;
			objApoyo.Hundimiento = 0;
			objApoyo.huboCambios = new clsApoyo.HuboCambiosDelegate(HuboModificaciones);

			m_objColApoyos.AgregarApoyo(objApoyo);
		}
		
		private void HuboModificaciones()
		{
			HuboCambios = true;
		}
		
		//Modifica la longitud del claro
		public bool ModificarLongitudDeClaro(int iIndice, double dblLongitud)
		{
			clsClaro objClaro = null;
			
			objClaro = m_objColClaros.ObtieneClaro(iIndice);
			// Returns false without changes when the length is the same or when the span already
			// has loads. Loads are placed by distance within the span.
			if (objClaro.Longitud == dblLongitud)
				return false;
			
			if (objClaro.TieneCargas)
				return false;
			
			// The old length is subtracted before the new one is added, so the total stays the sum
			// of the spans.
			m_dblLongitudDeLaTrabe = m_dblLongitudDeLaTrabe - objClaro.Longitud;
			objClaro.Longitud = dblLongitud;
			m_dblLongitudDeLaTrabe = m_dblLongitudDeLaTrabe + dblLongitud;
			
			m_bHuboCambios = true;
			m_bRealizaAnalisis = true;
			GenerarDistanciasDeDiseñoAPaños();
			return true;
		}
		
		//Remueve un claro. Si existen varios claros remueve todas las variables de ese índice, sino
		//remueve todas las variables
		public void RemoverClaro(int iClaro)
		{m_objColClaros.ObtieneClaro(iClaro);
			RemueveClaroYSusApoyos(iClaro);
		}
		
		//Remueve el claro indicado con sus apoyos respectivos
		private void RemueveClaroYSusApoyos(int iIndice)
		{
			clsClaro objClaro = null;
			
			objClaro = m_objColClaros.ObtieneClaro(iIndice);
			// The span and the support with the same index are removed together, keeping the n + 1
			// supports for n spans.
			m_objColClaros.EliminarClaro(iIndice);
			m_objColApoyos.EliminarApoyo(iIndice);
			
			m_dblLongitudDeLaTrabe = m_dblLongitudDeLaTrabe - objClaro.Longitud;
			
			// When the last span goes, the remaining support goes too, leaving zero spans and zero
			// supports. The beam-wide conditions are emptied as well, self-weight with them.
			if (m_objColClaros.NumeroDeClaros == 0)
			{
				m_objColApoyos.EliminarApoyo(0);
				m_objColCondicionesDeCarga = new clsColCondicionesDeCarga();
				m_bSeAsignoPesoPropio = false;
			}
			
			GenerarDistanciasDeDiseñoAPaños();
			m_bHuboCambios = true;
			m_bRealizaAnalisis = true;
		}
		
		//Modifica el momento de inercia del claro
		public void ModificarMomentoDeInerciaDeClaro(int iIndice, double dblMomentoDeInercia)
		{
			m_objColClaros.ObtieneClaro(iIndice).MomentoDeInercia = dblMomentoDeInercia;
			m_bHuboCambios = true;
		}
		
		//Momento de inercia por defecto
		public double MomentoDeInerciaPorDefecto
		{get {
				// The default inertia is half the gross rectangle's b·h³/12. With b = 30 and h =
				// 60 that is 30·216000/12 = 540000, halved to 270000. It falls back to 1 when
				// either dimension is zero, so it is never zero.
				if (b != 0 && h != 0)
					return 0.5 * b * Math.Pow(h, 3) / 12;
				else
					return 1;
			}
		}
		
		//Modifica el tipo de apoyo
		public void ModificarTipoApoyo(int iIndice, clsApoyo.TipoDeApoyo iTipo)
		{
			m_objColApoyos.ObtieneApoyo(iIndice).Tipo = iTipo;
			GenerarDistanciasDeDiseñoAPaños();
			m_bHuboCambios = true;
			m_bRealizaAnalisis = true;
		}
		
		//Remueve el apoyo
		public void RemoverApoyo(int iIndice)
		{
			m_objColApoyos.EliminarApoyo(iIndice);
		}
		
		//Modifica el ancho del apoyo
		public void ModificarAnchoApoyo(int iIndice, double dblAncho)
		{
			m_objColApoyos.ObtieneApoyo(iIndice).Ancho = dblAncho;
			m_bHuboCambios = true;
			GenerarDistanciasDeDiseñoAPaños();
		}
		
		//Modifica el hundimiento del apoyo
		public void ModificarHundimientoApoyo(int iIndice, double dblHundimiento)
		{
			m_objColApoyos.ObtieneApoyo(iIndice).Hundimiento = dblHundimiento;
			m_bHuboCambios = true;
			m_bRealizaAnalisis = true;
		}
		
		//Agrega una combinación de carga a la trabe
		public void AgregarCombinacionDeCarga(clsCombinacionDeCarga objCombinacionDeCarga)
		{
			m_bHuboCambios = true;
			m_bRealizaAnalisis = true;
			GenerarDistanciasDeDiseñoAPaños();
			m_objColCombinacionesDeCarga.AgregarCombinacionDeCarga(objCombinacionDeCarga);
		}
		
		//Elimina una combinación de carga de la trabe
		public void EliminarCombinacionDeCarga(int iIndice)
		{
			if (NumeroDeCombinacionesDeCarga > 0)
			{
				m_objColCombinacionesDeCarga.EliminarCombinacionCarga(iIndice);
				GenerarDistanciasDeDiseñoAPaños();
				m_bHuboCambios = true;
				m_bRealizaAnalisis = true;
			}
		}
		
		//Elimina una combinación de carga de la trabe
		public void EliminarCombinacionDeCarga(clsCombinacionDeCarga objCombinacionDeCarga)
		{
			if (NumeroDeCombinacionesDeCarga > 0)
			{
				m_objColCombinacionesDeCarga.EliminarCombinacionCarga(objCombinacionDeCarga);
				GenerarDistanciasDeDiseñoAPaños();
				m_bHuboCambios = true;
				m_bRealizaAnalisis = true;
			}
		}
		
		//Agrega la carga definida de peso propio
		public bool AgregarPesoPropio(int condicionDeCarga)
		{
			clsCargaPesoPropio objCarga = new clsCargaPesoPropio(condicionDeCarga);
			
			return AgregarCarga(objCarga);
		}
		
		//Agrega la carga definida concentrada
		public bool AgregaCargaConcentrada(int condicionDeCarga, int claro, double p1, double x1)
		{
			// Zero-magnitude loads are not stored; this method returns false for them.
			if (p1 == 0)
				return false;
			
			clsCargaConcentrada objCarga = new clsCargaConcentrada(condicionDeCarga, claro, p1, x1);

			return AgregarCarga(objCarga);
		}
		
		//Agrega la carga definida uniforme
		public void AgregaCargaUniforme(int condicionDeCarga, int claro, double w1, double x1, double x2)
		{
			// Zero-intensity loads are ignored without notice.
			if (w1 == 0)
				return;
			
			// A load on every span reaches to the beam's length, as AjustaLongitudesDeCargasUniformes
			// keeps it.
			if (claro < 0)
				x2 = m_dblLongitudDeLaTrabe;
			clsCargaUniforme objCarga = new clsCargaUniforme(condicionDeCarga, claro, w1, x1, x2);
			AgregarCarga(objCarga);
		}
		
		//Agrega el momento concentrado
		public void AgregaMomentoConcentrado(int condicionDeCarga, int claro, double m1, double x1)
		{
			if (m1 == 0)
				return;
			
			clsMomentoConcentrado objMomento = new clsMomentoConcentrado(condicionDeCarga, claro, m1, x1);
			AgregarCarga(objMomento);
		}

		//Agrega la carga definida lineal trapezoidal
		public void AgregaCargaLinealTrapezoidal(int condicionDeCarga, int claro, double w1, double w2)
		{
			// Only a load that is zero at both ends is ignored.
			if (w1 == 0 && w2 == 0)
				return;
			
			// The span length is passed so the load can cover the whole span. The span index must
			// be valid or ObtieneClaro fails.
			clsCargaLinealTrap objCarga = new clsCargaLinealTrap(condicionDeCarga, claro, w1, w2, ObtieneClaro(claro).Longitud);
			AgregarCarga(objCarga);
		}
		
		public void AgregaCargaLinealTriangular(int condicionDeCarga, int claro, double w1, double x1)
		{
			if (w1 == 0)
				return;
			
			clsCargaLinealTriang objCarga = new clsCargaLinealTriang(condicionDeCarga, claro, w1, x1, ObtieneClaro(claro).Longitud);
			AgregarCarga(objCarga);
		}
		
		public void AgregaCargaTrapezoidal(int condicionDeCarga, int claro, double w1, double w2, double x1, double x2)
		{
			if (w1 == 0 && w2 == 0)
				return;
			
			clsCargaTrapezoidal objCarga = new clsCargaTrapezoidal(condicionDeCarga, claro, w1, w2, x1, x2);
			AgregarCarga(objCarga);
		}
		
		public void AgregaCargaGeneral(int condicionDeCarga, int claro, double w1, double x1, double x2, double x3, double x4)
		{
			if (w1 == 0)
				return;
			
			clsCargaGeneral objCarga = new clsCargaGeneral(condicionDeCarga, claro, w1, x1, x2, x3, x4);
			AgregarCarga(objCarga);
		}
		
		
		//Agrega una carga a la trabe
		private bool AgregarCarga(clsCarga objCarga)
		{
			bool bAgrego = true;
			m_bHuboCambios = true;
			m_bRealizaAnalisis = true;
			if (objCarga is clsCargaPesoPropio)
			{
				// Only one self-weight load may exist at a time. A second request returns false
				// and adds nothing.
				if (!m_bSeAsignoPesoPropio)
				{
					((clsCargaPesoPropio)objCarga).W1 = (m_objDimSeccionDeLaTrabe.h * m_objDimSeccionDeLaTrabe.b + (m_objDimSeccionDeLaTrabe.bf - m_objDimSeccionDeLaTrabe.b) * m_objDimSeccionDeLaTrabe.tf) * m_objPropiedadesDeMateriales.Wc;
					bAgrego = m_objColCondicionesDeCarga.AgregarCarga(objCarga);
					// The flag is set even if the collection refused the load; the result is still
					// returned to the caller.
					m_bSeAsignoPesoPropio = true;
				}
				else
				{
					bAgrego = false;
				}
			}
			else if (objCarga is clsCargaUniforme && objCarga.Claro < 0)
			{
				bAgrego = m_objColCondicionesDeCarga.AgregarCarga(objCarga);
			}
			else
			{
				bAgrego = m_objColClaros.AgregarCarga(objCarga);
			}
			return bAgrego;
		}
		//Eliminar la carga
		public void EliminarCarga(clsCarga carga)
		{
			// Loads are routed by span index exactly as in AgregarCarga: a negative index means a
			// beam-wide load.
			if (carga.Claro < 0)
			{
				m_objColCondicionesDeCarga.EliminarCarga(carga);
				if (carga is clsCargaPesoPropio)
					m_bSeAsignoPesoPropio = false;
			}
			else
			{
				m_objColClaros.EliminarCarga(carga);
			}
			
			m_bHuboCambios = true;
			m_bRealizaAnalisis = true;
		}
		//Obtener la carga
		public clsCarga ObtieneCarga(int iCondicionDeCarga, int iClaro, int iCarga)
		{
			clsCarga objCarga = null;
			// A negative span index reads the beam-wide conditions, the same routing used when
			// loads are added.
			if (iClaro < 0)
			{
				objCarga = m_objColCondicionesDeCarga.ObtieneCarga(iCondicionDeCarga, iCarga);
				
			}
			else
			{
				objCarga = m_objColClaros.ObtieneCarga(iCondicionDeCarga, iClaro, iCarga);
			}
			
			return objCarga;
		}
		//Base
		public double b
		{get {return m_objDimSeccionDeLaTrabe.b;}
			set
			{
				// Values below 5 are ignored and the previous base is kept.
				if (value >= 5)
				{
					m_objDimSeccionDeLaTrabe.b = value;
					ModificaWEnPesoPropio();
					m_bHuboCambios = true;
					m_bRealizaAnalisis = true;
				}
			}
		}
		//Altura
		public double h
		{get {
				return m_objDimSeccionDeLaTrabe.h;
			}
			set
			{
				if (value >= 5)
				{
					m_objDimSeccionDeLaTrabe.h = value;
					ModificaWEnPesoPropio();
					m_bHuboCambios = true;
					m_bRealizaAnalisis = true;
				}
			}
		}
		//d
		public double d
		{
			get{ return m_objDimSeccionDeLaTrabe.d; }
			set
			{
				// d must be at least 5 and at least 2 below h. With h = 60 the accepted range is 5
				// to 58; anything else is ignored.
				if (value >=5 && m_objDimSeccionDeLaTrabe.h - value >= 2)
				{
					m_objDimSeccionDeLaTrabe.d = value;
					m_bHuboCambios = true;
					m_bRealizaAnalisis = true;
					// The design points at the support faces depend on d, so they are rebuilt with
					// it.
					GenerarDistanciasDeDiseñoAPaños();
				}
			}
		}
		//d' - Se usa en la función Mu
		public double dPrima
		{
			get{ return m_objDimSeccionDeLaTrabe.dPrima; }
			set
			{
				// Values below 2 are ignored.
				if (value >= 2)
				{
					m_objDimSeccionDeLaTrabe.dPrima = value;
					m_bHuboCambios = true;
				}
			}
		}
		//Patín
		public double bf
		{
			get{ return m_objDimSeccionDeLaTrabe.bf; }
			set
			{
				{
					m_objDimSeccionDeLaTrabe.bf = value;
					// The self-weight is recomputed only when the section kept the value it was
					// given.
					if (m_objDimSeccionDeLaTrabe.bf == value)
						ModificaWEnPesoPropio();
					m_bHuboCambios = true;
					m_bRealizaAnalisis = true;
				}
			}
		}
		//tf
		public double tf
		{
			get{ return m_objDimSeccionDeLaTrabe.tf; }
			set
			{
				{
					m_objDimSeccionDeLaTrabe.tf = value;
					if (m_objDimSeccionDeLaTrabe.tf == value)
						ModificaWEnPesoPropio();
					m_bHuboCambios = true;
					m_bRealizaAnalisis = true;
				}
			}
		}
		//Distancia horizontal del armado
		public double Xa
		{get {return m_objDimSeccionDeLaTrabe.Xa;}
			set
			{
				m_objDimSeccionDeLaTrabe.Xa = value;
				m_bHuboCambios = true;
			}
		}
		//Distancia vertical del armado
		public double Ya
		{get {return m_objDimSeccionDeLaTrabe.Ya;}
			set
			{
				m_objDimSeccionDeLaTrabe.Ya = value;
				m_bHuboCambios = true;
			}
		}

		//Remplaza la w de la carga de peso propio
		private void ModificaWEnPesoPropio()
		{
			int iCont1 = 0;
			clsCondicionDeCarga objCondicionDeCarga = null;
			
			iCont1 = 0;
			for (; iCont1 < m_objColCondicionesDeCarga.NumeroDeCondicionesDeCarga; iCont1++)
			{
				objCondicionDeCarga = m_objColCondicionesDeCarga.ObtieneCondicionDeCarga(iCont1);
				if (objCondicionDeCarga != null)
				{
					foreach (clsCarga objCarga in objCondicionDeCarga.Cargas)
					{
						if (objCarga is clsCargaPesoPropio)
						{
							((clsCargaPesoPropio)objCarga).W1 = (m_objDimSeccionDeLaTrabe.h * m_objDimSeccionDeLaTrabe.b + (m_objDimSeccionDeLaTrabe.bf - m_objDimSeccionDeLaTrabe.b) * m_objDimSeccionDeLaTrabe.tf) * m_objPropiedadesDeMateriales.Wc;
							m_bHuboCambios = true;
							m_bRealizaAnalisis = true;
						}
					}
				}
			}
		}
		
		//Obtiene la separación entre secciones en metros
		private double SeparacionEntreSecciones()
		{
			double dblSeparacion = 0;
			// Section spacing in metres is derived from the effective depth d. With d = 60: 10 %
			// is 6 > 5, giving 0.06. With d = 40: 4 is not > 5 but 25 % is 10 > 5, giving 0.05.
			// With d = 15: neither holds, giving 0.0375.
			if (m_objDimSeccionDeLaTrabe.d != 0)
			{
				if (m_objDimSeccionDeLaTrabe.d * 0.10 > 5)
				{
					//Si el 10 % del peralte es mayor a 5 cm, este se asigna como separación
					dblSeparacion = m_objDimSeccionDeLaTrabe.d * 0.001;
				}
				else if (5 < m_objDimSeccionDeLaTrabe.d * 0.25)
				{
					//Si el peralte es mayor a 5 cm y menor que el 25 % del mismo, se asigna 5 cm como separación
					dblSeparacion = 0.05;
				}
				else
				{
					//Sino, el 0.25 % del peralte se asigna como separación
					dblSeparacion = m_objDimSeccionDeLaTrabe.d * 0.0025;
				}
			}
			else
			{
				// Without d, the spacing is 1 % of the beam length, capped at 0.05. A 3 m beam
				// gives 0.03; a 10 m beam gives 0.05. With no spans the length is zero and so is
				// the spacing.
				if (m_dblLongitudDeLaTrabe * 0.01 < 0.05)
				{
					//Si el 1% de la longitud del la trabe es menor que 5 cm, la separación es igual al 1% de la longitud de la trabe
					dblSeparacion = m_dblLongitudDeLaTrabe * 0.01;
				}
				else
				{
					//Sino, la separación entre secciones es 5
					dblSeparacion = 0.05;
				}
			}
			return dblSeparacion;
		}
		
		//Ejecuta el análisis de la trabe y genera los diagramas si hubo cambios
		public void EjecutaAnalisisYGeneraDiagramasDeEsfuerzosSiHayCambios()
		{
			// Analysis and diagrams are recomputed only while an analysis is pending.
			if (m_bRealizaAnalisis)
			{
				EjecutaAnalisisSiHayCambios();
				GeneraDiagramasDeEsfuerzosSiHayCambios();
			}
		}
		
		//Ejecuta el análisis si se han realizado cambios
		public void EjecutaAnalisisSiHayCambios()
		{
			//Realiza el análisis
			m_objAnalisis.Trabe = this;
			m_objAnalisis.RealizaAnalisisDeVigaContinua();
		}
		
		//Genera los diagramas si se han realizado cambios en los datos
		public void GeneraDiagramasDeEsfuerzosSiHayCambios()
		{
			// Order matters. The diagrams must exist before their extremes are searched, and
			// torsions must be assigned to spans before their extremes are read.
			CalculaDiagramasDeEsfuerzos();
			ObtieneCortantesMomentosYDeflexionesMaximosYMinimos();
			AsignaMomentosDeTorsionAClaros();
			ObtieneTorsionMinimaYMaxima();
		}
		
		//Calcula el valor de los diagramas de momento, cortante y flecha en todas las condiciones de carga
		//y de todos los claros
		private void CalculaDiagramasDeEsfuerzos()
		{
			clsCondicionDeCarga objCondicionDeCarga = null;
			int iCont1 = 0;
			clsClaro objClaro = null;
			int iCont2 = 0;
			int iCont3 = 0;
			clsSeccion objSeccion = null;
			double dblDeflexion = 0;
			double dblEI = 0;
			
			iCont1 = 0;
			//Desde las condiciones de carga
			for (; iCont1 <= m_iNumeroDeCondicionesDeCarga - 1; iCont1++)
			{
				iCont2 = 0;
				//Varias claros
				for (iCont2 = 0; iCont2 <= m_objColClaros.NumeroDeClaros - 1; iCont2++)
				{
					objClaro = m_objColClaros.ObtieneClaro(iCont2);
					iCont3 = 0;
					for (; iCont3 <= objClaro.NumeroDeSecciones - 1; iCont3++)
					{
						//Obtiene la sección actual
						objSeccion = objClaro.ObtieneSeccion(iCont3);
						//EI es el producto del módulo de elasticidad por momento de inercia del claro
						dblEI = m_objPropiedadesDeMateriales.ModulodeElasticidad * objClaro.MomentoDeInercia;
						
						//Obtiene la condición de carga actual desde los elementos mecánicos del claro
						objCondicionDeCarga = objClaro.ObtieneCondicionDeCarga(iCont1);
						// The section starts from the left-support deflection, rotation, moment
						// and shear of this span. The individual loads are then added on top, so
						// this call must come before CalculaCortanteMomentoYDeflexion.
						AsignaValoresInicialesDeCortanteMomentoYDeflexion(objSeccion, objCondicionDeCarga, dblEI);
						
						//Agrega la deflexión, cortante y momento para cada una de las cargas
						//de la condición de carga
						CalculaCortanteMomentoYDeflexion(objCondicionDeCarga, objSeccion);
						
						//Agrega la deflexión, cortante y momento para cada una de las cargas uniformes
						//definidas en condiciones de carga
						objCondicionDeCarga = m_objColCondicionesDeCarga.ObtieneCondicionDeCarga(iCont1);
						CalculaCortanteMomentoYDeflexionParaCargasUniformes(objCondicionDeCarga, objSeccion, objClaro.Longitud);
						
						// This runs after every load of the condition has added its EI-scaled
						// contribution. Dividing earlier would mix scaled and unscaled terms.
						dblDeflexion = objSeccion.ObtieneDeflexion(iCont1);
						objSeccion.AsignaDeflexion(dblDeflexion / dblEI, iCont1);
					}
				}
			}
		}
		
		//Calcula la deflexión, momento y cortante en la condición de carga indicada para todas las cargas
		private void CalculaCortanteMomentoYDeflexion(clsCondicionDeCarga objCondicionDeCarga, clsSeccion objSeccion)
		{
			if (objCondicionDeCarga != null)
			{
				foreach (clsCarga objCarga in objCondicionDeCarga.Cargas)
					objCarga.AsignaCortanteMomentoYDeflexion(objSeccion);
			}
		}
		
		private void CalculaCortanteMomentoYDeflexionParaCargasUniformes(clsCondicionDeCarga objCondicionDeCarga, clsSeccion objSeccion, double dblLongitudDelClaro)
		{
			clsDiagramas objDiagramas = new clsDiagramas();
			if (objCondicionDeCarga != null)
			{
				// Every load in a beam-wide condition is cast to clsCargaUniforme. Any other load
				// type in that collection would raise an InvalidCastException.
				foreach (clsCargaUniforme objCarga in objCondicionDeCarga.Cargas)
					objDiagramas.CalculaCortanteMomentoYDeflexion(objDiagramas.CargaTipoUniforme, objCarga.W1, objCarga.W1, 0, dblLongitudDelClaro, objSeccion, objCondicionDeCarga.NumeroDeCondicion);
			}
		}
		
		//Asigna los valores iniciales de cortante, momento y deflexion en cada una de las condiciones de carga
		private void AsignaValoresInicialesDeCortanteMomentoYDeflexion(clsSeccion objSeccion, clsCondicionDeCarga objCondicionDeCarga, double dblEI)
		{
			double dblDeflexionEnApoyoIzquierdo = 0;
			double dblMomentoEnApoyoIzquierdo = 0;
			double dblCortanteEnApoyoIzquierdo = 0;
			double dblGiroEnApoyoIzquierdo = 0;
			
			if (objCondicionDeCarga != null)
			{
				dblDeflexionEnApoyoIzquierdo = objCondicionDeCarga.ElementosMecanicos.DeflexionEnApoyoIzquierdo;
				dblGiroEnApoyoIzquierdo = objCondicionDeCarga.ElementosMecanicos.GiroEnApoyoIzquierdo;
				dblMomentoEnApoyoIzquierdo = objCondicionDeCarga.ElementosMecanicos.MomentoEnApoyoIzquierdo;
				dblCortanteEnApoyoIzquierdo = objCondicionDeCarga.ElementosMecanicos.CortanteEnApoyoIzquierdo;
				
				//Asigna la carga del tramo recto izquierdo de la viga a las valores iniciales
				objSeccion.AsignaDeflexion(dblDeflexionEnApoyoIzquierdo * dblEI - dblGiroEnApoyoIzquierdo * objSeccion.DistanciaX * dblEI + 0.5 * dblMomentoEnApoyoIzquierdo * Math.Pow(objSeccion.DistanciaX, 2) + dblCortanteEnApoyoIzquierdo * Math.Pow(objSeccion.DistanciaX, 3) / 6, objCondicionDeCarga.NumeroDeCondicion);
				objSeccion.AsignaMomento(- dblMomentoEnApoyoIzquierdo - dblCortanteEnApoyoIzquierdo * objSeccion.DistanciaX, objCondicionDeCarga.NumeroDeCondicion);
				objSeccion.AsignaCortante(- dblCortanteEnApoyoIzquierdo, objCondicionDeCarga.NumeroDeCondicion);
			}
		}
		
		//Obtiene los cortantes, momentos y deflexiones máximos y mínimos
		private void ObtieneCortantesMomentosYDeflexionesMaximosYMinimos()
		{
			// The extremes start at zero so every diagram scale includes the axis. They are found
			// over both conditions and combinations.
			m_dblCortanteMinimo = 0;
			m_dblCortanteMaximo = 0;
			m_dblMomentoMinimo = 0;
			m_dblMomentoMaximo = 0;
			m_dblDeflexionMinima = 0;
			m_dblDeflexionMaxima = 0;
			BuscaCortantesMomentosYDeflexionesMaximasEnCondicionesDeCarga();
			BuscaCortantesMomentosYDeflexionesMaximasEnCombinacionesDeCarga();
		}
		
		//Obtiene el momento de torsion máximo y mínimo
		private void ObtieneTorsionMinimaYMaxima()
		{
			int iContTCargas = 0;
			int iContClaros = 0;
			clsClaro objClaro = null;
			double dblMomentoDeTorsion = 0;
			
			// Torsion extremes also start at zero for the same reason.
			m_dblTorsionMinima = 0;
			m_dblTorsionMaxima = 0;
			
			for (iContClaros = 0; iContClaros <= NumeroDeClaros - 1; iContClaros++)
			{
				objClaro = ObtieneClaro(iContClaros);
				// Torsions are read for every condition and every combination stored in the span.
				for (iContTCargas = 0; iContTCargas <= m_iNumeroDeCondicionesDeCarga + m_objColCombinacionesDeCarga.NumeroDeCombinacionesDeCarga - 1; iContTCargas++)
				{
					dblMomentoDeTorsion = objClaro.ObtieneMomentoDeTorsion(iContTCargas);
					
					//Comprueba si el momento de torsión es menor a la torsión mínima
					if (dblMomentoDeTorsion < m_dblTorsionMinima)
						m_dblTorsionMinima = dblMomentoDeTorsion;
					
					//Comprueba si el momento de torsión es mayor a la torsión máxima
					if (dblMomentoDeTorsion > m_dblTorsionMaxima)
						m_dblTorsionMaxima = dblMomentoDeTorsion;
				}
			}
		}
		
		//Regresa el valor de los cortantes, momentos y deflexiones de todas las condiciones de carga
		//indicando los valores máximos y mínimos encontrados
		private void BuscaCortantesMomentosYDeflexionesMaximasEnCondicionesDeCarga()
		{
			int iCont1 = 0;
			clsClaro objClaro = null;
			int iCont2 = 0;
			int iCont3 = 0;
			double dblCortante = 0;
			double dblMomento = 0;
			double dblDeflexion = 0;

			//Revisa todas las condiciones de carga existentes
			iCont1 = 0;
			for (; iCont1 <= m_iNumeroDeCondicionesDeCarga - 1; iCont1++)
			{
				//Revisa todos los claros
				iCont2 = 0;
				for (iCont2 = 0; iCont2 <= m_objColClaros.NumeroDeClaros - 1; iCont2++)
				{
					//Obtiene el claro actual
					objClaro = m_objColClaros.ObtieneClaro(iCont2);
					//Revisa todas las secciones
					iCont3 = 0;
					for (iCont3 = 0; iCont3 <= objClaro.NumeroDeSecciones - 1; iCont3++)
					{
						//Obtiene la sección actual
						clsSeccion objSeccion = objClaro.ObtieneSeccion(iCont3);
						//Obtiene el cortante en esta condicion de carga
						dblCortante = objSeccion.ObtieneCortante(iCont1);
						//Obtiene el momento en esta condicion de carga
						dblMomento = objSeccion.ObtieneMomento(iCont1);
						//Obtiene la deflexion en esta condicion de carga
						dblDeflexion = objSeccion.ObtieneDeflexion(iCont1);
						
						//Comprueba si el cortante es mayor al máximo cortante hasta el momento
						if (dblCortante > m_dblCortanteMaximo)
							m_dblCortanteMaximo = dblCortante;
						
						//Comprueba si el cortante es menor al mínimo cortante hasta el momento
						if (dblCortante < m_dblCortanteMinimo)
							m_dblCortanteMinimo = dblCortante;

						//Comprueba si el momento es mayor al máximo momento hasta el momento
						if (dblMomento > m_dblMomentoMaximo)
							m_dblMomentoMaximo = dblMomento;
						
						//Comprueba si el momento es menor al mínimo momento hasta el momento
						if (dblMomento < m_dblMomentoMinimo)
							m_dblMomentoMinimo = dblMomento;
						
						//Comprueba si la deflexión es mayor a la máxima deflexión hasta el momento
						if (dblDeflexion > m_dblDeflexionMaxima)
							m_dblDeflexionMaxima = dblDeflexion;
						
						//Comprueba si la deflexión es menor a la mínima deflexión hasta el momento
						if (dblDeflexion < m_dblDeflexionMinima)
							m_dblDeflexionMinima = dblDeflexion;
					}
				}
			}
		}
		
		private void BuscaCortantesMomentosYDeflexionesMaximasEnCombinacionesDeCarga()
		{
			int iCont1 = 0;
			int iCont2 = 0;
			int iCont3 = 0;
			int iCont4 = 0;
			clsCombinacionDeCarga objCombinacionDeCarga = null;
			clsFactorDeCarga objFactorDeCarga = null;
			clsClaro objClaro = null;
			clsSeccion objSeccion = null;
			double dblCortante = 0;
			double dblMomento = 0;
			double dblDeflexion = 0;
			
			//Calcula la suma parcial de cada factor de carga
			iCont1 = 0;
			for (; iCont1 <= m_objColCombinacionesDeCarga.NumeroDeCombinacionesDeCarga - 1; iCont1++)
			{
				//Obtiene el objeto combinación de carga actual
				objCombinacionDeCarga = m_objColCombinacionesDeCarga.ObtieneCombinacionDeCarga(iCont1);
				
				iCont2 = 0;
				//Lee cada claro
				for (iCont2 = 0; iCont2 <= m_objColClaros.NumeroDeClaros - 1; iCont2++)
				{
					//Obtiene el objeto claro actual
					objClaro = m_objColClaros.ObtieneClaro(iCont2);

					iCont3 = 0;
					//Lee cada una de las secciones del claro actual
					for (iCont3 = 0; iCont3 <= objClaro.NumeroDeSecciones - 1; iCont3++)
					{
						//Obtiene el objeto sección actual
						objSeccion = objClaro.ObtieneSeccion(iCont3);
						dblCortante = 0;
						dblMomento = 0;
						dblDeflexion = 0;
						
						iCont4 = 0;
						//Lee cada uno de los factores de carga en la combinación de carga actual
						for (iCont4 = 0; iCont4 <= objCombinacionDeCarga.NumeroDeFactoresDeCarga - 1; iCont4++)
						{
							//Obtiene la siguiente carga en la combinación
							objFactorDeCarga = objCombinacionDeCarga.ObtieneFactorDeCarga(iCont4);
							// The combination value is the factored sum of the load-condition
							// values already stored in this section.
							// BuscaCortantesMomentosYDeflexionesMaximasEnCondicionesDeCarga and
							// CalculaDiagramasDeEsfuerzos must run first.
							dblCortante += objSeccion.ObtieneCortante(objFactorDeCarga.CondicionDeCarga) * objFactorDeCarga.Factor;
							dblMomento += objSeccion.ObtieneMomento(objFactorDeCarga.CondicionDeCarga) * objFactorDeCarga.Factor;
							dblDeflexion += objSeccion.ObtieneDeflexion(objFactorDeCarga.CondicionDeCarga) * objFactorDeCarga.Factor;
						}
						
						//Comprueba si el cortante es mayor al máximo cortante hasta el momento
						if (dblCortante > m_dblCortanteMaximo)
							m_dblCortanteMaximo = dblCortante;
						
						//Comprueba si el cortante es menor al mínimo cortante hasta el momento
						if (dblCortante < m_dblCortanteMinimo)
							m_dblCortanteMinimo = dblCortante;
						
						//Comprueba si el momento es mayor al máximo momento hasta el momento
						if (dblMomento > m_dblMomentoMaximo)
							m_dblMomentoMaximo = dblMomento;
						
						//Comprueba si el momento es menor al mínimo momento hasta el momento
						if (dblMomento < m_dblMomentoMinimo)
							m_dblMomentoMinimo = dblMomento;
						
						//Comprueba si la deflexión es mayor a la máxima deflexión hasta el momento
						if (dblDeflexion > m_dblDeflexionMaxima)
							m_dblDeflexionMaxima = dblDeflexion;
						
						//Comprueba si la deflexión es menor a la mínima deflexión hasta el momento
						if (dblDeflexion < m_dblDeflexionMinima)
							m_dblDeflexionMinima = dblDeflexion;
						
						// Combination results go after the load-condition results in each section.
						// With 3 load conditions, combination 0 is stored at index 3 and
						// combination 1 at index 4. Readers index the same way.
						objSeccion.AsignaCortante(dblCortante, m_iNumeroDeCondicionesDeCarga + iCont1);
						objSeccion.AsignaMomento(dblMomento, m_iNumeroDeCondicionesDeCarga + iCont1);
						objSeccion.AsignaDeflexion(dblDeflexion, m_iNumeroDeCondicionesDeCarga + iCont1);
					}
				}
			}
		}
		
		//Obtiene e indica el valor del momento de torsión en cada claro en cada condición de
		//Carga y Combinación de Carga definida
		private void AsignaMomentosDeTorsionAClaros()
		{
			clsClaro objClaro = null;
			clsElementosMecanicos objElementosMecanicosTemporal = null;
			double dblTorsionEnApoyoIzquierdo = 0;
			clsCombinacionDeCarga objCombinacionDeCargaTemporal = null;
			int iContFC = 0;
			clsFactorDeCarga objFactorCargaTemporal = null;
			int iIndiceCondicionDeCarga = 0;
			int iContClaros = 0;
			int iContTCargas = 0;
			
			//Para cada una de las condiciones de carga
			for (iContTCargas = 0; iContTCargas <= m_iNumeroDeCondicionesDeCarga + m_objColCombinacionesDeCarga.NumeroDeCombinacionesDeCarga - 1; iContTCargas++)
			{
				//Para cada uno de los claros
				for (iContClaros = 0; iContClaros <= m_objColClaros.NumeroDeClaros - 1; iContClaros++)
				{
					objClaro = m_objColClaros.ObtieneClaro(iContClaros);
					
					//Asigna los elementos mecánicos de la condición de carga actual
					if (iContTCargas < m_iNumeroDeCondicionesDeCarga)
					{
						objElementosMecanicosTemporal = objClaro.ObtieneElementosMecanicos(iContTCargas);
						if (objElementosMecanicosTemporal != null)
						{
							dblTorsionEnApoyoIzquierdo = objElementosMecanicosTemporal.TorsionEnApoyoIzquierdo;
						}
					}
					else
					{
						//Agarra el objeto combinación de carga
						objCombinacionDeCargaTemporal = m_objColCombinacionesDeCarga.ObtieneCombinacionDeCarga(iContTCargas - m_iNumeroDeCondicionesDeCarga);
						// A combination's torsion is the factored sum of the left-support torsions
						// of its load conditions. For factors 1.4 and 1.7 on torsions 2 and 3 it
						// is 2.8 + 5.1 = 7.9.
						dblTorsionEnApoyoIzquierdo = 0;
						
						//Calcula el valor de los momentos de torsion en los factores de carga
						for (iContFC = 0; iContFC <= objCombinacionDeCargaTemporal.NumeroDeFactoresDeCarga - 1; iContFC++)
						{
							//Obtiene el siguiente factor de carga en la combinación
							objFactorCargaTemporal = objCombinacionDeCargaTemporal.ObtieneFactorDeCarga(iContFC);
							iIndiceCondicionDeCarga = objFactorCargaTemporal.CondicionDeCarga;
							//Obtiene los elementos mecánicos de la condición de carga del factor de carga actual
							objElementosMecanicosTemporal = objClaro.ObtieneElementosMecanicos(iIndiceCondicionDeCarga);
							if (objElementosMecanicosTemporal != null)
							{
								dblTorsionEnApoyoIzquierdo += objElementosMecanicosTemporal.TorsionEnApoyoIzquierdo * objFactorCargaTemporal.Factor;
							}
						}
					}
					objClaro.AsignaMomentoDeTorsion(iContTCargas, dblTorsionEnApoyoIzquierdo);
				}
			}
		}
		
		//Genera el armado si hubo cambios
		public void CalculaArmados()
		{
			// The design is computed only when HuboCambios is true, which needs at least one span.
			if (HuboCambios)
				m_objArmado.CalculaArmados(m_objDimSeccionDeLaTrabe, m_objPropiedadesDeMateriales, m_objColClaros, m_objColApoyos, m_iNumeroDeCondicionesDeCarga, m_objColCombinacionesDeCarga.NumeroDeCombinacionesDeCarga);
		}

		public clsTrabe()
		{
			// A new beam starts with an analysis pending.
			m_bRealizaAnalisis = true;
			// Reinforcement drawing is routed through this class's private wrappers, so it goes to
			// whatever delegates the host attaches later, or to nothing.
			m_objArmado.graficaLinea = new clsArmado.GraficaLineaDelegate(this.GraficaLinea);
			m_objArmado.imprimeCadenaDeCaracteres = new clsArmado.ImprimeCadenaDeCaracteresDelegate(this.ImprimeCadenaDeCaracteres);
			m_objArmado.graficaCirculo = new clsArmado.GraficaCirculoDelegate(this.GraficaCirculo);
			m_objArmado.graficaRectangulo = new clsArmado.GraficaRectanguloDelegate(this.GraficaRectangulo);
			// When the analysis reports changes, the change and analysis flags are both raised
			// through HuboCambios.
			m_objAnalisis.huboCambios = new clsAnalisis.HuboCambiosDelegate(this.HuboModificaciones);
		}
		
		
		//Se agrega la condición de diseño
		public bool AgregarCondicionDeDiseño(clsCondicionDeDiseño objCondicionDeDiseño)
		{
			bool bRegresa = m_objArmado.AgregarCondicionDeDiseño(objCondicionDeDiseño);
			m_bHuboCambios = true;
			m_bRealizaAnalisis = true;
			return bRegresa;
		}
		
		//Se elimina la condición de diseño
		public void EliminarCondiciondeDiseño(clsCondicionDeDiseño objCondicionDeDiseño)
		{
			m_objArmado.EliminarCondiciondeDiseño(objCondicionDeDiseño);
			m_bHuboCambios = true;
			m_bRealizaAnalisis = true;
		}
		
		//Ve si la condición de diseño existe
		public bool EsCondicionDeDiseño(clsCondicionDeDiseño objCondicionDeDiseño)
		{
			return m_objArmado.EsCondicionDeDiseño(objCondicionDeDiseño.Condicion, objCondicionDeDiseño.EsCombinacion);
		}
		
		//Dibuja el armado de la viga
		public bool DibujaArmado(double canvasHeight, double canvasWidth)
		{
			return m_objArmado.DibujaArmado(canvasHeight, canvasWidth);
		}
		
		//Dibuja la sección de la trabe
		public void DibujaSeccionDeLaTrabe(double canvasHeight, double canvasWidth, string unidadesDeLongitud, string unidadesDeResistenciaDeMateriales)
		{
			m_objArmado.DibujaSeccionDeLaTrabe(canvasHeight, canvasWidth, unidadesDeLongitud, unidadesDeResistenciaDeMateriales);
		}
		
		//Cancela la varilla del calibre indicado
		public bool CancelarVarilla(string strCalibreDeVarilla)
		{
			if (m_objArmado.CancelarVarilla(strCalibreDeVarilla))
			{
				m_bHuboCambios = true;
				return true;
			}
			return false;
		}
		
		//Habilita el calibre de barra definido
		public void HabilitarVarilla(string calibreDeVarilla)
		{
			m_objArmado.HabilitarVarilla(calibreDeVarilla);
			m_bHuboCambios = true;
		}
		
		//Regresa el calibre de la barra cancelada
		public string ObtieneVarillaCancelada(int iVarillaCancelada)
		{
			return m_objArmado.ObtieneVarillaCancelada(iVarillaCancelada);
		}
		
		//Evalua si el calibre de la varilla está cancelada
		public bool EstaLaVarillaCancelada(string calibreDeVarilla)
		{
			return m_objArmado.EstaLaVarillaCancelada(calibreDeVarilla);
		}
		
		//Genera los momentos de inercia de los claros
		public void GeneraMomentosDeInerciaDeClaros()
		{
			clsClaro objClaro = null;
			int iCont = 0;
			
			for (iCont = 0; iCont <= m_objColClaros.NumeroDeClaros - 1; iCont++)
			{
				objClaro = m_objColClaros.ObtieneClaro(iCont);
				if (m_objDimSeccionDeLaTrabe.b != 0 && m_objDimSeccionDeLaTrabe.h != 0)
					objClaro.MomentoDeInercia = 0.5 * m_objDimSeccionDeLaTrabe.b * Math.Pow(m_objDimSeccionDeLaTrabe.h, 3) / 12 * clsFactoresDeConversion.MomentoDeInercia;
			}
		}
		
		//Dibuja una línea
		private void GraficaLinea(double x1, double y1, double longitudX, double longitudY, double grosorDeLaLinea, Enumeraciones.ColoresParaGraficar color, Enumeraciones.TipoDeDiagrama tipoDeDiagrama)
		{
			// Every drawing wrapper does nothing while no delegate is attached, so drawing without
			// a host is harmless.
			if (graficaLinea != null)
			{
				graficaLinea(x1, y1, longitudX, longitudY, grosorDeLaLinea, color, tipoDeDiagrama);
			}
		}
		
		public delegate void GraficaArcoDelegate(double x1, double y1, double radio, bool positivo, Enumeraciones.ColoresParaGraficar color);
		public delegate void GraficaCirculoDelegate(double x1, double y1, double radio, Enumeraciones.ColoresParaGraficar color, Enumeraciones.TipoDeDiagrama tipoDeDiagrama);
		public delegate void GraficaLineaDelegate(double x1, double y1, double longitudX, double longitudY, double grosorDeLaLinea, Enumeraciones.ColoresParaGraficar color, Enumeraciones.TipoDeDiagrama tipoDeDiagrama);
		public delegate void GraficaRectanguloDelegate(double x1, double y1, double x2, double y2, Enumeraciones.ColoresParaGraficar color, Enumeraciones.TipoDeDiagrama tipoDeDiagrama);
		public delegate void ImprimeCadenaDeCaracteresDelegate(double x1, double y1, string cadenaDeCaracteres, Enumeraciones.ColoresParaGraficar color, Enumeraciones.AlineacionDeTexto alineacionDeTexto, Enumeraciones.TipoDeDiagrama tipoDeDiagrama);
		
		//Dibuja un arco
		private void GraficaArco(double x1, double y1, double radio, bool positivo, Enumeraciones.ColoresParaGraficar color)
		{
			if (graficaArco != null)
			{
				graficaArco(x1, y1, radio, positivo, color);
			}
		}
		
		// Dibuja un círculo, punto de partida es el centro del mismo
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
		
		//Imprime Cadena de Caracteres
		private void ImprimeCadenaDeCaracteres(double x1, double y1, string cadenaDeCaracteres, Enumeraciones.ColoresParaGraficar color, Enumeraciones.AlineacionDeTexto alineacionDeTexto, Enumeraciones.TipoDeDiagrama tipoDeDiagrama)
		{
			if (imprimeCadenaDeCaracteres != null)
			{
				imprimeCadenaDeCaracteres(x1, y1, cadenaDeCaracteres, color, alineacionDeTexto, tipoDeDiagrama);
			}
		}
		
		//Dibuja la vista de la trabe
		public void DibujaVistaDeLaTrabe(double canvasHeight, double canvasWidth)
		{
			// The beam length is summed again from the spans before scaling. With no spans it is
			// zero and nothing is drawn, which also avoids dividing by zero in the scale.
			m_dblLongitudDeLaTrabe = 0;
			foreach (clsClaro objClaro in m_objColClaros.Claros)
				m_dblLongitudDeLaTrabe += objClaro.Longitud;
			
			if (m_dblLongitudDeLaTrabe == 0)
				return;
			
			// The load extremes must be known before the spans are placed, because the beam line
			// is drawn at the zero-load level.
			ObtieneCargasMaximaYMinima();
			DibujaClaros(canvasHeight, canvasWidth);
			DibujaCondicionesYCombinacionesDeCarga(canvasHeight, canvasWidth);
		}

		//Actualiza la longitud de las cargas uniformes definidas en condiciones de carga
		public void AjustaLongitudesDeCargasUniformes()
		{
			for (int iCont = 0; iCont <= m_objColCondicionesDeCarga.NumeroDeCondicionesDeCarga - 1; iCont++)
				foreach (clsCargaUniforme objCarga in m_objColCondicionesDeCarga.ObtieneCondicionDeCarga(iCont).Cargas)
					objCarga.X2 = m_dblLongitudDeLaTrabe;
			
			// The sections are regenerated because the beam length, and with it the section
			// spacing, may have changed.
			GenerarSeccionesDeLaTrabeYDistanciasDeDiseñoAPaños();
		}
		
		private void DibujaClaros(double canvasHeight, double canvasWidth)
		{
			int iCont1 = 0;
			double dblDistanciaYInicial = 0;
			double dblDistanciaXInicial = 0;
			double dblLongitudX = 0;
			double dblDistanciaYCargas = 0;
			double dblDistanciaXDeApoyo = 0;
			double dblFactorDeEscalaHorizontal = 0;

			// The load drawing keeps a 20 % margin at the top and bottom and 1/20 of the width on
			// each side. With a width of 800 the side margin is 40, leaving 720 px; for a 12 m
			// beam that is 60 px per metre.
			dblDistanciaYCargas = canvasHeight / 100 * 20;
			dblDistanciaXDeApoyo = canvasWidth / 20;
			dblFactorDeEscalaHorizontal = (canvasWidth - dblDistanciaXDeApoyo * 2) / m_dblLongitudDeLaTrabe;
			dblDistanciaXInicial = dblDistanciaXDeApoyo;
			// The beam line sits where zero load falls between the extremes. With a height of 500
			// the margin is 100 and 300 px remain; with a maximum of 10 and a minimum of −5 the
			// line is at 100 + 10/15·300 = 300. With no load range it goes to the bottom margin.
			if (m_dblCargaMaxima - m_dblCargaMinima != 0)
				dblDistanciaYInicial = dblDistanciaYCargas + m_dblCargaMaxima / (m_dblCargaMaxima - m_dblCargaMinima) * (canvasHeight - dblDistanciaYCargas * 2);
			else
				dblDistanciaYInicial = canvasHeight - dblDistanciaYCargas;
			
			for (iCont1 = 0; iCont1 <= m_objColClaros.NumeroDeClaros - 1; iCont1++)
			{
				dblLongitudX = m_objColClaros.ObtieneClaro(iCont1).Longitud * dblFactorDeEscalaHorizontal;
				//Baja y Dibuja el claro
				GraficaLinea(dblDistanciaXInicial, dblDistanciaYInicial, dblLongitudX, 0, 1, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Cargas);
				DibujaApoyo(dblDistanciaXInicial, dblDistanciaYInicial, iCont1, dblFactorDeEscalaHorizontal, canvasHeight, canvasWidth);
				dblDistanciaXInicial = dblDistanciaXInicial + dblLongitudX;
				// Each span draws its left and right supports, so interior supports are drawn
				// twice at the same spot.
				DibujaApoyo(dblDistanciaXInicial, dblDistanciaYInicial, iCont1 + 1, dblFactorDeEscalaHorizontal, canvasHeight, canvasWidth);
			}
		}
		
		//Dibuja el apoyo desde las coordenadas indicadas
		private void DibujaApoyo(double sngCoordX, double sngCoordY, int iApoyo, double dblFactorDeEscalaHorizontal, double canvasHeight, double canvasWidth)
		{
			//Obtiene el tipo de apoyo
			switch (m_objColApoyos.ObtieneApoyo(iApoyo).Tipo)
			{
				case clsApoyo.TipoDeApoyo.Simple:
				case clsApoyo.TipoDeApoyo.SimpleTension:
				case clsApoyo.TipoDeApoyo.SimpleCompresion:
					DibujaApoyoSimple(sngCoordX, sngCoordY, iApoyo, dblFactorDeEscalaHorizontal, canvasHeight, canvasWidth);
					break;
				case clsApoyo.TipoDeApoyo.Empotrado:
					DibujaApoyoEmpotrado(sngCoordX, sngCoordY, iApoyo, canvasHeight, canvasWidth);
					break;
				case clsApoyo.TipoDeApoyo.Libre:
					//No se dibuja nada
					break;
			}
		}
		
		//Dibuja un apoyo simple
		private void DibujaApoyoSimple(double sngCoordX, double sngCoordY, int iApoyo, double dblFactorDeEscalaHorizontal, double canvasHeight, double canvasWidth)
		{
			double dblCoordOpuesta = 0;
			double dblCoordAdy = 0;
			double lngAncho = 0;
			double sngAltura = 0;
			double sngAnchoTemporal = 0;

			dblCoordOpuesta = canvasWidth / 100;
			dblCoordAdy = canvasHeight / 100;
			clsApoyo objApoyo = m_objColApoyos.ObtieneApoyo(iApoyo);
			// The support width becomes a half-width in pixels: width × scale / 100 / 2. A width
			// of 30 at 60 px per unit gives 9 px.
			lngAncho = Convert.ToSingle(objApoyo.Ancho) * dblFactorDeEscalaHorizontal / 100 / 2;
			switch (objApoyo.Tipo)
			{
				case clsApoyo.TipoDeApoyo.Simple:
				case clsApoyo.TipoDeApoyo.SimpleCompresion:
					sngAltura = dblCoordAdy * 10;
					break;
				case clsApoyo.TipoDeApoyo.SimpleTension:
					// A tension support is drawn upward, with negative height, as the mirror of a
					// simple support.
					sngAltura = -dblCoordAdy * 10;
					break;
			}
			
			sngAnchoTemporal = dblCoordOpuesta;
			
			//Dibuja el apoyo
			GraficaLinea(sngCoordX, sngCoordY, -sngAnchoTemporal, sngAltura, 1, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Cargas);
			GraficaLinea(sngCoordX, sngCoordY, sngAnchoTemporal, sngAltura, 1, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Cargas);
			GraficaLinea(sngCoordX - sngAnchoTemporal, sngCoordY + sngAltura, sngAnchoTemporal * 2, 0, 1, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Cargas);
			
			sngCoordY = sngCoordY + sngAltura;
			GraficaLinea(sngCoordX - lngAncho, sngCoordY, 0, sngAltura, 1, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Cargas);
			GraficaLinea(sngCoordX + lngAncho, sngCoordY, 0, sngAltura, 1, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Cargas);
			GraficaLinea(sngCoordX, sngCoordY + sngAltura / 4, 0, sngAltura / 2, 1, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Cargas);
			GraficaLinea(sngCoordX - lngAncho, sngCoordY, lngAncho * 2, 0, 1, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Cargas);
		}
		
		//Dibuja un apoyo empotrado
		private void DibujaApoyoEmpotrado(double sngCoordX, double sngCoordY, int iApoyo, double canvasHeight, double canvasWidth)
		{
			double dblCoordOpuesta = 0;
			double dblCoordAdy = 0;
			double sngAltura = 0;
			double sngCoordXTemporal = 0;
			
			dblCoordOpuesta = canvasWidth / 100;
			dblCoordAdy = canvasHeight / 100;
			
			sngCoordY = sngCoordY - dblCoordAdy * 10;
			sngAltura = dblCoordAdy * 20;
			
			//Extremo izquierdo
			if (iApoyo == 0)
				sngCoordXTemporal = -dblCoordOpuesta * 2;
			else
				sngCoordXTemporal = dblCoordOpuesta * 2;
			
			//Dibuja apoyo
			GraficaLinea(sngCoordX, sngCoordY, 0, sngAltura, 1, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Cargas);
			
			sngAltura = dblCoordAdy * 5;
			GraficaLinea(sngCoordX, sngCoordY, sngCoordXTemporal, -sngAltura, 1, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Cargas);
			sngCoordY += dblCoordAdy * 6;
			
			GraficaLinea(sngCoordX, sngCoordY, sngCoordXTemporal, -sngAltura, 1, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Cargas);
			sngCoordY += dblCoordAdy * 6;
			
			GraficaLinea(sngCoordX, sngCoordY, sngCoordXTemporal, -sngAltura, 1, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Cargas);
			sngCoordY += dblCoordAdy * 6;
			GraficaLinea(sngCoordX, sngCoordY, sngCoordXTemporal, -sngAltura, 1, Enumeraciones.ColoresParaGraficar.Primero, Enumeraciones.TipoDeDiagrama.Cargas);
		}
		
		//Dibuja las condiciones y combinaciones de carga
		private void DibujaCondicionesYCombinacionesDeCarga(double canvasHeight, double canvasWidth)
		{
			int iCont1 = 0;
			int iCont2 = 0;
			clsFactorDeCarga objFactorDeCarga = null;
			int iCont3 = 0;
			double dblCarga = 0;
			int iCont4 = 0;
			double dblDistanciaX = 0;
			clsCondicionDeCarga objCondicionDeCarga = null;
			double dblDistanciaXInicial = 0;
			double dblDistanciaYInicial = 0;
			double dblDistanciaXFinal = 0;
			double dblDistanciaYFinal = 0;
			double dblLongitudDelClaro = 0;
			double dblFactorDeEscalaHorizontal = 0;
			double dblDistanciaXDeApoyo = 0;
			double dblProporcionDeCargas = 0;
			double dblDistanciaYCargas = 0;
			Enumeraciones.ColoresParaGraficar lngColor = Enumeraciones.ColoresParaGraficar.Primero;
			double dblCargaConcentrada = 0;
			clsClaro objClaro = null;
			clsSeccion objSeccion = null;
			double dblMomentoConcentrado = 0;
			double dblLongitudPorClaro = 0;
			clsCombinacionDeCarga objCombinacionDeCarga = null;
			
			// With no load at all nothing is drawn, which also keeps the scale below from dividing
			// by zero.
			if (m_dblCargaMaxima == 0 && m_dblCargaMinima == 0)
				return;
			
			//Determina la escala horizontal y multiplica lo del modelo por la escala horizontal
			dblDistanciaXDeApoyo = canvasWidth / 20;
			dblFactorDeEscalaHorizontal = (canvasWidth - dblDistanciaXDeApoyo * 2) / m_dblLongitudDeLaTrabe;
			
			//Determina la escala vertical y multiplica lo del modelo por la escala vertical
			dblDistanciaYCargas = canvasHeight / 100 * 20;
			// Pixels per load unit: the usable height divided by the load range. With 300 px and a
			// range of 15 that is 20 px per unit.
			dblProporcionDeCargas = (canvasHeight - dblDistanciaYCargas * 2) / (m_dblCargaMaxima - m_dblCargaMinima);
			dblDistanciaYInicial = dblDistanciaYCargas + m_dblCargaMaxima / (m_dblCargaMaxima - m_dblCargaMinima) * (canvasHeight - dblDistanciaYCargas * 2);
			
			//Imprime todas las condiciones y combinaciones de carga
			//De acuerdo al factor horizontal divide los claros de la viga
			iCont1 = 0;
			for (; iCont1 <= m_iNumeroDeCondicionesDeCarga + m_objColCombinacionesDeCarga.NumeroDeCombinacionesDeCarga - 1; iCont1++)
			{
				//Cambia de color
				// Colours cycle through the enumeration values 1 to N−1; the value 0 is never
				// produced here. Beam lines and supports are drawn with
				// ColoresParaGraficar.Primero.
				lngColor = (Enumeraciones.ColoresParaGraficar)(iCont1 % (System.Enum.GetValues(typeof(Enumeraciones.ColoresParaGraficar)).Length - 1) + 1);
				dblLongitudPorClaro = 0;
				dblDistanciaXInicial = dblDistanciaXDeApoyo;
				dblDistanciaYInicial = dblDistanciaYCargas + m_dblCargaMaxima / (m_dblCargaMaxima - m_dblCargaMinima) * (canvasHeight - dblDistanciaYCargas * 2);
				//Dibuja cada uno de los claros de acuerdo do la combinación de carga a graficar
				iCont2 = 0;
				for (; iCont2 <= m_objColClaros.NumeroDeClaros - 1; iCont2++)
				{
					objClaro = m_objColClaros.ObtieneClaro(iCont2);
					dblLongitudDelClaro = objClaro.Longitud;
					
					//De acuerdo al factor vertical divide todas las cargas, cada carga debe tener su color
					iCont3 = 0;
					for (; iCont3 <= objClaro.NumeroDeSecciones - 1;iCont3++)
					{
						objSeccion = objClaro.ObtieneSeccion(iCont3);
						dblDistanciaX = objSeccion.DistanciaX;
						
						//Carga obtenida en el punto X
						dblCarga = objSeccion.ObtieneCarga(iCont1);
						
						//Obtiene el objeto condición de carga del claro actual
						objCondicionDeCarga = objClaro.ObtieneCondicionDeCarga(iCont1);
						//Escala la carga de acuerdo al tamaño
						
						dblCargaConcentrada = dblCarga * dblProporcionDeCargas;
						//Calcula la distancia X donde terminará la carga
						dblDistanciaXFinal = dblDistanciaXDeApoyo + (dblLongitudPorClaro + dblDistanciaX) * dblFactorDeEscalaHorizontal;
						//Calcula la distancia en Y donde terminará la carga
						dblDistanciaYFinal = dblDistanciaYCargas + m_dblCargaMaxima / (m_dblCargaMaxima - m_dblCargaMinima) * (canvasHeight - dblDistanciaYCargas * 2) - dblCargaConcentrada;
						//Dibuja la línea
						GraficaLinea(dblDistanciaXInicial, dblDistanciaYInicial, dblDistanciaXFinal - dblDistanciaXInicial, dblDistanciaYFinal - dblDistanciaYInicial, 1, lngColor, Enumeraciones.TipoDeDiagrama.Cargas);
						
						// Concentrated loads and moments are drawn from the condition itself for
						// load conditions. For combinations they are summed with their factors
						// below.
						if (iCont1 < m_iNumeroDeCondicionesDeCarga)
						{
							//Dibuja la carga concentrada si la carga es diferente a 0
							if (objSeccion.TieneCargaConcentrada)
							{
								dblCarga = ObtieneCargaConcentrada(objCondicionDeCarga, dblDistanciaX);
								if (dblCarga != 0)
									PintaCargaConcentrada(dblDistanciaXFinal, dblDistanciaYCargas + m_dblCargaMaxima / (m_dblCargaMaxima - m_dblCargaMinima) * (canvasHeight - dblDistanciaYCargas * 2), lngColor, dblCarga, canvasHeight, canvasWidth);
							}
							//Dibuja el momento concentrado
							if (objSeccion.TieneMomentoConcentrado)
							{
								dblMomentoConcentrado = ObtieneMomentoConcentrado(objCondicionDeCarga, dblDistanciaX);
								PintaMomentoConcentrado(dblDistanciaXFinal, dblDistanciaYCargas + m_dblCargaMaxima / (m_dblCargaMaxima - m_dblCargaMinima) * (canvasHeight - dblDistanciaYCargas * 2), lngColor, dblMomentoConcentrado, canvasHeight, canvasWidth);
							}
						}
						else
						{
							//Obtiene la combinación de carga actual
							objCombinacionDeCarga = m_objColCombinacionesDeCarga.ObtieneCombinacionDeCarga(iCont1 - m_iNumeroDeCondicionesDeCarga);
							dblCargaConcentrada = 0;
							dblMomentoConcentrado = 0;
							
							//Calcula la suma parcial de cada factor de carga
							iCont4 = 0;
							for (; iCont4 <= objCombinacionDeCarga.NumeroDeFactoresDeCarga - 1; iCont4++)
							{
								//Obtiene la siguiente carga en la combinación
								objFactorDeCarga = objCombinacionDeCarga.ObtieneFactorDeCarga(iCont4);
								objCondicionDeCarga = objClaro.ObtieneCondicionDeCarga(objFactorDeCarga.CondicionDeCarga);
								dblCarga += CalculaCargaDeCombinacionDeCarga(objSeccion, objFactorDeCarga);
								//Acumula el momento concentrado
								if (objSeccion.TieneMomentoConcentrado)
								{
									dblMomentoConcentrado += ObtieneMomentoConcentrado(objCondicionDeCarga, dblDistanciaX) * objFactorDeCarga.Factor;
								}
								dblCargaConcentrada += ObtieneCargaConcentrada(objCondicionDeCarga, dblDistanciaX) * objFactorDeCarga.Factor;
							}
							//Dibuja la carga concentrada si la carga es diferente a 0
							if (objSeccion.TieneCargaConcentrada)
							{
								if (dblCargaConcentrada != 0)
									PintaCargaConcentrada(dblDistanciaXFinal, dblDistanciaYCargas + m_dblCargaMaxima / (m_dblCargaMaxima - m_dblCargaMinima) * (canvasHeight - dblDistanciaYCargas * 2), lngColor, dblCargaConcentrada, canvasHeight, canvasWidth);
							}
							if (objSeccion.TieneMomentoConcentrado)
							{
								PintaMomentoConcentrado(dblDistanciaXFinal, dblDistanciaYCargas + m_dblCargaMaxima / (m_dblCargaMaxima - m_dblCargaMinima) * (canvasHeight - dblDistanciaYCargas * 2), lngColor, dblMomentoConcentrado, canvasHeight, canvasWidth);
							}
						}
						
						//Asigna la nueva distancia horizontal final a la distancia horizontal inicial
						dblDistanciaXInicial = dblDistanciaXFinal;
						//Asigna la nueva distancia vertical final a la distancia vertical inicial
						dblDistanciaYInicial = dblDistanciaYFinal;
					}
					// Section X is measured from the start of its span, so the running offset
					// turns it into a position along the whole beam.
					dblLongitudPorClaro = dblLongitudPorClaro + dblLongitudDelClaro;
				}
				
				// Each curve is closed with a line back down to the zero level at its last point.
				dblDistanciaYFinal = dblDistanciaYCargas + m_dblCargaMaxima / (m_dblCargaMaxima - m_dblCargaMinima) * (canvasHeight - dblDistanciaYCargas * 2);
				GraficaLinea(dblDistanciaXInicial, dblDistanciaYInicial, dblDistanciaXFinal - dblDistanciaXInicial, dblDistanciaYFinal - dblDistanciaYInicial, 1, lngColor, Enumeraciones.TipoDeDiagrama.Cargas);
			}
		}
		
		//Pinta una carga concentrada
		private void PintaCargaConcentrada(double sngCoordX, double sngCoordY, Enumeraciones.ColoresParaGraficar lngColor, double dblValorDeCargaConcentrada, double canvasHeight, double canvasWidth)
		{
			double dblCoordOpuesta = 0;
			double lngFactorY = 0;
			double lngDistanciaY = 0;
			double lngDistanciaYCargas = 0;
			double lngValor = 0;
			
			lngDistanciaYCargas = canvasHeight / 100 * 20;
			dblCoordOpuesta = canvasWidth / 100;
			// lngFactorY carries only the sign of the load, to point the arrowhead. A zero value
			// would divide by zero; both callers skip zero loads.
			lngFactorY = canvasHeight / 100 * System.Math.Abs(dblValorDeCargaConcentrada) / dblValorDeCargaConcentrada;
			lngDistanciaY = (canvasHeight - lngDistanciaYCargas * 2) / (m_dblCargaMaxima - m_dblCargaMinima);
			// The arrow length uses the same pixels-per-unit scale as the load curve, so the two
			// line up.
			lngValor = - dblValorDeCargaConcentrada * lngDistanciaY;
			
			GraficaLinea(sngCoordX, sngCoordY, 0, lngValor, 1, lngColor, Enumeraciones.TipoDeDiagrama.Cargas);
			GraficaLinea(sngCoordX, sngCoordY, - dblCoordOpuesta / 2, - lngFactorY * 4, 1, lngColor, Enumeraciones.TipoDeDiagrama.Cargas);
			GraficaLinea(sngCoordX, sngCoordY, dblCoordOpuesta / 2, - lngFactorY * 4, 1, lngColor, Enumeraciones.TipoDeDiagrama.Cargas);
		}
		
		//Pinta un momento concentrado
		private void PintaMomentoConcentrado(double sngCoordX, double sngCoordY, Enumeraciones.ColoresParaGraficar lngColor, double dblValorDelMomentoConcentrado, double canvasHeight, double canvasWidth)
		{
			double dblRadioDelArco = 0;
			double lngDistanciaYCargas = 0;
			double lngProporcionDeCargas = 0;
			
			lngDistanciaYCargas = canvasHeight / 100 * 20;
			lngProporcionDeCargas = (canvasHeight - lngDistanciaYCargas * 2) / (m_dblCargaMaxima - m_dblCargaMinima);
			dblRadioDelArco = dblValorDelMomentoConcentrado * lngProporcionDeCargas;
			
			// The sign of the moment picks the arc direction and the side on which the arrowhead
			// is drawn.
			if (dblValorDelMomentoConcentrado >= 0)
			{
				//Pinta el arco
				GraficaArco(sngCoordX, sngCoordY, dblRadioDelArco, true, lngColor);
				
				//Actualiza el punto desde el que empezará a imprimir
				sngCoordX = sngCoordX + System.Math.Cos(5.5) * dblRadioDelArco;
				sngCoordY = sngCoordY - System.Math.Sin(5.5) * dblRadioDelArco;
				GraficaLinea(sngCoordX, sngCoordY, -dblRadioDelArco / 6, dblRadioDelArco / 3, 1, lngColor, Enumeraciones.TipoDeDiagrama.Cargas);
				GraficaLinea(sngCoordX, sngCoordY, -dblRadioDelArco / 3, dblRadioDelArco / 10, 1, lngColor, Enumeraciones.TipoDeDiagrama.Cargas);
			}
			else
			{
				//Pinta el arco
				GraficaArco(sngCoordX, sngCoordY, System.Math.Abs(dblRadioDelArco), false, lngColor);
				
				//Asigna el nuevo X
				sngCoordX = sngCoordX - System.Math.Cos(3.92) * dblRadioDelArco;
				//Asigna el nuevo Y
				sngCoordY = sngCoordY + System.Math.Sin(3.92) * dblRadioDelArco;
				GraficaLinea(sngCoordX, sngCoordY, -dblRadioDelArco / 6, -dblRadioDelArco / 3, 1, lngColor, Enumeraciones.TipoDeDiagrama.Cargas);
				GraficaLinea(sngCoordX, sngCoordY, -dblRadioDelArco / 3, -dblRadioDelArco / 10, 1, lngColor, Enumeraciones.TipoDeDiagrama.Cargas);
			}
		}
		
		//Dibuja las torsiones en todos los claros y condiciones de carga
		public void DibujaDiagramaDeTorsiones(double canvasHeight, double canvasWidth)
		{
			int iCont1 = 0;
			double dblDistanciaXInicial = 0;
			double dblProporcionDeMomentosDeTorsion = 0;
			double dblDistanciaYFinal = 0;
			double dblLongitudX = 0;
			double dblLongitudY = 0;
			double dblDistanciaXDeApoyo = 0;
			double dblDistanciaYCargas = 0;
			double dblFactorDeEscalaHorizontal = 0;
			Enumeraciones.ColoresParaGraficar lngColor = Enumeraciones.ColoresParaGraficar.Primero;
			double dblMomentoDeTorsion = 0;
			int iCont2 = 0;
			double dblYDelCero = 0;
			
			// The axes are drawn before the zero check, so they show even when there is no
			// torsion.
			DibujaEjesDeClarosEnDiagramas(Enumeraciones.TipoDeDiagrama.Torsiones, m_dblTorsionMaxima, m_dblTorsionMinima,canvasHeight, canvasWidth);
			
			if (m_dblTorsionMaxima == 0 && m_dblTorsionMinima == 0)
				return;
			
			dblDistanciaXDeApoyo = canvasWidth / 20;
			// The torsion, shear, moment and deflection drawings keep a 5 % margin at the top and
			// bottom, not the 20 % of the load drawing. The inverse mappings below use matching
			// margins.
			dblDistanciaYCargas = canvasHeight / 100 * 5;
			dblFactorDeEscalaHorizontal = (canvasWidth - dblDistanciaXDeApoyo * 2) / m_dblLongitudDeLaTrabe;
			dblProporcionDeMomentosDeTorsion = (canvasHeight - dblDistanciaYCargas * 2) / (m_dblTorsionMaxima - m_dblTorsionMinima);
			dblYDelCero = dblDistanciaYCargas + m_dblTorsionMaxima / (m_dblTorsionMaxima - m_dblTorsionMinima) * (canvasHeight - dblDistanciaYCargas * 2);
			
			//De acuerdo al factor horizontal divide los claros de la viga
			iCont1 = 0;
			for (; iCont1 <= m_iNumeroDeCondicionesDeCarga + m_objColCombinacionesDeCarga.NumeroDeCombinacionesDeCarga - 1; iCont1++)
			{
				//Cambia de color
				lngColor = (Enumeraciones.ColoresParaGraficar)(iCont1 % (System.Enum.GetValues(typeof(Enumeraciones.ColoresParaGraficar)).Length - 1) + 1);
				dblDistanciaXInicial = dblDistanciaXDeApoyo;
				for (iCont2 = 0; iCont2 <= m_objColClaros.NumeroDeClaros - 1; iCont2++)
				{
					clsClaro objClaro = m_objColClaros.ObtieneClaro(iCont2);
					dblMomentoDeTorsion = objClaro.ObtieneMomentoDeTorsion(iCont1);
					double dblLongitudClaro = objClaro.Longitud;
					
					//Escala el momento de acuerdo al tamaño
					dblLongitudY = dblMomentoDeTorsion * dblProporcionDeMomentosDeTorsion;
					dblLongitudX = dblLongitudClaro * dblFactorDeEscalaHorizontal;
					
					//Calcula la distancia Y donde se dibujará el momento actual
					dblDistanciaYFinal = dblYDelCero - dblLongitudY;
					//Dibuja la línea
					GraficaLinea(dblDistanciaXInicial, dblDistanciaYFinal, dblLongitudX, 0, 1, lngColor, Enumeraciones.TipoDeDiagrama.Torsiones);
					
					//Asigna la nueva distancia horizontal final a la distancia horizontal inicial
					dblDistanciaXInicial = dblDistanciaXInicial + dblLongitudX;
				}
				
			}
		}
		
		//Dibuja los cortantes, momentos y deflexiones en todos los claros y condiciones de carga
		private void DibujaDiagramasDeCondicionesYCombinacionesDeCarga(Enumeraciones.TipoDeDiagrama iTipoDeDiagrama, double dblValorMaximo, double dblValorMinimo, double canvasHeight, double canvasWidth)
		{
			int iCont1 = 0;
			int iCont2 = 0;
			double dblValor = 0;
			int iCont3 = 0;
			double dblDistanciaX = 0;
			double dblDistanciaXInicial = 0;
			double dblDistanciaYInicial = 0;
			double dblDistanciaXFinal = 0;
			double dblDistanciaYFinal = 0;
			double dblLongitudX = 0;
			double dblLongitudY = 0;
			double dblLongitudPorClaro = 0;
			double dblFactorDeEscalaHorizontal = 0;
			double dblDistanciaXDeApoyo = 0;
			double dblProporcionDeValores = 0;
			double dblDistanciaYValores = 0;
			Enumeraciones.ColoresParaGraficar lngColor = Enumeraciones.ColoresParaGraficar.Primero;
			double dblYDelCero = 0;
			clsClaro objClaro = null;
			clsSeccion objSeccion = null;
			
			DibujaEjesDeClarosEnDiagramas(iTipoDeDiagrama, dblValorMaximo, dblValorMinimo, canvasHeight, canvasWidth);
			if (dblValorMaximo == 0 && dblValorMinimo == 0)
				return;
			
			//Determina la escala horizontal y multiplica lo del modelo por la escala horizontal
			dblDistanciaXDeApoyo = canvasWidth / 20;
			dblFactorDeEscalaHorizontal = (canvasWidth - dblDistanciaXDeApoyo * 2) / m_dblLongitudDeLaTrabe;
			
			//Determina la escala vertical y multiplica lo del modelo por la escala vertical
			dblDistanciaYValores = canvasHeight / 100 * 5;
			dblProporcionDeValores = (canvasHeight - dblDistanciaYValores * 2) / (dblValorMaximo - dblValorMinimo);
			// This is the pixel row of the zero level, used as both the start and the end of every
			// curve.
			dblYDelCero = dblDistanciaYValores + dblValorMaximo / (dblValorMaximo - dblValorMinimo) * (canvasHeight - dblDistanciaYValores * 2);
			
			//Imprime todas las condiciones y combinaciones de carga
			iCont1 = 0;
			for (; iCont1 <= m_iNumeroDeCondicionesDeCarga + m_objColCombinacionesDeCarga.NumeroDeCombinacionesDeCarga - 1; iCont1++)
			{
				//Cambia de color
				lngColor = (Enumeraciones.ColoresParaGraficar)((iCont1) % (System.Enum.GetValues(typeof(Enumeraciones.ColoresParaGraficar)).Length - 1) + 1);
				dblLongitudPorClaro = 0;
				dblDistanciaXInicial = dblDistanciaXDeApoyo;
				// Every curve starts at the zero level at the left margin.
				dblDistanciaYInicial = dblYDelCero;
				
				//Dibuja cada uno de los claros de acuerdo do el caso a graficar
				for (iCont2 = 0; iCont2 <= m_objColClaros.NumeroDeClaros - 1; iCont2++)
				{
					objClaro = m_objColClaros.ObtieneClaro(iCont2);
					dblLongitudX = objClaro.Longitud;
					
					//De acuerdo al factor vertical divide todos los cortantes
					iCont3 = 0;
					for (; iCont3 <= objClaro.NumeroDeSecciones - 1; iCont3++)
					{
						objSeccion = objClaro.ObtieneSeccion(iCont3);
						dblDistanciaX = objSeccion.DistanciaX;
						
						//Obtiene el cortante, momento o deflexión desde la coordenada actual
						switch (iTipoDeDiagrama)
						{
							case Enumeraciones.TipoDeDiagrama.Cortantes:
								dblValor = objSeccion.ObtieneCortante(iCont1);
								break;
							case Enumeraciones.TipoDeDiagrama.Momentos:
								// Moments and deflections are plotted negated. The public calls
								// pass the negated and swapped extremes to match, so the range
								// stays consistent.
								dblValor = -objSeccion.ObtieneMomento(iCont1);
								break;
							case Enumeraciones.TipoDeDiagrama.Deflexiones:
								dblValor = -objSeccion.ObtieneDeflexion(iCont1);
								break;
						}
						
						//Escala el valor de acuerdo al tamaño
						dblLongitudY = dblValor * dblProporcionDeValores;
						//Calcula la distancia X donde terminará el cortante
						dblDistanciaXFinal = dblDistanciaXDeApoyo + (dblLongitudPorClaro + dblDistanciaX) * dblFactorDeEscalaHorizontal;
						//Calcula la distancia en Y donde terminará la carga
						dblDistanciaYFinal = dblYDelCero - dblLongitudY;
						//Dibuja la línea
						GraficaLinea(dblDistanciaXInicial, dblDistanciaYInicial, dblDistanciaXFinal - dblDistanciaXInicial, dblDistanciaYFinal - dblDistanciaYInicial, 1, lngColor, iTipoDeDiagrama);
						
						//Asigna la nueva distancia horizontal final a la distancia horizontal inicial
						dblDistanciaXInicial = dblDistanciaXFinal;
						//Asigna la nueva distancia vertical final a la distancia vertical inicial
						dblDistanciaYInicial = dblDistanciaYFinal;
					}
					dblLongitudPorClaro += dblLongitudX;
				}
				dblDistanciaYFinal = dblYDelCero;
				GraficaLinea(dblDistanciaXInicial, dblDistanciaYInicial, dblDistanciaXFinal - dblDistanciaXInicial, dblDistanciaYFinal - dblDistanciaYInicial, 1, lngColor, iTipoDeDiagrama);
			}
		}
		
		//Dibuja los cortantes en todos los claros y condiciones de carga
		public void DibujaDiagramaDeCortantes(double canvasHeight, double canvasWidth)
		{
			DibujaDiagramasDeCondicionesYCombinacionesDeCarga(Enumeraciones.TipoDeDiagrama.Cortantes, m_dblCortanteMaximo, m_dblCortanteMinimo, canvasHeight, canvasWidth);
		}
		//Dibuja los momentos en todos los claros y condiciones de carga
		public void DibujaDiagramadeMomentos(double canvasHeight, double canvasWidth)
		{
			// The negated minimum becomes the plotted maximum and the negated maximum the plotted
			// minimum, mirroring the value negation in the drawing loop.
			DibujaDiagramasDeCondicionesYCombinacionesDeCarga(Enumeraciones.TipoDeDiagrama.Momentos, -m_dblMomentoMinimo, -m_dblMomentoMaximo, canvasHeight, canvasWidth);
		}
		//Dibuja las deflexiones en todos los claros y condiciones de carga
		public void DibujaDiagramaDeDeflexiones(double canvasHeight, double canvasWidth)
		{
			DibujaDiagramasDeCondicionesYCombinacionesDeCarga(Enumeraciones.TipoDeDiagrama.Deflexiones, -m_dblDeflexionMinima, -m_dblDeflexionMaxima, canvasHeight, canvasWidth);
		}
		
		private void DibujaEjesDeClarosEnDiagramas(Enumeraciones.TipoDeDiagrama iTipoDeDiagrama, double dblValorMaximo, double dblValorMinimo, double canvasHeight, double canvasWidth)
		{
			int iCont1 = 0;
			double dblDistanciaXInicial = 0;
			double dblDistanciaYInicial = 0;
			double dblLongitudX = 0;
			double dblDistanciaYCargas = 0;
			double dblDistanciaXDeApoyo = 0;
			double dblFactorDeEscalaHorizontal = 0;
			
			//Si la trabe no tiene claros, no dibuja los ejes
			if (m_dblLongitudDeLaTrabe == 0)
				return;
			
			dblDistanciaYCargas = canvasHeight / 100 * 5;
			dblDistanciaXDeApoyo = canvasWidth / 20;
			dblFactorDeEscalaHorizontal = (canvasWidth - dblDistanciaXDeApoyo * 2) / m_dblLongitudDeLaTrabe;
			
			dblDistanciaXInicial = dblDistanciaXDeApoyo;
			// With no range the axis goes to the bottom margin, avoiding a division by zero.
			if (dblValorMaximo - dblValorMinimo != 0)
				dblDistanciaYInicial = dblDistanciaYCargas + dblValorMaximo / (dblValorMaximo - dblValorMinimo) * (canvasHeight - dblDistanciaYCargas * 2);
			else
				dblDistanciaYInicial = canvasHeight - dblDistanciaYCargas;
			
			//Divide los claros usando escala horizontal
			for (iCont1 = 0; iCont1 <= m_objColClaros.NumeroDeClaros - 1; iCont1++)
			{
				dblLongitudX = m_objColClaros.ObtieneClaro(iCont1).Longitud * dblFactorDeEscalaHorizontal;
				//Baja y Dibuja el claro
				GraficaLinea(dblDistanciaXInicial, dblDistanciaYInicial, dblLongitudX, 0, 1, Enumeraciones.ColoresParaGraficar.Primero, iTipoDeDiagrama);
				DibujaEjesDeClaros(iTipoDeDiagrama, dblDistanciaXInicial, dblDistanciaYInicial, dblFactorDeEscalaHorizontal, canvasHeight, canvasWidth);
				dblDistanciaXInicial = dblDistanciaXInicial + dblLongitudX;
				DibujaEjesDeClaros(iTipoDeDiagrama, dblDistanciaXInicial, dblDistanciaYInicial, dblFactorDeEscalaHorizontal, canvasHeight, canvasWidth);
			}
		}
		//Termina Dibujo trabe
		//Dibuja el eje del apoyo desde las coordenadas indicadas
		private void DibujaEjesDeClaros(Enumeraciones.TipoDeDiagrama iTipoDeDiagrama, double sngCoordX, double sngCoordY, double dblFactorDeEscalaHorizontal, double canvasHeight, double canvasWidth)
		{
			double dblCoordAdy = 0;

			//Dibuja eje de apoyo
			dblCoordAdy = canvasHeight;
			
			// Each support axis is a vertical line over the full canvas height.
			GraficaLinea(sngCoordX, 0, 0, dblCoordAdy, 1, Enumeraciones.ColoresParaGraficar.Primero, iTipoDeDiagrama);
		}
		//Termina Dibuja Apoyo
		
		//Obtiene las coordenadas Y
		public double ObtieneDistanciaXyValorDeCarga(double canvasWidth, double canvasHeight, double distanciaX, double distanciaY, out double carga)
		{
			double dblFactorDeEscalaHorizontal = 0;
			double dblDistanciaXDeApoyo = 0;
			double dblFactorDeEscalaVertical = 0;
			double dblCoordHorActual = 0;
			double dblCarga = 0;
			double dblCoordVerActual = 0;
			double dblDistanciaYCargas = 0;

			//Determina los datos necesarios para encontrar la carga en cada punto de X
			dblDistanciaXDeApoyo = canvasWidth / 20;
			// This inverts the drawing scale, from pixels to metres. With an 800 px width and a 12
			// m beam the factor is 12/720; pixel 400 gives (400 − 40)·12/720 = 6 m.
			dblFactorDeEscalaHorizontal = m_dblLongitudDeLaTrabe / (canvasWidth - dblDistanciaXDeApoyo * 2);
			dblCoordHorActual = (distanciaX - dblDistanciaXDeApoyo) * dblFactorDeEscalaHorizontal;

			//Determina los datos necesarios para encontrar la carga en cada punto de Y
			dblDistanciaYCargas = canvasHeight / 100 * 20;
			dblFactorDeEscalaVertical = (m_dblCargaMaxima - m_dblCargaMinima) / (canvasHeight - dblDistanciaYCargas * 2);
			// Screen Y grows downward, so the load is read from the bottom margin upward and
			// offset by the minimum load. The 20 % margin matches the load drawing.
			dblCoordVerActual = (canvasHeight - distanciaY - dblDistanciaYCargas) * dblFactorDeEscalaVertical + m_dblCargaMinima;

			//Asigna el valor de las cargas
			dblCarga = dblCoordVerActual * Unidades.ConversionDeKilogramosSobreMetro;
			carga = dblCarga;
			return dblCoordHorActual * Unidades.ConversionDeMetros;
		}

		public double ObtieneDistanciaXyValorDeCortante(double canvasWidth, double canvasHeight, double distanciaX, double distanciaY, out double cortante)
		{
			double dblFactorDeEscalaHorizontal = 0;
			double dblDistanciaXDeApoyo = 0;
			double dblFactorDeEscalaVertical = 0;
			double dblCoordHorActual = 0;
			double dblCortante = 0;
			double dblCoordVerActual = 0;
			double dblDistanciaYCargas = 0;
			
			//Determina los datos necesarios para encontrar la carga en cada punto de X
			dblDistanciaXDeApoyo = canvasWidth / 20;
			dblFactorDeEscalaHorizontal = m_dblLongitudDeLaTrabe / (canvasWidth - dblDistanciaXDeApoyo * 2);
			dblCoordHorActual = (distanciaX - dblDistanciaXDeApoyo) * dblFactorDeEscalaHorizontal;
			
			//Determina los datos necesarios para encontrar la carga en cada punto de Y
			dblDistanciaYCargas = canvasHeight / 100 * 5;
			dblFactorDeEscalaVertical = (m_dblCortanteMaximo - m_dblCortanteMinimo) / (canvasHeight - dblDistanciaYCargas * 2);
			// The inverse mapping uses the 5 % diagram margin and measures from the bottom,
			// matching the shear plot.
			dblCoordVerActual = (canvasHeight - distanciaY - dblDistanciaYCargas) * dblFactorDeEscalaVertical + m_dblCortanteMinimo;
			
			dblCortante = dblCoordVerActual * Unidades.ConversionDeKilogramos;
			cortante = dblCortante;
			return dblCoordHorActual * Unidades.ConversionDeMetros;
		}

		public double ObtieneDistanciaXyValorDeMomento(double canvasWidth, double canvasHeight, double distanciaX, double distanciaY, out double momento)
		{
			double dblFactorDeEscalaHorizontal = 0;
			double dblDistanciaXDeApoyo = 0;
			double dblFactorDeEscalaVertical = 0;
			double dblCoordHorActual = 0;
			double dblMomento = 0;
			double dblCoordVerActual = 0;
			double dblDistanciaYCargas = 0;
			
			//Determina los datos necesarios para encontrar la carga en cada punto de X
			dblDistanciaXDeApoyo = canvasWidth / 20;
			dblFactorDeEscalaHorizontal = m_dblLongitudDeLaTrabe / (canvasWidth - dblDistanciaXDeApoyo * 2);
			dblCoordHorActual = (distanciaX - dblDistanciaXDeApoyo) * dblFactorDeEscalaHorizontal;
			
			//Determina los datos necesarios para encontrar la carga en cada punto de Y
			dblDistanciaYCargas = canvasHeight / 100 * 5;
			dblFactorDeEscalaVertical = (m_dblMomentoMaximo - m_dblMomentoMinimo) / (canvasHeight - dblDistanciaYCargas * 2);
			// Y is not flipped here, because moments are plotted negated; reading from the top
			// undoes that.
			dblCoordVerActual = (distanciaY - dblDistanciaYCargas) * dblFactorDeEscalaVertical + m_dblMomentoMinimo;
			
			dblMomento = dblCoordVerActual * Unidades.ConversionDeKilogramosMetro;
			momento = dblMomento;
			return dblCoordHorActual * Unidades.ConversionDeMetros;
		}

		public double ObtieneDistanciaXyValorDeDeflexion(double canvasWidth, double canvasHeight, double distanciaX, double distanciaY, out double deflexion)
		{
			double dblFactorDeEscalaHorizontal = 0;
			double dblDistanciaXDeApoyo = 0;
			double dblFactorDeEscalaVertical = 0;
			double dblCoordHorActual = 0;
			double dblDeflexion = 0;
			double dblCoordVerActual = 0;
			double dblDistanciaYCargas = 0;

			//Determina los datos necesarios para encontrar la carga en cada punto de X
			dblDistanciaXDeApoyo = canvasWidth / 20;
			dblFactorDeEscalaHorizontal = m_dblLongitudDeLaTrabe / (canvasWidth - dblDistanciaXDeApoyo * 2);
			dblCoordHorActual = (distanciaX - dblDistanciaXDeApoyo) * dblFactorDeEscalaHorizontal;
			
			//Determina los datos necesarios para encontrar la carga en cada punto de Y
			dblDistanciaYCargas = canvasHeight / 100 * 5;
			dblFactorDeEscalaVertical = (m_dblDeflexionMaxima - m_dblDeflexionMinima) / (canvasHeight - dblDistanciaYCargas * 2);
			// Y is not flipped, as with moments, because deflections are plotted negated. The
			// result is converted from metres to centimetres before the display unit is applied.
			dblCoordVerActual = ((distanciaY - dblDistanciaYCargas) * dblFactorDeEscalaVertical + m_dblDeflexionMinima) * clsFactoresDeConversion.MetrosACentimetros;

			//Asigna el valor de las cargas
			dblDeflexion = dblCoordVerActual * Unidades.ConversionDeCentimetros;
			deflexion = dblDeflexion;
			
			return dblCoordHorActual * Unidades.ConversionDeMetros;
		}
		
		public double ObtieneDistanciaXyValorDeTorsion(double canvasWidth, double canvasHeight, double distanciaX, double distanciaY, out double torsion)
		{
			double dblFactorDeEscalaHorizontal = 0;
			double dblDistanciaXDeApoyo = 0;
			double dblFactorDeEscalaVertical = 0;
			double dblCoordHorActual = 0;
			double dblTorsion = 0;
			double dblCoordVerActual = 0;
			double dblDistanciaYCargas = 0;

			//Determina los datos necesarios para encontrar la carga en cada punto de X
			dblDistanciaXDeApoyo = canvasWidth / 20;
			dblFactorDeEscalaHorizontal = m_dblLongitudDeLaTrabe / (canvasWidth - dblDistanciaXDeApoyo * 2);
			dblCoordHorActual = (distanciaX - dblDistanciaXDeApoyo) * dblFactorDeEscalaHorizontal;
			
			//Determina los datos necesarios para encontrar la carga en cada punto de Y
			dblDistanciaYCargas = canvasHeight / 100 * 5;
			dblFactorDeEscalaVertical = (m_dblTorsionMaxima - m_dblTorsionMinima) / (canvasHeight - dblDistanciaYCargas * 2);
			// Torsion is plotted unnegated, so Y is read from the bottom like load and shear.
			dblCoordVerActual = (canvasHeight - distanciaY - dblDistanciaYCargas) * dblFactorDeEscalaVertical + m_dblTorsionMinima;

			//Asigna el valor de las cargas
			dblTorsion = dblCoordVerActual * Unidades.ConversionDeKilogramosMetro;
			torsion = dblTorsion;
			return dblCoordHorActual * Unidades.ConversionDeMetros;
		}
		
		public struct SeccionDeReporteDeDiagramas
		{
			public string DistanciaX { get; set; }
			public string DeflexionMaxima { get; set; }
			public string CondicionDeCargaDeDeflexionMaxima { get; set; }
			public string MomentoPositivoMaximo { get; set; }
			public string CondicionDeCargaDeMomentoPositivoMaximo { get; set; }
			public string MomentoNegativoMaximo { get; set; }
			public string CondicionDeCargaDeMomentoNegativoMaximo { get; set; }
			public string CortanteMaximo { get; set; }
			public string CondicionDeCargaDeCortanteMaximo { get; set; }
			public string TorsionMaxima { get; set; }
			public string CondicionDeCargaDeTorsionMaxima { get; set; }
		}
		
		public List<SeccionDeReporteDeDiagramas> ObtieneSeccionesDeReporteDeDiagramas(List<int> indicesDeCondicionesDeCarga)
		{
			List<SeccionDeReporteDeDiagramas> ColSeccionesDeReporteDeDiagramas = new List<SeccionDeReporteDeDiagramas>();
			for (int i = 0; i < m_objColClaros.NumeroDeClaros; i++)
            {
            	clsClaro objClaro = m_objColClaros.ObtieneClaro(i);
            	SeccionDeReporteDeDiagramas dato = new SeccionDeReporteDeDiagramas();
            	string cadena = "Claro";
            	// A header row with only the span label opens each span. Its section rows follow,
            	// so the list holds spans plus sections in total.
            	if (Idioma.InglesEnUso)
            		cadena = "Span";
            	dato.DistanciaX = string.Format("{0} - {1}", cadena, i + 1);
				ColSeccionesDeReporteDeDiagramas.Add(dato);
            	for (int j = 0; j < objClaro.NumeroDeSecciones; j++)
            	{
            		clsSeccion objSeccion = objClaro.ObtieneSeccion(j);
            		dato = new SeccionDeReporteDeDiagramas();
            		dato.DistanciaX = (objSeccion.DistanciaX * Unidades.ConversionDeMetros).ToString("N2");
            		int iIndice;
            		// Each extreme is searched only over the requested condition and combination
            		// indices, and iIndice gets the one that produced it.
            		double deflexionMaxima = objSeccion.ObtieneDeflexionMaximaYSuCondicionDeCarga(indicesDeCondicionesDeCarga, out iIndice);
            		dato.DeflexionMaxima = (deflexionMaxima * Unidades.ConversionDeCentimetros).ToString("E6");
            		dato.CondicionDeCargaDeDeflexionMaxima = iIndice.ToString();
            		
            		double momentoPositivoMaximo = objSeccion.ObtieneMomentoPositivoMaximoYSuCondicionDeCarga(indicesDeCondicionesDeCarga, out iIndice);
            		dato.MomentoPositivoMaximo = (momentoPositivoMaximo * Unidades.ConversionDeKilogramosMetro).ToString("E6");
            		dato.CondicionDeCargaDeMomentoPositivoMaximo = iIndice.ToString();
            		
            		double momentoNegativoMaximo = objSeccion.ObtieneMomentoNegativoMaximoYSuCondicionDeCarga(indicesDeCondicionesDeCarga, out iIndice);
            		dato.MomentoNegativoMaximo = (momentoNegativoMaximo * Unidades.ConversionDeKilogramosMetro).ToString("E6");
            		dato.CondicionDeCargaDeMomentoNegativoMaximo = iIndice.ToString();
            		
            		double cortanteMaximo = objSeccion.ObtieneCortanteMaximoYSuCondicionDeCarga(indicesDeCondicionesDeCarga, out iIndice);
            		dato.CortanteMaximo = (cortanteMaximo * Unidades.ConversionDeKilogramos).ToString("E6");
            		dato.CondicionDeCargaDeCortanteMaximo = iIndice.ToString();
            		
            		// Torsion is per span, so every section row of a span repeats the same value.
            		double torsionMaxima = objClaro.ObtieneTorsionMaximaYSuCondicionDeCarga(indicesDeCondicionesDeCarga, out iIndice);
            		dato.TorsionMaxima = (torsionMaxima * Unidades.ConversionDeKilogramosMetro).ToString("E6");
            		dato.CondicionDeCargaDeTorsionMaxima = iIndice.ToString();
            		
            		ColSeccionesDeReporteDeDiagramas.Add(dato);
            	}
            }
			return ColSeccionesDeReporteDeDiagramas;
		}
		
		public struct SeccionDeReporteDeArmado
		{
			public string DistanciaX {get; set;}
			public string AreaDeAceroDeLechoInferior {get; set;}
			public string CondicionDeCargaDeAreaDeAceroDeLechoInferior {get; set;}
			public string AreaDeAceroDeLechoSuperior {get; set;}
			public string CondicionDeCargaDeAreaDeAceroDeLechoSuperior {get; set;}
			public string AreaDeAceroDePiel {get; set;}
			public string CondicionDeCargaDeAreaDeAceroDePiel {get; set;}
			public string AreaDeAceroTransversal {get; set;}
			public string SeparacionDeEstribos {get; set;}
			public string CondicionDeCargaDeSeparacionDeEstribos {get; set;}
		}
		
		public List<SeccionDeReporteDeArmado> ObtieneSeccionesDeReporteDeArmado()
		{
			List<SeccionDeReporteDeArmado> ColSeccionesDeReporteDeArmado = new List<SeccionDeReporteDeArmado>();
			// The steel lists cover every section of every span in order, so one running counter
			// indexes them across spans. Their length must equal the total section count. A design
			// that failed leaves them short, so without a design the report has no rows.
			int contador = 0;
			if (!CalculoRealizado)
				return ColSeccionesDeReporteDeArmado;
			for (int i = 0; i < m_objColClaros.NumeroDeClaros; i++)
            {
            	clsClaro objClaro = m_objColClaros.ObtieneClaro(i);
            	SeccionDeReporteDeArmado dato = new SeccionDeReporteDeArmado();
            	string cadena = "Claro";
            	if (Idioma.InglesEnUso)
            		cadena = "Span";
            	dato.DistanciaX = string.Format("{0} - {1}", cadena, i + 1);
				ColSeccionesDeReporteDeArmado.Add(dato);
            	for (int j = 0; j < objClaro.NumeroDeSecciones; j++)
            	{
            		clsSeccion objSeccion = objClaro.ObtieneSeccion(j);
            		clsSeccionDeAceroLongitudinal SeccionDeAceroDeLechoInferior = ColSeccionesDeAceroLongitudinalLechoInferior[contador];
            		clsSeccionDeAceroLongitudinal SeccionDeAceroDeLechoSuperior = ColSeccionesDeAceroLongitudinalLechoSuperior[contador];
            		clsSeccionDeAceroTransversal SeccionDeAceroTransversal = ColSeccionesDeAceroTransversal[contador];
            		dato = new SeccionDeReporteDeArmado();
            		dato.DistanciaX = (objSeccion.DistanciaX * Unidades.ConversionDeMetros).ToString("N2");
            		dato.AreaDeAceroDeLechoInferior = (SeccionDeAceroDeLechoInferior.AreaDeAcero * Unidades.ConversionDeCentimetrosCuadrados).ToString("N2");
            		// Condition indices are stored from zero and shown from one.
            		dato.CondicionDeCargaDeAreaDeAceroDeLechoInferior = (SeccionDeAceroDeLechoInferior.CondicionAs + 1).ToString();
            		dato.AreaDeAceroDeLechoSuperior = (SeccionDeAceroDeLechoSuperior.AreaDeAcero * Unidades.ConversionDeCentimetrosCuadrados).ToString("N2");
            		dato.CondicionDeCargaDeAreaDeAceroDeLechoSuperior = (SeccionDeAceroDeLechoSuperior.CondicionAs + 1).ToString();
            		dato.AreaDeAceroDePiel = (SeccionDeAceroTransversal.As_Piel * Unidades.ConversionDeCentimetrosCuadrados).ToString("N2");
            		dato.CondicionDeCargaDeAreaDeAceroDePiel = (SeccionDeAceroTransversal.CondicionAs_Piel + 1).ToString();
            		// The stirrup area is the single section-wide Av, repeated on every row.
            		dato.AreaDeAceroTransversal = (Av * Unidades.ConversionDeCentimetrosCuadrados).ToString("N2");
            		dato.SeparacionDeEstribos = (SeccionDeAceroTransversal.SeparacionEstribos * Unidades.ConversionDeCentimetros).ToString("N0");
            		dato.CondicionDeCargaDeSeparacionDeEstribos = (SeccionDeAceroTransversal.CondicionSeparacionEstribos + 1).ToString();
            		ColSeccionesDeReporteDeArmado.Add(dato);
            		contador += 1;
            	}
            }
			return ColSeccionesDeReporteDeArmado;
		}
	}
}
