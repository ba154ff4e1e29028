namespace VigasDeConcreto.Biblioteca
{
    /// <summary>
    /// Esta clase permite almacenar el número de estribos y longitudes de axvanzamiento en sección que se consideran críticas
    /// para la estructura, tales como mitad de claro y empotramientos
    /// </summary>
    public class clsSegmentoDeEstribos
    {
        private double m_dblDistanciaInicial;
        private double m_dblDistanciaFinal;
        /// <summary>
        /// Whole number of millimetres, while the distances are in metres.
        /// </summary>
        private int m_iSeparacion;

        /// <summary>
        /// En metros. Especifica la longitud medida a partir de el apoyo izquierdo de
        /// la viga donde inicia el segmento.
        /// </summary>
        public double DistanciaInicial
        {
            get { return m_dblDistanciaInicial; }
            set { m_dblDistanciaInicial = value; }
        }

        /// <summary>
        /// Measured from the left support like DistanciaInicial. Nothing enforces that it is not
        /// smaller.
        /// </summary>
        public double DistanciaFinal
        {
            get { return m_dblDistanciaFinal; }
            set { m_dblDistanciaFinal = value; }
        }

        /// <summary>
        /// En milímetros.
        /// </summary>
        public int Separacion
        {
            get { return m_iSeparacion; }
            set { m_iSeparacion = value; }
        }

        /// <summary>
        /// Length in metres. It is negative if DistanciaFinal is less than DistanciaInicial, e.g.
        /// 2.5 − 1.0 = 1.5.
        /// </summary>
        public double Longitud
        {
            get { return (DistanciaFinal - DistanciaInicial); }
        }
    }
}
