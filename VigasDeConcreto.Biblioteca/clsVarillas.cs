using System;
using System.Collections.Generic;

namespace VigasDeConcreto.Biblioteca
{
    /// <summary>
    /// Esta clase proporciona la capacidad de calcular cuantas varillas
    /// se requieren para cubrir un área de acero determinada.
    /// </summary>
    public class clsVarillas
    {
        /// <summary>
        /// The search overwrites these fields, so they hold a result only after
        /// CalculaParDeVarillas has returned.
        /// </summary>
        private double m_dblDiametroCalculado;
        private string calibreCalculado;
        private int m_iNumeroDeVarillas;
        private double m_dblAreaDeAceroReal;

        /// <summary>
        /// Calcula el número de varillas que son necesarias para cubrir el área de acero especificada, proporcionando varillas parejas
        /// la configuracion inicial son 2 varillas.
        /// </summary>
        /// <param name="dblAreaDeAceroACubrir">Área mínima de acero que debe de cubrirse.</param>
        /// <param name="colVarillasCanceladas">Calibres que no deben usarse.</param>
        public void CalculaParDeVarillas(double dblAreaDeAceroACubrir, List<string> colVarillasCanceladas)
        {
            //Inicializa con 2 varillas
            bool bWhile = false;
            // The search starts at one pair, so the smallest result is always 2 bars.
            int iNumeroDePares = 1;

            // With every calibre in the catalogue cancelled none could be chosen, so the
            // cancellations are set aside.
            if (clsCalibresDeVarillas.CalibresDeVarillas.TrueForAll(c => VarillaCancelada(c.Calibre, colVarillasCanceladas)))
                colVarillasCanceladas = null;

            // The loop exits only through the return below. If no calibre has a positive pair
            // area, the pair count keeps growing without end.
            while (!bWhile)
            {
                // For each pair count, calibres are tried in catalog order. The first one that
                // covers the area wins. So fewer bars take priority over calibre, and ties go to
                // whichever calibre the catalog lists first.
                foreach (CalibreDeVarilla objCalibre in clsCalibresDeVarillas.CalibresDeVarillas)
                {
                    //Evaluamos que el calibre no esté cancelado
                    if (!VarillaCancelada(objCalibre.Calibre, colVarillasCanceladas))
                    {
                        // Worked example: if a calibre's two-bar area is 2.54 and the required
                        // area is 5.0, one pair gives 2.54 (too little) and two pairs give 5.08,
                        // so the result is 4 bars. A required area of zero or less is met by the
                        // first allowed calibre with one pair.
                        m_dblAreaDeAceroReal = iNumeroDePares * objCalibre.AreaNominalDeDosVarillas;
                        if (m_dblAreaDeAceroReal >= dblAreaDeAceroACubrir)
                        {
                            m_dblDiametroCalculado = objCalibre.DiametroNominal;
                            calibreCalculado = objCalibre.Calibre;
                            // Converts the pair count back to a bar count, so the result is always
                            // even.
                            m_iNumeroDeVarillas = iNumeroDePares * 2;
                            bWhile = true;
                            return;
                        }
                    }
                }
                iNumeroDePares++;
            }
        }

        /// <summary>
        /// A null list and an empty list are both treated as having nothing cancelled. Matching
        /// uses exact string comparison on the calibre name.
        /// </summary>
        private bool VarillaCancelada(string strCalibreDeVarilla, List<string> colVarillasCanceladas)
        {
            // Si la lista está vacía o no tiene items, entonces regresamos false
            if ((colVarillasCanceladas == null) || (colVarillasCanceladas.Count == 0))
                return false;

            //Si el calibre está en la misma lista, entonces está cancelada
            if (colVarillasCanceladas.Contains(strCalibreDeVarilla))
                return true;

            return false;
        }

        /// <summary>
        /// Devuelve el número de varillas calculadas.
        /// </summary>
        /// 
        public int NumeroDeVarillas
        {
            get { return m_iNumeroDeVarillas; }
        }

        /// <summary>
        /// Devuelve el diámetro en cm de la(s) varilla(s) calculada(s).
        /// </summary>
        /// 
        public double DiametroCalculado
        {
            get { return m_dblDiametroCalculado; }
        }

        /// <summary>
        /// Devuelve el calibre calculado.
        /// </summary>
        /// 
        public string CalibreCalculado
        {
            get { return calibreCalculado; }
        }

        /// <summary>
        /// Devuelve el área de acero contenido en las varillas calculadas.
        /// </summary>
        /// 
        public double AreaDeAcero
        {
            get { return m_dblAreaDeAceroReal; }
        }

        /// <summary>
        /// Devuelve el número de varillas y su calibre
        /// </summary>
        /// 
        public string NumeroDeVarillasYCalibre
        {
            // Example output: "4 # " followed by the calibre name. Before any calculation has run,
            // this reads "0 # ".
            get { return m_iNumeroDeVarillas + " # " + calibreCalculado; }
        }
    }
}
