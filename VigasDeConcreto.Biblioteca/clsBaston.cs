namespace VigasDeConcreto.Biblioteca
{
    //'''<summary>
    //''' La clase usada para guardar los datos de los bastones
    //'''</summary>
    public class clsBaston
    {
        /// <summary>
        /// Every new instance starts with its own empty bar set, so Varillas is never null unless a
        /// caller assigns null.
        /// </summary>
        private clsVarillas m_objVarillas = new clsVarillas();

        //'''<summary>
        //''' El número y calibre de las varillas en cada uno de los niveles
        //'''</summary>
        public clsVarillas Varillas
        {
            get { return m_objVarillas; }
            set { m_objVarillas = value; }
        }

        /// <summary>
        /// Elevation fields are stored as given; nothing here relates them to the reference axes or
        /// the distances below.
        /// </summary>
        private double m_dblCotaInicial;
        //'''<summary>
        //''' La cota inicial del baston
        //'''</summary>
        public double CotaInicial
        {
            get { return m_dblCotaInicial; }
            set { m_dblCotaInicial = value; }
        }

        private double m_dblCotaFinal;
        //'''<summary>
        //''' La cota final del baston
        //'''</summary>
        public double CotaFinal
        {
            get { return m_dblCotaFinal; }
            set { m_dblCotaFinal = value; }
        }

        private int m_iEjeDeReferenciaInicial;
        //'''<summary>
        //''' El eje de la viga en donde se efectua la medida de la distancia para localizar el inicio del baston
        //'''</summary>
        public int EjeDeReferenciaInicial
        {
            get { return m_iEjeDeReferenciaInicial; }
            set { m_iEjeDeReferenciaInicial = value; }
        }

        private int m_iEjeDeReferenciaFinal;
        //'''<summary>
        //''' El eje de la viga en donde se efectua la medida de la distancia para localizar el final del baston
        //'''</summary>
        public int EjeDeReferenciaFinal
        {
            get { return m_iEjeDeReferenciaFinal; }
            set { m_iEjeDeReferenciaFinal = value; }
        }

        /// <summary>
        /// Start and end distances may be measured from different axes, yet Longitud subtracts them
        /// directly.
        /// </summary>
        private double m_dblDistanciaInicial;
        //'''<summary>
        //''' La distancia medida desde el eje de referencia hasta el inicio del baston
        //'''</summary>
        public double DistanciaInicial
        {
            get { return m_dblDistanciaInicial; }
            set { m_dblDistanciaInicial = value; }
        }

        private double m_dblDistanciaFinal;
        //'''<summary>
        //''' La distancia medida desde el eje de referencia hasta el final del baston
        //'''</summary>
        public double DistanciaFinal
        {
            get { return m_dblDistanciaFinal; }
            set { m_dblDistanciaFinal = value; }
        }

        //'''<summary>
        //''' La longitud del baston en metros
        //'''</summary>
        public double Longitud
        {
            // Derived and never stored. It is negative when DistanciaFinal is less than
            // DistanciaInicial, and nothing here prevents that. Example: start 1.5 and end 4.0
            // give 2.5.
            get { return m_dblDistanciaFinal - m_dblDistanciaInicial; }
        }

        /// <summary>
        /// Nothing here checks that the level is 1 or 2.
        /// </summary>
        private int m_iNivel;
        //'''<summary>
        //''' El nivel al que pertenece el baston malla superior = 1, malla inferior = 2
        //'''</summary>
        public int Nivel
        {
            get { return m_iNivel; }
            set { m_iNivel = value; }
        }
    }
}
