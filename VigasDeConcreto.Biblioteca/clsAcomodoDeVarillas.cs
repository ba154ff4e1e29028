/*
 * Stores one layer's bar arrangement as plain settable values that other code fills in and reads
 * back. Every setter stores its value as given, with no range check, so negative counts or
 * diameters pass through unchanged. The three radii are the only derived values. They are computed
 * on each read as half the matching diameter, so they always follow the latest diameter set.
 */
namespace VigasDeConcreto.Biblioteca
{
    /// <summary>
    /// Bar layout data for one layer (Lecho), with up to three levels of bar count and diameter;
    /// Clear resets everything to 0.
    /// </summary>
    public class clsAcomodoDeVarillas
    {
        private int m_iLecho;
        /// <summary>
        /// Nivel is held apart from the three per-level fields, and setting it does not change
        /// which of those fields any property reads or writes.
        /// </summary>
        private int m_iNivel;
        /// <summary>
        /// SumaDeDiametros and Separacion are never derived here from the per-level counts or
        /// diameters, so changing a level's count or diameter leaves them as they were.
        /// </summary>
        private double m_dblSumaDeDiametros;
        private double m_dblSeparacion;
        /// <summary>
        /// A count of 0 is what a new instance or Clear leaves, so an unused level reads as zero
        /// bars.
        /// </summary>
        private int m_iNumeroDeVarillasEnNivel1;
        private int m_iNumeroDeVarillasEnNivel2;
        private int m_iNumeroDeVarillasEnNivel3;
        /// <summary>
        /// Diameters feed the radius getters; for example, a diameter of 1.59 reads back as a
        /// radius of 0.795.
        /// </summary>
        private double m_dblDiametroDeVarillasEnNivel1;
        private double m_dblDiametroDeVarillasEnNivel2;
        private double m_dblDiametroDeVarillasEnNivel3;

        /// <summary>
        /// A new instance already starts with every field at 0 by C# defaults, so Clear only
        /// matters when an instance is reused for another layer.
        /// </summary>
        public void Clear()
        {
            m_iLecho = 0;
            m_iNivel = 0;
            m_dblSumaDeDiametros = 0;
            m_dblSeparacion = 0;
            m_iNumeroDeVarillasEnNivel1 = 0;
            m_iNumeroDeVarillasEnNivel2 = 0;
            m_iNumeroDeVarillasEnNivel3 = 0;
            m_dblDiametroDeVarillasEnNivel1 = 0;
            m_dblDiametroDeVarillasEnNivel2 = 0;
            m_dblDiametroDeVarillasEnNivel3 = 0;
        }

        public int Nivel
        {
            get
            {
                return m_iNivel;
            }
            set
            {
                m_iNivel = value;
            }

        }

        public double SumaDeDiametros
        {
            get
            {
                return m_dblSumaDeDiametros;
            }
            set
            {
                m_dblSumaDeDiametros = value;
            }
        }

        public double Separacion
        {
            get
            {
                return m_dblSeparacion;
            }
            set
            {
                m_dblSeparacion = value;
            }
        }

        public int NumeroDeVarillasEnNivel1
        {
            get
            {
                return m_iNumeroDeVarillasEnNivel1;
            }
            set
            {
                m_iNumeroDeVarillasEnNivel1 = value;
            }
        }

        public int NumeroDeVarillasEnNivel2
        {
            get
            {
                return m_iNumeroDeVarillasEnNivel2;
            }
            set
            {
                m_iNumeroDeVarillasEnNivel2 = value;
            }
        }

        public int NumeroDeVarillasEnNivel3
        {
            get
            {
                return m_iNumeroDeVarillasEnNivel3;
            }
            set
            {
                m_iNumeroDeVarillasEnNivel3 = value;
            }
        }

        public double DiametroDeVarillasEnNivel1
        {
            get
            {
                return m_dblDiametroDeVarillasEnNivel1;
            }
            set
            {
                m_dblDiametroDeVarillasEnNivel1 = value;
            }
        }

        /// <summary>
        /// Radius is derived from the level diameter and has no setter.
        /// </summary>
        public double RadioDeVarillasEnNivel1
        {
            get
            {
                // The radius is recomputed from the current diameter on every read, so a diameter
                // of 0 gives a radius of 0.
                return m_dblDiametroDeVarillasEnNivel1 / 2;
            }
        }

        public double DiametroDeVarillasEnNivel2
        {
            get
            {
                return m_dblDiametroDeVarillasEnNivel2;
            }
            set
            {
                m_dblDiametroDeVarillasEnNivel2 = value;
            }
        }

        public double RadioDeVarillasEnNivel2
        {
            // Same halving as level 1, using the level 2 diameter.
            get
            {
                return m_dblDiametroDeVarillasEnNivel2 / 2;
            }
        }

        public double DiametroDeVarillasEnNivel3
        {
            get
            {
                return m_dblDiametroDeVarillasEnNivel3;
            }
            set
            {
                m_dblDiametroDeVarillasEnNivel3 = value;
            }
        }

        public double RadioDeVarillasEnNivel3
        {
            // Same halving as level 1, using the level 3 diameter.
            get
            {
                return m_dblDiametroDeVarillasEnNivel3 / 2;
            }
        }

        public int Lecho
        {
            // Lecho is stored independently of Nivel, and neither one is checked against the
            // other.
            get
            {
                return m_iLecho;
            }
            set
            {
                m_iLecho = value;
            }
        }
    }
}
