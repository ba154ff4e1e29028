/*
 * Stores the load, shear, moment and deflection at one position along a beam, one list per
 * quantity, with each list holding one value per load condition. The Asigna methods write a value
 * for a condition and the Obtiene methods read it back, giving 0 for conditions not yet stored.
 * The search methods find the governing value over every condition or over a chosen subset, built
 * by ObtieneSubLista. They report the condition as a 1-based number through the out parameter,
 * with 0 when no condition can be given.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VigasDeConcreto.Biblioteca
{
    /// <summary>
    /// Esta clase representa una sección de una VigasDeConcreto.Biblioteca.clsTrabe.
    /// </summary>
    public class clsSeccion
    {
        private double m_dblDistanciaX;
        /// <summary>
        /// Each list is indexed by load-condition number, so position i holds the value for
        /// condition i, provided the Asigna calls keep to the order described there.
        /// </summary>
        private List<double> m_dblCarga = new List<double>();
        private List<double> m_dblCortante = new List<double>();
        private List<double> m_dblMomento = new List<double>();
        private List<double> m_dblDeflexion = new List<double>();
        private bool m_bTieneCargaConcentrada;
        private bool m_bTieneMomentoConcentrado;

        public double ObtieneDeflexionMaximaYSuCondicionDeCarga(List<int> indicesDeCondicionesDeCarga, out int indice)
        {
            // Uses the same signed largest-magnitude search as shear, then multiplies the result
            // by clsFactoresDeConversion.MetrosACentimetros; the reported condition number is not
            // scaled.
            return ObtieneValorMaximoAbsolutoYSuCondicionDeCarga(indicesDeCondicionesDeCarga, m_dblDeflexion, out indice)
                * clsFactoresDeConversion.MetrosACentimetros;
        }

        public double ObtieneCortanteMaximoYSuCondicionDeCarga(List<int> indicesDeCondicionesDeCarga, out int indice)
        {
            return ObtieneValorMaximoAbsolutoYSuCondicionDeCarga(indicesDeCondicionesDeCarga, m_dblCortante, out indice);
        }

        public double ObtieneMomentoPositivoMaximoYSuCondicionDeCarga(List<int> indicesDeCondicionesDeCarga, out int indice)
        {
            if (m_dblMomento.Count > 0)
            {
                double momentoPositivoMaximo;
                if (indicesDeCondicionesDeCarga.Count == 0)
                {
                    momentoPositivoMaximo = m_dblMomento.Max();
                }
                else
                {
                    momentoPositivoMaximo = ObtieneSubLista(indicesDeCondicionesDeCarga, m_dblMomento).Max();
                }

                // When every candidate moment is negative there is no positive moment, so 0 is
                // reported instead.
                if (momentoPositivoMaximo < 0) momentoPositivoMaximo = 0;

                // Searches the whole list for the first position holding this value, even when a
                // subset was given. If the value was clamped to 0 and no stored moment equals 0,
                // FindIndex gives -1 and the next line turns it into 0. For [-3, 5, 2] the maximum
                // is 5 at position 1, so indice becomes 2.
                indice = m_dblMomento.FindIndex(c => c == momentoPositivoMaximo);
                indice += 1;

                return momentoPositivoMaximo;
            }

            indice = 0;
            return 0;
        }

        public double ObtieneMomentoNegativoMaximoYSuCondicionDeCarga(List<int> indicesDeCondicionesDeCarga, out int indice)
        {
            if (m_dblMomento.Count > 0)
            {
                double momentoNegativoMaximo;

                if (indicesDeCondicionesDeCarga.Count == 0)
                {
                    momentoNegativoMaximo = m_dblMomento.Min();
                }
                else
                {
                    momentoNegativoMaximo = ObtieneSubLista(indicesDeCondicionesDeCarga, m_dblMomento).Min();
                }

                // Mirror of the positive case: if every candidate is positive, the negative moment
                // reported is 0.
                if (momentoNegativoMaximo > 0) momentoNegativoMaximo = 0;

                indice = m_dblMomento.FindIndex(c => c == momentoNegativoMaximo);
                indice = indice + 1;

                return momentoNegativoMaximo;
            }

            indice = 0;
            return 0;
        }

        /// <summary>
        /// Returns the signed value with the largest magnitude, not its absolute value. For [-7, 4]
        /// the magnitudes are 7 and 4, the first match is position 0, so it returns -7 and indice
        /// becomes 1.
        /// </summary>
        public static double ObtieneValorMaximoAbsolutoYSuCondicionDeCarga(List<int> indicesDeCondicionesDeCarga,
            List<double> listaDeValores, out int indice)
        {
            if (listaDeValores.Count > 0)
            {
                double valorAbsolutoMaximo;

                if (indicesDeCondicionesDeCarga.Count == 0)
                {
                    valorAbsolutoMaximo = listaDeValores.Select(x => Math.Abs(x)).ToList().Max();
                }
                else
                {
                    valorAbsolutoMaximo =
                        ObtieneSubLista(indicesDeCondicionesDeCarga, listaDeValores).Select(x => Math.Abs(x)).ToList().Max();
                }
                // The maximum comes from the list's own values, so a match always exists here;
                // ties go to the earliest position.
                indice = listaDeValores.FindIndex(c => Math.Abs(c) == valorAbsolutoMaximo);

                // Reads the element at the zero-based position, then the post-increment leaves
                // indice as the 1-based condition number.
                return listaDeValores[indice++];
            }
            indice = 0;
            return 0;
        }

        /// <summary>
        /// Copies the values at the given positions in the given order; a repeated index repeats
        /// its value, and an index outside the list makes the list indexer throw.
        /// </summary>
        public static List<double> ObtieneSubLista(List<int> indicesDeCondicionesDeCarga, 
            List<double> listaDeValores)
        {
            List<double> subLista = new List<double>();

            foreach (int i in indicesDeCondicionesDeCarga)
            {
                subLista.Add(listaDeValores[i]);
            }

            return subLista;
        }

        public double DistanciaX
        {
            get { return m_dblDistanciaX; }
            set { m_dblDistanciaX = value; }
        }

        public bool TieneCargaConcentrada
        {
            get { return m_bTieneCargaConcentrada; }
            set { m_bTieneCargaConcentrada = value; }
        }

        public bool TieneMomentoConcentrado
        {
            get { return m_bTieneMomentoConcentrado; }
            set { m_bTieneMomentoConcentrado = value; }
        }

        /// <summary>
        /// Any index at or beyond the current count is appended at the end, not placed at that
        /// index. Conditions must therefore be assigned in order 0, 1, 2, … for each value to sit
        /// at its own condition number. The same rule holds for the other three Asigna methods.
        /// </summary>
        public void AsignaCarga(double dblCarga, int iCondicionDeCarga)
        {
            if (iCondicionDeCarga >= m_dblCarga.Count)
            {
                m_dblCarga.Add(dblCarga);
            }
            else
            {
                m_dblCarga[iCondicionDeCarga] = dblCarga;
            }

        }

        /// <summary>
        /// Conditions beyond the stored count read as 0 rather than throwing; a negative index
        /// still passes the check and reaches the list indexer, which throws.
        /// </summary>
        public double ObtieneCarga(int iCondicionDeCarga)
        {
            double dblRespuesta = 0;

            if (iCondicionDeCarga < m_dblCarga.Count)
            {
                dblRespuesta = m_dblCarga[iCondicionDeCarga];
            }
            else
            {
                dblRespuesta = 0;
            }
            return dblRespuesta;
        }

        public void AsignaCortante(double dblCortante, int iCondicionDeCarga)
        {
            if (iCondicionDeCarga >= m_dblCortante.Count)
            {
                m_dblCortante.Add(dblCortante);
            }
            else
            {
                m_dblCortante[iCondicionDeCarga] = dblCortante;
            }

        }

        public double ObtieneCortante(int iCondicionDeCarga)
        {

            double dblRespuesta = 0;

            if (iCondicionDeCarga < m_dblCortante.Count)
            {
                dblRespuesta = m_dblCortante[iCondicionDeCarga];
            }
            else
            {
                dblRespuesta = 0;
            }
            return dblRespuesta;
        }

        public void AsignaMomento(double dblMomento, int iCondicionDeCarga)
        {
            if (iCondicionDeCarga >= m_dblMomento.Count)
            {
                m_dblMomento.Add(dblMomento);
            }
            else
            {
                m_dblMomento[iCondicionDeCarga] = dblMomento;
            }
        }

        public double ObtieneMomento(int iCondicionDeCarga)
        {

            double dblRespuesta = 0;

            if (iCondicionDeCarga < m_dblMomento.Count)
            {
                dblRespuesta = m_dblMomento[iCondicionDeCarga];
            }
            else
            {
                dblRespuesta = 0;
            }
            return dblRespuesta;
        }

        public void AsignaDeflexion(double dblDeflexion, int iCondicionDeCarga)
        {

            if (iCondicionDeCarga >= m_dblDeflexion.Count)
            {
                m_dblDeflexion.Add(dblDeflexion);
            }
            else
            {
                m_dblDeflexion[iCondicionDeCarga] = dblDeflexion;
            }
        }

        public double ObtieneDeflexion(int iCondicionDeCarga)
        {

            double dblRespuesta = 0;

            if (iCondicionDeCarga < m_dblDeflexion.Count)
            {
                dblRespuesta = m_dblDeflexion[iCondicionDeCarga];
            }
            else
            {
                dblRespuesta = 0;
            }
            return dblRespuesta;
        }
    }
}
