
namespace VigasDeConcreto.Biblioteca
{
    //'''<summary>
    //''' La clase usada para guardar los datos de las cargas generales
    //'''</summary>
    public class clsCargaGeneral : clsCarga
    {
        /// <summary>
        /// Trapezoid profile: it rises from 0 at X1 to W1 at X3, stays at W1 up to X4, and falls
        /// back to 0 at X2.
        /// </summary>
        private double m_dblW1;
        private double m_dblX1;
        private double m_dblX2;
        private double m_dblX3;
        private double m_dblX4;

        public clsCargaGeneral(int condicionDeCarga, int claro, 
        double w1, double x1, double x2, double x3,double x4) : base(condicionDeCarga, claro)
        {
            m_dblW1 = w1;
            m_dblX1 = x1;
            m_dblX2 = x2;
            m_dblX3 = x3;
            m_dblX4 = x4;
        }

        //'''<summary>
        //''' La magnitud de la carga en el extrimo izquierdo
        //'''</summary>
        public double W1
        {
            get { return m_dblW1; }
            set { m_dblW1 = value; }
        }

        //'''<summary>
        //''' X1
        //''' </summary>
        public double X1
        {
            get { return m_dblX1; }
            set { m_dblX1 = value; }
        }

        //'''<summary>
        //''' X2
        //''' </summary>
        public double X2
        {
            get { return m_dblX2; }
            set { m_dblX2 = value; }
        }

        //'''<summary>
        //''' X3
        //''' </summary>
        public double X3
        {
            get { return m_dblX3; }
            set { m_dblX3 = value; }
        }

        //'''<summary>
        //''' X4
        //''' </summary>
        public double X4
        {
            get { return m_dblX4; }
            set { m_dblX4 = value; }
        }


        //'''<summary>
        //''' Regresa la cadena con los valores de la carga para aparecer en el data grid cuando se ven las cargas en la ventana de datos de la viga
        //'''</summary>
        public override string ToString()
        {
            return string.Format("{0} {1} {2:0.##} {3:0.##} {4:0.##} {5:0.##} {6:0.##}", m_iClaro + 1
                , Tipo
                , m_dblW1 * Unidades.ConversionDeKilogramosSobreMetro
                , m_dblX1 * Unidades.ConversionDeMetros
                , m_dblX2 * Unidades.ConversionDeMetros
                , m_dblX3 * Unidades.ConversionDeMetros
                , m_dblX4 * Unidades.ConversionDeMetros);
        }

        //'''<summary>
        //''' Regresa la cadena con los valores de la carga para salvase
        //'''</summary>
        public override string InformacionASalvar
        {
            get { return string.Format("{0} {1} {2} {3} {4} {5} {6}", m_iClaro + 1, Tipo, m_dblW1, m_dblX1, m_dblX2, m_dblX3, m_dblX4); }
        }

        public static string Comando = "GEN";
        public override string Tipo
        {
            get { return Comando; }
        }


        //'''<summary>
        //''' El valor de la lcarga a una distancia X
        //'''</summary>
        //'''<param name="dblDistanciaX">La distancia donde se quiere saber el valor de la carga</param>
        public override double Carga(double dblDistanciaX)
        {
            double dblLongitudDelTramo;
            double dblValorDeCarga = 0;

            //'Si está en la primera parte por el extremo izquierdo revisa que el x1 no sea igual al x3,
            //'si es así la carga es uniforme, se calcula y se regresa
            //'Igual para la otra parte del trapecio, si es igual no la calcula
            if (dblDistanciaX >= m_dblX1 && dblDistanciaX <= m_dblX3)
            {
                dblLongitudDelTramo = m_dblX3 - m_dblX1;
                if (dblLongitudDelTramo != 0)
                {
                    // When X1 equals X3 the rising edge is vertical and the intensity is W1.
                    dblValorDeCarga = W1 / dblLongitudDelTramo * (dblDistanciaX - m_dblX1);
                }
                else
                {
                    dblValorDeCarga = W1;
                }
            }
            else if (dblDistanciaX > m_dblX3 && dblDistanciaX < m_dblX4)
            {
                dblValorDeCarga = W1;
            }
            else if (dblDistanciaX > m_dblX3 && dblDistanciaX < m_dblX2)
            {
                dblLongitudDelTramo = m_dblX2 - m_dblX4;
                if (dblLongitudDelTramo != 0)
                {
                    dblValorDeCarga = W1 / dblLongitudDelTramo * (m_dblX2 - dblDistanciaX);
                }
                else
                {
                    dblValorDeCarga = W1;
                }
            }
            return dblValorDeCarga;
        }

        /// <summary>
        /// Split into a uniform middle part plus left and right triangles, with the end reactions
        /// of each part added together.
        /// </summary>
        public override clsElementosMecanicos ElementosMecanicosDeEmpotramiento(double dblLongitudDelClaro)
        {
            var objCargaUniforme = new clsCargaUniforme();
            var objCargaTriangularIzquierda = new clsCargaTriangular();
            var objCargaTriangularDerecha = new clsCargaTriangular();
            clsElementosMecanicos objUniforme;
            clsElementosMecanicos objTrianguloIzquierdo;
            var objElementosMecanicos = new clsElementosMecanicos();
            clsElementosMecanicos objTrianguloDerecho;

            objCargaUniforme.W1 = m_dblW1;
            objCargaUniforme.X1 = m_dblX3;
            objCargaUniforme.X2 = m_dblX4;
            objUniforme = objCargaUniforme.ElementosMecanicosDeEmpotramiento(dblLongitudDelClaro);

            objCargaTriangularIzquierda.W1 = m_dblW1;
            objCargaTriangularIzquierda.X1 = m_dblX1;
            objCargaTriangularIzquierda.X2 = m_dblX3;
            objTrianguloIzquierdo = objCargaTriangularIzquierda.ElementosMecanicosDeEmpotramiento(dblLongitudDelClaro);

            objCargaTriangularDerecha.W1 = m_dblW1;
            // The right triangle is built mirrored from the right end, then its ends are swapped
            // and its moments negated to return it to the real orientation.
            objCargaTriangularDerecha.X1 = dblLongitudDelClaro - m_dblX2;
            objCargaTriangularDerecha.X2 = dblLongitudDelClaro - m_dblX4;
            objTrianguloDerecho = objCargaTriangularDerecha.ElementosMecanicosDeEmpotramiento(dblLongitudDelClaro);

            // These assignments start the totals; the uniform and left-triangle parts are added
            // below with +=.
            objElementosMecanicos.MomentoEnApoyoIzquierdo = -objTrianguloDerecho.MomentoEnApoyoDerecho;
            objElementosMecanicos.MomentoEnApoyoDerecho = -objTrianguloDerecho.MomentoEnApoyoIzquierdo;
            objElementosMecanicos.CortanteEnApoyoIzquierdo = objTrianguloDerecho.CortanteEnApoyoDerecho;
            objElementosMecanicos.CortanteEnApoyoDerecho = objTrianguloDerecho.CortanteEnApoyoIzquierdo;

            objElementosMecanicos.MomentoEnApoyoIzquierdo += objUniforme.MomentoEnApoyoIzquierdo
                                                             + objTrianguloIzquierdo.MomentoEnApoyoIzquierdo;
            objElementosMecanicos.MomentoEnApoyoDerecho += objUniforme.MomentoEnApoyoDerecho
                                                           + objTrianguloIzquierdo.MomentoEnApoyoDerecho;

            objElementosMecanicos.CortanteEnApoyoIzquierdo += objUniforme.CortanteEnApoyoIzquierdo
                                                              + objTrianguloIzquierdo.CortanteEnApoyoIzquierdo;
            objElementosMecanicos.CortanteEnApoyoDerecho += objUniforme.CortanteEnApoyoDerecho
                                                            + objTrianguloIzquierdo.CortanteEnApoyoDerecho;

            return objElementosMecanicos;
        }

        //'''<summary>
        //''' Calcula el cortante momento y deflección en cada una de las secciones del claro para una carga específica
        //'''</summary>
        //'''<param name="objSeccion">Donde se guarda el valor de los datos</param>
        public override void AsignaCortanteMomentoYDeflexion(clsSeccion objSeccion)
        {
            //'Calcula la parte izquierda triangular de la carga
            m_objDiagramas.CalculaCortanteMomentoYDeflexion(m_objDiagramas.CargaTipoTriangular, 0, m_dblW1, m_dblX1,
                m_dblX3, objSeccion, m_iCondiciondeCarga);

            //'Calcula la parte del centro rectangular de la carga
            m_objDiagramas.CalculaCortanteMomentoYDeflexion(m_objDiagramas.CargaTipoUniforme, m_dblW1, m_dblW1, m_dblX3,
                m_dblX4, objSeccion, m_iCondiciondeCarga);

            //'Calcula la parte derecha triangular de la carga
            m_objDiagramas.CalculaCortanteMomentoYDeflexion(m_objDiagramas.CargaTipoTrapezoidal, m_dblW1, 0, m_dblX4,
                m_dblX2, objSeccion, m_iCondiciondeCarga);
        }

        private clsDiagramas m_objDiagramas = new clsDiagramas();
    }
}
