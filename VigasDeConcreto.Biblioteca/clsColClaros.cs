using System.Collections.Generic;

namespace VigasDeConcreto.Biblioteca
{
	public class clsColClaros
	{
		private List<clsClaro> m_colClaros = new List<clsClaro>();

		/// <summary>
		/// The live list, so a view bound to it shows the spans the beam holds.
		/// </summary>
		public List<clsClaro> Claros
		{
			get { return m_colClaros; }
		}

		public int NumeroDeClaros
		{
			get { return m_colClaros.Count; }
		}

		public clsClaro ObtieneClaro(int iClaro)
		{
			return m_colClaros[iClaro];
		}

		public double LongitudDeClaro(int iClaro)
		{
			return m_colClaros[iClaro].Longitud;
		}

		public void AgregarClaro(clsClaro objClaro)
		{
			m_colClaros.Add(objClaro);
		}

		/// <summary>
		/// The later spans move down one place and their loads take the new span number, since
		/// loads are saved and removed by it.
		/// </summary>
		public void EliminarClaro(int iClaro)
		{
			m_colClaros.RemoveAt(iClaro);
			for (int iCont = iClaro; iCont < m_colClaros.Count; iCont++)
			{
				clsCondicionDeCarga objCondicionDeCarga;
				for (int iCondicion = 0; (objCondicionDeCarga = m_colClaros[iCont].ObtieneCondicionDeCarga(iCondicion)) != null; iCondicion++)
				{
					foreach (clsCarga objCarga in objCondicionDeCarga.Cargas)
						objCarga.Claro = iCont;
				}
			}
		}

		// La carga va al claro indicado en ella; regresa false si ese claro no existe.
		public bool AgregarCarga(clsCarga objCarga)
		{
			if (objCarga.Claro < 0 || objCarga.Claro >= m_colClaros.Count)
				return false;
			return m_colClaros[objCarga.Claro].AgregarCarga(objCarga);
		}

		public void EliminarCarga(clsCarga objCarga)
		{
			m_colClaros[objCarga.Claro].EliminarCarga(objCarga);
		}

		public clsCarga ObtieneCarga(int iCondicionDeCarga, int iClaro, int iCarga)
		{
			return m_colClaros[iClaro].ObtieneCarga(iCondicionDeCarga, iCarga);
		}

		// Se elimina de todos los claros, para que los números de condición sigan iguales en todos.
		public void EliminarCondicionDeCarga(int iCondicionDeCarga)
		{
			foreach (clsClaro objClaro in m_colClaros)
				objClaro.EliminarCondicionDeCarga(iCondicionDeCarga);
		}
	}
}
