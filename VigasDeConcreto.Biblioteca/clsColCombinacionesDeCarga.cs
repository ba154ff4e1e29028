/*
 * Keeps load combinations in a list in the order they were added, reached and removed by position
 * or, in one overload, by the object itself.
 */
using System.Collections.Generic;

namespace VigasDeConcreto.Biblioteca
{
	public class clsColCombinacionesDeCarga
	{
		private List<clsCombinacionDeCarga> m_colCombinacionesDeCarga = new List<clsCombinacionDeCarga>();

		public int NumeroDeCombinacionesDeCarga
		{
			get { return m_colCombinacionesDeCarga.Count; }
		}

		public clsCombinacionDeCarga ObtieneCombinacionDeCarga(int iCombinacionDeCarga)
		{
			return m_colCombinacionesDeCarga[iCombinacionDeCarga];
		}

		public void AgregarCombinacionDeCarga(clsCombinacionDeCarga objCombinacionDeCarga)
		{
			m_colCombinacionesDeCarga.Add(objCombinacionDeCarga);
		}

		/// <summary>
		/// Every later combination moves down one place, so indices held elsewhere change.
		/// </summary>
		public void EliminarCombinacionCarga(int iCombinacionDeCarga)
		{
			m_colCombinacionesDeCarga.RemoveAt(iCombinacionDeCarga);
		}

		/// <summary>
		/// Matches by reference, since clsCombinacionDeCarga overrides only ToString; an absent one
		/// is ignored.
		/// </summary>
		public void EliminarCombinacionCarga(clsCombinacionDeCarga objCombinacionDeCarga)
		{
			m_colCombinacionesDeCarga.Remove(objCombinacionDeCarga);
		}
	}
}
