using System;


namespace VigasDeConcreto.Biblioteca
{
    //'''<summary>
    //''' La clase usada para guardar los datos de las cargas lineales trapezoidales
    //'''</summary>
    public class clsCargaLinealTrap : clsCarga
    {
        /// <summary>
        /// Linear load from W1 at x=0 to W2 at the load length, measured from the start of the
        /// span.
        /// </summary>
        private double m_dblW1;
        private double m_dblW2;
        private double m_dblLongitudDeLaCarga;

        public clsCargaLinealTrap(int condicionDeCarga, int claro, double w1, double w2, double longitudDeLaCarga) : base(condicionDeCarga, claro)
        {
            m_dblW1 = w1;
            m_dblW2 = w2;
            m_dblLongitudDeLaCarga = longitudDeLaCarga;
        }

        public override string Tipo
        {
            get { return Comando; }
        }

        //'''<summary>
        //''' magnitud de la carga a una distancia x=0
        //'''</summary>
        public double W1
        {
            get { return m_dblW1; }
            set { m_dblW1 = value; }
        }
        //'''<summary>
        //''' magnitud de la carga a una distancia x= longitud de la carga
        //'''</summary>
        public double W2
        {
            get { return m_dblW2; }
            set { m_dblW2 = value; }
        }

        //'''<summary>
        //''' Regresa la cadena con los valores de la carga para aparecer en el data grid cuando se ven las cargas en la ventana de datos de la viga
        //'''</summary>
        public override string ToString()
        {
            return String.Format("{0} {1} {2:0.##} {3:0.##}", m_iClaro + 1, Tipo,
                                                              m_dblW1 * Unidades.ConversionDeKilogramosSobreMetro,
                                                              m_dblW2 * Unidades.ConversionDeKilogramosSobreMetro);
        }

        //'''<summary>
        //''' Regresa la cadena con los valores de la carga para salvase
        //'''</summary>
        public override string InformacionASalvar
        {
            // The load length is not written out, so text saved here cannot rebuild it by itself.
            get { return String.Format("{0} {1} {2} {3}", m_iClaro + 1, Tipo, m_dblW1, m_dblW2); }
        }



//'''<summary>
//''' El valor de la carga a una distancia X
//'''</summary>
//'''<param name="dblDistanciaX">La distancia donde se quiere saber el valor de la carga</param>
public override double Carga(double dblDistanciaX)
        {
            double dblValorDeCarga = 0;
            // A zero length gives zero intensity everywhere, with no division.
            if (m_dblLongitudDeLaCarga != 0)
            {
                // Intensity is not clipped beyond the load length. Example: W1 = 2, W2 = 4, length
                // 4, x = 1 gives 2.5.
                dblValorDeCarga = (W2 - W1) / m_dblLongitudDeLaCarga * dblDistanciaX + W1;
            }
            return dblValorDeCarga;
        }

        /// <summary>
        /// These formulas use the span length, not m_dblLongitudDeLaCarga, so they assume the load
        /// covers the whole span.
        /// </summary>
        public override clsElementosMecanicos ElementosMecanicosDeEmpotramiento(double dblLongitudDelClaro)
        {
            var objElementosMecanicos = new clsElementosMecanicos();

            //'El momento en el apoyo izquierdo
            objElementosMecanicos.MomentoEnApoyoIzquierdo
                = (m_dblW1 / 20 + m_dblW2 / 30) * Math.Pow(dblLongitudDelClaro, 2);

            //'El momento en el apoyo derecho
            objElementosMecanicos.MomentoEnApoyoDerecho
                = -(m_dblW1 / 30 + m_dblW2 / 20) * Math.Pow(dblLongitudDelClaro, 2);

            //'El cortante en el apoyo izquierdo
            objElementosMecanicos.CortanteEnApoyoIzquierdo
                = -(7 * m_dblW1 + 3 * m_dblW2) * dblLongitudDelClaro / 20;

            //'El cortante en el apoyo derecho
            objElementosMecanicos.CortanteEnApoyoDerecho
                = -(3 * m_dblW1 + 7 * m_dblW2) * dblLongitudDelClaro / 20;

            return objElementosMecanicos;
        }

        public static string Comando = "LINTRAP";

        //'''<summary>
        //''' Calcula el cortante momento y deflección en cada una de las secciones del claro para una carga específica
        //'''</summary>
        //'''<param name="objSeccion">Donde se guarda el valor de los datos</param>
        public override void AsignaCortanteMomentoYDeflexion(clsSeccion objSeccion)
        {
            m_objDiagramas.CalculaCortanteMomentoYDeflexion(m_objDiagramas.CargaTipoTrapezoidal, m_dblW1, m_dblW2
                , 0, m_dblLongitudDeLaCarga, objSeccion, m_iCondiciondeCarga);
        }

        private clsDiagramas m_objDiagramas = new clsDiagramas();
    }
}
