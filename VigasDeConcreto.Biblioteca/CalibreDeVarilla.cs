/*
 * Value type holding one bar gauge's label, nominal diameter and stored area, plus two areas
 * derived from them.
 */
namespace VigasDeConcreto.Biblioteca
{
    public struct CalibreDeVarilla
    {
        public string Calibre { get; set; }
        public double AreaNominal { get; set; }
        public double DiametroNominal { get; set; }
        public double AreaNominalDeAcuerdoAlDiametro
        {
            get
            {
                // Circle area πd²/4; it is computed from the diameter alone and can differ from
                // the stored AreaNominal.
                return System.Math.PI * System.Math.Pow(DiametroNominal / 2, 2);
            }
        }
        public double AreaNominalDeDosVarillas
        {
            get
            {
                return AreaNominal * 2;
            }
        }
    }
}
