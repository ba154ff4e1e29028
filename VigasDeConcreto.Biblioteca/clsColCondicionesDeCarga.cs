using System.Collections.Generic;

namespace VigasDeConcreto.Biblioteca
{
	/// <summary>
	/// Condiciones de carga indexadas por su número. The conditions are created up to the one a
	/// load or a result needs, so none below NumeroDeCondicionesDeCarga is null.
	/// </summary>
	public class clsColCondicionesDeCarga
	{
		private List<clsCondicionDeCarga> m_colCondicionesDeCarga = new List<clsCondicionDeCarga>();

		public int NumeroDeCondicionesDeCarga
		{
			get { return m_colCondicionesDeCarga.Count; }
		}

		// Regresa null si no existe la condición de carga.
		public clsCondicionDeCarga ObtieneCondicionDeCarga(int iCondicionDeCarga)
		{
			if (iCondicionDeCarga < 0 || iCondicionDeCarga >= m_colCondicionesDeCarga.Count)
				return null;
			return m_colCondicionesDeCarga[iCondicionDeCarga];
		}

		// Crea las condiciones de carga que falten hasta la indicada.
		public clsCondicionDeCarga ObtieneOCreaCondicionDeCarga(int iCondicionDeCarga)
		{
			while (m_colCondicionesDeCarga.Count <= iCondicionDeCarga)
				m_colCondicionesDeCarga.Add(new clsCondicionDeCarga(m_colCondicionesDeCarga.Count));
			return m_colCondicionesDeCarga[iCondicionDeCarga];
		}

		public bool AgregarCarga(clsCarga objCarga)
		{
			if (objCarga.CondicionDeCarga < 0)
				return false;
			ObtieneOCreaCondicionDeCarga(objCarga.CondicionDeCarga).Cargas.Add(objCarga);
			return true;
		}

		// The condition stays even when it is left empty, so the later ones keep their numbers.
		public void EliminarCarga(clsCarga objCarga)
		{
			foreach (clsCondicionDeCarga objCondicionDeCarga in m_colCondicionesDeCarga)
				objCondicionDeCarga.Cargas.Remove(objCarga);
		}

		public clsCarga ObtieneCarga(int iCondicionDeCarga, int iCarga)
		{
			clsCondicionDeCarga objCondicionDeCarga = ObtieneCondicionDeCarga(iCondicionDeCarga);
			if (objCondicionDeCarga == null || iCarga < 0 || iCarga >= objCondicionDeCarga.Cargas.Count)
				return null;
			return objCondicionDeCarga.Cargas[iCarga];
		}

		/// <summary>
		/// The later conditions move down one place and take their new numbers, with their loads.
		/// </summary>
		public void EliminarCondicionDeCarga(int iCondicionDeCarga)
		{
			if (iCondicionDeCarga < 0 || iCondicionDeCarga >= m_colCondicionesDeCarga.Count)
				return;
			m_colCondicionesDeCarga.RemoveAt(iCondicionDeCarga);
			for (int iCont = iCondicionDeCarga; iCont < m_colCondicionesDeCarga.Count; iCont++)
				m_colCondicionesDeCarga[iCont].NumeroDeCondicion = iCont;
		}
	}
}
