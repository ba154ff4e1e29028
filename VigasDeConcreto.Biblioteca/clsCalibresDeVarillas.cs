/*
 * Builds a shared rebar gauge table once, in the static constructor, then exposes it to the whole
 * program. The constructor adds thirteen gauges, from "2" to "18J", in ascending AreaNominal
 * order, and it sets a three-element array. EncuentraPosicionEnLista depends on that ascending
 * order. The list and the array are returned by reference, so any caller's changes are seen by
 * every other user. FueModificada is a plain static flag that this file only declares.
 */
using System.Collections.Generic;

namespace VigasDeConcreto.Biblioteca
{
    public static class clsCalibresDeVarillas
    {

        private static List<CalibreDeVarilla> calibresDeVarillas;
        private static int[] m_iNumeroDeBastones;
        static clsCalibresDeVarillas()
        {
            calibresDeVarillas = new List<CalibreDeVarilla>();
            m_iNumeroDeBastones = new[] { 0, 0, 0 };

            // One struct is reused for every entry. List.Add stores a copy of a struct, so
            // changing its fields after an Add leaves the earlier entries unchanged.
            CalibreDeVarilla objCalibreDeVarilla = new CalibreDeVarilla();

            //'''<summary>
            //''' La inicialización de la estructura para guardarse el calibre y el area nominal de cada una de las
            //''' varillas
            //'''</summary>

            objCalibreDeVarilla.Calibre = "2";
            // Diameter and area are stored separately, not computed from each other: 0.635 gives
            // πd²/4 ≈ 0.3167, while the stored area is 0.32.
            objCalibreDeVarilla.DiametroNominal = 0.635;
            objCalibreDeVarilla.AreaNominal = 0.32;

            calibresDeVarillas.Add(objCalibreDeVarilla);

            objCalibreDeVarilla.Calibre = "3";
            objCalibreDeVarilla.DiametroNominal = 0.9525;
            objCalibreDeVarilla.AreaNominal = 0.71;

            calibresDeVarillas.Add(objCalibreDeVarilla);

            objCalibreDeVarilla.Calibre = "4";
            objCalibreDeVarilla.DiametroNominal = 1.27;
            objCalibreDeVarilla.AreaNominal = 1.29;

            calibresDeVarillas.Add(objCalibreDeVarilla);

            objCalibreDeVarilla.Calibre = "5";
            objCalibreDeVarilla.DiametroNominal = 1.5875;
            objCalibreDeVarilla.AreaNominal = 2;

            calibresDeVarillas.Add(objCalibreDeVarilla);

            objCalibreDeVarilla.Calibre = "6";
            objCalibreDeVarilla.DiametroNominal = 1.905;
            objCalibreDeVarilla.AreaNominal = 2.84;

            calibresDeVarillas.Add(objCalibreDeVarilla);

            objCalibreDeVarilla.Calibre = "7";
            objCalibreDeVarilla.DiametroNominal = 2.2225;
            objCalibreDeVarilla.AreaNominal = 3.87;

            calibresDeVarillas.Add(objCalibreDeVarilla);

            objCalibreDeVarilla.Calibre = "8";
            objCalibreDeVarilla.DiametroNominal = 2.54;
            objCalibreDeVarilla.AreaNominal = 5.096764;

            calibresDeVarillas.Add(objCalibreDeVarilla);

            objCalibreDeVarilla.Calibre = "9";
            objCalibreDeVarilla.DiametroNominal = 2.865;
            objCalibreDeVarilla.AreaNominal = 6.45;

            calibresDeVarillas.Add(objCalibreDeVarilla);

            objCalibreDeVarilla.Calibre = "10";
            objCalibreDeVarilla.DiametroNominal = 3.226;
            objCalibreDeVarilla.AreaNominal = 8.193532;

            calibresDeVarillas.Add(objCalibreDeVarilla);

            objCalibreDeVarilla.Calibre = "11";
            objCalibreDeVarilla.DiametroNominal = 3.581;
            objCalibreDeVarilla.AreaNominal = 10.064496;

            calibresDeVarillas.Add(objCalibreDeVarilla);

            objCalibreDeVarilla.Calibre = "14";
            objCalibreDeVarilla.DiametroNominal = 4.3D;
            objCalibreDeVarilla.AreaNominal = 14.5161;

            calibresDeVarillas.Add(objCalibreDeVarilla);

            objCalibreDeVarilla.Calibre = "18";
            objCalibreDeVarilla.DiametroNominal = 5.73278D;
            objCalibreDeVarilla.AreaNominal = 25.8064;

            calibresDeVarillas.Add(objCalibreDeVarilla);

            objCalibreDeVarilla.Calibre = "18J";
            objCalibreDeVarilla.DiametroNominal = 5.93598D;
            objCalibreDeVarilla.AreaNominal = 27.677364;

            calibresDeVarillas.Add(objCalibreDeVarilla);

            // The array ends up as {0, 1, 2}, with each value equal to its index.
            m_iNumeroDeBastones[0] = 0;
            m_iNumeroDeBastones[1] = 1;
            m_iNumeroDeBastones[2] = 2;
        }
        /// <summary>
        /// Equals the current list length, 13 after construction, and follows any additions or
        /// removals made through CalibresDeVarillas.
        /// </summary>
        public static int MaximoNumeroDeVarillasEnUso
        {
            get
            {
                return calibresDeVarillas.Count;
            }
        }

        public static int[] NumeroDeBastones
        {
            get
            {
                // Returns the shared array itself, so a write to an element changes it for every
                // caller.
                return m_iNumeroDeBastones;
            }
        }

        public static List<CalibreDeVarilla> CalibresDeVarillas
        {
            get
            {
                // Returns the live list, not a copy.
                return calibresDeVarillas;
            }            
        }

        //'''<summary>
        //''' Para encontrar la posición del primer calibre de la lista cuya área nominal es mayor que la dada
        //'''</summary>
        public static int EncuentraPosicionEnLista(double areaNominal)
        {
            // Returns the first index whose area is strictly greater. For example, 2.0 gives 4
            // (gauge "6", 2.84) because 2 < 2 is false, 0.1 gives 0, and anything of 27.677364 or
            // more gives -1.
            return calibresDeVarillas.FindIndex(c => areaNominal < c.AreaNominal);
        }

        /// <summary>
        /// Defaults to false, and nothing here sets it.
        /// </summary>
        public static bool FueModificada { get; set; }
    }
}
