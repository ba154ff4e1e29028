namespace VigasDeConcreto.Biblioteca
{
    //''' <summary>
    //''' La clase usada para los datos necesarios para calcular la localización de los bastones a lo largo 
    //''' de la viga
    //''' </summary>
    public class clsBndLocBastones
    {
        /// <summary>
        /// Mutable state shared by the search that places bar cut-offs along the beam; the fields
        /// are read and written step by step during that search.
        /// </summary>
        private bool m_bCruzoEje;
        //''' <summary>
        //''' Verdadero si se cruzó al eje anterior
        //''' </summary>
        public bool CruzoEje
        {
            get { return m_bCruzoEje; }
            set { m_bCruzoEje = value; }
        }

        private bool m_bEncontroBaston;
        //''' <summary>
        //''' Verdadero si se encontró por lo menos algún baston
        //''' </summary>
        public bool EncontroBaston
        {
            get { return m_bEncontroBaston; }
            set { m_bEncontroBaston = value; }
        }

        private double m_dblDistanciaInicialDelBaston;
        //''' <summary>
        //''' la distancia inicial del baston actual en metros
        //''' </summary>
        public double DistanciaInicialDelBaston
        {
            get { return m_dblDistanciaInicialDelBaston; }
            set { m_dblDistanciaInicialDelBaston = value; }
        }

        /// <summary>
        /// Distance to the starting reference axis, paired with EjeDeInicio below.
        /// </summary>
        private double m_dblDistEjeDeInicio;
        public double DistEjeDeInicio
        {
            get { return m_dblDistEjeDeInicio; }
            set { m_dblDistEjeDeInicio = value; }
        }

        private int m_iEjeDeInicio;
        public int EjeDeInicio
        {
            get { return m_iEjeDeInicio; }
            set { m_iEjeDeInicio = value; }
        }

        /// <summary>
        /// Position of the bar being processed; the class itself never checks it against any list
        /// bounds.
        /// </summary>
        private int m_iIndiceBastonActual;
        public int IndiceBastonActual
        {
            get { return m_iIndiceBastonActual; }
            set { m_iIndiceBastonActual = value; }
        }
    }
}
