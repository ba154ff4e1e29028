using System;
using System.Collections.Generic;

namespace VigasDeConcreto.Biblioteca
{
	/// <summary>
	/// Una combinación de carga: la suma de las condiciones de carga por sus factores.
	/// </summary>
	public class clsCombinacionDeCarga
	{
		private List<clsFactorDeCarga> m_colFactoresDeCarga = new List<clsFactorDeCarga>();

		public clsCombinacionDeCarga()
		{
		}

		/// <summary>
		/// Copies each factor, so edits to the copy leave the original as it was.
		/// </summary>
		public clsCombinacionDeCarga(clsCombinacionDeCarga objCombinacionDeCarga)
		{
			foreach (clsFactorDeCarga objFactorDeCarga in objCombinacionDeCarga.FactoresDeCarga)
			{
				clsFactorDeCarga objCopia = new clsFactorDeCarga();
				objCopia.CondicionDeCarga = objFactorDeCarga.CondicionDeCarga;
				objCopia.Factor = objFactorDeCarga.Factor;
				m_colFactoresDeCarga.Add(objCopia);
			}
		}

		public List<clsFactorDeCarga> FactoresDeCarga
		{
			get { return m_colFactoresDeCarga; }
		}

		public int NumeroDeFactoresDeCarga
		{
			get { return m_colFactoresDeCarga.Count; }
		}

		public clsFactorDeCarga ObtieneFactorDeCarga(int iFactorDeCarga)
		{
			return m_colFactoresDeCarga[iFactorDeCarga];
		}

		public void AgregarFactorDeCarga(clsFactorDeCarga objFactorDeCarga)
		{
			m_colFactoresDeCarga.Add(objFactorDeCarga);
		}

		public void EliminarFactorDeCarga(int iFactorDeCarga)
		{
			m_colFactoresDeCarga.RemoveAt(iFactorDeCarga);
		}

		/// <summary>
		/// The text saved after COMB: pairs of condition counted from one and factor, for example
		/// "1 1.4 2 1.7".
		/// </summary>
		public override string ToString()
		{
			List<string> colPares = new List<string>();
			foreach (clsFactorDeCarga objFactorDeCarga in m_colFactoresDeCarga)
				colPares.Add(String.Format("{0} {1}", objFactorDeCarga.CondicionDeCargaMasUno, objFactorDeCarga.Factor));
			return String.Join(" ", colPares);
		}
	}
}
