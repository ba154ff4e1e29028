using System.Collections.Generic;

namespace VigasDeConcreto.Biblioteca
{
	public class clsColApoyos
	{
		// Los apoyos se guardan de izquierda a derecha; el claro i queda entre los apoyos i e i + 1.
		private List<clsApoyo> m_colApoyos = new List<clsApoyo>();

		/// <summary>
		/// The live list, so a view bound to it shows the supports the beam holds.
		/// </summary>
		public List<clsApoyo> Apoyos
		{
			get { return m_colApoyos; }
		}

		public int NumeroDeApoyos
		{
			get { return m_colApoyos.Count; }
		}

		public clsApoyo ObtieneApoyo(int iApoyo)
		{
			return m_colApoyos[iApoyo];
		}

		public void AgregarApoyo(clsApoyo objApoyo)
		{
			m_colApoyos.Add(objApoyo);
		}

		public void EliminarApoyo(int iApoyo)
		{
			m_colApoyos.RemoveAt(iApoyo);
		}
	}
}
