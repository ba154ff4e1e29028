namespace VigasDeConcreto.Biblioteca
{
    /// <summary>
    /// Designs stirrup spacing and longitudinal torsion steel Al from shear, torsion and moment;
    /// call CalculaAceroTransversal first, then read Separacion and Al.
    /// </summary>
    public class clsAceroTransversal
    {
        private double m_dblTu;
        private double m_dblMu;
        private double m_dblVu;
        private double m_dblZ_z;
        private double m_dblbf_Cal;
        private double m_dblVc;
        private double m_dblPw;
        private double m_dblVn;
        private double m_dblFivc_2;
        private double m_dblCt;
        private double m_dblTc;
        private double m_dblAv_s;
        private double m_dblTn;
        private double m_dblAt_s;
        private double m_dblAtt;
        private double m_dblSeparacion;
        private double m_dblAl;
        private bool m_bRequiereEstribos;
        private clsDimSeccDeLaTrabe m_objDimensionesdeSeccion;
        private clsPropiedadesDeMateriales m_objPropiedadesDeMateriales;
        private bool m_bCalculoRealizado;

        private void InicializaVariables()
        {
            m_dblTu = 0;
            m_dblMu = 0;
            m_dblVu = 0;
            m_dblZ_z = 0;
            m_dblbf_Cal = 0;
            m_dblVc = 0;
            m_dblPw = 0;
            m_dblVn = 0;
            m_dblFivc_2 = 0;
            m_dblCt = 0;
            m_dblTc = 0;
            m_dblAv_s = 0;
            m_dblTn = 0;
            m_dblAt_s = 0;
            m_dblAtt = 0;
            m_dblSeparacion = 0;
            m_dblAl = 0;
            m_bRequiereEstribos = false;

        }

        /// <summary>
        /// dblAs is the tension steel area used for the steel ratio in Vc. Returns false when the
        /// section is too shallow for the shear or torsion exceeds 4 Tc; spacing is still limited
        /// to 30 and d in that case.
        /// </summary>
        public bool CalculaAceroTransversal(clsElementosMecanicosdeDiseño objElementosMecanicosdeDiseño,
                                            clsDimSeccDeLaTrabe objDimensionesdeSeccion,
                                            clsPropiedadesDeMateriales objPropiedadesDeMateriales,
                                            double dblAs)
        {
            double dblSepAux = 0;

            InicializaVariables();

            m_objDimensionesdeSeccion = objDimensionesdeSeccion;
            m_objPropiedadesDeMateriales = objPropiedadesDeMateriales;
            m_bCalculoRealizado = true;
            m_dblTn = 0;
            m_dblTc = 0;

            // obtiene los datos de los elementos mecánicos máximos
            m_dblTu = System.Math.Abs(objElementosMecanicosdeDiseño.Torsion);
            m_dblVu = System.Math.Abs(objElementosMecanicosdeDiseño.Cortante);
            m_dblMu = System.Math.Abs(objElementosMecanicosdeDiseño.MomentoParaCortante);
            // Steel ratio with respect to web width and effective depth, not the flange.
            m_dblPw = dblAs / m_objDimensionesdeSeccion.b / m_objDimensionesdeSeccion.d;

            // determina el valor de X (bf) a usar en el cálculo su simetría torsional
            RevisaQueBfMenosBwSobre2SeaMenorA3tf();

            // obtiene las x y y del contorno en espiral usado para el cálculo de la torsión
            // obtiene los valores de Centroide del contorno usados para el cálculo de la torsión
            Calculaxy();

            // Calcula Tc
            CalculaTc();

            // calcula los máximos de los valores de At/s y Av/s
            CalculaAtsYAvs();

            // inicializa el valor de Al
            m_dblAl = 0;

            // si requiere del área de acero para refuerzo transversal entonces calcula la separación de estribos
            if (m_bRequiereEstribos)
            {
                // Calcula la separación de estribos a partir del área del estribo
                m_dblSeparacion = m_objDimensionesdeSeccion.Av / m_dblAtt;

                // si se requiere refuerzo transversal por torsión la separación se revisa por torsión y cortante
                if (m_dblTn - m_dblTc > 0)
                {
                    // Calcula la separación de estribos requerida debida a la torsión usando los valores
                    // de separación máximos permitidos
                    CalculaSeparacionDeEstribosPorTorsionYCortante();
                }
                else
                {
                    // Calcula separaciones de estribos con base en los permisibles con el criterio de cortante
                    ObtieneSeparacionDeEstribosSoloPorCortante();
                }
            }
            else
            {
                // Si no requiere refuerzo transversal usa la separación máxima
                m_dblSeparacion = 30;
            }

            // Absolute cap of 30 or d, whichever is smaller.
            if (m_objDimensionesdeSeccion.d > 30)
            {
                dblSepAux = 30;
            }
            else
            {
                dblSepAux = m_objDimensionesdeSeccion.d;
            }
            if (m_dblSeparacion > dblSepAux)
            {
                m_dblSeparacion = dblSepAux;
            }

            // Spacings above 20 are rounded down to a multiple of 5; for example 27.4 becomes 25,
            // while 18.7 is left as it is.
            if (m_dblSeparacion > 20)
            {
                m_dblSeparacion = (int)(m_dblSeparacion / 5) * 5;
            }
            return m_bCalculoRealizado;
        }

        private void CalculaTc()
        {
            double dblfc = 0;

            dblfc = m_objPropiedadesDeMateriales.fc;
            // Nominal shear with capacity factor 0.85.
            m_dblVn = m_dblVu / 0.85;

            // Ct = bd/Σx²y
            m_dblCt = m_objDimensionesdeSeccion.b * m_objDimensionesdeSeccion.d / m_dblZ_z;
            // Upper shear limit of 2.63 sqrt(fc) b d; above it the section is not designed here.
            if (m_dblVn <= 2.63 * System.Math.Sqrt(dblfc) * m_objDimensionesdeSeccion.b * m_objDimensionesdeSeccion.d)
            {
                if (m_dblTu == 0)
                    // si no hay torsión solo se calcula Vc
                    CalculaVc();
                else
                {
                    // Torsion small against 0.85 * 0.13 sqrt(fc) Σx²y is treated as negligible: Tc
                    // is set to twice Tu so Tn - Tc stays below zero and no torsion steel results.
                    if (m_dblTu <= 0.85 * (0.13 * System.Math.Sqrt(dblfc) * m_dblZ_z))
                    {
                        m_dblTc = m_dblTu * 2;
                        CalculaVc();
                    }
                    else
                    {
                        // si hay torsion se calculan los valores de Vc y Tc
                        // interacción en fuerza cortante y momento torsionante
                        m_dblTc = 0.2 * System.Math.Sqrt(dblfc) * m_dblZ_z / System.Math.Sqrt(1 + System.Math.Pow(0.4 * m_dblVu / m_dblCt / m_dblTu, 2));
                        if (m_dblVu == 0) // si no hay cortante Vc es cero
                            m_dblVc = 0;
                        else
                            // flexión, cortante y torsión interacción ecuaciones resultantes de despejar de la ecuación de
                            // interacción la variable Vc y la expresión Ct*Tu/Vu del producto es despejada de la ecuación de Tc
                            m_dblVc = 0.53 * System.Math.Sqrt(dblfc) * m_objDimensionesdeSeccion.b * m_objDimensionesdeSeccion.d / System.Math.Sqrt(1 + System.Math.Pow(2.5 * m_dblCt * m_dblTu / m_dblVu, 2));
                    }
                }
            }
            else
                // si no cumple implica peralte insuficiente y requiere diseño de acuerdo con artículos de la norma que seguro no esta considerado por esta programa
                m_bCalculoRealizado = false;
        }

        /// <summary>
        /// Este procedimiento se usa cuando no hay torsion o cuando esta es despreciable en la suma Tu*Vu
        /// </summary>
        private void CalculaVc()
        {
            double dblRelacion = 0;
            double dblfc = 0;

            dblfc = m_objPropiedadesDeMateriales.fc;
            // With Mu = 0 the ratio Vu d / Mu is taken as its cap of 1.
            if (m_dblMu != 0)
                dblRelacion = m_dblVu * m_objDimensionesdeSeccion.d / m_dblMu;
            else
                dblRelacion = 1;

            if (dblRelacion > 1)
                dblRelacion = 1;

            // Vc is capped at 0.93 sqrt(fc) b d whatever the steel ratio.
            m_dblVc = (0.5 * System.Math.Sqrt(dblfc) + 176 * m_dblPw * dblRelacion) * m_objDimensionesdeSeccion.b * m_objDimensionesdeSeccion.d;

            if (m_dblVc > 0.93 * System.Math.Sqrt(dblfc) * m_objDimensionesdeSeccion.b * m_objDimensionesdeSeccion.d)
                m_dblVc = 0.93 * System.Math.Sqrt(dblfc) * m_objDimensionesdeSeccion.b * m_objDimensionesdeSeccion.d;
        }

        private void CalculaAtsYAvs()
        {
            double dblfy = 0;

            dblfy = m_objPropiedadesDeMateriales.fy;

            // Shallow sections (h below 25, 2.5 tf or b/2) use the full 0.85 Vc as the no-stirrup
            // limit, otherwise half of it.
            if (m_objDimensionesdeSeccion.h < 25 ||
                m_objDimensionesdeSeccion.h < 2.5 * m_objDimensionesdeSeccion.tf ||
                m_objDimensionesdeSeccion.h < 0.5 * m_objDimensionesdeSeccion.b)
            {
                m_dblFivc_2 = 0.85 * m_dblVc;
            }
            else
            {
                m_dblFivc_2 = 0.85 * m_dblVc / 2;
            }

            // Calcula el valor maximo de Av/s
            if (m_dblVu > m_dblFivc_2)
            {
                m_dblAv_s = (m_dblVn - m_dblVc) / dblfy / m_objDimensionesdeSeccion.d;
                if (m_dblAv_s < 0) // No requiere refuerzo
                    m_dblAv_s = 0;
            }
            else
            {
                m_dblAv_s = 0; // No requiere refuerzo
            }

            if (m_dblTu != 0)
            {
                m_dblTn = m_dblTu / 0.85;

                // Revisa si se requiere más refuerzo para torsion o si el
                // momento torsionante actuante es despreciable
                if (m_dblTn - m_dblTc < 0)
                {
                    // no se requiere refuerzo extra
                    m_dblAt_s = 0;

                    CalculaAtsTotalYDeterminaSiRequiereEstribos();
                }
                else
                {
                    // When Tn - Tc exceeds 4 Tc the design is refused and Al and spacing are not
                    // computed.
                    if (m_dblTn - m_dblTc > 4 * m_dblTc)
                    {
                        // Implica diseño de acuerdo con el RCDF si la torsión actuante Tn es mayor a 4 Tc
                        m_bCalculoRealizado = false;
                        return;
                    }
                    else
                    {
                        // q1 = 0.66 + 0.33 Ya/Xa, capped at 1.5; for example Ya/Xa = 3 gives 1.65,
                        // then 1.5.
                        double dblq1 = 0.66 + 0.33 * m_objDimensionesdeSeccion.Ya / m_objDimensionesdeSeccion.Xa;
                        if (dblq1 > 1.5)
                        {
                            // Usa el menor de los valores de q1
                            dblq1 = 1.5;
                        }
                        // At/s ≥ (Tn - Tc)/q1xy fy  Despeje de la fórmula
                        // y x y son las caras del conetro (área) generado por la separación de los estribos
                        m_dblAt_s = (m_dblTn - m_dblTc) / dblq1 / m_objDimensionesdeSeccion.Xa / m_objDimensionesdeSeccion.Ya / dblfy;
                        CalculaAtsTotalYDeterminaSiRequiereEstribos();
                    }
                }
            }
            else
            {
                m_dblAt_s = 0; // No se requiere refuerzo
                CalculaAtsTotalYDeterminaSiRequiereEstribos();
            }
        }

        private void CalculaAtsTotalYDeterminaSiRequiereEstribos()
        {
            double dblfy = 0;
            dblfy = m_objPropiedadesDeMateriales.fy;

            // Torsion steel counts twice because both legs of a closed stirrup resist it.
            m_dblAtt = m_dblAv_s + 2 * m_dblAt_s;

            // Minimum of 3.5 b / fy, dropped to zero when neither shear nor torsion requires
            // stirrups.
            if (m_dblAtt < 3.5 * m_objDimensionesdeSeccion.b / dblfy) // Acero mínimo recomendable
            {
                m_dblAtt = 3.5 * m_objDimensionesdeSeccion.b / dblfy;

                // Si no se requiere refuerzo por torsión ni por cortante no se colocan estribos
                if (m_dblTn - m_dblTc <= 0 && m_dblVu <= m_dblFivc_2)
                {
                    m_dblAtt = 0; // No requiere refuerzo
                }
            }

            if (m_dblAtt != 0)
            {
                m_bRequiereEstribos = true;
            }
            else
            {
                m_bRequiereEstribos = false;
            }

        }

        private void RevisaQueBfMenosBwSobre2SeaMenorA3tf()
        {
            // The flange overhang on each side is limited to 3 tf, so the effective width is at
            // most b + 6 tf.
            if ((m_objDimensionesdeSeccion.bf - m_objDimensionesdeSeccion.b) / 2 > m_objDimensionesdeSeccion.tf * 3)
            {
                m_dblbf_Cal = m_objDimensionesdeSeccion.b + 6 * m_objDimensionesdeSeccion.tf;
            }
            else
            {
                m_dblbf_Cal = m_objDimensionesdeSeccion.bf;
            }
        }

        /// <summary>
        /// Σx²y of the section, with x the shorter side of each rectangle, taken as the larger of
        /// two splittings: full-height web plus overhang, or full flange plus web below it.
        /// </summary>
        private void Calculaxy()
        {
            double dblb = 0;
            double dblh = 0;
            double dblh1 = 0;
            double dblb1 = 0;
            double dblb2 = 0;
            double dblh2 = 0;
            double dblZ_z = 0;
            double dblZ_z2 = 0;

            if (m_objDimensionesdeSeccion.h >= m_objDimensionesdeSeccion.b)
            {
                dblb = m_objDimensionesdeSeccion.b;
                dblh = m_objDimensionesdeSeccion.h;
            }
            else
            {
                dblb = m_objDimensionesdeSeccion.h;
                dblh = m_objDimensionesdeSeccion.b;
            }
            dblZ_z = dblh * System.Math.Pow(dblb, 2);

            if (m_objDimensionesdeSeccion.tf >= m_dblbf_Cal - m_objDimensionesdeSeccion.b)
            {
                dblb = m_dblbf_Cal - m_objDimensionesdeSeccion.b;
                dblh = m_objDimensionesdeSeccion.tf;
            }
            else
            {
                dblb = m_objDimensionesdeSeccion.tf;
                dblh = m_dblbf_Cal - m_objDimensionesdeSeccion.b;
            }
            dblZ_z += dblh * System.Math.Pow(dblb, 2);

            if (m_objDimensionesdeSeccion.tf >= m_dblbf_Cal)
            {
                dblb1 = m_dblbf_Cal;
                dblh1 = m_objDimensionesdeSeccion.tf;
            }
            else
            {
                dblb1 = m_objDimensionesdeSeccion.tf;
                dblh1 = m_dblbf_Cal;
            }

            if (m_objDimensionesdeSeccion.b >= m_objDimensionesdeSeccion.h - m_objDimensionesdeSeccion.tf)
            {
                dblb2 = m_objDimensionesdeSeccion.h - m_objDimensionesdeSeccion.tf;
                dblh2 = m_objDimensionesdeSeccion.b;
            }
            else
            {
                dblb2 = m_objDimensionesdeSeccion.b;
                dblh2 = m_objDimensionesdeSeccion.h - m_objDimensionesdeSeccion.tf;
            }
            dblZ_z2 = dblh1 * System.Math.Pow(dblb1, 2) + dblh2 * System.Math.Pow(dblb2, 2);

            if (dblZ_z >= dblZ_z2)
                m_dblZ_z = dblZ_z;
            else
                m_dblZ_z = dblZ_z2;

        }

        private void CalculaSeparacionDeEstribosPorTorsionYCortante()
        {
            double dblAlPorFlujoCortanteConstante = 0;
            double dblAlPorAngulosPlanos = 0;
            double dblAt_s2 = 0;
            double dblSeparacionMaxima = 0;
            double dblhyAst = 0;
            double dblfy = 0;

            dblfy = m_objPropiedadesDeMateriales.fy;

            // Torsion spacing limit is (Xa + Ya)/4, capped at 30.
            if ((m_objDimensionesdeSeccion.Xa + m_objDimensionesdeSeccion.Ya) / 4 >= 30)
            {
                dblSeparacionMaxima = 30;
            }
            else
            {
                dblSeparacionMaxima = (m_objDimensionesdeSeccion.Xa + m_objDimensionesdeSeccion.Ya) / 4;
            }

            // revisa que la separación sea menor a dblSeparacionMaxima de acuerdo con el valor máximo permitido
            if (m_dblSeparacion > dblSeparacionMaxima)
                m_dblSeparacion = dblSeparacionMaxima;

            // si el cortante es mayor a 0.85FiVc/2 la sección requiere estribos
            if (m_dblVu > m_dblFivc_2)
            {
                // Runs after the torsion limit so the smaller of the two spacings is kept.
                ObtieneSeparacionDeEstribosSoloPorCortante();
            }

            // Calculo de At/s
            // Criterio de angulos planos
            dblAlPorAngulosPlanos = (m_objDimensionesdeSeccion.Xa + m_objDimensionesdeSeccion.Ya) * 2 * m_dblAt_s;

            // ecuación de dblAt_s
            if (2 * m_dblAt_s * m_dblSeparacion <= 3.5 * m_objDimensionesdeSeccion.b * m_dblSeparacion / dblfy)
            {
                dblAt_s2 = 3.5 * m_objDimensionesdeSeccion.b * m_dblSeparacion / dblfy;
            }
            else
            {
                dblAt_s2 = 2 * m_dblAt_s * m_dblSeparacion;
            }

            // Criterio de flujo cortante constante (se supone que la sección no se fisurara)
            if (m_objDimensionesdeSeccion.h > m_objDimensionesdeSeccion.b)
            {
                dblhyAst = m_objDimensionesdeSeccion.b;
            }
            else
            {
                dblhyAst = m_objDimensionesdeSeccion.h;
            }

            // Longitudinal steel from the constant shear flow criterion; Al is the larger of this
            // and the plane angle criterion.
            dblAlPorFlujoCortanteConstante = (28 * dblhyAst * m_dblSeparacion * m_dblTu / dblfy / (m_dblTu + m_dblVu / 3 / m_dblCt) - dblAt_s2) *
                       (m_objDimensionesdeSeccion.Xa + m_objDimensionesdeSeccion.Ya) / m_dblSeparacion;
            if (dblAlPorAngulosPlanos < dblAlPorFlujoCortanteConstante)
            {
                // El área de acero se define por el criterio de flujo cortante constante
                m_dblAl = dblAlPorFlujoCortanteConstante;
            }
            else
            {
                // El área de acero se define por el criterio de angulos planos
                m_dblAl = dblAlPorAngulosPlanos;
            }

        }

        private void ObtieneSeparacionDeEstribosSoloPorCortante()
        {
            double dblSeparacionMaxima = 0;
            double dblfc = 0;

            dblfc = m_objPropiedadesDeMateriales.fc;
            // When steel shear Vn - Vc exceeds 1.1 sqrt(fc) b d the limit drops from d/2 (at most
            // 60) to d/4 (at most 30).
            if (m_dblVn - m_dblVc <= 1.1 * System.Math.Sqrt(dblfc) * m_objDimensionesdeSeccion.b * m_objDimensionesdeSeccion.d)
            {

                if (m_objDimensionesdeSeccion.d / 2 < 60)
                    dblSeparacionMaxima = m_objDimensionesdeSeccion.d / 2;
                else
                    dblSeparacionMaxima = 60;
            }
            else
            {
                if (m_objDimensionesdeSeccion.d / 4 < 30)
                    dblSeparacionMaxima = m_objDimensionesdeSeccion.d / 4;
                else
                    dblSeparacionMaxima = 30;
            }

            if (m_dblSeparacion > dblSeparacionMaxima)
                m_dblSeparacion = dblSeparacionMaxima;
        }

        public double Al
        {
            get
            {
                return m_dblAl;
            }
        }

        /// <summary>
        /// Spacing truncated to whole units for output.
        /// </summary>
        public int Separacion
        {
            get
            {
                return (int)m_dblSeparacion;
            }
        }

    }
}
