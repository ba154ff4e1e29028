using System;


namespace VigasDeConcreto.Biblioteca
{
    //'''<summary>
    //''' La clase usada para guardar los datos de las cargas trapezoidales
    //'''</summary>
    public class clsCargaTrapezoidal : clsCarga
    {
        private double m_dblW1;
        private double m_dblW2;
        private double m_dblX1;
        private double m_dblX2;

        private clsDiagramas m_objDiagramas = new clsDiagramas();

        public clsCargaTrapezoidal(int condicionDeCarga, int claro, double w1, double w2, double x1, double x2) : base(condicionDeCarga, claro)
        {
            m_dblW1 = w1;
            m_dblW2 = w2;
            m_dblX1 = x1;
            m_dblX2 = x2;
        }

        public override string Tipo
        {
            get { return Comando; }
        }

        //'''<summary>
        //''' magnitud de la carga en X1
        //'''</summary>
        public double W1
        {
            get { return m_dblW1; }
            set { m_dblW1 = value; }
        }
        //'''<summary>
        //''' magnitud de la carga en X2
        //'''</summary>
        public double W2
        {
            get { return m_dblW2; }
            set { m_dblW2 = value; }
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
            return String.Format("{0} {1} {2:0.##} {3:0.##} {4:0.##} {5:0.##}", m_iClaro + 1, Tipo
                , m_dblW1 * Unidades.ConversionDeKilogramosSobreMetro
                , m_dblW2 * Unidades.ConversionDeKilogramosSobreMetro
                , m_dblX1 * Unidades.ConversionDeMetros
                , m_dblX2 * Unidades.ConversionDeMetros);
        }

        //'''<summary>
        //''' Regresa la cadena con los valores de la carga para salvase
        //'''</summary>
        public override string InformacionASalvar
        {
            get { return String.Format("{0} {1} {2} {3} {4} {5}", m_iClaro + 1, Tipo, m_dblW1, m_dblW2, m_dblX1, m_dblX2); }
        }


public static string Comando = "TRAP";
        //'''<summary>
        //''' El valor de la carga a una distancia X
        //'''</summary>
        //'''<param name="dblDistanciaX">La distancia donde se quiere saber el valor de la carga</param>
        public override double Carga(double dblDistanciaX)
        {
            double dblLongitud, dblValorDeCarga;

            dblValorDeCarga = 0;
            // Intensity runs linearly from W1 at X1 to W2 at X2, and is zero outside [X1, X2). X2
            // itself counts as outside.
            dblLongitud = m_dblX2 - m_dblX1;

            //'en que momneto de regresa la carga
            if (dblDistanciaX >= m_dblX1 && dblDistanciaX < m_dblX2)
            {
                //'si la recta es vertical, la carga se calcula, sino regresa cero, que es la parte inferior de la recta
                if (dblLongitud != 0)
                {
                    dblValorDeCarga = (W2 - W1) / dblLongitud * (dblDistanciaX - m_dblX1) + W1;
                }
            }
            else
            {
                //'regresa cero en todos los demás extremos
                dblValorDeCarga = 0;
            }
            return dblValorDeCarga;
        }

        public override clsElementosMecanicos ElementosMecanicosDeEmpotramiento(double dblLongitudDelClaro)
        {
            var objTriangular = new clsCargaTriangular();
            var objUniforme = new clsCargaUniforme();
            var objTrianguloBase = new clsElementosMecanicos();
            var objTriangulo = new clsElementosMecanicos();
            clsElementosMecanicos objTrapecio;
            Double dblW;

            // Split into a uniform band of the smaller-magnitude value plus a triangle of the
            // difference, with its peak at the larger end.
            if (Math.Abs(m_dblW1) > Math.Abs(m_dblW2))
            {
                dblW = m_dblW2;

                // When the left end is larger, the triangle is built mirrored from the right end.
                // Its ends are then swapped and its moments negated to point the peak left.
                objTriangular.W1 = m_dblW1 - m_dblW2;
                objTriangular.X1 = dblLongitudDelClaro - m_dblX2;
                objTriangular.X2 = dblLongitudDelClaro - m_dblX1;


                objTriangulo = objTriangular.ElementosMecanicosDeEmpotramiento(dblLongitudDelClaro);

                objTrianguloBase.MomentoEnApoyoIzquierdo = -objTriangulo.MomentoEnApoyoDerecho;
                objTrianguloBase.MomentoEnApoyoDerecho = -objTriangulo.MomentoEnApoyoIzquierdo;
                objTrianguloBase.CortanteEnApoyoIzquierdo = objTriangulo.CortanteEnApoyoDerecho;
                objTrianguloBase.CortanteEnApoyoDerecho = objTriangulo.CortanteEnApoyoIzquierdo;
            }
            else
            {
                dblW = m_dblW1;

                // The difference may be negative when signs differ; the triangle formulas take it
                // as given.
                objTriangular.W1 = (m_dblW2 - m_dblW1);
                objTriangular.X1 = m_dblX1;
                objTriangular.X2 = m_dblX2;

                objTrianguloBase = objTriangular.ElementosMecanicosDeEmpotramiento(dblLongitudDelClaro);
            }


            // The uniform band covers X1 to X2 at the smaller-magnitude intensity, and the
            // triangle is then added on top.
            objUniforme.W1 = dblW;
            objUniforme.X1 = m_dblX1;
            objUniforme.X2 = m_dblX2;
            objTrapecio = objUniforme.ElementosMecanicosDeEmpotramiento(dblLongitudDelClaro);

            objTrapecio.MomentoEnApoyoIzquierdo += objTrianguloBase.MomentoEnApoyoIzquierdo;
            objTrapecio.MomentoEnApoyoDerecho += objTrianguloBase.MomentoEnApoyoDerecho;
            objTrapecio.CortanteEnApoyoIzquierdo += objTrianguloBase.CortanteEnApoyoIzquierdo;
            objTrapecio.CortanteEnApoyoDerecho += objTrianguloBase.CortanteEnApoyoDerecho;

            return objTrapecio;
        }

        //'''<summary>
        //''' Calcula el cortante momento y deflección en cada una de las secciones del claro para una carga específica
        //'''</summary>
        //'''<param name="objSeccion">Donde se guarda el valor de los datos</param>
        public override void AsignaCortanteMomentoYDeflexion(clsSeccion objSeccion)
        {
            m_objDiagramas.CalculaCortanteMomentoYDeflexion(m_objDiagramas.CargaTipoTrapezoidal, m_dblW1, m_dblW2, m_dblX1,
                m_dblX2, objSeccion, m_iCondiciondeCarga);
        }
    }
}
