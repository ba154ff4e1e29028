
namespace VigasDeConcreto.Biblioteca
{
    //'''<summary>
    //''' Clase base abastracta usada para guardar los datos para cada una de las cargas de la viga
    //'''</summary>
    public abstract class clsCarga
    {
        //'''<summary>
        //''' El número de claro al que pertenece la carga
        //'''</summary>
        protected int m_iClaro;

        //'''<summary>
        //''' La condición de carga ala que pertenece
        //'''</summary>
        protected int m_iCondiciondeCarga;

        //'''<summary>
        //''' Constructor sin parámetros
        //'''</summary>
        public clsCarga()
        {
        }

        //'''<summary>
        //''' Constructor con parámetros: La condición de carga ala que pertenece, y el número de claro al que pertenece la carga
        //'''</summary>
        //'''<param name="condicionDeCarga">La condición de carga ala que pertenece</param>
        //'''<param name="claro">El número de claro al que pertenece la carga</param>
        public clsCarga(int condicionDeCarga, int claro)
        {
            // The base class only stores these two numbers and does no range checks.
            m_iCondiciondeCarga = condicionDeCarga;
            m_iClaro = claro;
        }

        /// <summary>
        /// The setter exists so that clsCargaPesoPropio can assign -1, meaning the load applies to
        /// every span.
        /// </summary>
        public int Claro
        {
            get { return m_iClaro; }
            set { m_iClaro = value; }
        }
        public int CondicionDeCarga
        {
            get { return m_iCondiciondeCarga; }
            set { m_iCondiciondeCarga = value; }
        }

        /// <summary>
        /// The saved text starts with Claro + 1 in subclasses, so stored spans are 1-based while
        /// memory is 0-based.
        /// </summary>
        public abstract string InformacionASalvar { get; }
        public abstract string Tipo { get; }

        //'''<summary>
        //''' El valor del momento a una distancia X desde el inicio del claro
        //'''</summary>
        //'''<param name="dblDistanciaX">La distancia X en la que se quiere calcualar la carga</param>
        public virtual double Momento(double dblDistanciaX)
        {
            return 0.0;
        }

        //'''<summary>
        //''' El valor del cortante a una distancia X desde el inicio del claro
        //'''</summary>
        //'''<param name="dblDistanciaX">La distancia X en la que se quiere calcualar la carga</param>
        public virtual double Cortante(double dblDistanciaX)
        {
            return 0.0;
        }

        //'''<summary>
        //''' El valor de la carga a una distancia X desde el inicio del claro
        //'''</summary>
        //'''<param name="dblDistanciaX">La distancia X en la que se quiere calcualar la carga</param>
        public abstract double Carga(double dblDistanciaX);

        /// <summary>
        /// The sign convention used by the subclasses is a positive left-end moment, a negative
        /// right-end moment, and negative end shears under positive load.
        /// </summary>
        public abstract clsElementosMecanicos ElementosMecanicosDeEmpotramiento(double dblLongitudDelClaro);

        //'''<summary>
        //''' Calcula el cortante la deflección y el momento a lo lago de cada claro para una carga
        //'''</summary>
        //'''<param name="objSeccion">La sección que se va usar para saber donde se toaman los datos</param>
        public abstract void AsignaCortanteMomentoYDeflexion(clsSeccion objSeccion);
    }
}
