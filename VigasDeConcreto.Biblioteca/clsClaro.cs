using System;
using System.Collections.Generic;

namespace VigasDeConcreto.Biblioteca
{
	public class clsClaro
	{
		public delegate void HuboCambiosDelegate();
		public HuboCambiosDelegate huboCambios;

		private void HuboCambios()
		{
			if(huboCambios != null) huboCambios();
		}

		// Distancia, en m, bajo la cual dos secciones se toman como la misma.
		private const double cTolerancia = 1E-09;

		private List<clsSeccion> m_colSecciones = new List<clsSeccion>();
		// Cargas propias del claro por condición de carga; las de toda la trabe las guarda clsTrabe.
		private clsColCondicionesDeCarga m_objColCondicionesDeCarga = new clsColCondicionesDeCarga();
		// Momento de torsión por condición o combinación de carga.
		private List<double> m_colMomentosDeTorsion = new List<double>();
		private clsApoyo m_objApoyoIzquierdo;
		private clsApoyo m_objApoyoDerecho;
		private double m_dblPeralteEfectivo;
		private double m_dblAreaDeAceroAlCaras;
		private List<string> m_colVarillasCanceladas;

		private double m_dblLongitud;
		/// <summary>
		/// (m) Longitud del claro.
		/// </summary>
		public double Longitud
		{
			get { return m_dblLongitud; }
			set { m_dblLongitud = value; HuboCambios(); }
		}

		private double m_dblMomentoDeInercia;
		/// <summary>
		/// (m⁴) Momento de inercia del claro.
		/// </summary>
		public double MomentoDeInercia
		{
			get { return m_dblMomentoDeInercia; }
			set { m_dblMomentoDeInercia = value; HuboCambios(); }
		}
		/// <summary>
		/// (cm⁴) Momento de inercia del claro.
		/// </summary>
		public double MomentoDeInerciaCm4
		{
			// Shares the m⁴ field with MomentoDeInercia, so both views always agree.
			get { return m_dblMomentoDeInercia / clsFactoresDeConversion.MomentoDeInercia; }
			set { MomentoDeInercia = value * clsFactoresDeConversion.MomentoDeInercia; }
		}

		/// <summary>
		/// Only the span's own loads count; conditions that hold only results do not.
		/// </summary>
		public bool TieneCargas
		{
			get
			{
				for (int iCont = 0; iCont < m_objColCondicionesDeCarga.NumeroDeCondicionesDeCarga; iCont++)
				{
					if (m_objColCondicionesDeCarga.ObtieneCondicionDeCarga(iCont).Cargas.Count > 0)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// New sections at X = k·s from the left support and one at the right support, X local to
		/// the span. A section also stands at the exact position of each concentrated load and
		/// moment.
		/// </summary>
		public void GenerarSeccionesDelClaro(double dblSeparacionEntreSecciones)
		{
			m_colSecciones = new List<clsSeccion>();
			for (int iCont = 0; iCont * dblSeparacionEntreSecciones < m_dblLongitud - cTolerancia; iCont++)
				m_colSecciones.Add(new clsSeccion { DistanciaX = iCont * dblSeparacionEntreSecciones });
			m_colSecciones.Add(new clsSeccion { DistanciaX = m_dblLongitud });
			AsignaSeccionesDeCargasConcentradas();
		}

		public int NumeroDeSecciones
		{
			get { return m_colSecciones.Count; }
		}

		public clsSeccion ObtieneSeccion(int iSeccion)
		{
			return m_colSecciones[iSeccion];
		}

		// Marca, o agrega en su lugar, la sección de cada carga y momento concentrado.
		private void AsignaSeccionesDeCargasConcentradas()
		{
			foreach (clsSeccion objSeccion in m_colSecciones)
			{
				objSeccion.TieneCargaConcentrada = false;
				objSeccion.TieneMomentoConcentrado = false;
			}
			for (int iCont = 0; iCont < m_objColCondicionesDeCarga.NumeroDeCondicionesDeCarga; iCont++)
			{
				foreach (clsCarga objCarga in m_objColCondicionesDeCarga.ObtieneCondicionDeCarga(iCont).Cargas)
				{
					if (objCarga is clsCargaConcentrada)
						ObtieneSeccionEn(((clsCargaConcentrada)objCarga).X1).TieneCargaConcentrada = true;
					else if (objCarga is clsMomentoConcentrado)
						ObtieneSeccionEn(((clsMomentoConcentrado)objCarga).X1).TieneMomentoConcentrado = true;
				}
			}
		}

		// The drawing finds a concentrated load only at a section whose X equals its X1 exactly,
		// so a section within the tolerance is moved onto it and a new one is inserted otherwise.
		private clsSeccion ObtieneSeccionEn(double dblDistanciaX)
		{
			int iCont = 0;
			while (iCont < m_colSecciones.Count && m_colSecciones[iCont].DistanciaX < dblDistanciaX - cTolerancia)
				iCont++;
			if (iCont == m_colSecciones.Count || m_colSecciones[iCont].DistanciaX > dblDistanciaX + cTolerancia)
				m_colSecciones.Insert(iCont, new clsSeccion());
			m_colSecciones[iCont].DistanciaX = dblDistanciaX;
			return m_colSecciones[iCont];
		}

		/// <summary>
		/// Keeps the supports and the depth d (cm). The face indices are worked out when read, so
		/// they follow supports edited in place and the current sections.
		/// </summary>
		public void ObtienePuntosDeDiseñoAPaños(clsApoyo objApoyoIzquierdo, clsApoyo objApoyoDerecho, double dblPeralteEfectivo)
		{
			m_objApoyoIzquierdo = objApoyoIzquierdo;
			m_objApoyoDerecho = objApoyoDerecho;
			m_dblPeralteEfectivo = dblPeralteEfectivo;
		}

		public int IndiceParaCortantePañoIzquierdo
		{
			get { return IndiceDeSeccionMasCercana(m_objApoyoIzquierdo.DistanciasDeDiseñoAPaños(m_dblPeralteEfectivo).DistanciaParaCortante); }
		}

		public int IndiceParaCortantePañoDerecho
		{
			get { return IndiceDeSeccionMasCercana(m_dblLongitud - m_objApoyoDerecho.DistanciasDeDiseñoAPaños(m_dblPeralteEfectivo).DistanciaParaCortante); }
		}

		public int IndiceParaMomentoPañoIzquierdo
		{
			get { return IndiceDeSeccionMasCercana(m_objApoyoIzquierdo.DistanciasDeDiseñoAPaños(m_dblPeralteEfectivo).DistanciaParaMomento); }
		}

		public int IndiceParaMomentoPañoDerecho
		{
			get { return IndiceDeSeccionMasCercana(m_dblLongitud - m_objApoyoDerecho.DistanciasDeDiseñoAPaños(m_dblPeralteEfectivo).DistanciaParaMomento); }
		}

		private int IndiceDeSeccionMasCercana(double dblDistanciaX)
		{
			int iIndice = 0;
			for (int iCont = 1; iCont < m_colSecciones.Count; iCont++)
			{
				if (Math.Abs(m_colSecciones[iCont].DistanciaX - dblDistanciaX) < Math.Abs(m_colSecciones[iIndice].DistanciaX - dblDistanciaX))
					iIndice = iCont;
			}
			return iIndice;
		}

		// Regresa null si el claro no tiene la condición de carga.
		public clsCondicionDeCarga ObtieneCondicionDeCarga(int iCondicionDeCarga)
		{
			return m_objColCondicionesDeCarga.ObtieneCondicionDeCarga(iCondicionDeCarga);
		}

		public bool AgregarCarga(clsCarga objCarga)
		{
			bool bAgrego = m_objColCondicionesDeCarga.AgregarCarga(objCarga);
			AsignaSeccionesDeCargasConcentradas();
			return bAgrego;
		}

		public void EliminarCarga(clsCarga objCarga)
		{
			m_objColCondicionesDeCarga.EliminarCarga(objCarga);
			AsignaSeccionesDeCargasConcentradas();
		}

		public clsCarga ObtieneCarga(int iCondicionDeCarga, int iCarga)
		{
			return m_objColCondicionesDeCarga.ObtieneCarga(iCondicionDeCarga, iCarga);
		}

		public void EliminarCondicionDeCarga(int iCondicionDeCarga)
		{
			m_objColCondicionesDeCarga.EliminarCondicionDeCarga(iCondicionDeCarga);
		}

		/// <summary>
		/// The diagrams start each span from these values, so the condition is created when the
		/// span has no loads of its own in it.
		/// </summary>
		public void AsignarElementosMecanicos(clsElementosMecanicos objElementosMecanicos, int iCondicionDeCarga)
		{
			m_objColCondicionesDeCarga.ObtieneOCreaCondicionDeCarga(iCondicionDeCarga).ElementosMecanicos = objElementosMecanicos;
		}

		public clsElementosMecanicos ObtieneElementosMecanicos(int iCondicionDeCarga)
		{
			clsCondicionDeCarga objCondicionDeCarga = ObtieneCondicionDeCarga(iCondicionDeCarga);
			if (objCondicionDeCarga == null)
				return null;
			return objCondicionDeCarga.ElementosMecanicos;
		}

		public void AsignaMomentoDeTorsion(int iCondicionDeCarga, double dblMomentoDeTorsion)
		{
			while (m_colMomentosDeTorsion.Count <= iCondicionDeCarga)
				m_colMomentosDeTorsion.Add(0);
			m_colMomentosDeTorsion[iCondicionDeCarga] = dblMomentoDeTorsion;
		}

		// Las condiciones o combinaciones sin momento de torsión asignado regresan 0.
		public double ObtieneMomentoDeTorsion(int iCondicionDeCarga)
		{
			if (iCondicionDeCarga < 0 || iCondicionDeCarga >= m_colMomentosDeTorsion.Count)
				return 0;
			return m_colMomentosDeTorsion[iCondicionDeCarga];
		}

		public double ObtieneTorsionMaximaYSuCondicionDeCarga(List<int> indicesDeCondicionesDeCarga, out int indice)
		{
			return clsSeccion.ObtieneValorMaximoAbsolutoYSuCondicionDeCarga(indicesDeCondicionesDeCarga, m_colMomentosDeTorsion, out indice);
		}

		// Acero longitudinal por torsión en las caras del claro y varillas canceladas, del diseño.
		public void AlCaras(double dblAreaDeAcero, List<string> colVarillasCanceladas)
		{
			m_dblAreaDeAceroAlCaras = dblAreaDeAcero;
			m_colVarillasCanceladas = colVarillasCanceladas;
		}
	}
}
