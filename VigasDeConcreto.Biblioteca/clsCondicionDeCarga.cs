using System.Collections.Generic;

namespace VigasDeConcreto.Biblioteca
{
	/// <summary>
	/// Las cargas de una condición de carga, de toda la trabe o de un solo claro, con los elementos
	/// mecánicos que el análisis da al claro en esa condición.
	/// </summary>
	public class clsCondicionDeCarga
	{
		private int m_iNumeroDeCondicion;
		private List<clsCarga> m_colCargas = new List<clsCarga>();
		private clsElementosMecanicos m_objElementosMecanicos = new clsElementosMecanicos();

		public clsCondicionDeCarga(int iNumeroDeCondicion)
		{
			m_iNumeroDeCondicion = iNumeroDeCondicion;
		}

		/// <summary>
		/// Zero-based, always the index the condition is kept at. Its loads carry the same number,
		/// so they are renumbered with it.
		/// </summary>
		public int NumeroDeCondicion
		{
			get { return m_iNumeroDeCondicion; }
			set
			{
				m_iNumeroDeCondicion = value;
				foreach (clsCarga objCarga in m_colCargas)
					objCarga.CondicionDeCarga = value;
			}
		}

		public List<clsCarga> Cargas
		{
			get { return m_colCargas; }
		}

		// Elementos mecánicos en el apoyo izquierdo del claro, nunca nulos.
		public clsElementosMecanicos ElementosMecanicos
		{
			get { return m_objElementosMecanicos; }
			set { m_objElementosMecanicos = value; }
		}
	}
}
