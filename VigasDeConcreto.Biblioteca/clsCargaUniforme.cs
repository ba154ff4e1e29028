using System;


namespace VigasDeConcreto.Biblioteca
{
    //'''<summary>
    //''' La clase usada para guardar los datos de las cargas uniformes
    //'''</summary>
    public class clsCargaUniforme : clsCarga
    {
        private double m_dblW1;
        private double m_dblX1;
        private double m_dblX2;

        private clsDiagramas m_objDiagramas = new clsDiagramas();

        public clsCargaUniforme()
        {
        }

        public clsCargaUniforme(int condicionDeCarga, int claro, double w1, double x1, double x2) : base(condicionDeCarga, claro)
        {
            m_dblW1 = w1;
            m_dblX1 = x1;
            m_dblX2 = x2;
        }

        public override string Tipo
        {
            get { return Comando; }
        }

        //'''<summary>
        //''' magnitud de la carga entre X1 y X2
        //'''</summary>
        public double W1
        {
            get { return m_dblW1; }
            set { m_dblW1 = value; }
        }
        //'''<summary>
        //''' X1
        //'''</summary>
        public double X1
        {
            get { return m_dblX1; }
            set { m_dblX1 = value; }
        }

        //'''<summary>
        //''' X2
        //'''</summary>
        public double X2
        {
            get { return m_dblX2; }
            set { m_dblX2 = value; }
        }

        //'''<summary>
        //''' Regresa la cadena con los valores de la carga para aparecer en el data grid cuando se ven las cargas en la ventana de datos de la viga
        //'''</summary>
        public override string ToString()
        {
            return String.Format("{0} {1} {2:0.##} {3:0.##} {4:0.##}", m_iClaro + 1, Tipo
                , m_dblW1 * Unidades.ConversionDeKilogramosSobreMetro
                , m_dblX1 * Unidades.ConversionDeMetros
                , m_dblX2 * Unidades.ConversionDeMetros);
        }

        //'''<summary>
        //''' Regresa la cadena con los valores de la carga para salvase
        //'''</summary>
        public override string InformacionASalvar
        {
            // W1, X1, X2 is the order in which the file reader hands them back to AgregaCargaUniforme.
            get { return String.Format("{0} {1} {2} {3} {4}", m_iClaro + 1, Tipo, m_dblW1, m_dblX1, m_dblX2); }
        }

        public static string Comando = "U";
        //'''<summary>
        //''' El valor de la carga a una distancia X
        //'''</summary>
        //'''<param name="dblDistanciaX">La distancia donde se quiere saber el valor de la carga</param>
        public override double Carga(double dblDistanciaX)
        {
            // W1 within [X1, X2) and zero elsewhere, as in the trapezoidal load.
            if (dblDistanciaX >= m_dblX1 && dblDistanciaX < m_dblX2)
            {
                return m_dblW1;
            }
            return 0;
        }

        public override clsElementosMecanicos ElementosMecanicosDeEmpotramiento(double dblLongitudDelClaro)
        {
            var objElementosMecanicos = new clsElementosMecanicos();
            double dblL = dblLongitudDelClaro;
            double dblDiferencia2 = Math.Pow(m_dblX2, 2) - Math.Pow(m_dblX1, 2);
            double dblDiferencia3 = Math.Pow(m_dblX2, 3) - Math.Pow(m_dblX1, 3);
            double dblDiferencia4 = Math.Pow(m_dblX2, 4) - Math.Pow(m_dblX1, 4);

            // The concentrated-load formulas of clsCargaConcentrada integrated with P = W1·dx from
            // X1 to X2. Over the whole span they give wL²/12, -wL²/12, -wL/2 and -wL/2; w = 12 on
            // [0, 3] of L = 6 gives 24.75, -11.25, -29.25 and -6.75.
            objElementosMecanicos.MomentoEnApoyoIzquierdo = m_dblW1 * (dblL * dblL * dblDiferencia2 / 2 - 2 * dblL * dblDiferencia3 / 3 + dblDiferencia4 / 4) / Math.Pow(dblL, 2);
            objElementosMecanicos.MomentoEnApoyoDerecho = -m_dblW1 * (dblL * dblDiferencia3 / 3 - dblDiferencia4 / 4) / Math.Pow(dblL, 2);
            objElementosMecanicos.CortanteEnApoyoIzquierdo = -m_dblW1 * (Math.Pow(dblL, 3) * (m_dblX2 - m_dblX1) - dblL * dblDiferencia3 + dblDiferencia4 / 2) / Math.Pow(dblL, 3);
            objElementosMecanicos.CortanteEnApoyoDerecho = -m_dblW1 * (dblL * dblDiferencia3 - dblDiferencia4 / 2) / Math.Pow(dblL, 3);

            return objElementosMecanicos;
        }

        //'''<summary>
        //''' Calcula el cortante momento y deflección en cada una de las secciones del claro para una carga específica
        //'''</summary>
        //'''<param name="objSeccion">Donde se guarda el valor de los datos</param>
        public override void AsignaCortanteMomentoYDeflexion(clsSeccion objSeccion)
        {
            m_objDiagramas.CalculaCortanteMomentoYDeflexion(m_objDiagramas.CargaTipoUniforme, m_dblW1, m_dblW1, m_dblX1,
                m_dblX2, objSeccion, m_iCondiciondeCarga);
        }
    }
}
