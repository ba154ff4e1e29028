namespace VigasDeConcreto.Biblioteca
{
    /// <summary>
    /// Bar layout data for one layer (Lecho), with up to three levels of bar count and diameter;
    /// Clear resets everything to 0.
    /// </summary>
    public class clsAcomodoDeVarillas
    {
        private int m_iLecho;
        private int m_iNivel;
        private double m_dblSumaDeAreas;
        private double m_dblSeparacion;
        private int m_iNumeroDeVarillasEnNivel1;
        private int m_iNumeroDeVarillasEnNivel2;
        private int m_iNumeroDeVarillasEnNivel3;
        private double m_iDiametroDeVarillasEnNivel1;
        private double m_iDiametroDeVarillasEnNivel2;
        private double m_iDiametroDeVarillasEnNivel3;

        public void Clear()
        {
            m_iLecho = 0;
            m_iNivel = 0;
            m_dblSumaDeAreas = 0;
            m_dblSeparacion = 0;
            m_iNumeroDeVarillasEnNivel1 = 0;
            m_iNumeroDeVarillasEnNivel2 = 0;
            m_iNumeroDeVarillasEnNivel3 = 0;
            m_iDiametroDeVarillasEnNivel1 = 0;
            m_iDiametroDeVarillasEnNivel2 = 0;
            m_iDiametroDeVarillasEnNivel3 = 0;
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

        public double SumaDeAreas
        {
            get
            {
                return m_dblSumaDeAreas;
            }
            set
            {
                m_dblSumaDeAreas = value;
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
                return m_iDiametroDeVarillasEnNivel1;
            }
            set
            {
                m_iDiametroDeVarillasEnNivel1 = value;
            }
        }

        /// <summary>
        /// Radius is derived from the level diameter and has no setter.
        /// </summary>
        public double RadioDeVarillasEnNivel1
        {
            get
            {
                return m_iDiametroDeVarillasEnNivel1 / 2;
            }
        }

        public double DiametroDeVarillasEnNivel2
        {
            get
            {
                return m_iDiametroDeVarillasEnNivel2;
            }
            set
            {
                m_iDiametroDeVarillasEnNivel2 = value;
            }
        }

        public double RadioDeVarillasEnNivel2
        {
            get
            {
                return m_iDiametroDeVarillasEnNivel2 / 2;
            }
        }

        public double DiametroDeVarillasEnNivel3
        {
            get
            {
                return m_iDiametroDeVarillasEnNivel3;
            }
            set
            {
                m_iDiametroDeVarillasEnNivel3 = value;
            }
        }

        public double RadioDeVarillasEnNivel3
        {
            get
            {
                return m_iDiametroDeVarillasEnNivel3 / 2;
            }
        }

        public int Lecho
        {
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
