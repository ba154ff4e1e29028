/*
 * Holds a beam's longitudinal steel as one continuous-bar result plus an ordered list of bastones
 * with a cursor index. AgregarBaston appends, ObtieneBaston reads by position, and Clear empties
 * the list and resets the cursor without touching AceroCorrido.
 */
using System.Collections.Generic;

namespace VigasDeConcreto.Biblioteca
{
    /// <summary>
    /// Clase de ayuda que proporciona capacidad de guardar el acero en términos de "barra corrida", o
    /// "bastones"
    /// </summary>
    public class clsVarsDeAceroLongitudinal
    {
        #region variables locales
        private List<clsBaston> m_objColBastones = new List<clsBaston>();
        private clsVarillas m_objAceroCorrido;
        /// <summary>
        /// Plain index into the bastones list; the setter does not check it against
        /// NumeroDeBastones.
        /// </summary>
        private int m_iIndiceBastonActual;
        #endregion

        #region Propiedades
        public int IndiceBastonActual
        {
            get { return m_iIndiceBastonActual; }
            set { m_iIndiceBastonActual = value; }
        }

        public clsVarillas AceroCorrido
        {
            get { return m_objAceroCorrido; }
            set { m_objAceroCorrido = value; }
        }
        #endregion

        #region Métodos públicos
        public void AgregarBaston(clsBaston objBaston)
        {
            m_objColBastones.Add(objBaston);
        }

        public clsBaston ObtieneBaston(int iBaston)
        {
            // The index must be from 0 to NumeroDeBastones - 1, or List throws
            // ArgumentOutOfRangeException.
            return m_objColBastones[iBaston];
        }

        public int NumeroDeBastones
        {
            get { return m_objColBastones.Count; }
        }

        public void Clear()
        {
            m_objColBastones.Clear();
            m_iIndiceBastonActual = 0;
        }
        #endregion
    }
}
