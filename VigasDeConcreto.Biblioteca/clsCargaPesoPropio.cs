

namespace VigasDeConcreto.Biblioteca
{
    //'''<summary>
    //''' La clase usada para guardar los datos de las cargas pesos propios
    //'''</summary>
    public class clsCargaPesoPropio : clsCargaUniforme
    {
        //'''<summary>
        //''' Constructor
        //'''</summary>
        public clsCargaPesoPropio()
        {
            // The self-weight applies to all spans, so Claro is set to -1 instead of a span index.
            AsignaCargaATodosLosClaros();
        }

        //'''<summary>
        //''' Constructor con parámetros: La condición de carga ala que pertenece
        //'''</summary>
        //'''<param name="condicionDeCarga">La condición de carga ala que pertenece</param>
        public clsCargaPesoPropio(int condicionDeCarga)
        {
            CondicionDeCarga = condicionDeCarga;
            AsignaCargaATodosLosClaros();
        }

        //'''<summary>
        //''' Asigna que el peso propio se aplique en todos los claros
        //'''</summary>
        private void AsignaCargaATodosLosClaros()
        {
            Claro = -1;
        }

        public override string Tipo
        {
            get
            {
                // The displayed type follows the language in use, while the saved command is
                // always "PPROPIO".
                if (Idioma.InglesEnUso)
                {
                    return "OWN WEIGHT";
                }

                return "PESO PROPIO";
            }
        }

        //'''<summary>
        //''' Regresa la cadena con los valores de la carga para aparecer en el data grid cuando se ven las cargas en la ventana de datos de la viga
        //'''</summary>
        public override string ToString()
        {
            return Tipo;
        }

        //'''<summary>
        //''' Regresa la cadena con los valores de la carga para salvase
        //'''</summary>
        public override string InformacionASalvar
        {
            // Only the command is saved; W1 is not written out.
            get { return Comando; }
        }

        public static string Comando = "PPROPIO";

        //'''<summary>
        //''' El valor de la carga a una distancia X
        //'''</summary>
        //'''<param name="dblDistanciaX">La distancia donde se quiere saber el valor de la carga</param>
        public override double Carga(double dblDistanciaX)
        {
            // Constant over the whole span, with no limits checked at any X.
            return W1;
        }
    }
}
