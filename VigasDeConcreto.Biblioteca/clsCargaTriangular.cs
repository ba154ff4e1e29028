/*
 * Computes the fixed-end moments and shears on a span for a load that varies linearly over [X1,
 * X2]. The trapezoidal and general load classes flip this result and add it to a uniform piece.
 */
using System;

namespace VigasDeConcreto.Biblioteca
{
    public class clsCargaTriangular
    {
        private double m_dblW1;
        //'''<summary>
        //''' La carga máxima
        //'''</summary>
        public double W1
        {
            get { return m_dblW1; }
            set { m_dblW1 = value; }
        }

        private double m_dblX1;
        //'''<summary>
        //''' La distancia X de donde comienza la carga por el extremo izquierdo
        //'''</summary>
        public double X1
        {
            get { return m_dblX1; }
            set { m_dblX1 = value; }
        }

        private double m_dblX2;
        //'''<summary>
        //''' La distancia X donde termina la carga por el extremo izquierdo = máximo carga
        //'''</summary>
        public double X2
        {
            get { return m_dblX2; }
            set { m_dblX2 = value; }
        }

        public clsElementosMecanicos ElementosMecanicosDeEmpotramiento(double dblLongitudDelClaro)
        {
            var objElementosMecanicos = new clsElementosMecanicos();
            double dblW;
            double dblE;
            double dblA;
            double dblB;
            dblW = m_dblW1 * dblLongitudDelClaro;
            // A and B are polynomial terms, normalised by L³ and L⁴. Example with X1=0 and X2=L:
            // A=3, B=4, E=0.3. Then the left moment is (2/6−0.3)·W1·L² = W1L²/30, and the right
            // moment is −(0.3−0.25)·W1·L² = −W1L²/20.
            dblA = 3 * Math.Pow(m_dblX2, 3) - Math.Pow(m_dblX2, 2) * m_dblX1
                                            - m_dblX2 * Math.Pow(m_dblX1, 2) - Math.Pow(m_dblX1, 3);
            dblB = m_dblX2 * dblA + Math.Pow(m_dblX2, 4) - Math.Pow(m_dblX1, 4);
            dblA /= Math.Pow(dblLongitudDelClaro, 3);
            dblB /= Math.Pow(dblLongitudDelClaro, 4);
            dblE = dblA / 6 - dblB / 20;

            objElementosMecanicos.MomentoEnApoyoIzquierdo
                = (2 * Math.Pow(m_dblX2, 2) - m_dblX2 * m_dblX1 - Math.Pow(m_dblX1, 2))
                  / (6 * Math.Pow(dblLongitudDelClaro, 2)) - dblE;
            objElementosMecanicos.MomentoEnApoyoIzquierdo *= dblW * dblLongitudDelClaro;
            objElementosMecanicos.MomentoEnApoyoDerecho = -(dblE - dblA / 12) * dblW * dblLongitudDelClaro;

            // E is reused with shear weights. In the same example, E=0.35, which gives left shear
            // −0.15·W1·L and right shear −0.35·W1·L. A zero span length makes every division here
            // infinite or NaN.
            dblE = dblA * 0.25 - dblB * 0.1;
            objElementosMecanicos.CortanteEnApoyoIzquierdo = -((m_dblX2 - m_dblX1) * 0.5 / dblLongitudDelClaro - dblE) * dblW;
            objElementosMecanicos.CortanteEnApoyoDerecho = -dblE * dblW;

            return objElementosMecanicos;
        }
    }
}
