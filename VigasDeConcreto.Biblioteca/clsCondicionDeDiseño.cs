namespace VigasDeConcreto.Biblioteca
{
	/// <summary>
	/// Una condición o combinación de carga elegida para el diseño o para el reporte.
	/// </summary>
	public class clsCondicionDeDiseño
	{
		// Conditions and combinations share one index: a combination j of a beam with n
		// conditions is n + j. -1 means none, as in the "all" entry of the reports.
		private int m_iCondicion = -1;
		private bool m_bEsCombinacion;
		private string m_strNombre;

		public int Condicion
		{
			get { return m_iCondicion; }
			set { m_iCondicion = value; }
		}

		public bool EsCombinacion
		{
			get { return m_bEsCombinacion; }
			set { m_bEsCombinacion = value; }
		}

		public string Nombre
		{
			get { return m_strNombre; }
			set { m_strNombre = value; }
		}

		// Las listas sin DisplayMemberPath muestran el nombre.
		public override string ToString()
		{
			return m_strNombre;
		}
	}
}
