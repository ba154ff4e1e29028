/*
 * Models a beam support (its kind, width and settlement) and computes the distances from the
 * support face at which shear and moment are taken for design. Width and settlement setters raise
 * the huboCambios callback on every assignment, and the Tipo setter raises it only when the kind
 * changes. Settlement is stored once in metres, and HundimientoCm converts it through
 * clsFactoresDeConversion.
 */
namespace VigasDeConcreto.Biblioteca
{
	public class clsApoyo
	{
		public delegate void HuboCambiosDelegate();
		/// <summary>
		/// Public callback field; while it is null, HuboCambios skips the call, so a support works
		/// without a listener.
		/// </summary>
		public HuboCambiosDelegate huboCambios;

		private void HuboCambios()
		{
			if(huboCambios != null) huboCambios();
		}

		public string NombreDelTipoDeApoyo
		{
			// Indexes the name list by the enum's integer value, so that list's order must match
			// the values 0 to 4.
			get { return TiposDeApoyos.ListaDeTiposDeApoyos[(int)m_iTipo]; }
		}

		public enum TipoDeApoyo : int
		{
			Simple          = 0,
			SimpleTension   = 1,
			SimpleCompresion= 2,
			Empotrado       = 3,
			Libre           = 4
		}
		private TipoDeApoyo m_iTipo;	// Define si es fijo & simplemente apoyado, etc.
		public TipoDeApoyo Tipo
		{
			get { return m_iTipo; }
			set
			{
				// Assigning the current kind raises no notification.
				if(m_iTipo != value)
				{
					switch(value)
					{
						case TipoDeApoyo.Simple:
						case TipoDeApoyo.SimpleTension:
						case TipoDeApoyo.SimpleCompresion:
						case TipoDeApoyo.Empotrado:
						case TipoDeApoyo.Libre:
							m_iTipo = value;
							break;
						default:
							// An integer cast to a value outside 0 to 4 falls back to Simple.
							m_iTipo = TipoDeApoyo.Simple;
							break;
					}
					HuboCambios();
				}
			}
		}

		private double m_dblAncho;
		public double Ancho
		{
			get { return m_dblAncho; }
			set { m_dblAncho = value; HuboCambios(); }
		}

		private double m_dblHundimiento;
		/// <summary>
		/// (m) Hundimiento del apoyo.
		/// </summary>
		public double Hundimiento
		{
			set
			{
				m_dblHundimiento = value;
				HuboCambios();
			}
			get
			{
				return m_dblHundimiento;
			}
		}
		/// <summary>
		/// (cm) Hundimiento del apoyo.
		/// </summary>
		public double HundimientoCm
		{
			set
			{
				// Dividing by the factor keeps the single stored value in metres.
				m_dblHundimiento = value / clsFactoresDeConversion.MetrosACentimetros;
				HuboCambios();
			}
			get
			{
				return m_dblHundimiento * clsFactoresDeConversion.MetrosACentimetros;
			}
		}

		/// <summary>
		/// Gets the distancia para cuantificar cortante y la distancia para cuantificar momento.
		/// </summary>
		/// <param name="dblPeralteEfectivo">Peralte efectivo de la sección.</param>
		/// <returns>Las distancias para cortante y para momento.</returns>
		public clsDistanciasDeDiseñoAPaños DistanciasDeDiseñoAPaños(double dblPeralteEfectivo)
		{
			clsDistanciasDeDiseñoAPaños oDistancias = new clsDistanciasDeDiseñoAPaños();

			// Libre matches no case, so the returned object keeps whatever values its constructor
			// set.
			switch(Tipo)
			{
				case TipoDeApoyo.Simple:
					// Half a percent of width plus one percent of effective depth; for example,
					// Ancho 30 and peralte 50 give 0.15 + 0.5 = 0.65.
					oDistancias.DistanciaParaCortante = Ancho * 0.005 + dblPeralteEfectivo * 0.010;
					oDistancias.DistanciaParaMomento  = 0.0;
					break;
				case TipoDeApoyo.SimpleCompresion:
					oDistancias.DistanciaParaCortante = Ancho * 0.005 + dblPeralteEfectivo * 0.010;
					oDistancias.DistanciaParaMomento  = Ancho * 0.005;
					break;
				case TipoDeApoyo.SimpleTension:
					oDistancias.DistanciaParaCortante = Ancho * 0.005;
					oDistancias.DistanciaParaMomento  = Ancho * 0.005;
					break;
				case TipoDeApoyo.Empotrado:
					oDistancias.DistanciaParaCortante = dblPeralteEfectivo * 0.010;
					oDistancias.DistanciaParaMomento  = 0.0;
					break;
			}

			return oDistancias;
		}
	}
}
