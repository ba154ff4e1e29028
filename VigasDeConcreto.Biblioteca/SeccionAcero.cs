/// <summary>
/// Esta clase especifica los cálculos requeridos para diseñar el refuerzo de acero
/// longitudinal y transversal.
/// </summary>
namespace VigasDeConcreto.Biblioteca
{
    /// <summary>
    /// Esta clase representa la cantidad de acero longitudinal en una sección dada.
    /// Ademas proporciona información de la condición de la sección que contribuye a
    /// esta cantidad de acero.
    /// </summary>
    public class clsSeccionDeAceroLongitudinal
    {
        /// <summary>
        /// Required longitudinal steel area at a section, with the load case that governs it.
        /// </summary>
        private double m_dblAreaDeAcero;
        /// <summary>
        /// Kept apart from AreaDeAcero so the required and the real area can both be read.
        /// </summary>
        private double m_dblAreaDeAceroReal;
        /// <summary>
        /// Load-case number that produced AreaDeAcero.
        /// </summary>
        private int m_iCondicionAs;
        /// <summary>
        /// NivelDelBaston is stored as given; this class applies no rule to it.
        /// </summary>
        private int m_iNivelDelBaston;

        public double AreaDeAcero
        {
            get { return m_dblAreaDeAcero; }
            set { m_dblAreaDeAcero = value; }
        }

        public int CondicionAs
        {
            get { return m_iCondicionAs; }
            set { m_iCondicionAs = value; }
        }

        public int NivelDelBaston
        {
            get { return m_iNivelDelBaston; }
            set { m_iNivelDelBaston = value; }
        }

        public double AsReal
        {
            get { return m_dblAreaDeAceroReal; }
            set { m_dblAreaDeAceroReal = value; }
        }
    }

    /// <summary>
    /// Esta clase representa la cantidad de acero transversal de refuerzo en una sección dada.
    /// Ademas proporciona información de la condición de la sección que contribuye a
    /// esta cantidad de refuerzo.
    /// </summary>
    public class clsSeccionDeAceroTransversal
    {
        /// <summary>
        /// Whole number; nothing in this class converts or checks its units.
        /// </summary>
        private int m_iSeparacionEstribos;
        /// <summary>
        /// Each Condicion field names the load case that governs the value beside it.
        /// </summary>
        private int m_iCondicionSeparacionEstribos;

        /// <summary>
        /// Al_Torsion and As_Piel are kept with the stirrup data, each with its own governing load
        /// case.
        /// </summary>
        private double m_dblAl_Torsion;
        private int m_iCondicionAl_Torsion;

        private double m_dblAs_Piel;
        private int m_iCondicionAs_Piel;


        public int SeparacionEstribos
        {
            get { return m_iSeparacionEstribos; }
            set { m_iSeparacionEstribos = value; }
        }

        public int CondicionSeparacionEstribos
        {
            get { return m_iCondicionSeparacionEstribos; }
            set { m_iCondicionSeparacionEstribos = value; }
        }

        public double Al_Torsion
        {
            get { return m_dblAl_Torsion; }
            set { m_dblAl_Torsion = value; }
        }

        public int CondicionAl_Torsion
        {
            get { return m_iCondicionAl_Torsion; }
            set { m_iCondicionAl_Torsion = value; }
        }

        public double As_Piel
        {
            get { return m_dblAs_Piel; }
            set { m_dblAs_Piel = value; }
        }

        public int CondicionAs_Piel
        {
            get { return m_iCondicionAs_Piel; }
            set { m_iCondicionAs_Piel = value; }
        }

    }

}
