namespace VigasDeConcreto.Biblioteca
{
    /// <summary>
    /// Designs flexural steel for one section under one moment; call CalculaAreasDeAceroDeFlexion
    /// first, then read AsFlexion and AsPrima, which stay 0 when the call returns false or when Mu
    /// is 0.
    /// </summary>
    public class clsAcerodeFlexion
    {
        private double m_dbld1;
        private double m_dbldPrima;
        private double m_dblMu;
        private clsDimSeccDeLaTrabe m_objDimensionesdeSeccion;
        private clsPropiedadesDeMateriales m_objPropiedadesDeMateriales;
        private double m_dblMu1;
        private double m_dblAs1;
        private double m_dblC1;
        private double m_dblAsFlexion;
        private double m_dblAsPrima;
        private bool m_bCalculoRealizado;

        private void InicializaVariables()
        {

            m_dbld1 = 0;
            m_dbldPrima = 0;
            m_dblMu = 0;
            m_dblMu1 = 0;
            m_dblAs1 = 0;
            m_dblC1 = 0;
            m_dblAsFlexion = 0;
            m_dblAsPrima = 0;
            m_bCalculoRealizado = false;

        }

        /// <summary>
        /// Returns false when no valid design exists: a negative discriminant in the quadratic, or
        /// compression steel at or beyond the depth c1. The sign of dblMu picks which face is in
        /// tension; only its magnitude is used for design.
        /// </summary>
        public bool CalculaAreasDeAceroDeFlexion(double dblMu,
                                                 clsDimSeccDeLaTrabe objDimensionesdeSeccion,
                                                 clsPropiedadesDeMateriales objPropiedadesDeMateriales)
        {
            InicializaVariables();

            m_bCalculoRealizado = true;

            m_objDimensionesdeSeccion = objDimensionesdeSeccion;
            m_objPropiedadesDeMateriales = objPropiedadesDeMateriales;

            m_dblAsFlexion = 0;
            m_dblAsPrima = 0;// Para que pueda calcularse el acero cortante cuando Mu es igual a 0

            // d es medido a partir de la capa más profunda de refuerzo
            if (dblMu > 0)
            {
                // d y d' refieren a la parte inferior de la trabe
                m_dbld1 = objDimensionesdeSeccion.d;
                m_dbldPrima = objDimensionesdeSeccion.dPrima;
            }
            else
            {
                // d y d' refieren a la parte superior de la trabe
                m_dbld1 = objDimensionesdeSeccion.h - objDimensionesdeSeccion.dPrima;
                m_dbldPrima = objDimensionesdeSeccion.h - objDimensionesdeSeccion.d;
            }

            m_dblMu = System.Math.Abs(dblMu);

            // The T-section path is taken only for positive moment with a real flange (bf > b and
            // tf > 0); under negative moment the flange is in tension and the web is designed as a
            // rectangle of width b.
            if (objDimensionesdeSeccion.SeccionT == true && objDimensionesdeSeccion.bf > objDimensionesdeSeccion.b &&
               objDimensionesdeSeccion.tf > 0 && dblMu >= 0)
            {
                // Calcula As para una viga con sección T
                CalCulaAreadeAceroParaSeccionesT();
            }
            else
            {
                // Calcula As para una viga con sección rectangular
                CalCulaAreadeAceroParaSeccionesRectangulares(objDimensionesdeSeccion.b);
            }

            return m_bCalculoRealizado;
        }

        /// <summary>
        /// dblb is the compression width: b for a web, or bf when a T section's flange alone
        /// carries the compression block.
        /// </summary>
        private void CalCulaAreadeAceroParaSeccionesRectangulares(double dblb)
        {
            double dblFlexionP1 = 0;
            double dblFlexionP2 = 0;
            double dblIV = 0;
            double dblDiscriminante = 0;
            // Calcula la resultante de la compresión en el concreto que trabaja en la sección desarrollando su máxima
            // capacidad con el porcentaje máximo de acero balanceado
            dblFlexionP1 = 0.6375 * m_objPropiedadesDeMateriales.fc * m_objPropiedadesDeMateriales.b1 *
                     6117 / m_objPropiedadesDeMateriales.fy / (6117 + m_objPropiedadesDeMateriales.fy);
            dblFlexionP2 = dblFlexionP1 * m_objPropiedadesDeMateriales.fy / m_objPropiedadesDeMateriales.fc;
            m_dblAs1 = dblFlexionP1 * m_dbld1 * dblb;
            m_dblMu1 = 0.9 * dblFlexionP2 * (1 - 0.59 * dblFlexionP2) * m_objPropiedadesDeMateriales.fc * dblb *
                     System.Math.Pow(m_dbld1, 2);
            // m_dblMu1 Momento máximo que puede resistir la viga con acero elegido con base en lo especificado por el
            // reglamento para que la falla sea por comportamiento dúctil

            if (m_dblMu <= m_dblMu1)
            {
                // Si el momento máximo del reglamento es mayor al Momento actuante en la sección entonces el acero del
                // refuerzo normal es el resultado de la solución de la ecuación simplificada

                dblFlexionP1 = m_objPropiedadesDeMateriales.fy / 0.85 / m_objPropiedadesDeMateriales.fc;
                dblIV = (dblb * m_dbld1) / dblFlexionP1;
                // Discriminant of the quadratic As = b d / k - sqrt((b d / k)^2 - 2 Mu b / (0.9 fy
                // k)), with k = fy / (0.85 fc); a negative value means the section cannot carry Mu
                // with tension steel alone.
                dblDiscriminante = System.Math.Pow(dblIV, 2) - 2 * System.Math.Abs(m_dblMu) * dblb / 0.9 / m_objPropiedadesDeMateriales.fy /
                     dblFlexionP1;

                if (dblDiscriminante >= 0)
                {
                    m_dblAsFlexion = dblb * m_dbld1 / dblFlexionP1 - System.Math.Sqrt(dblDiscriminante);
                    m_dblAsPrima = 0;
                    return;
                }
                m_bCalculoRealizado = false;
                return;
            }
            // Si m_dblMu es Mayor a m_dblMu1 hay que calcular el área de acero de compresión y tensión
            m_dblC1 = 4587.75 * m_dbld1 / (6117 + m_objPropiedadesDeMateriales.fy);
            CalculaDobleRefuerzo();
        }

        /// <summary>
        /// Calcula de As y As' cuando el momento actuante en la sección de viga es MAYOR al momento resistente de la sección
        /// calculado a partir del porcentaje máximo de acero a tensión elegido
        /// en caso de que el momento actuante en la viga sea menor al momento resistente máximo eligido este procedimiento
        /// no aplica y no calcula acero a compresión y al refuerzo a tensión es suficiente.
        /// </summary>
        private void CalculaDobleRefuerzo()
        {
            double dblASPrima = 0;
            double dblSigmaS2 = 0;

            // Esta revisión esta puesta por la fórmula empírica que calcula el esfuerzo en el acero a compresión
            // dicha fórmula solo pasa por los valores en la frontera fy y 0;
            // Si este caso se presenta debe diseñarse la sección con base en el criterio de viga doblemente reforzada
            // y esto se hace así porque el refuerzo a compresión de acuerdo con el RCDF no puede ser mayor al refuerzo a tensión

            if (m_dblC1 <= m_dbldPrima)
            {
                m_bCalculoRealizado = false;
                return;
            }
            // Calcula el acero faltante para balancear la sección doblemente reforzada debida a que el
            // acero a compresión y tensión no es suficiente para resistir el Momento actuante
            dblASPrima = (m_dblMu - m_dblMu1) / (0.9 * m_objPropiedadesDeMateriales.fy * (m_dbld1 - m_dbldPrima));
            m_dblAsFlexion = m_dblAs1 + dblASPrima;
            // Strain-compatible stress in compression steel: 6117 (c - d') / c, capped at fy.
            dblSigmaS2 = 6117 * (m_dblC1 - m_dbldPrima) / m_dblC1;

            if (dblSigmaS2 > m_objPropiedadesDeMateriales.fy)
            {
                dblSigmaS2 = m_objPropiedadesDeMateriales.fy;
            }
            // When the compression block reaches the bars, their stress is reduced by 0.85 fc for
            // the concrete they displace.
            if (m_objPropiedadesDeMateriales.b1 * m_dblC1 > m_dbldPrima)
            {
                dblSigmaS2 -= 0.85 * m_objPropiedadesDeMateriales.fc;
            }

            // Calcula el área de acero a compresión
            m_dblAsPrima = dblASPrima * m_objPropiedadesDeMateriales.fy / dblSigmaS2;
        }

        private void CalCulaAreadeAceroParaSeccionesT()
        {
            double dblbf = 0;
            double dblhf = 0;
            double dblb = 0;

            double dblFlexionP1 = 0;
            double dblIAs2 = 0;
            double dblMu2 = 0;
            double dblFlexionP2 = 0;
            double dblFlexionP3 = 0;
            double dblFlexionP4 = 0;

            double dblainf2 = 0;
            double dblpor = 0;
            double dblPorcentajeMaximo = 0;

            dblbf = m_objDimensionesdeSeccion.bf;
            dblhf = m_objDimensionesdeSeccion.tf;
            dblb = m_objDimensionesdeSeccion.b;


            // Moment resisted with the whole flange in compression (0.765 = 0.9 * 0.85); if it
            // covers Mu the neutral axis stays in the flange and the section acts as a rectangle
            // of width bf.
            dblFlexionP1 = 0.765 * m_objPropiedadesDeMateriales.fc * dblbf * dblhf * (m_dbld1 - dblhf / 2);
            if (dblFlexionP1 >= m_dblMu)
            {
                // Realiza el diseño para el refuerzo considerando como si fuese una viga rectangular
                CalCulaAreadeAceroParaSeccionesRectangulares(m_objDimensionesdeSeccion.bf);
                return;
            }

            // Acero que equilibra la compresión en los patines y momento que resiste
            dblIAs2 = 0.85 * m_objPropiedadesDeMateriales.fc * (dblbf - dblb) * dblhf / m_objPropiedadesDeMateriales.fy;
            dblMu2 = 0.9 * (dblIAs2 * m_objPropiedadesDeMateriales.fy * (m_dbld1 - 0.5 * dblhf));
            dblpor = dblIAs2 / dblb / m_dbld1;

            // Apartir de este punto la viga trabaja con una sección rectangular y un sobresalino en el peralte de la viga
            dblPorcentajeMaximo = 0.6375 * m_objPropiedadesDeMateriales.fc * m_objPropiedadesDeMateriales.b1 *
                    6117 / m_objPropiedadesDeMateriales.fy / (6117 + m_objPropiedadesDeMateriales.fy);
            // Reduces the capped web steel ratio by a quarter of the flange steel ratio so total
            // steel stays within the limit.
            dblainf2 = dblPorcentajeMaximo - 0.25 * dblpor;
            dblFlexionP2 = dblainf2 * m_objPropiedadesDeMateriales.fy / m_objPropiedadesDeMateriales.fc;
            m_dblMu1 = dblMu2 + 0.9 * dblFlexionP2 * (1 - 0.59 * dblFlexionP2) * m_objPropiedadesDeMateriales.fc * dblb *
                     System.Math.Pow(m_dbld1, 2);

            if (System.Math.Abs(m_dblMu) > m_dblMu1)
            {
                m_dblAs1 = dblIAs2 + dblainf2 * dblb * m_dbld1;
                // Neutral-axis depth scaled by how far the reduced ratio falls below the capped
                // one.
                m_dblC1 = (0.75 * dblainf2 / dblPorcentajeMaximo) * 6117 * m_dbld1 / (6117 + m_objPropiedadesDeMateriales.fy);
                CalculaDobleRefuerzo();
                return;
            }

            dblFlexionP3 = m_objPropiedadesDeMateriales.fy / 0.85 / m_objPropiedadesDeMateriales.fc;
            // Same quadratic as the rectangular case, applied to the moment left after the flange
            // share dblMu2.
            dblFlexionP4 = System.Math.Pow(dblb * m_dbld1 / dblFlexionP3, 2) - 2 * (System.Math.Abs(m_dblMu) - dblMu2) * dblb /
                         0.9 / m_objPropiedadesDeMateriales.fy / dblFlexionP3;

            if (dblFlexionP4 >= 0)
            {
                m_dblAs1 = dblb * m_dbld1 / dblFlexionP3 - System.Math.Sqrt(dblFlexionP4);
                m_dblAsFlexion = dblIAs2 + m_dblAs1;
                m_dblAsPrima = 0;
            }
            else
                m_bCalculoRealizado = false;

        }

        public double AsFlexion
        {
            get
            {
                return m_dblAsFlexion;
            }
        }

        public double AsPrima
        {
            get
            {
                return m_dblAsPrima;
            }
        }

    }
}
