namespace VigasDeConcreto.Biblioteca
{
    /// <summary>
    /// Esta clase almacena definiciones de propiedades para el sistema
    /// </summary>
    public class Enumeraciones
    {

        #region Tipos

        public enum TipoDeDiagrama
        {
            /// <summary>
            /// Dibuja el diagrama de cargas
            /// </summary>
            Cargas,
            /// <summary>
            /// Dibuja el diagrama de cortantes.
            /// </summary>
            Cortantes, 
            /// <summary>
            /// Dibuja el diagrama de momentos.
            /// </summary>
            Momentos,
            /// <summary>
            /// Dibuja el diagrama de Deflexiones.
            /// </summary>
            Deflexiones,
            /// <summary>
            /// Dibuja el diagrama de Torsiones
            /// </summary>
            Torsiones,
            /// <summary>
            /// Dibuja el Armado de la viga
            /// </summary>
            Armado,
            /// <summary>
            /// Dibuja el área de armado de la viga
            /// </summary>
            Seccion

        }
        public enum AlineacionDeTexto
        { 
            /// <summary>
            /// Centra el texto
            /// </summary>
            Centro,
            /// <summary>
            /// Alineación a la izquierda
            /// </summary>
            Izquierda,
            /// <summary>
            /// Alineación a la derecha.
            /// </summary>
            Derecha
        }


        #endregion
        #region Enumeradores
        public enum ColoresParaGraficar 
        {
            /// <summary>
            /// Color transparente superpuesto. No se dibuja nada, queda transparente.
            /// </summary>
            Transparente=-1,
            /// <summary>
            /// Because Transparente is -1, the values run Primero = 0 through Decimo = 9 and
            /// Concreto = 10. Adding or reordering members shifts every numeric value that follows.
            /// </summary>
            Primero,
            Segundo,
            Tercero,
            Cuarto,
            Quinto,
            Sexto,
            Septimo,
            Octavo,
            Noveno,
            Decimo,
            /// <summary>
            /// Color para la sección de concreto.
            /// </summary>
            Concreto
        }
        #endregion
    }
}
