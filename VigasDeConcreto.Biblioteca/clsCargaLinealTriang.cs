using System;


namespace VigasDeConcreto.Biblioteca
{
    //'''<summary>
    //''' La clase usada para guardar los datos de las cargas lineales triangulares
    //'''</summary>
    public class clsCargaLinealTriang : clsCarga
    {
        /// <summary>
        /// A triangle rising from 0 at x=0 to W1 at X1, then falling to 0 at the load length.
        /// </summary>
        private double m_dblW1;
        private double m_dblX1;
        private double m_dblLongitudDeLaCarga;

        public clsCargaLinealTriang(int condicionDeCarga, int claro, double w1, double x1, double longitudDeLaCarga)
            : base(condicionDeCarga, claro)
        {
            m_dblW1 = w1;
            m_dblX1 = x1;
            m_dblLongitudDeLaCarga = longitudDeLaCarga;
        }

        public override string Tipo
        {
            get { return Comando; }
        }

        //'''<summary>
        //''' magnitud de la carga máxima
        //'''</summary>
        public double W1
        {
            get { return m_dblW1; }
            set { m_dblW1 = value; }
        }
        //'''<summary>
        //''' localización de la carga máxima
        //'''</summary>
        public double X1
        {
            get { return m_dblX1; }
            set { m_dblX1 = value; }
        }


        //'''<summary>
        //''' Regresa la cadena con los valores de la carga para aparecer en el data grid cuando se ven las cargas en la ventana de datos de la viga
        //'''</summary>
        public override string ToString()
        {
            return string.Format("{0} {1} {2:0.##} {3:0.##}", m_iClaro + 1
                                                              , Tipo
                                                              , m_dblW1 * Unidades.ConversionDeKilogramosSobreMetro
                                                              , m_dblX1 * Unidades.ConversionDeMetros);
        }

        //'''<summary>
        //''' Regresa la cadena con los valores de la carga para salvase
        //'''</summary>
        public override string InformacionASalvar
        {
            get { return String.Format("{0} {1} {2} {3}", m_iClaro + 1, Tipo, m_dblW1, m_dblX1); }
        }


        public static string Comando = "LINTRIANG";

        //'''<summary>
        //''' El valor de lar carga a una distancia X
        //'''</summary>
        //'''<param name="dblDistanciaX">La distancia donde se quiere saber el valor de la carga</param>
        public override double Carga(double dblDistanciaX)
        {
            double dblValorDeCarga = 0;
            if (dblDistanciaX < m_dblX1)
            {
                // Divides by X1, so when X1 is 0 only the falling branch is reached for x ≥ 0.
                dblValorDeCarga = m_dblW1 / m_dblX1 * dblDistanciaX;
            }
            else if (dblDistanciaX >= m_dblX1)
            {
                // When X1 equals the load length this divides by zero, giving an infinity or NaN.
                dblValorDeCarga = m_dblW1 / (m_dblLongitudDeLaCarga - m_dblX1) * (m_dblLongitudDeLaCarga - dblDistanciaX);
            }
            return dblValorDeCarga;
        }

        /// <summary>
        /// The end actions use the span length as the triangle base, so they assume the load spans
        /// the whole span.
        /// </summary>
        public override clsElementosMecanicos ElementosMecanicosDeEmpotramiento(double dblLongitudDelClaro)
        {
            var objElementosMecanicos = new clsElementosMecanicos();
            double dblB;
            double dblW;
            double dblA;
            double dblAB;
            double dblAC;
            double dblABC;
            double dblTcube;
            double dblBcube;
            double dblLcube;

            // Dimensionless parts a = X1/L and b/L, with cubes of the two sides scaled by 4L³,
            // feed the closed-form moments and shears.
            dblB = dblLongitudDelClaro - m_dblX1;
            dblW = m_dblW1 * dblLongitudDelClaro;
            dblA = (m_dblX1 / dblLongitudDelClaro);
            dblAB = (dblB / dblLongitudDelClaro);
            dblTcube = Math.Pow(m_dblX1, 3);
            dblBcube = Math.Pow(dblB, 3);
            dblLcube = 4 * Math.Pow(dblLongitudDelClaro, 3);
            dblABC = (dblTcube * m_dblX1 - dblBcube * dblB) / (1.25 * dblLcube * dblLongitudDelClaro);

            objElementosMecanicos.MomentoEnApoyoIzquierdo
                = (Math.Pow(dblA, 2) / 3 - (2 * dblTcube - dblBcube) / dblLcube + dblABC) * dblW * dblLongitudDelClaro;
            objElementosMecanicos.MomentoEnApoyoDerecho
                = -(Math.Pow(dblAB, 2) / 3 + (dblTcube - 2 * dblBcube) / dblLcube - dblABC)
                  * dblW * dblLongitudDelClaro;

            dblAC = (3 * (dblTcube - dblBcube) / dblLcube);
            objElementosMecanicos.CortanteEnApoyoIzquierdo = -(0.5 * dblA - dblAC + 2 * dblABC) * dblW;
            objElementosMecanicos.CortanteEnApoyoDerecho = -(0.5 * dblAB + dblAC - 2 * dblABC) * dblW;

            return objElementosMecanicos;
        }

        //'''<summary>
        //''' Calcula el cortante momento y deflección en cada una de las secciones del claro para una carga específica
        //'''</summary>
        //'''<param name="objSeccion">Donde se guarda el valor de los datos</param>
        public override void AsignaCortanteMomentoYDeflexion(clsSeccion objSeccion)
        {
            // Two passes: a rising triangle over 0 to X1, then a falling part over X1 to the load
            // length.
            m_objDiagramas.CalculaCortanteMomentoYDeflexion(m_objDiagramas.CargaTipoTriangular, 0, m_dblW1, 0, m_dblX1,
                objSeccion, m_iCondiciondeCarga);
            m_objDiagramas.CalculaCortanteMomentoYDeflexion(m_objDiagramas.CargaTipoTrapezoidal, m_dblW1, 0,
                m_dblX1, m_dblLongitudDeLaCarga, objSeccion, m_iCondiciondeCarga);
        }

        private clsDiagramas m_objDiagramas = new clsDiagramas();
    }
}
