using System;


namespace VigasDeConcreto.Biblioteca
{
    //'''<summary>
    //''' La clase usada para guardar los datos de las cargas concentradas
    //'''</summary>
    public class clsCargaConcentrada : clsCarga
    {
        private double m_dblP;
        private double m_dblX1;

        public clsCargaConcentrada(int condicionDeCarga, int claro, double p1, double x1) : base(condicionDeCarga, claro)
        {
            m_dblP = p1;
            m_dblX1 = x1;
        }

        public override string Tipo
        {
            get { return Comando; }
        }

        //'''<summary>
        //''' Regresa la cadena con los valores de la carga para aparecer en el data grid cuando se ven las cargas en la ventana de datos de la viga
        //'''</summary>
        public override string ToString()
        {
            // Values are shown in the display units; InformacionASalvar keeps the raw internal
            // values.
            return String.Format("{0} {1} {2:0.##} {3:0.##}", m_iClaro + 1, Tipo, m_dblP * Unidades.ConversionDeKilogramos, m_dblX1 * Unidades.ConversionDeMetros);
        }

        //'''<summary>
        //''' Regresa la cadena con los valores de la carga para salvase
        //'''</summary>
        public override string InformacionASalvar
        {
            get { return String.Format("{0} {1} {2} {3}", m_iClaro + 1, Tipo, m_dblP, m_dblX1); }
        }

//'''<summary>
//''' La magnitud de la carga
//'''</summary>
public double P
        {
            get { return m_dblP; }
            set { m_dblP = value; }
        }

        //'''<summary>
        //''' La Distancia en donde esta aplicada la carga
        //'''</summary>
        public double X1
        {
            get { return m_dblX1; }
            set { m_dblX1 = value; }
        }




//'''<summary>
//''' El valor de la carga a una distancia X
//'''</summary>
//'''<param name="dblDistanciaX">La distancia donde se quiere saber el valor de la carga</param>
public override double Carga(double dblDistanciaX)
        {
            // A point load has no distributed intensity, so the intensity at any X is zero.
            return 0.0;
        }

        public override clsElementosMecanicos ElementosMecanicosDeEmpotramiento(double dblLongitudDelClaro)
        {
            var objElementosMecanicos = new clsElementosMecanicos();
            double dblB;

            // Measures b from the load to the right end. Example: L = 6, a = 2, P = 10 gives b =
            // 4, left moment 10·2·16/36 ≈ 8.89 and right moment -10·4·4/36 ≈ -4.44.
            dblB = dblLongitudDelClaro - m_dblX1;
            objElementosMecanicos.MomentoEnApoyoIzquierdo = m_dblP * m_dblX1 * Math.Pow(dblB, 2) / Math.Pow(dblLongitudDelClaro, 2);
            objElementosMecanicos.MomentoEnApoyoDerecho = -m_dblP * Math.Pow(m_dblX1, 2) * dblB / Math.Pow(dblLongitudDelClaro, 2);
            // Same example: the left shear is -10·16·(6+4)/216 ≈ -7.41 and the right is
            // -10·4·(12+2)/216 ≈ -2.59, which sum to -P.
            objElementosMecanicos.CortanteEnApoyoIzquierdo
                = -m_dblP * Math.Pow(dblB, 2) * (3 * m_dblX1 + dblB) / Math.Pow(dblLongitudDelClaro, 3);
            objElementosMecanicos.CortanteEnApoyoDerecho = -m_dblP * Math.Pow(m_dblX1, 2) * (3 * dblB + m_dblX1) / Math.Pow(dblLongitudDelClaro, 3);

            return objElementosMecanicos;
        }

        public static string Comando = "CON";
        //'''<summary>
        //''' El valor del cortante a una distancia X
        //'''</summary>
        //'''<param name="dblDistanciaX">La distancia donde se quiere saber el valor de la carga</param>
        public override double Cortante(double dblDistanciaX)
        {
            double ret = 0;
            // The jump is counted at X1 itself (>=).
            if (dblDistanciaX >= m_dblX1)
            {
                ret = -m_dblP;
            }
            return ret;
        }

        //'''<summary>
        //''' Calcula el cortante momento y deflección en cada una de las secciones del claro para una carga específica
        //'''</summary>
        //'''<param name="objSeccion">Donde se guarda el valor de los datos</param>
        public override void AsignaCortanteMomentoYDeflexion(clsSeccion objSeccion)
        {
            double dblCortante = 0;
            double dblMomento = 0;
            double dblDeflexion = 0;

            // Sections left of the load get nothing; to the right, the deflection term P(x-a)³/6,
            // moment and shear are added onto the running totals.
            if (objSeccion.DistanciaX >= m_dblX1)
            {
                // Must read the current stored value before assigning, or the contributions of
                // earlier loads would be lost.
                dblDeflexion = objSeccion.ObtieneDeflexion(m_iCondiciondeCarga) + m_dblP
                            * Math.Pow(objSeccion.DistanciaX - m_dblX1, 3) / 6;
                objSeccion.AsignaDeflexion(dblDeflexion, m_iCondiciondeCarga);
                dblMomento = objSeccion.ObtieneMomento(m_iCondiciondeCarga) - m_dblP * (objSeccion.DistanciaX - m_dblX1);
                objSeccion.AsignaMomento(dblMomento, m_iCondiciondeCarga);
                dblCortante = objSeccion.ObtieneCortante(m_iCondiciondeCarga) - m_dblP;
                objSeccion.AsignaCortante(dblCortante, m_iCondiciondeCarga);
            }
        }
    }
}
