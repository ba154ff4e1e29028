/*
 * Accumulates beam section results and holds the inputs they depend on. clsDiagramas and
 * clsMomentoConcentrado each read a clsSeccion's current shear (Cortante), moment (Momento) and
 * deflection (Deflexion) for one load condition, add their own load's part, and write the sums
 * back, so several loads add up on the same section. clsDimSeccDeLaTrabe and
 * clsPropiedadesDeMateriales keep related values consistent through their setters: changing one
 * dimension or material value recomputes or resets the values that depend on it. The other classes
 * are value holders, and clsElementosMecanicos also calls an optional callback when some of its
 * values change.
 */
using System;
using System.Linq;
namespace VigasDeConcreto.Biblioteca
{
	public class clsDiagramas
	{
		/// <summary>
		/// Load type codes; the trapezoidal code is handled as a uniform part plus a triangular
		/// part.
		/// </summary>
		private const int cCargaTipoTriangular = 0;
		private const int cCargaTipoUniforme = 1;
		private const int cCargaTipoTrapezoidal = 2;
		/// <summary>
		/// Overwritten on every CalculaCortanteMomentoYDeflexion call and read by the private
		/// helpers, so the helpers are only valid during that call.
		/// </summary>
		private int m_iTipoDeCarga;
		private double m_dblCargaW1;
		private double m_dblCargaW2;
		private double m_dblDistanciaX1;
		private double m_dblDistanciaX2;
		private clsSeccion m_objSeccion;
		private int m_iCondiciondeCarga;
		public int CargaTipoTriangular
		{
			get
			{
				return cCargaTipoTriangular;
			}

		}
		public int CargaTipoUniforme
		{
			get
			{
				return cCargaTipoUniforme;
			}

		}
		public int CargaTipoTrapezoidal
		{
			get
			{
				return cCargaTipoTrapezoidal;
			}

		}
		/// <summary>
		/// Stores the arguments for the helpers, then picks a region by the section's DistanciaX.
		/// With X1=2 and X2=5, a section at 2 gets nothing, one at 3 uses the partial-load
		/// formulas, and one at 5 or beyond uses the full-load formulas.
		/// </summary>
		public void CalculaCortanteMomentoYDeflexion(int iTipoDeCarga, double dblCargaW1, double dblCargaW2, double dblDistanciaX1, double dblDistanciaX2, clsSeccion objSeccion, int iCondiciondeCarga)
		{
			m_iTipoDeCarga = iTipoDeCarga;
			m_dblCargaW1 = dblCargaW1;
			m_dblCargaW2 = dblCargaW2;
			m_dblDistanciaX1 = dblDistanciaX1;
			m_dblDistanciaX2 = dblDistanciaX2;
			m_objSeccion = objSeccion;
			m_iCondiciondeCarga = iCondiciondeCarga;
			// Strictly greater, so a section exactly at X1 is left unchanged; the partial formulas
			// would add zero there anyway.
			if (objSeccion.DistanciaX > dblDistanciaX1)
			{
				if (objSeccion.DistanciaX >= dblDistanciaX2)
				{
					CalculaParaDistanciasPosterioresACarga();
				}
				else
				{
					CalculaParaDistanciasDentroDeCarga();
				}
			}
		}
		private void CalculaParaDistanciasDentroDeCarga()
		{
			// A type code other than the three constants changes nothing.
			switch (m_iTipoDeCarga)
			{
				case cCargaTipoTriangular:
					ParaCargasTriangularesDentroDeCarga();
					break;
				case cCargaTipoUniforme:
					ParaCargasUniformesDentroDeCarga();
					break;
				case cCargaTipoTrapezoidal:
					ParaCargasUniformesDentroDeCarga();
					ParaCargasTriangularesDentroDeCarga();
					break;
			}
		}
		/// <summary>
		/// Uniform intensity W1 from X1 with s = DistanciaX - X1: adds W1·s⁴/24 to deflection and
		/// subtracts W1·s²/2 from moment and W1·s from shear. With W1=2 and s=3, deflection grows
		/// by 6.75, moment drops by 9 and shear drops by 6.
		/// </summary>
		private void ParaCargasUniformesDentroDeCarga()
		{
			double dblCortante = 0;
			double dblMomento = 0;
			double dblDeflexion = 0;
			dblDeflexion = m_objSeccion.ObtieneDeflexion(m_iCondiciondeCarga) + (m_dblCargaW1 * Math.Pow(m_objSeccion.DistanciaX - m_dblDistanciaX1, 4)) / 24;
			m_objSeccion.AsignaDeflexion(dblDeflexion, m_iCondiciondeCarga);
			dblMomento = m_objSeccion.ObtieneMomento(m_iCondiciondeCarga) - (0.5 * m_dblCargaW1 * Math.Pow(m_objSeccion.DistanciaX - m_dblDistanciaX1, 2));
			m_objSeccion.AsignaMomento(dblMomento, m_iCondiciondeCarga);
			dblCortante = m_objSeccion.ObtieneCortante(m_iCondiciondeCarga) - (m_dblCargaW1 * (m_objSeccion.DistanciaX - m_dblDistanciaX1));
			m_objSeccion.AsignaCortante(dblCortante, m_iCondiciondeCarga);
		}
		/// <summary>
		/// Ramp rising from zero at X1 to W2-W1 at X2, with slope k=(W2-W1)/(X2-X1). The caller
		/// guarantees X1 &lt; DistanciaX &lt; X2, so the divisor is never zero here. With W1=0,
		/// W2=6, X1=0, X2=3 and the section at 2, k=2: deflection grows by 2·32/120, moment drops
		/// by 2·8/6 and shear drops by 2·4/2=4.
		/// </summary>
		private void ParaCargasTriangularesDentroDeCarga()
		{
			double dblCortante = 0;
			double dblMomento = 0;
			double dblDeflexion = 0;
			dblDeflexion = m_objSeccion.ObtieneDeflexion(m_iCondiciondeCarga) + ((m_dblCargaW2 - m_dblCargaW1) * Math.Pow(m_objSeccion.DistanciaX - m_dblDistanciaX1, 5)) / (120 * (m_dblDistanciaX2 - m_dblDistanciaX1));
			m_objSeccion.AsignaDeflexion(dblDeflexion, m_iCondiciondeCarga);
			dblMomento = m_objSeccion.ObtieneMomento(m_iCondiciondeCarga) - ((m_dblCargaW2 - m_dblCargaW1) * Math.Pow(m_objSeccion.DistanciaX - m_dblDistanciaX1, 3)) / (6 * (m_dblDistanciaX2 - m_dblDistanciaX1));
			m_objSeccion.AsignaMomento(dblMomento, m_iCondiciondeCarga);
			dblCortante = m_objSeccion.ObtieneCortante(m_iCondiciondeCarga) - (0.5 * (m_dblCargaW2 - m_dblCargaW1) * Math.Pow(m_objSeccion.DistanciaX - m_dblDistanciaX1, 2)) / (m_dblDistanciaX2 - m_dblDistanciaX1);
			m_objSeccion.AsignaCortante(dblCortante, m_iCondiciondeCarga);
		}
		/// <summary>
		/// Same dispatch as the partial case, for sections at or past X2.
		/// </summary>
		private void CalculaParaDistanciasPosterioresACarga()
		{
			switch (m_iTipoDeCarga)
			{
				case cCargaTipoTriangular:
					ParaCargasTriangularesPosterioresACarga();
					break;
				case cCargaTipoUniforme:
					ParaCargasUniformesPosterioresACarga();
					break;
				case cCargaTipoTrapezoidal:
					ParaCargasUniformesPosterioresACarga();
					ParaCargasTriangularesPosterioresACarga();
					break;
			}
		}
		/// <summary>
		/// The whole resultant W1·(X2-X1) acts at the load's midpoint, and deflection uses the
		/// difference of fourth powers measured from X1 and from X2. With W1=2, X1=1, X2=3 and the
		/// section at 5, shear drops by 4, moment drops by 4·(5-2)=12 and deflection grows by
		/// 2·(256-16)/24=20.
		/// </summary>
		private void ParaCargasUniformesPosterioresACarga()
		{
			double dblCortante = 0;
			double dblMomento = 0;
			double dblDeflexion = 0;
			dblDeflexion = m_objSeccion.ObtieneDeflexion(m_iCondiciondeCarga) + (m_dblCargaW1 * (Math.Pow(m_objSeccion.DistanciaX - m_dblDistanciaX1, 4) - Math.Pow(m_objSeccion.DistanciaX - m_dblDistanciaX2, 4))) / 24;
			m_objSeccion.AsignaDeflexion(dblDeflexion, m_iCondiciondeCarga);
			dblMomento = m_objSeccion.ObtieneMomento(m_iCondiciondeCarga) - (m_dblCargaW1 * (m_dblDistanciaX2 - m_dblDistanciaX1) * (m_objSeccion.DistanciaX - 0.5 * (m_dblDistanciaX2 + m_dblDistanciaX1)));
			m_objSeccion.AsignaMomento(dblMomento, m_iCondiciondeCarga);
			dblCortante = m_objSeccion.ObtieneCortante(m_iCondiciondeCarga) - (m_dblCargaW1 * (m_dblDistanciaX2 - m_dblDistanciaX1));
			m_objSeccion.AsignaCortante(dblCortante, m_iCondiciondeCarga);
		}
		/// <summary>
		/// The resultant 0.5·(W2-W1)·(X2-X1) acts at (2·X2+X1)/3. With W1=0, W2=6, X1=0, X2=3 and
		/// the section at 4, the resultant is 9 at 2, so shear drops by 9 and moment by 18. No
		/// division by X2-X1 occurs, so X2 equal to X1 just adds zero.
		/// </summary>
		private void ParaCargasTriangularesPosterioresACarga()
		{
			double dblCortante = 0;
			double dblMomento = 0;
			double dblDeflexion = 0;
			double dblEcuacion = 0;
			double dblValorAnalisisActual = m_objSeccion.ObtieneDeflexion(m_iCondiciondeCarga);
			// Cubic in DistanciaX, scaled by (W2-W1)·(X2-X1)/24 and added to the deflection read
			// just above.
			dblEcuacion = ((m_dblCargaW2 - m_dblCargaW1) * (m_dblDistanciaX2 - m_dblDistanciaX1) * (2.0 * Math.Pow(m_objSeccion.DistanciaX, 3) - 2.0 * Math.Pow(m_objSeccion.DistanciaX, 2) * (2.0 * m_dblDistanciaX2 + m_dblDistanciaX1) + m_objSeccion.DistanciaX * (2.0 * Math.Pow(m_dblDistanciaX2, 2) + Math.Pow(m_dblDistanciaX2 + m_dblDistanciaX1, 2)) - 0.2 * (Math.Pow(m_dblDistanciaX2 + m_dblDistanciaX1, 3) + 3.0 * Math.Pow(m_dblDistanciaX2, 3) - m_dblDistanciaX2 * Math.Pow(m_dblDistanciaX1, 2)))) / 24;
			dblDeflexion = dblValorAnalisisActual + dblEcuacion;
			m_objSeccion.AsignaDeflexion(dblDeflexion, m_iCondiciondeCarga);
			dblMomento = m_objSeccion.ObtieneMomento(m_iCondiciondeCarga) - 0.5 * (m_dblCargaW2 - m_dblCargaW1) * (m_dblDistanciaX2 - m_dblDistanciaX1) * (m_objSeccion.DistanciaX - (2 * m_dblDistanciaX2 + m_dblDistanciaX1) / 3);
			m_objSeccion.AsignaMomento(dblMomento, m_iCondiciondeCarga);
			dblCortante = m_objSeccion.ObtieneCortante(m_iCondiciondeCarga) - 0.5 * (m_dblCargaW2 - m_dblCargaW1) * (m_dblDistanciaX2 - m_dblDistanciaX1);
			m_objSeccion.AsignaCortante(dblCortante, m_iCondiciondeCarga);
		}
	}
}
namespace VigasDeConcreto.Biblioteca
{
	/// <summary>
	/// Setters reject out-of-range values silently instead of throwing, and some cascade. Setting b
	/// or h recomputes Xa/Ya and their maxima, and zeroes dependent values that no longer fit. Set
	/// h before d, and d before dPrima, or the later value is refused.
	/// </summary>
	public class clsDimSeccDeLaTrabe
	{
		private double m_dblb;
		private double m_dblh;
		private double m_dbld;
		private double m_dbldPrima;
		private double m_dblbf;
		private double m_dbltf;
		private double m_dblXa;
		private double m_dblYa;
		private double m_dblAv;
		private double diametroDeEstribos;
		private string m_strCalibreDeEstribos;
		private double m_dblXaMaxima;
		private double m_dblYaMaxima;
		private bool m_bSeccionT;
		/// <summary>
		/// hMaxSinRegistro and bMaxSinRegistro expose the first two constants; cdPrimaPorDefecto
		/// replaces a dPrima of zero or less.
		/// </summary>
		private const int chMaxSinRegistro = 20;
		private const int cbMaxSinRegistro = 15;
		private const int cdPrimaPorDefecto = 5;
		/// <summary>
		/// Starts with the stirrup calibre of smallest AreaNominal and copies its two-bar area,
		/// name and diameter, so Av, CalibreDeEstribos and DiametroDeEstribos begin consistent.
		/// </summary>
		public clsDimSeccDeLaTrabe()
		{
			var objCalibreDeVarilla = ObtieneCalibreDeEstriboPorDefecto();
			m_dblAv = objCalibreDeVarilla.AreaNominalDeDosVarillas;
			m_strCalibreDeEstribos = objCalibreDeVarilla.Calibre;
			diametroDeEstribos = objCalibreDeVarilla.DiametroNominal;
		}
		private CalibreDeVarilla ObtieneCalibreDeEstriboPorDefecto()
		{
			// Keeps the smaller area at each step, and the earlier entry on a tie. Aggregate
			// without a seed throws InvalidOperationException on an empty sequence.
			return clsCalibresDeVarillas.CalibresDeVarillas.Aggregate((varillaMenor, x) => x.AreaNominal < varillaMenor.AreaNominal ? x : varillaMenor);
		}
		#region "Propiedades"
		public int hMaxSinRegistro
		{
			get
			{
				return chMaxSinRegistro;
			}

		}
		public int bMaxSinRegistro
		{
			get
			{
				return cbMaxSinRegistro;
			}

		}
		/// <summary>
		/// Clearing the flag zeroes bf and tf; setting it leaves them as they are.
		/// </summary>
		public bool SeccionT
		{
			get
			{
				return m_bSeccionT;
			}
			set
			{
				if (value == false)
				{
					m_dblbf = 0;
					m_dbltf = 0;
				}
				m_bSeccionT = value;
			}
		}
		/// <summary>
		/// Av is stored before the lookup. The match uses exact double equality on
		/// AreaNominalDeDosVarillas, and calibre and diameter follow only when the found entry
		/// passes the check below.
		/// </summary>
		public double Av
		{
			get
			{
				return m_dblAv;
			}
			set
			{
				m_dblAv = value;
				var calibreDeVarilla = clsCalibresDeVarillas.CalibresDeVarillas.FirstOrDefault(c => c.AreaNominalDeDosVarillas == m_dblAv);
				if (calibreDeVarilla.Calibre != null && calibreDeVarilla.Calibre != string.Empty && calibreDeVarilla.DiametroNominal > 0 && calibreDeVarilla.AreaNominal > 0)
				{
					m_strCalibreDeEstribos = calibreDeVarilla.Calibre;
					diametroDeEstribos = calibreDeVarilla.DiametroNominal;
				}
			}
		}
		/// <summary>
		/// Mirror of Av: the name is stored first, and area and diameter follow only from a
		/// matching entry that passes the check.
		/// </summary>
		public string CalibreDeEstribos
		{
			get
			{
				return m_strCalibreDeEstribos;
			}
			set
			{
				m_strCalibreDeEstribos = value;
				var calibreDeVarilla = clsCalibresDeVarillas.CalibresDeVarillas.FirstOrDefault(c => c.Calibre == m_strCalibreDeEstribos);
				if (calibreDeVarilla.Calibre != null && calibreDeVarilla.Calibre != string.Empty && calibreDeVarilla.DiametroNominal > 0 && calibreDeVarilla.AreaNominal > 0)
				{
					m_dblAv = calibreDeVarilla.AreaNominalDeDosVarillas;
					diametroDeEstribos = calibreDeVarilla.DiametroNominal;
				}
			}
		}
		public double DiametroDeEstribos
		{
			get
			{
				return this.diametroDeEstribos;
			}
		}
		public string TipoDeSeccion
		{
			get
			{
				if (m_bSeccionT)
				{
					return "T";
				}
				return "R";
			}
		}
		/// <summary>
		/// XaMaxima takes the smaller of b and h and YaMaxima the larger; equal values give the
		/// same result through either branch.
		/// </summary>
		private void AsignaXaYaMaximas()
		{
			if (m_dblb < m_dblh)
			{
				m_dblXaMaxima = m_dblb;
				m_dblYaMaxima = m_dblh;
			}
			else
			{
				m_dblXaMaxima = m_dblh;
				m_dblYaMaxima = m_dblb;
			}
		}
		/// <summary>
		/// Order matters: Xa/Ya are recomputed before the maxima, and then bf is raised to at least
		/// b, including from zero. With b=30, h=50 and dPrima=5, Xa=22 and Ya=42 stay within the
		/// maxima 30 and 50.
		/// </summary>
		public double b
		{
			get
			{
				return m_dblb;
			}
			set
			{
				m_dblb = value;
				CalculaXaYa();
				AsignaXaYaMaximas();
				if (m_dblb > m_dblbf)
				{
					m_dblbf = m_dblb;
				}
				if (m_dblXaMaxima < m_dblXa)
				{
					m_dblXa = 0;
				}
				if (m_dblYaMaxima < m_dblYa)
				{
					m_dblYa = 0;
				}
			}
		}
		/// <summary>
		/// d and tf are zeroed when the new h no longer exceeds or covers them, and Xa/Ya are
		/// zeroed when they exceed the new maxima.
		/// </summary>
		public double h
		{
			get
			{
				return m_dblh;
			}
			set
			{
				m_dblh = value;
				CalculaXaYa();
				AsignaXaYaMaximas();
				if (m_dblh < m_dbld)
				{
					m_dbld = 0;
				}
				if (m_dblh < m_dbltf)
				{
					m_dbltf = 0;
				}
				if (m_dblXaMaxima < m_dblXa)
				{
					m_dblXa = 0;
				}
				if (m_dblYaMaxima < m_dblYa)
				{
					m_dblYa = 0;
				}
			}
		}
		/// <summary>
		/// Accepted only strictly below h, so while h is still 0 any positive d is ignored.
		/// </summary>
		public double d
		{
			get
			{
				return m_dbld;
			}
			set
			{
				if (value < m_dblh)
				{
					m_dbld = value;
				}
			}
		}
		/// <summary>
		/// Accepted only when not above d. A value of zero or less passes that check and becomes 5
		/// even when d is below 5. Xa/Ya are then recomputed.
		/// </summary>
		public double dPrima
		{
			get
			{
				return m_dbldPrima;
			}
			set
			{
				if (value <= m_dbld)
				{
					if (value <= 0)
					{
						m_dbldPrima = cdPrimaPorDefecto;
					}
					else
					{
						m_dbldPrima = value;
					}
					CalculaXaYa();
				}
			}
		}
		/// <summary>
		/// Accepted when at least b or exactly zero.
		/// </summary>
		public double bf
		{
			get
			{
				return m_dblbf;
			}
			set
			{
				if ((value >= m_dblb) || (value == 0))
				{
					m_dblbf = value;
				}
			}
		}
		public double tf
		{
			get
			{
				return m_dbltf;
			}
			set
			{
				if (value <= m_dblh)
				{
					m_dbltf = value;
				}
			}
		}
		/// <summary>
		/// XaMaxima changes only in the b and h setters; before those run it is 0, so only Xa of 0
		/// or less is accepted.
		/// </summary>
		public double Xa
		{
			get
			{
				return m_dblXa;
			}
			set
			{
				if (value <= m_dblXaMaxima)
				{
					m_dblXa = value;
				}
			}
		}
		/// <summary>
		/// Recomputes only when b and dPrima are both nonzero. The swap then keeps Xa no larger
		/// than Ya: with b=60, h=40 and dPrima=5, Xa=52 and Ya=32 become Xa=32 and Ya=52.
		/// </summary>
		private void CalculaXaYa()
		{
			double dblTemp = 0;
			if ((m_dblb != 0) && (m_dbldPrima != 0))
			{
				m_dblXa = m_dblb - 2 * m_dbldPrima + 2;
				m_dblYa = m_dblh - 2 * m_dbldPrima + 2;
			}
			if (m_dblXa > m_dblYa)
			{
				dblTemp = m_dblXa;
				m_dblXa = m_dblYa;
				m_dblYa = dblTemp;
			}
		}
		public double Ya
		{
			get
			{
				return m_dblYa;
			}
			set
			{
				if (value <= m_dblYaMaxima)
				{
					m_dblYa = value;
				}
			}
		}
		/// <summary>
		/// True only when b, d and dPrima are all nonzero; h is not checked here.
		/// </summary>
		public bool EstanLosDatosNecesariosParaDisenarAsignados
		{
			get
			{
				if (m_dblb == 0 || m_dbld == 0 || m_dbldPrima == 0)
				{
					return false;
				}
				return true;
			}
		}
		#endregion
	}
}
namespace VigasDeConcreto.Biblioteca
{
	public class clsDistanciasDeDiseñoAPaños
	{
		private double m_dblDistanciaParaCortante;
		private double m_dblDistanciaParaMomento;
		public double DistanciaParaCortante
		{
			get
			{
				return m_dblDistanciaParaCortante;
			}
			set
			{
				m_dblDistanciaParaCortante = value;
			}
		}
		public double DistanciaParaMomento
		{
			get
			{
				return m_dblDistanciaParaMomento;
			}
			set
			{
				m_dblDistanciaParaMomento = value;
			}
		}
	}
}
namespace VigasDeConcreto.Biblioteca
{
	/// <summary>
	/// The setters for torsion, left-support shear, left-support moment, left-support deflection
	/// and rotation (Giro) call huboCambios; the right-support setters do not.
	/// </summary>
	public class clsElementosMecanicos
	{
		private double m_dblTorsionEnApoyoIzquierdo;
		private double m_dblCortanteEnApoyoIzquierdo;
		private double m_dblCortanteEnApoyoDerecho;
		private double m_dblMomentoEnApoyoIzquierdo;
		private double m_dblMomentoEnApoyoDerecho;
		private double m_dblDeflexionEnApoyoIzquierdo;
		private double m_dblGiroEnApoyoIzquierdo;
		public delegate void HuboCambiosDelegate();
		public HuboCambiosDelegate huboCambios;
		/// <summary>
		/// Without a subscriber the change is stored and nothing is called.
		/// </summary>
		private void HuboCambios()
		{
			if (huboCambios != null)
			{
				huboCambios();
			}
		}
		public double TorsionEnApoyoIzquierdo
		{
			get
			{
				return m_dblTorsionEnApoyoIzquierdo;
			}
			set
			{
				m_dblTorsionEnApoyoIzquierdo = value;
				HuboCambios();
			}
		}
		public double CortanteEnApoyoIzquierdo
		{
			get
			{
				return m_dblCortanteEnApoyoIzquierdo;
			}
			set
			{
				m_dblCortanteEnApoyoIzquierdo = value;
				HuboCambios();
			}
		}
		public double CortanteEnApoyoDerecho
		{
			get
			{
				return m_dblCortanteEnApoyoDerecho;
			}
			set
			{
				m_dblCortanteEnApoyoDerecho = value;
			}
		}
		public double MomentoEnApoyoIzquierdo
		{
			get
			{
				return m_dblMomentoEnApoyoIzquierdo;
			}
			set
			{
				m_dblMomentoEnApoyoIzquierdo = value;
				HuboCambios();
			}
		}
		public double MomentoEnApoyoDerecho
		{
			get
			{
				return m_dblMomentoEnApoyoDerecho;
			}
			set
			{
				m_dblMomentoEnApoyoDerecho = value;
			}
		}
		public double DeflexionEnApoyoIzquierdo
		{
			get
			{
				return m_dblDeflexionEnApoyoIzquierdo;
			}
			set
			{
				m_dblDeflexionEnApoyoIzquierdo = value;
				HuboCambios();
			}
		}
		public double GiroEnApoyoIzquierdo
		{
			get
			{
				return m_dblGiroEnApoyoIzquierdo;
			}
			set
			{
				m_dblGiroEnApoyoIzquierdo = value;
				HuboCambios();
			}
		}
	}
}
namespace VigasDeConcreto.Biblioteca
{
	public class clsElementosMecanicosdeDiseño
	{
		private double m_dblMomentoParaFlexion;
		private double m_dblMomentoParaCortante;
		private double m_dblTorsion;
		private double m_dblCortante;
		public double MomentoParaFlexion
		{
			get
			{
				return m_dblMomentoParaFlexion;
			}
			set
			{
				m_dblMomentoParaFlexion = value;
			}
		}
		public double MomentoParaCortante
		{
			get
			{
				return m_dblMomentoParaCortante;
			}
			set
			{
				m_dblMomentoParaCortante = value;
			}
		}
		public double Cortante
		{
			get
			{
				return m_dblCortante;
			}
			set
			{
				m_dblCortante = value;
			}
		}
		public double Torsion
		{
			get
			{
				return m_dblTorsion;
			}
			set
			{
				m_dblTorsion = value;
			}
		}
	}
}
namespace VigasDeConcreto.Biblioteca
{
	public class clsFactorDeCarga
	{
		private double m_dblFactor;
		private int m_intCondicionDeCarga;
		public double Factor
		{
			get
			{
				return m_dblFactor;
			}
			set
			{
				m_dblFactor = value;
			}
		}
		public int CondicionDeCarga
		{
			get
			{
				return m_intCondicionDeCarga;
			}
			set
			{
				m_intCondicionDeCarga = value;
			}
		}
		/// <summary>
		/// Condition index plus one, e.g. 0 gives 1.
		/// </summary>
		public int CondicionDeCargaMasUno
		{
			get
			{
				return m_intCondicionDeCarga + 1;
			}
		}
	}
}
namespace VigasDeConcreto.Biblioteca
{
	/// <summary>
	/// clsPropiedadesDeMateriales uses these: PesoVolumetricoDelConcreto scales Wc (2400 becomes
	/// 0.24), and ModulodeElasticidad is both the lower bound and a multiplier for the modulus.
	/// </summary>
	public static class clsFactoresDeConversion
	{
		private const double cModuloDeElasticidad = 10000;
		private const double cMomentoDeInercia = 1E-08;
		private const double cPesoVolumetricoDelConcreto = 0.0001;
		private const double cMetrosACentimetros = 100;
		public static double ModulodeElasticidad
		{
			get
			{
				return cModuloDeElasticidad;
			}
		}
		public static double MomentoDeInercia
		{
			get
			{
				return cMomentoDeInercia;
			}
		}
		public static double PesoVolumetricoDelConcreto
		{
			get
			{
				return cPesoVolumetricoDelConcreto;
			}
		}
		public static double MetrosACentimetros
		{
			get
			{
				return cMetrosACentimetros;
			}
		}
	}
}
namespace VigasDeConcreto.Biblioteca
{
	public class clsMomentoConcentrado : clsCarga
	{
		private double m_dblM;
		private double m_dblX1;
		/// <summary>
		/// Returned as Tipo and written into both text forms.
		/// </summary>
		public static string Comando = "CMOM";
		#region "Métodos"
		public clsMomentoConcentrado(int condicionDeCarga, int claro, double m1, double x1) : base(condicionDeCarga, claro)
		{
			m_dblM = m1;
			m_dblX1 = x1;
		}
		#endregion
		#region "Propiedades"
		public override string Tipo
		{
			get
			{
				return Comando;
			}
		}
		public double M
		{
			get
			{
				return m_dblM;
			}
			set
			{
				m_dblM = value;
			}
		}
		public double X1
		{
			get
			{
				return m_dblX1;
			}
			set
			{
				m_dblX1 = value;
			}
		}
		#endregion
		#region "Funciones"
		/// <summary>
		/// Span index shown one-based and values converted through Unidades and rounded to two
		/// decimals, while InformacionASalvar writes the raw values.
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0} {1} {2:0.##} {3:0.##}", m_iClaro + 1, Tipo, m_dblM * Unidades.ConversionDeKilogramosMetro, m_dblX1 * Unidades.ConversionDeMetros);
		}
		public override string InformacionASalvar
		{
			get
			{
				return string.Format("{0} {1} {2} {3}", m_iClaro + 1, Tipo, m_dblM, m_dblX1);
			}
		}
		/// <summary>
		/// A concentrated moment adds no distributed load at any point.
		/// </summary>
		public override double Carga(double dblDistanciaX)
		{
			return 0;
		}
		public override double Momento(double dblDistanciaX)
		{
			double dblResultado = 0;
			// Compares the string forms, so it matches only when both doubles format identically
			// under the current culture.
			if (dblDistanciaX.ToString() == m_dblX1.ToString())
			{
				dblResultado = m_dblM;
			}
			else
			{
				dblResultado = 0;
			}
			return dblResultado;
		}
		/// <summary>
		/// With a=X1 and b=L-X1: left moment M·b·(2a-b)/L², right moment M·a·(2b-a)/L², left shear
		/// -6·M·a·b/L³, and right shear its negation. With M=10, L=4 and X1=1, these are -1.875,
		/// 3.125, -2.8125 and 2.8125. The new object has no huboCambios subscriber, so its setters
		/// call nothing.
		/// </summary>
		public override clsElementosMecanicos ElementosMecanicosDeEmpotramiento(double dblLongitudDelClaro)
		{
			double dblDistanciaDeLaCargaAlApoyoDerecho = 0;
			clsElementosMecanicos objElementosMecanicos = new clsElementosMecanicos();
			dblDistanciaDeLaCargaAlApoyoDerecho = dblLongitudDelClaro - m_dblX1;
			objElementosMecanicos.MomentoEnApoyoIzquierdo = m_dblM * dblDistanciaDeLaCargaAlApoyoDerecho * (2 * m_dblX1 - dblDistanciaDeLaCargaAlApoyoDerecho) / Math.Pow(dblLongitudDelClaro, 2);
			objElementosMecanicos.MomentoEnApoyoDerecho = m_dblM * m_dblX1 * (2 * dblDistanciaDeLaCargaAlApoyoDerecho - m_dblX1) / Math.Pow(dblLongitudDelClaro, 2);
			objElementosMecanicos.CortanteEnApoyoIzquierdo = -6 * m_dblM * m_dblX1 * dblDistanciaDeLaCargaAlApoyoDerecho / Math.Pow(dblLongitudDelClaro, 3);
			objElementosMecanicos.CortanteEnApoyoDerecho = -objElementosMecanicos.CortanteEnApoyoIzquierdo;
			return objElementosMecanicos;
		}
		/// <summary>
		/// Applies from X1 onward, including X1 itself, unlike clsDiagramas' strict test:
		/// deflection grows by M·s²/2 and moment drops by M, while shear is untouched. With M=10
		/// and s=2, deflection grows by 20 and moment drops by 10.
		/// </summary>
		public override void AsignaCortanteMomentoYDeflexion(clsSeccion objSeccion)
		{
			double dblMomento = 0;
			double dblDeflexion = 0;
			if (objSeccion.DistanciaX >= m_dblX1)
			{
				dblDeflexion = objSeccion.ObtieneDeflexion(m_iCondiciondeCarga) + m_dblM * Math.Pow(objSeccion.DistanciaX - m_dblX1, 2) / 2;
				objSeccion.AsignaDeflexion(dblDeflexion, m_iCondiciondeCarga);
				dblMomento = objSeccion.ObtieneMomento(m_iCondiciondeCarga) - m_dblM;
				objSeccion.AsignaMomento(dblMomento, m_iCondiciondeCarga);
			}
		}
		#endregion
	}
}
namespace VigasDeConcreto.Biblioteca
{
	public class clsPropiedadesDeMateriales
	{
		private double m_dblModuloDeElasticidad;
		private double m_dblfc;
		private double m_dblfy;
		private double m_dblb1;
		private double m_dblWc;
		/// <summary>
		/// Default Wc is stored scaled by PesoVolumetricoDelConcreto.
		/// </summary>
		private const double cValorDefcPorDefecto = 203.88657;
		private const double cValorDefyPorDefecto = 4218.342831;
		private const double cValorDeWcPorDefecto = 2400;
		public double ModulodeElasticidad
		{
			get
			{
				return m_dblModuloDeElasticidad;
			}
			set
			{
				// Values below 10000 are raised to 10000, but any later fc or Wc change recomputes
				// and overwrites the modulus.
				if (value < clsFactoresDeConversion.ModulodeElasticidad)
				{
					value = clsFactoresDeConversion.ModulodeElasticidad;
				}
				m_dblModuloDeElasticidad = value;
			}
		}
		public double fc
		{
			get
			{
				return m_dblfc;
			}
			set
			{
				// Values of zero or less are ignored; an accepted fc recomputes both the modulus
				// and b1.
				if (value > 0)
				{
					m_dblfc = value;
					ModificaModuloDeElasticidadPorCambioDeFc();
					Calculab1();
				}
			}
		}
		public double fy
		{
			get
			{
				return m_dblfy;
			}
			set
			{
				if (value > 0)
				{
					m_dblfy = value;
				}
			}
		}
		public double b1
		{
			get
			{
				return m_dblb1;
			}
		}
		public double Wc
		{
			get
			{
				return m_dblWc;
			}
			set
			{
				// Values of zero or less become the scaled default of 0.24; the modulus is
				// recomputed either way.
				if (value <= 0)
				{
					value = cValorDeWcPorDefecto * clsFactoresDeConversion.PesoVolumetricoDelConcreto;
				}
				m_dblWc = value;
				ModificaModuloDeElasticidadPorCambioDeFc();
			}
		}
		/// <summary>
		/// 0.85 up to 280, 0.65 from 560, and linear in between; fc=350 gives 0.85-0.05·70/70=0.80.
		/// </summary>
		private void Calculab1()
		{
			if (m_dblfc <= 280.0)
			{
				m_dblb1 = 0.85;
			}
			else if (m_dblfc >= 560)
			{
				m_dblb1 = 0.65;
			}
			else
			{
				m_dblb1 = 0.85 - 0.05 * (m_dblfc - 280.0) / 70.0;
			}
		}
		private void ModificaModuloDeElasticidadPorCambioDeFc()
		{
			// Dividing Wc by PesoVolumetricoDelConcreto undoes its scaling (0.24 gives 2400)
			// before the 1.5 power is applied.
			m_dblModuloDeElasticidad = Math.Pow(m_dblWc / clsFactoresDeConversion.PesoVolumetricoDelConcreto, 1.5) * 0.1364793717 * Math.Sqrt(m_dblfc) * clsFactoresDeConversion.ModulodeElasticidad;
		}
		/// <summary>
		/// Writes the fields directly, skipping the setter checks, and derives the modulus and b1
		/// only after fc and Wc are both set, since the modulus uses both.
		/// </summary>
		private void InicializaValoresPorDefecto()
		{
			m_dblfc = cValorDefcPorDefecto;
			m_dblfy = cValorDefyPorDefecto;
			m_dblWc = cValorDeWcPorDefecto * clsFactoresDeConversion.PesoVolumetricoDelConcreto;
			ModificaModuloDeElasticidadPorCambioDeFc();
			Calculab1();
		}
		public clsPropiedadesDeMateriales()
		{
			InicializaValoresPorDefecto();
		}
	}
}
