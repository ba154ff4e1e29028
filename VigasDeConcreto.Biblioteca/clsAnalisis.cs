using System;

namespace VigasDeConcreto.Biblioteca
{
    /// <summary>
    /// Clase encargada de realizar el análisis matricial de la viga propuesta.
    /// </summary>
    public class clsAnalisis
    {
        private const int cMaximoAnchoDeBanda = 4;
        private double[] m_dblBufferHundimientos;  //Vector de almacenaje de hundimientos gamma (neta)
        private double[] m_dblHundimientos; //vector de colocación de hundimientos gamma (neta)
        private double[,] m_dblMatrizDeRigidez = new double[4, 4];  //Matriz de rigidez de cada elemento k(4x4) (pag 375)
        private int m_iNumeroDeGradosDeLibertad;
        private int m_iNumeroDeReacciones;
        private int m_iNumeroDeCoeficientesEnMatriz_k_b2;  //Número de coeficientes de la matrix k_b2
        private int m_iAnchoDeMediaBandaDeMatriz_k_bb;
        private int m_iAnchoDeMediaBandaDeMatriz_k_yy;
        private bool m_bHayHundimientos; //Bandera para saber si requiere el calculo de hundimientos
        private int[] m_iGiros;  //vector de giros de cada nudo.
        private int[] m_iDesplazamientos;  //vector de desplazamientos de cada nudo
        private int[] m_iVectorNCodeDeDesplazamientos; //Se usa para numerar los grados de libertad de cada nudo
        private int[] m_iVectorNCodeDeGiros;//Se usa para numerar los grados de libertad de cada nudo
        private double[,] m_dblMatriz_k_bb;  //Matriz de rigidez (en bandas) de toda la trabe que se usa para calcular los desplazamientos nodales
        private double[] m_dblVector_k_b2;  //Vector de coheficientes de la matriz k_b2
        private int[] m_iVector_i_k2;  //Vector de indices i de la Matriz k_b2
        private int[] m_iVector_j_k2;  //Vector de indices j de la Matriz k_b2
        private double[,] m_dblMatrizCortantesIzquierdos; //Matriz que guarda lo cortantes de cada carga en la porcion izquiera del claro i para cada condición de carga j
        private double[,] m_dblMatrizMomentosIzquierdos;  //Matriz que guarda lo momentos de cada carga en la porcion izquiera del claro i para cada condición de carga j
        private double[,] m_dblMatrizGirosIzquierdos;
        private double[,] m_dblMatrizDesplazamientosIzquierdos;
        private double[,] m_dblMatriz_vm; //Matriz de desplazamientos y giros para cada condición de carga (columnas) en cada claro i (renglones)
        private clsTrabe m_objTrabe;
        private bool m_bRealizoAnalisis;
        public delegate void HuboCambiosDelegate(); //Delegado para avisar a la clase principal que se hicieron o no cambios en esta clase.
        public HuboCambiosDelegate huboCambios; // Indica si a esta clase se le asignaron cuevos valores

        #region "Propiedades"
        /// <summary>
        /// Se le asignan los valores a la clase de la objTrabe a analizar.
        /// </summary>
        public clsTrabe Trabe
        {
            set { m_objTrabe = value; }
        }

        /// <summary>
        /// Indica si se realizó o no el análisis mátriz.
        /// </summary>
        public bool RealizoAnalisis
        {
            get { return m_bRealizoAnalisis; }
        }
        #endregion

        /// <summary>
        /// Realiza el Análisis de la viga Continua por el método matricial en su totalidad.
        /// </summary>
        public void RealizaAnalisisDeVigaContinua()
        {
            if (m_objTrabe != null)                             //SI LA VIGA FUE DEFINIDA (Que exista).
            {
                if (m_objTrabe.NumeroDeClaros > 0)              //Si esta tiene claros
                {
                    if (m_objTrabe.NumeroDeCondicionesDeCarga > 0)  //si tiene cargas.
                    {
                        // Set to true before the steps run because the triangulation clears it
                        // when it meets a near-zero pivot. Callers must therefore read
                        // RealizoAnalisis after this method returns, not before.
                        m_bRealizoAnalisis = true;              //Indicamos que se realizó.
                        DimensionaVectoresYMatrices();          //Dimensiona cada uno de los vectores y matrices (Los deja con valores de cero)
                        InicializaVectoresDeDesplazamientosGirosYHundimientos();   //Determina qué nudos están apoyados, empotrados o libres para formar los vectores de desplazamientos. Además crea el vector de hundimientos
                        ObtieneElNCodeDeLaTrabe();     //Obtiene el NCode (Vector coeficiente de los grados de libertad) de toda la trabe;
                        EncuentraNumeroDeGradosDeLibertadYReacciones(); //Encuentra el numero de gdl y rac de toda la trabe
                        // Assembly needs the degree-of-freedom count, because restrained rows are
                        // offset by it. So the NCode and the count must be computed first.
                        RealizaEnsamble();              //Primera parte del ensamble.
                        // The reordering must run before any loop reads k_b2 by (i, j) order.
                        RealizaReacomodoDeVectores();   //Segunda parte de ensamble.
                        CreaElVectorDeHundimientos();   //Crea el vector de hundmientos de los apoyos
                        ObtieneMomentosDeEmpotramientoParaCargasUniformes();    //Determina los momentos  y cortantes de empotramiento en los apoyos. para cargas uniformes
                        ObtieneMomentosDeEmpotramientoParaCargasEnClaros();     //Calcula los mismos valores pero para las cargas en claros.
                        // Must run after the fixed-end loads have been placed in vm and before
                        // Solver, because it changes the right-hand sides of the free rows.
                        SiExistenHundimientos();                                    //Realiza un ajuste en la matriz vm si hubo hundimientos.
                        Solver();                                                   //Resuelta la matriz Vm
                        CalculaValoresFinales();                                    //Calcula los valores finales de todas las matrices.
                        OrdenaGirosYDesplazamientos();                              //Ordena el vector Vm para tenerlo ordenado en matrices.
                        CalculaReacciones();                                        //Calcula las reacciones de la viga.
                        AsignaElementosMecanicosACadaClaro();                   //Asigna elementos mecanicos a cada clado
                    }
                    else m_bRealizoAnalisis = false;
                }
                else m_bRealizoAnalisis = false;
            }
            else m_bRealizoAnalisis = false;
        }
        #region "Metodos Privados"
        /// <summary>
        /// Dimenziona las matrices y vectores 
        /// </summary>
        private void DimensionaVectoresYMatrices()
        {
            m_iDesplazamientos = new int[m_objTrabe.NumeroDeApoyos];        //Crea el vector de desplazamientos
            m_iGiros = new int[m_objTrabe.NumeroDeApoyos];                   //Crea el vector de giros.
            m_dblBufferHundimientos = new double[m_objTrabe.NumeroDeApoyos];   //Crea el vector buffer de hundimientos
            m_dblHundimientos = new double[m_objTrabe.NumeroDeApoyos * 2];  //Crea el vector de hundimientos
            m_iVectorNCodeDeDesplazamientos = new int[m_objTrabe.NumeroDeApoyos];  //Crea el vector NCODE de desplazamientos
            m_iVectorNCodeDeGiros = new int[m_objTrabe.NumeroDeApoyos];  //Crea el vector NCODE de giros
            // Two rows per support cover the free rows followed by the reaction rows. The four
            // columns are the maximum half-band width for a beam element with two degrees of
            // freedom per node.
            m_dblMatriz_k_bb = new double[(m_objTrabe.NumeroDeClaros + 1) * 2, cMaximoAnchoDeBanda]; //Se crea la matriz de rigidez de la estructura en bandas.
            // Sized at four coefficients per span plus two: a span between an Empotrado and a
            // Libre support couples all four of its free-restrained pairs, and nothing merges.
            m_dblVector_k_b2 = new double[m_objTrabe.NumeroDeClaros * 4 + 2]; //Se crea la matriz de rigidez de la estructura en columnas.
            m_iVector_i_k2 = new int[m_objTrabe.NumeroDeClaros * 4 + 2]; //Se crea la matriz de rigidez de la estructura en columnas.
            m_iVector_j_k2 = new int[m_objTrabe.NumeroDeClaros * 4 + 2]; //Se crea la matriz de rigidez de la estructura en columnas.
            m_dblMatrizCortantesIzquierdos = new double[m_objTrabe.NumeroDeClaros, m_objTrabe.NumeroDeCondicionesDeCarga]; //Se crea la matriz de cortantes de la trabe por cada caso de todos los claros
            m_dblMatrizMomentosIzquierdos = new double[m_objTrabe.NumeroDeClaros, m_objTrabe.NumeroDeCondicionesDeCarga];  //Se crea la matriz de momentos de la trabe por cada caso de todos los claros
            m_dblMatrizGirosIzquierdos = new double[m_objTrabe.NumeroDeClaros, m_objTrabe.NumeroDeCondicionesDeCarga];
            m_dblMatrizDesplazamientosIzquierdos = new double[m_objTrabe.NumeroDeClaros, m_objTrabe.NumeroDeCondicionesDeCarga];
            // Rows of vm are first the free degrees of freedom and then the reactions. After
            // Solver the free rows hold displacements instead of loads.
            m_dblMatriz_vm = new double[(m_objTrabe.NumeroDeClaros + 1) * 2, m_objTrabe.NumeroDeCondicionesDeCarga]; //Matriz de desplazamientos y giros para cada condición de carga (columnas) en cada claro i (renglones)
        }

        /// <summary>
        /// Asigna si el nudo es apoyado, empotrado o libre, si es libre indica que posiblemrnete habhrá un hundimiento;
        /// </summary>
        private void InicializaVectoresDeDesplazamientosGirosYHundimientos()
        {
            int iApoyo = 0;
            clsApoyo objApoyoActual = null;

            for (iApoyo = 0; iApoyo < m_objTrabe.NumeroDeApoyos; iApoyo++)  //Encuentra de acuerdo a un ciclo, los nudos que son soportados, empotrados o libres en sus desplazamientos y sus giros 
            {                                                          //de toda la trabe, también se crea el vector buffer de hundimientos y de hundimientos
                objApoyoActual = m_objTrabe.ObtieneApoyo(iApoyo);       //determina cuál es el apoyo actual

                // Only nonzero settlements set the flag. With no settlements, the settlement
                // corrections and the K_yy term in the reactions are skipped.
                if (objApoyoActual.Hundimiento != 0)                //Si existe un hundimiento 
                {
                    m_dblBufferHundimientos[iApoyo] = objApoyoActual.Hundimiento;   //Lo almacena en el vector de hundimientos.
                    m_bHayHundimientos = true;                                  //Indica que hay hundimientos para futuros ajustes
                }

                switch (objApoyoActual.Tipo)
                {
                    // Simple supports of every kind restrain displacement and leave rotation free.
                    // A support type not listed here keeps the zeros from
                    // DimensionaVectoresYMatrices and is therefore treated as fixed.
                    case clsApoyo.TipoDeApoyo.Simple:
                        AsignaValoresParaNudosApoyados(iApoyo); //si es un apoyo simple, el vector de desplazamientos y giros se marcaran diferentes, mas abajo también
                        break;
                    case clsApoyo.TipoDeApoyo.SimpleCompresion:   //igual que el anterior
                        AsignaValoresParaNudosApoyados(iApoyo);
                        break;
                    case clsApoyo.TipoDeApoyo.SimpleTension: //igual que el anterior
                        AsignaValoresParaNudosApoyados(iApoyo);
                        break;
                    case clsApoyo.TipoDeApoyo.Empotrado:
                        AsignaValoresParaNudosEmpotrados(iApoyo);
                        break;
                    case clsApoyo.TipoDeApoyo.Libre:
                        AsignaValoresParaNudosLibres(iApoyo);
                        break;
                }
            }
        }

        private void AsignaValoresParaNudosLibres(int iApoyo)
        {
            // A value of 1 marks a free degree of freedom and 0 a restrained one.
            // ObtieneElNCodeDeCadaNudo reads only these two values.
            m_iDesplazamientos[iApoyo] = 1;
            m_iGiros[iApoyo] = 1;
        }

        private void AsignaValoresParaNudosEmpotrados(int iApoyo)
        {
            m_iDesplazamientos[iApoyo] = 0;
            m_iGiros[iApoyo] = 0;
        }

        private void AsignaValoresParaNudosApoyados(int iApoyo)
        {
            m_iDesplazamientos[iApoyo] = 0;
            m_iGiros[iApoyo] = 1;
        }

        /// <summary>
        /// Obtiene el NCode de toda la trabe, pag 329
        /// </summary>
        private void ObtieneElNCodeDeLaTrabe()
        {
            int iApoyo = 0;
            int lCont = 0;
            int rCont = 0;

            for (iApoyo = 0; iApoyo < m_objTrabe.NumeroDeApoyos; iApoyo++)    //Inicia asignado el ncode de cada nudo
            {
                ObtieneElNCodeDeCadaNudo(iApoyo, ref lCont, ref rCont);
            }

        }

        /// <summary>
        /// Numbers each support's two degrees of freedom in order, displacement first and then
        /// rotation. A free one takes the next positive number from lCont and a restrained one
        /// takes the next negative number from rCont, so the sign of an NCode entry tells free from
        /// restrained and its absolute value is a 1-based row. For example, supports Simple,
        /// Simple, Empotrado give displacements -1, -2, -3 and rotations 1, 2, -4.
        /// </summary>
        private void ObtieneElNCodeDeCadaNudo(int iApoyo, ref int lCont, ref int rCont)
        {
            if (m_iDesplazamientos[iApoyo] == 1) //Si el Grado de libertad en Desplazamientos lo vale 1
            {
                lCont++;  //Incrementa el contador de grados de libertad
                m_iVectorNCodeDeDesplazamientos[iApoyo] = lCont; //Guarda el contador a la estructura que le corresponde dentro del vector de NCode.
            }
            else    //Si no los tiene hace lo contrario
            {
                rCont++;
                m_iVectorNCodeDeDesplazamientos[iApoyo] = -rCont;
            }

            if (m_iGiros[iApoyo] == 1)//Si el Grado de libertad en Giros lo vale 1
            {
                lCont++;
                m_iVectorNCodeDeGiros[iApoyo] = lCont;
            }
            else
            {
                rCont++;
                m_iVectorNCodeDeGiros[iApoyo] = -rCont;
            }
        }

        /// <summary>
        /// Encuentra el número de grados de libertad y reacciones de todos los nudos de la trabe.
        /// </summary>
        private void EncuentraNumeroDeGradosDeLibertadYReacciones()
        {
            int iApoyo = 0;

            m_iNumeroDeGradosDeLibertad = 0;
            m_iNumeroDeReacciones = 0;
            for (iApoyo = 0; iApoyo < m_objTrabe.NumeroDeApoyos; iApoyo++)
            {
                // Free numbers increase monotonically, so the largest positive entry equals the
                // number of free degrees of freedom.
                if (m_iVectorNCodeDeDesplazamientos[iApoyo] > 0 && m_iVectorNCodeDeDesplazamientos[iApoyo] > m_iNumeroDeGradosDeLibertad) //Si el nudo tiene desplazamientos y los grados de libertad del vector de desplazamientos Nos_1 son mayor a los grados de libertad de toda la trabe.
                {
                    m_iNumeroDeGradosDeLibertad = m_iVectorNCodeDeDesplazamientos[iApoyo];  //asigna hacia grados de libertad el más grande al objeto trabe.
                }
                if (m_iVectorNCodeDeDesplazamientos[iApoyo] < 0 && m_iVectorNCodeDeDesplazamientos[iApoyo] < m_iNumeroDeReacciones)
                {
                    m_iNumeroDeReacciones = m_iVectorNCodeDeDesplazamientos[iApoyo];
                }

                if (m_iVectorNCodeDeGiros[iApoyo] > 0 && m_iVectorNCodeDeGiros[iApoyo] > m_iNumeroDeGradosDeLibertad)
                {
                    m_iNumeroDeGradosDeLibertad = m_iVectorNCodeDeGiros[iApoyo];
                }
                if (m_iVectorNCodeDeGiros[iApoyo] < 0 && m_iVectorNCodeDeGiros[iApoyo] < m_iNumeroDeReacciones)
                {
                    m_iNumeroDeReacciones = m_iVectorNCodeDeGiros[iApoyo];
                }
            }

            // Reaction numbers are stored as negatives, so the smallest value is taken and then
            // negated. In the Simple, Simple, Empotrado example this gives 2 degrees of freedom
            // and 4 reactions.
            m_iNumeroDeReacciones = -m_iNumeroDeReacciones;
        }

        /// <summary>
        /// Realiza el ensamble de las matriz de desplazamiento
        /// </summary>
        private void RealizaEnsamble()
        {
            int iClaro = 0;
            int i = 0;
            int j = 0;
            int iBandera = 0;
            int[] iArreglo_n_code = new int[4];
            int iAuxiliar1 = 0;
            int iAuxiliar2 = 0;

            m_iNumeroDeCoeficientesEnMatriz_k_b2 = 0;
            m_iAnchoDeMediaBandaDeMatriz_k_bb = 0;
            m_iAnchoDeMediaBandaDeMatriz_k_yy = 0;

            for (iClaro = 0; iClaro < m_objTrabe.NumeroDeClaros; iClaro++) //Itera por cada claro de la trabe.
            {

                CalculaElNCodeDeCadaElemento(iArreglo_n_code, iClaro);  //Calcula el vector N_code de cada elemento i elemento 

                CalculaMatrizDeRigidezDeCadaElemento(iClaro); //Calcula la matriz de Rigidez de cada elemento 

                for (i = 0; i < 4; i++)  //Pasa por cada renglon de la matriz de rigidez de cada elemento
                {
                    iAuxiliar1 = 0; //Contador sprt
                    iAuxiliar2 = 0; //Contador sprt
                    for (j = 0; j < 4; j++) //Pasa por cada columna de la matriz de Rigidez de cada elemento
                    {
                        iAuxiliar1 += EnsamblaMatrizDeGradosDeLibertad(i, j, iArreglo_n_code, m_dblMatrizDeRigidez[i, j]);  //LLena la matriz K_bb o la de gdl

                        iAuxiliar2 += EnsamblaMatrizDeReacciones(i, j, iArreglo_n_code, m_dblMatrizDeRigidez[i, j]); //Llena la matriz K_yy o la de reacciones
                     
                        iBandera = EnsamblaMatrizDeGradosDeLibertadConReacciones(i, j, iArreglo_n_code, iBandera, m_dblMatrizDeRigidez[i, j]); //Ensambla la matriz k_by o k_b2
                  
                    }

                    // The band width is the largest number of coefficients any local row adds to
                    // that block. The triangulation takes this value minus one as the number of
                    // off-diagonal columns it walks.
                    if (iAuxiliar1 > m_iAnchoDeMediaBandaDeMatriz_k_bb)
                    {
                        m_iAnchoDeMediaBandaDeMatriz_k_bb = iAuxiliar1; //determina el ancho de media banda de la matriz k_bb
                    }

                    if (iAuxiliar2 > m_iAnchoDeMediaBandaDeMatriz_k_yy)
                    {
                        m_iAnchoDeMediaBandaDeMatriz_k_yy = iAuxiliar2; //Determina el ancho de media banda de la Matriz k_yy
                    }
                }

                // The span's far support has a restrained displacement but a free rotation. The
                // flag makes the next span's first free-restrained coefficient add into the last
                // stored k_b2 entry instead of opening a new one, because that entry couples the
                // same pair of degrees of freedom. The flag is carried through
                // EnsamblaMatrizDeGradosDeLibertadConReacciones and is cleared after one merge.
                if(iArreglo_n_code[2]<0 && iArreglo_n_code[3] > 0)
                {
                    iBandera = 1;
                }
            }
        }

        /// <summary>
        /// Ensambla la matriz K_bb para saber el determinar los desplazamientos de la trabe
        /// </summary>
        /// <param name="iRenglon"></param>
        /// <param name="iColumna"></param>
        /// <param name="iArreglo_n_code"></param>
        /// <param name="dblCoeficiente"></param>
        private int EnsamblaMatrizDeGradosDeLibertad(int iRenglon, int iColumna, int[] iArreglo_n_code, double dblCoeficiente)
        {
            int x = 0;
            int y = 0;

            if (iArreglo_n_code[iColumna] > 0 && iArreglo_n_code[iRenglon] > 0 && iColumna >= iRenglon)
            {
                x = iArreglo_n_code[iRenglon];
                y = iArreglo_n_code[iColumna];
                // Stores the upper half of the band. The row is the free number minus one and the
                // column is the distance to the diagonal, y - x, so column 0 always holds the
                // diagonal. The solver reads the matrix in this layout, so changing the indexing
                // here means changing the triangulation and substitution as well.
                m_dblMatriz_k_bb[x - 1, y - x] += dblCoeficiente;
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Ensambla la matriz k_bb para saber el determinar los desplazamientos causados por las reacciones 
        /// </summary>
        /// <param name="iRenglon"></param>
        /// <param name="iColumna"></param>
        /// <param name="iArreglo_n_code"></param>
        /// <param name="dblCoeficiente"></param>
        /// <returns></returns>
        private int EnsamblaMatrizDeReacciones(int iRenglon, int iColumna, int[] iArreglo_n_code, double dblCoeficiente)
        {
            int x = 0;
            int y = 0;

            if (iArreglo_n_code[iColumna] < 0 && iArreglo_n_code[iRenglon] < 0 && iColumna >= iRenglon)
            {
                x = -iArreglo_n_code[iRenglon];
                y = -iArreglo_n_code[iColumna];
                // The restrained-restrained block k_yy shares the same array, in rows that start
                // after the last free degree of freedom. It is band-stored the same way, which is
                // why the array has room for both blocks.
                m_dblMatriz_k_bb[m_iNumeroDeGradosDeLibertad + x - 1, y - x] = m_dblMatriz_k_bb[m_iNumeroDeGradosDeLibertad + x - 1, y - x] + dblCoeficiente;
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Ensambla la matriz k_by o k_b2 para poder encontrar los desplazamientos en los grados de libertad
        /// </summary>
        /// <param name="iRenglon"></param>
        /// <param name="iColumna"></param>
        /// <param name="iArreglo_n_code"></param>
        /// <param name="iBandera"></param>
        /// <param name="dblCoeficiente"></param>
        /// <returns></returns>
        private int EnsamblaMatrizDeGradosDeLibertadConReacciones(int iRenglon, int iColumna, int[] iArreglo_n_code, int iBandera, double dblCoeficiente)
        {
            // Only free-row and restrained-column pairs go to k_b2, kept as parallel triplets of
            // value, 1-based free index i and 1-based reaction index j. The count
            // m_iNumeroDeCoeficientesEnMatriz_k_b2 is the number of valid entries, and later loops
            // read only up to it.
            if (iArreglo_n_code[iRenglon] > 0 && iArreglo_n_code[iColumna] < 0)
            {
                if (iBandera == 1)
                {
                    // Merge case: index count minus one is the entry written last, so the current
                    // coefficient sums into it. The count does not advance.
                    m_dblVector_k_b2[m_iNumeroDeCoeficientesEnMatriz_k_b2 - 1] += dblCoeficiente;
                    iBandera = 0;
                }
                else
                {
                    m_dblVector_k_b2[m_iNumeroDeCoeficientesEnMatriz_k_b2] = dblCoeficiente;  //Se llena la matrix k_b2 de la estructura
                    m_iVector_i_k2[m_iNumeroDeCoeficientesEnMatriz_k_b2] = iArreglo_n_code[iRenglon];  //Se llena la matrix k_b2 de la estructura
                    m_iVector_j_k2[m_iNumeroDeCoeficientesEnMatriz_k_b2] = -iArreglo_n_code[iColumna];  //Se llena la matrix k_b2 de la estructura
                    m_iNumeroDeCoeficientesEnMatriz_k_b2++;
                }
            }

            return iBandera;
        }

        /// <summary>
        /// Calcula el NCode de cada elemento 1x4
        /// </summary>
        /// <param name="iArreglo_n_code"></param>
        /// <param name="iClaro"></param>
        private void CalculaElNCodeDeCadaElemento(int[] iArreglo_n_code, int iClaro)
        {
            // Span iClaro joins supports iClaro and iClaro + 1, so the NCode vectors must have one
            // more entry than there are spans.
            iArreglo_n_code[0] = m_iVectorNCodeDeDesplazamientos[iClaro];
            iArreglo_n_code[1] = m_iVectorNCodeDeGiros[iClaro];
            iArreglo_n_code[2] = m_iVectorNCodeDeDesplazamientos[iClaro + 1];
            iArreglo_n_code[3] = m_iVectorNCodeDeGiros[iClaro + 1];
        }

        /// <summary>
        /// Calcula la matriz de rigidez k(4x4) para cada claro i de la matriz pag 331
        /// </summary>
        /// <param name="iClaro"></param>
        private void CalculaMatrizDeRigidezDeCadaElemento(int iClaro)
        {
            double dblCoeficiente_1 = 0, dblCoeficiente_2 = 0, dblCoeficiente_3 = 0, dblCoeficiente_4 = 0, dblEIActual = 0;            //Coeficientes temporales.

            clsClaro objClaroActual = null;
            objClaroActual = m_objTrabe.ObtieneClaro(iClaro);  //Obtiene el claro actual de la trabe

            dblEIActual = objClaroActual.MomentoDeInercia * m_objTrabe.ModulodeElasticidad; //computa el término Ei

            // Standard beam stiffness coefficients: 12EI/L³, 6EI/L², 4EI/L and 2EI/L. For example,
            // EI = 1 and L = 2 give 1.5, 1.5, 2 and 1. The local order is left displacement, left
            // rotation, right displacement and right rotation, matching
            // CalculaElNCodeDeCadaElemento.
            dblCoeficiente_1 = 12 * dblEIActual / Math.Pow(objClaroActual.Longitud, 3);
            dblCoeficiente_2 = 6 * dblEIActual / Math.Pow(objClaroActual.Longitud, 2);
            dblCoeficiente_3 = 4 * dblEIActual / objClaroActual.Longitud;
            dblCoeficiente_4 = dblCoeficiente_3 / 2;

            m_dblMatrizDeRigidez[0, 0] = dblCoeficiente_1;
            m_dblMatrizDeRigidez[0, 1] = -dblCoeficiente_2;
            m_dblMatrizDeRigidez[0, 2] = -dblCoeficiente_1;
            m_dblMatrizDeRigidez[0, 3] = -dblCoeficiente_2;

            m_dblMatrizDeRigidez[1, 0] = -dblCoeficiente_2;
            m_dblMatrizDeRigidez[1, 1] = dblCoeficiente_3;
            m_dblMatrizDeRigidez[1, 2] = dblCoeficiente_2;
            m_dblMatrizDeRigidez[1, 3] = dblCoeficiente_4;

            m_dblMatrizDeRigidez[2, 0] = -dblCoeficiente_1;
            m_dblMatrizDeRigidez[2, 1] = dblCoeficiente_2;
            m_dblMatrizDeRigidez[2, 2] = dblCoeficiente_1;
            m_dblMatrizDeRigidez[2, 3] = dblCoeficiente_2;

            m_dblMatrizDeRigidez[3, 0] = -dblCoeficiente_2;
            m_dblMatrizDeRigidez[3, 1] = dblCoeficiente_4;
            m_dblMatrizDeRigidez[3, 2] = dblCoeficiente_2;
            m_dblMatrizDeRigidez[3, 3] = dblCoeficiente_3;
        }

        /// <summary>
        /// Reacomoda dos vectores que forman parte de la matriz k_by pag 332
        /// </summary>
        private void RealizaReacomodoDeVectores()
        {
            int i = 0;
            //Ordenar la matriz k_gr (no la matriz k_bb) en orden lexicografico
            for (i = 3; i < m_iNumeroDeCoeficientesEnMatriz_k_b2; i++)
            {
                if (m_iVector_i_k2[i - 1] > m_iVector_i_k2[i])  //si el valor anterior es mayor que el valor actual
                {
                    IntercambiaValoresDeVectoresQueSeReacomodan(i); //se intercambian los valores 

                    if (m_iVector_i_k2[i - 2] > m_iVector_i_k2[i - 1])
                    {
                        IntercambiaValoresDeVectoresQueSeReacomodan(i - 1);  //****Unas correcciones 
                    }
                }
            }
        }

        private void IntercambiaValoresDeVectoresQueSeReacomodan(int iIndice)
        {
            double dblAuxiliar = 0;
            int iAuxiliar1 = 0;
            int iAuxiliar2 = 0;

            dblAuxiliar = m_dblVector_k_b2[iIndice];     //***Guarda el valor actual en una variable auxiliar 
            iAuxiliar1 = m_iVector_i_k2[iIndice];  //***guarda el valor actual en una variable auxiliar 
            iAuxiliar2 = m_iVector_j_k2[iIndice];   //***guarda el valor actual en una variable auxiliar 

            m_dblVector_k_b2[iIndice] = m_dblVector_k_b2[iIndice - 1];  //***intercambia de lugar o valor el valor actual por el valor anterior 
            m_iVector_i_k2[iIndice] = m_iVector_i_k2[iIndice - 1];   //***intercambia de lugar o valor el valor actual por el valor anterior 
            m_iVector_j_k2[iIndice] = m_iVector_j_k2[iIndice - 1];   //***intercambia de lugar o valor el valor actual por el valor anterior 

            m_dblVector_k_b2[iIndice - 1] = dblAuxiliar;  //***intercambia los valores con a priori (En teoría no debería hacerse, pero en la práctica si se necesita)
            m_iVector_i_k2[iIndice - 1] = iAuxiliar1;  //***intercambia los valores con a priori (En teoría no debería hacerse, pero en la práctica si se necesita)
            m_iVector_j_k2[iIndice - 1] = iAuxiliar2;  //***intercambia los valores con a priori (En teoría no debería hacerse, pero en la práctica si se necesita)
        }

        /// <summary>
        /// //establece u define cual sería el apoyo donde se produciría un hundimiento
        /// </summary>
        private void CreaElVectorDeHundimientos()
        {
            int i = 0;
            if (m_bHayHundimientos)
            {
                //Establece u define cual sería el apoyo donde se produciría un hundimiento
                for (i = 0; i < m_objTrabe.NumeroDeApoyos; i++)
                {
                    if (m_iVectorNCodeDeDesplazamientos[i] < 0 && m_dblBufferHundimientos[i] != 0)
                    {
                        // The placed settlement vector is indexed by reaction number, not by
                        // support. A settlement is placed only where the support's displacement is
                        // restrained, so a settlement on a support with a free displacement is not
                        // used here. The array has two slots per support because each support can
                        // hold at most two reactions.
                        m_dblHundimientos[-m_iVectorNCodeDeDesplazamientos[i] - 1] = m_dblBufferHundimientos[i];
                    }
                }
            }
        }

        private void ObtieneMomentosDeEmpotramientoParaCargasUniformes()
        {
            int iCondicionDeCarga = 0, iClaro = 0;
            clsCondicionDeCarga objCondicionDeCargaActual = null;
            clsElementosMecanicos objElementosMecanicos = null;
            double dblLongitudDelClaro = 0;

            for (iCondicionDeCarga = 0; iCondicionDeCarga < m_objTrabe.NumeroDeCondicionesDeCarga; iCondicionDeCarga++) //Obtiene los cortantes y momentos de empotramientos, por cargas uniformes, en los apoyos de los claros
            {
                objCondicionDeCargaActual = m_objTrabe.ObtieneCondicionDeCarga(iCondicionDeCarga);

                if (objCondicionDeCargaActual != null)
                {
                    // Each uniform load of a condition is applied to every span. Per-span loads
                    // are handled separately in ObtieneMomentosDeEmpotramientoParaCargasEnClaros.
                    foreach (clsCargaUniforme objCargaActual in objCondicionDeCargaActual.Cargas) //por cada carga dentro de la condicion actual de carga
                    {
                        for (iClaro = 0; iClaro < m_objTrabe.NumeroDeClaros; iClaro++)
                        {
                            dblLongitudDelClaro = m_objTrabe.LongitudDeClaro(iClaro); //Determina la longitud del claro a evaluar
                            objElementosMecanicos = CalculaMomentosDeEmpotramientoDeCargasUniformes(objCargaActual.W1, dblLongitudDelClaro);
                            // The load condition's own number selects the column, not the loop
                            // index, so that number must stay below NumeroDeCondicionesDeCarga.
                            LlenaVectoresDeCargaParaCadaCondicionYNudo(objElementosMecanicos, objCondicionDeCargaActual.NumeroDeCondicion, iClaro);
                        }
                    }
                }
            }
        }

        private clsElementosMecanicos CalculaMomentosDeEmpotramientoDeCargasUniformes(double dblW, double dblLongitudClaro)
        {
            clsElementosMecanicos objElementosMecanicos = new clsElementosMecanicos();     //Clase que representa los elementos mecánicos de cada carga en cada apoyo de cada claro.

            // Fixed-end values for a uniform load w over length L: moments of ±wL²/12 and shears
            // of -wL/2 at both ends. For example, w = 10 and L = 6 give moments of 30 and -30 and
            // shears of -30.
            objElementosMecanicos.MomentoEnApoyoIzquierdo = dblW * Math.Pow(dblLongitudClaro, 2) / 12; //Obtiene el Momento de empotramiento en el nudo izquiero
            objElementosMecanicos.MomentoEnApoyoDerecho = -dblW * Math.Pow(dblLongitudClaro, 2) / 12;   //Obtiene el Momento de empotramiento en el nudo derecho
            objElementosMecanicos.CortanteEnApoyoIzquierdo = -dblW * dblLongitudClaro / 2;     //Obtiene el cortante de empotramiento en el nudo izquierdo
            objElementosMecanicos.CortanteEnApoyoDerecho = -dblW * dblLongitudClaro / 2;     //Obtiene el cortante de empotramiento en el nudo derecho

            return objElementosMecanicos;       //regreswa la clase
        }

        private void LlenaVectoresDeCargaParaCadaCondicionYNudo(clsElementosMecanicos objElementosMecanicos, int iCondicionDeCarga, int iClaro)
        {
            int[] iArreglo_n_code = new int[4];
            double[] dblArregloElementosMecanicos = new double[4];
            int i = 0;

            CalculaElNCodeDeCadaElemento(iArreglo_n_code, iClaro); //Calcula el vector N_code de cada elemento i elemento 

            dblArregloElementosMecanicos[0] = objElementosMecanicos.CortanteEnApoyoIzquierdo; //Llena el arreglo de elementos mecanicos que será usado mas tarde.
            dblArregloElementosMecanicos[1] = objElementosMecanicos.MomentoEnApoyoIzquierdo;
            dblArregloElementosMecanicos[2] = objElementosMecanicos.CortanteEnApoyoDerecho;
            dblArregloElementosMecanicos[3] = objElementosMecanicos.MomentoEnApoyoDerecho;

            //Si se produjon cortantes y momentos en el apoyo izquierdo del claro actual producto de las cargas actuales, se suman al arreglo que ya venía trayendo cada carga 
            m_dblMatrizCortantesIzquierdos[iClaro, iCondicionDeCarga] += objElementosMecanicos.CortanteEnApoyoIzquierdo;    //Guarda el valor en la matriz de cortantes izquierdos para saber las cortantes en cada claro i y en cada condicion de carga
            m_dblMatrizMomentosIzquierdos[iClaro, iCondicionDeCarga] += objElementosMecanicos.MomentoEnApoyoIzquierdo;     //Guarda el valor en la matriz de momentos izquierdos para saber los momentos en cada claro i y en cada condicion de carga

            for (i = 0; i < 4; i++) //Llena el vector de cargas vm. Siendo i las filas que se modifican de m_dblMatriz_vm
            {
                if (iArreglo_n_code[i] > 0)    //Si no es un nudo de reacción 
                {
                    // Free rows take the negated fixed-end forces as equivalent nodal loads.
                    // Restrained rows, stored after the free ones, keep the forces with their sign
                    // so that they become part of the reaction.
                    m_dblMatriz_vm[iArreglo_n_code[i] - 1, iCondicionDeCarga] -= dblArregloElementosMecanicos[i];  //Se ponen los momentos y cortantes de empotramiento en las matrices vectores de las cargas
                }
                else //Si es una reaccion se guarda despues de los grados de libertad
                {
                    m_dblMatriz_vm[-iArreglo_n_code[i] - 1 + m_iNumeroDeGradosDeLibertad, iCondicionDeCarga] += dblArregloElementosMecanicos[i];
                }
            }
        }

        private void ObtieneMomentosDeEmpotramientoParaCargasEnClaros()
        {
            clsElementosMecanicos objElementosMecanicos = null;
            clsCondicionDeCarga objCondicionDeCargaActual = null;
            int iCondicionDeCarga = 0;
            int iClaro = 0;
            clsClaro objClaroActual = null;

            for (iClaro = 0; iClaro < m_objTrabe.NumeroDeClaros; iClaro++)
            {
                objClaroActual = m_objTrabe.ObtieneClaro(iClaro);

                for (iCondicionDeCarga = 0; iCondicionDeCarga < m_objTrabe.NumeroDeCondicionesDeCarga; iCondicionDeCarga++)
                {
                    objCondicionDeCargaActual = objClaroActual.ObtieneCondicionDeCarga(iCondicionDeCarga);

                    if (objCondicionDeCargaActual != null)
                    {
                        foreach (clsCarga objCargaActual in objCondicionDeCargaActual.Cargas)
                        {
                            objElementosMecanicos = objCargaActual.ElementosMecanicosDeEmpotramiento(objClaroActual.Longitud);  //Calcula los elementos mecánicos de empotramiento
                            LlenaVectoresDeCargaParaCadaCondicionYNudo(objElementosMecanicos, objCondicionDeCargaActual.NumeroDeCondicion, iClaro);
                        }
                    }
                }
            }
        }

        private void SiExistenHundimientos()
        {
            int iParaGradosDeLibertad = 0, iReaccion = 0, iCondicionDeCarga = 0;
            int iIndiceDeCoeficientesInicial = 0;
            double dblValor = 0;

            if (m_bHayHundimientos) //si existe algun hundimiento, el anterior vector de hundimientos se multiplicara por el de cargas.
            {
                for (iParaGradosDeLibertad = 0; iParaGradosDeLibertad < m_iNumeroDeGradosDeLibertad; iParaGradosDeLibertad++)
                {
                    dblValor = 0;

                    for (iReaccion = 0; iReaccion < m_iNumeroDeReacciones; iReaccion++)
                    {
                        // The cursor iIndiceDeCoeficientesInicial only moves forward. A
                        // coefficient is consumed only when its (i, j) pair matches the current
                        // free row and reaction column, so the k_b2 entries must be ordered by i
                        // and then by j for every entry to be reached.
                        if (m_iVector_i_k2[iIndiceDeCoeficientesInicial] == iParaGradosDeLibertad + 1 && m_iVector_j_k2[iIndiceDeCoeficientesInicial] == iReaccion + 1)   //Produce el producto de los vectores en el sistema de ecuaciones.
                        {
                            dblValor += m_dblHundimientos[iReaccion] * m_dblVector_k_b2[iIndiceDeCoeficientesInicial];
                            iIndiceDeCoeficientesInicial++;
                        }
                    }

                    for (iCondicionDeCarga = 0; iCondicionDeCarga < m_objTrabe.NumeroDeCondicionesDeCarga; iCondicionDeCarga++)
                    {
                        // The settlement term K_b2 times the settlement vector is the same for
                        // every load condition, so the same value is subtracted from every column
                        // of vm.
                        m_dblMatriz_vm[iParaGradosDeLibertad, iCondicionDeCarga] += -dblValor; //Realiza ese producto y lo guarda
                    }
                }
            }
        }

        /// <summary>
        /// Realiza la triangularización de la matriz y resuelve las cargas.
        /// </summary>
        private void Solver()
        {
            int iActual = 0;

            // With no free degree of freedom there is nothing to solve. vm then keeps only the
            // fixed-end terms, and the reactions come from those terms and the settlements.
            if (m_iNumeroDeGradosDeLibertad > 0)    //si hay al menos un grado de libertad.
            {
                TriangularizaMatrizDeEnsamble(); //El Solver trabaja con m_dblMatriz_k_bb y m_dblMatriz_vm, trabaja con la matriz de rigidez modificada k_bb.

                // The band is factored once and the factors are reused for every load condition.
                for (iActual = 0; iActual < m_objTrabe.NumeroDeCondicionesDeCarga; iActual++) //Resuelve cada Vector de cargas contra la misma matriz ya modificada por el metodo triangularizacion.
                {
                    PnBack(iActual);
                }
            }
        }

        /// <summary>
        /// Triangulariza la matriz de rigidez de KBB
        /// </summary>
        private void TriangularizaMatrizDeEnsamble()
        {
            int iAnchoMedio = 0;     //ancho de media banda
            int iContador = 0;
            int iContador2 = 0; //contador auxiliar

            iAnchoMedio = m_iAnchoDeMediaBandaDeMatriz_k_bb - 1;      //Es la influencia de la columna a la columna.
            iContador = m_iNumeroDeGradosDeLibertad - 1;        //Es el total de columnas que contiene toda la matriz de rigidez en gdl.

            // With exactly one free degree of freedom there is no elimination, and only the single
            // diagonal entry is checked.
            if (iContador != 0) //si es que hay un solo grado de libertad o en la trabe o no.
            {
                for (iContador2 = 0; iContador2 < iContador; iContador2++)
                {
                    FuncionTriang1(iAnchoMedio, iContador2);
                }
            }

            Auxiliar1Triang();
        }

        private void FuncionTriang1(int iInflue, int iKTurn)
        {
            // A pivot whose absolute value is below 1e-9 is treated as zero and the beam is
            // flagged as singular. That row is then not eliminated, but the loop over the
            // remaining rows continues.
            if (Math.Abs(m_dblMatriz_k_bb[iKTurn, 0]) < 0.000000001) //Si el valor de k_i_1 es muy pequeño....
            {
                Auxiliar2Triang();
                return;
            }

            FuncionTriang2(iInflue, iKTurn);
        }

        private void FuncionTriang2(int iInflue, int iKTurn)
        {
            int iKk1_k2 = 0; //es (ky+1,ky+2,ky+3)
            int iI = 0;
            int iJ = 0;
            int iMaximoAncho = 0;
            double dblInverso = 0;
            double dblCoeficiente = 0;

            // The reciprocal of the pivot is computed once per row. Each nonzero band entry in the
            // row becomes the factor entry / pivot, and that factor replaces the entry once it has
            // been used.
            dblInverso = 1 / m_dblMatriz_k_bb[iKTurn, 0]; //Esto es por Kii^-1

            for (iKk1_k2 = 1; iKk1_k2 <= iInflue; iKk1_k2++) //Recorre el renglon
            {
                if (m_dblMatriz_k_bb[iKTurn, iKk1_k2] != 0) //si no es cero
                {
                    dblCoeficiente = dblInverso * m_dblMatriz_k_bb[iKTurn, iKk1_k2];     //multiplicas Kii^-1 por el coheficiente de la matriz (Siendo estas las reducciones)

                    iI = iKTurn + iKk1_k2;
                    // A row that lies iKk1_k2 positions below the pivot shares only the band
                    // columns that remain after that offset, so the inner loop stops at half-band
                    // width minus offset minus one.
                    iMaximoAncho = m_iAnchoDeMediaBandaDeMatriz_k_bb - iKk1_k2 - 1;

                    for (iJ = 0; iJ <= iMaximoAncho; iJ++)
                    {
                        // The update reads the pivot row's entries before they are overwritten
                        // with factors by the assignment after this loop, so it must stay there.
                        m_dblMatriz_k_bb[iI, iJ] -= m_dblMatriz_k_bb[iKTurn, iKk1_k2 + iJ] * dblCoeficiente;    //Y luego las restas
                    }
                    m_dblMatriz_k_bb[iKTurn, iKk1_k2] = dblCoeficiente; //y el resultado lo guardas en su lugar
                }
            }
        }

        private void Auxiliar1Triang()
        {
            int iIndice = 0;

            iIndice = m_iNumeroDeGradosDeLibertad - 1;       //el indice es el numero de total de columnas de toda la matriz de rigidez.

            // The last diagonal entry is never used as a pivot inside the loop, so it is checked
            // separately here.
            if (Math.Abs(m_dblMatriz_k_bb[iIndice, 0]) < 0.000000001)   //Si el elemento de la diagonal es muy pequeño.
            {
                Auxiliar2Triang();
            }
        }

        private void Auxiliar2Triang()
        {
            m_bRealizoAnalisis = false;     //indica que la trabe colapsó
        }

        /// <summary>
        /// Realiza los cálculos de los desplazamientos de cada condicion de carga
        /// </summary>
        private void PnBack(int iJCond)
        {
            int iAnchoMedio = 0;      //Estos dos metodos se usan para poder sustituir los valores y obtener el paso final
            int iContador = 0;
            int iContador2 = 0;
            int iContador3 = 0;
            int iIndice = 0;

            iAnchoMedio = m_iAnchoDeMediaBandaDeMatriz_k_bb - 1;      //Estos dos metodos se usan para poder sustituir los valores y obtener el paso final
            iContador = m_iNumeroDeGradosDeLibertad - 1;

            if (iContador != 0)
            {
                for (iContador2 = 0; iContador2 < iContador; iContador2++)//Aqui ya no se triangula y se multiplica la matriz por todas las cargas.
                {
                    for (iContador3 = 1; iContador3 <= iAnchoMedio; iContador3++)
                    {
                        if (m_dblMatriz_k_bb[iContador2, iContador3] != 0)
                        {
                            iIndice = iContador2 + iContador3;
                            // Forward reduction of the load column uses the factors that the
                            // triangulation stored in the band, entry by entry in order. After a
                            // row has pushed its contribution down, that row is divided by its
                            // diagonal.
                            m_dblMatriz_vm[iIndice, iJCond] -= m_dblMatriz_vm[iContador2, iJCond] * m_dblMatriz_k_bb[iContador2, iContador3];
                        }

                    }
                    m_dblMatriz_vm[iContador2, iJCond] /= m_dblMatriz_k_bb[iContador2, 0];
                }
            }

            AuxiliarPNBack(iJCond);     //Realiza operaciones auxiliares sobre el resultado final.
        }

        private void AuxiliarPNBack(int iJCond)
        {
            int iAnchoMedio = 0;      //Estos dos metodos se usan para poder sustituir los valores y obtener el paso final
            int iContador = 0;
            int iContador2 = 0;
            int iRenglon = 0;
            int iKKYY = 0;
            int iContador3 = 0;
            int iIndice = 0;

            iAnchoMedio = m_iAnchoDeMediaBandaDeMatriz_k_bb - 1;      //Estos dos metodos se usan para poder sustituir los valores y obtener el paso final
            iContador = m_iNumeroDeGradosDeLibertad - 1;

            // The last free row only needs dividing by its diagonal. Back substitution then runs
            // from the second-last row upward.
            m_dblMatriz_vm[m_iNumeroDeGradosDeLibertad - 1, iJCond] /= m_dblMatriz_k_bb[m_iNumeroDeGradosDeLibertad - 1, 0];   //Estos dos metodos se usan para poder sustituir los valores y obtener el paso final

            if (iContador != 0)
            {
                for (iContador2 = 1; iContador2 <= iContador; iContador2++)     //Estos dos metodos se usan para poder sustituir los valores y obtener el paso final
                {
                    iKKYY = m_iAnchoDeMediaBandaDeMatriz_k_bb - 1;
                    iRenglon = m_iNumeroDeGradosDeLibertad - iContador2 - 1;
                    // iIndice - iContador3 walks from the farthest band column back toward the
                    // diagonal, matching iKKYY as it decreases from half-band width minus one. The
                    // two indices must change in step.
                    iIndice = iRenglon + m_iAnchoDeMediaBandaDeMatriz_k_bb;

                    for (iContador3 = 1; iContador3 <= iAnchoMedio; iContador3++)     //Estos dos metodos se usan para poder sustituir los valores y obtener el paso final
                    {
                        if (m_dblMatriz_k_bb[iRenglon, iKKYY] != 0)
                        {
                            m_dblMatriz_vm[iRenglon, iJCond] -= m_dblMatriz_vm[iIndice - iContador3, iJCond] * m_dblMatriz_k_bb[iRenglon, iKKYY];
                        }

                        iKKYY--;
                    }
                }
            }
        }

        private void CalculaValoresFinales()
        {
            int iClaro = 0, k = 0, j = 0;
            int[] iArreglo_n_code = new int[4];
            double[] dblGiros = new double[4];

            for (iClaro = 0; iClaro < m_objTrabe.NumeroDeClaros; iClaro++)  //Itera por cada claro
            {
                CalculaElNCodeDeCadaElemento(iArreglo_n_code, iClaro);  //Calcula el vector N_code de cada elemento i elemento 

                // The element stiffness is rebuilt here because the shared 4x4 array holds only
                // the last span's values after assembly.
                CalculaMatrizDeRigidezDeCadaElemento(iClaro);   //Calcula la matriz de rigidez k(4x4) para cada claro i de toda la estructura pag 331
                
                for (k = 0; k < 4; k++) //ciclo para el Nodo derecho del claro (1, 2, 3 o 4)
                {
                    for (j = 0; j < m_objTrabe.NumeroDeCondicionesDeCarga; j++) //Ciclo para el numero de cargas.
                    {
                        if (iArreglo_n_code[k] > 0)
                        {
                            dblGiros[k] = m_dblMatriz_vm[iArreglo_n_code[k] - 1, j];
                        }
                        else
                        {
                            AuxiliarDeCalculaValoresFinales(iClaro, k, dblGiros);
                        }
                           
                        // End forces are the fixed-end values already stored plus the span
                        // stiffness rows 0 and 1 times the four end displacements. Row 0 gives the
                        // left shear and row 1 gives the left moment.
                        m_dblMatrizCortantesIzquierdos[iClaro, j] += m_dblMatrizDeRigidez[0, k] * dblGiros[k];
                        m_dblMatrizMomentosIzquierdos[iClaro, j] += m_dblMatrizDeRigidez[1, k] * dblGiros[k];
                    }
                }
            }
        }

        private void AuxiliarDeCalculaValoresFinales(int iIndice1, int iIndice2, double[] dblGiros)
        {
            if (m_bHayHundimientos)
            {
                if (iIndice2 == 0)
                {
                    // A restrained end takes its displacement from the per-support settlement
                    // buffer: local index 0 is the left support (iClaro) and index 2 is the right
                    // support (iClaro + 1). Restrained rotations are zero.
                    dblGiros[iIndice2] = m_dblBufferHundimientos[iIndice1];
                }
                else if (iIndice2 == 2)
                {
                    dblGiros[iIndice2] = m_dblBufferHundimientos[iIndice1 + 1];
                }
                else
                {
                    dblGiros[iIndice2] = 0;
                }
            }
            else
            {
                dblGiros[iIndice2] = 0;
            }
        }

        private void OrdenaGirosYDesplazamientos()
        {
            int iClaro = 0, j = 0;

            for (iClaro = 0; iClaro < m_objTrabe.NumeroDeClaros; iClaro++)  //Ciclo exterior
            {
                for (j = 0; j < m_objTrabe.NumeroDeCondicionesDeCarga; j++) //ciclo Interior
                {
                    if (m_iVectorNCodeDeGiros[iClaro] > 0)  //SI el vector NCode de Giros es mayor que cero = Está en la MatrizDBB
                    {
                        m_dblMatrizGirosIzquierdos[iClaro, j] = m_dblMatriz_vm[m_iVectorNCodeDeGiros[iClaro] - 1, j];  //Del vector vm de cargas extrae los giros según el vector Giros.
                    }
                    else //SI el vector NCode de Giros es menor que cero = Está en la MatrizYYY
                    {
                        // A restrained rotation is zero. Settlements apply only to displacements.
                        m_dblMatrizGirosIzquierdos[iClaro, j] = 0; //Si el NCode es menor que CERO, es un nudo donde existe una carga.
                    }


                    if (m_iVectorNCodeDeDesplazamientos[iClaro] > 0)
                    {
                        m_dblMatrizDesplazamientosIzquierdos[iClaro, j] = m_dblMatriz_vm[m_iVectorNCodeDeDesplazamientos[iClaro] - 1, j];  //Del vector vm de cargas extrae los desplazamientos según el vector Desplazamientos.
                    }
                    else
                    {
                        // A support whose displacement is restrained reports its settlement, or 0
                        // when it has none.
                        m_dblMatrizDesplazamientosIzquierdos[iClaro, j] = m_dblBufferHundimientos[iClaro]; //SI son menores am CERO, entonces es un hundimiento 
                    }
                }
            }
        }

        private void CalculaReacciones()
        {
            int iCondicionDeCarga = 0;
            int iReaccion = 0;
            int iColumnaDeVector_k_b2 = 0;
            int iMatriz_vm = 0;
            double dblValor = 0;

            for (iCondicionDeCarga = 0; iCondicionDeCarga < m_objTrabe.NumeroDeCondicionesDeCarga; iCondicionDeCarga++)  //Recorre la condicion de carga para determinar las reacciones
            {
                for (iReaccion = 0; iReaccion < m_iNumeroDeReacciones; iReaccion++)       //Recorre el número de reacciones totales
                {
                    dblValor = 0;

                    for (iMatriz_vm = 0; iMatriz_vm < m_iNumeroDeGradosDeLibertad; iMatriz_vm++)    //Recorre la matriz vm
                    {
                        //Busca la posición correspondiente de Vm con k_b2
                        for (iColumnaDeVector_k_b2 = 0; iColumnaDeVector_k_b2 < m_iNumeroDeCoeficientesEnMatriz_k_b2; iColumnaDeVector_k_b2++) //Recorre los valores del vector k_b2
                        {
                            if (m_iVector_j_k2[iColumnaDeVector_k_b2] == iReaccion + 1 && m_iVector_i_k2[iColumnaDeVector_k_b2] == iMatriz_vm + 1)//Si el valor del vector j_k2 = reacción + 1 y el vector i_k2 = gdl + 1
                            {
                                dblValor += m_dblMatriz_vm[iMatriz_vm, iCondicionDeCarga] * m_dblVector_k_b2[iColumnaDeVector_k_b2];     //Realiza la multiplicación
                            }
                        }
                    }

                    // Adds K_yy times the settlements. Because only the upper band is stored, an
                    // entry below the diagonal is read from its mirrored position.
                    dblValor = MultiplicaReaccionesPorHundimientos(iReaccion, dblValor); //Si hay hundimientos lo multiplica por este factor hasta tenerlo arriba de la diagonal

                    // The reaction rows of vm already hold the fixed-end terms added during load
                    // placement. This line adds the stiffness part, K_by^T times the displacements
                    // plus K_yy times the settlements.
                    m_dblMatriz_vm[m_iNumeroDeGradosDeLibertad + iReaccion, iCondicionDeCarga] += dblValor; //Guarda el valor de la matriz en el correspondiente de la matriz vm de Gdl + numero de reacción y número de carga.
                }
            }
        }

        private double MultiplicaReaccionesPorHundimientos(int iIndice2, double dblValor)
        {
            int iKKYY = 0;
            
            if (m_bHayHundimientos) //verifica si hay hundimientos
            {
                for (iKKYY = 0; iKKYY < m_iNumeroDeReacciones; iKKYY++) //Se multiplican los hundimientos por las reacciones
                {
                    if (iKKYY >= iIndice2)  //Si el indice hacia KYY es mayor o igual que el indice de la reacción
                    {
                        // An entry lies inside the band only when its distance from the diagonal
                        // is less than the k_yy half-band width. Anything farther away is zero and
                        // has no storage.
                        if (iKKYY - iIndice2 < m_iAnchoDeMediaBandaDeMatriz_k_yy)    //Y el indice de la matriz este dentro del ancho de ancho de Kyy (NO DEJA QUE EL INDICE SEA MAYOR QUE EL ANCHO)
                        {
                            dblValor = dblValor + m_dblHundimientos[iKKYY] * m_dblMatriz_k_bb[m_iNumeroDeGradosDeLibertad + iIndice2, iKKYY - iIndice2]; //Si esto pasa entonces se multiplican por el hundimiento del respectivo nudo
                        }
                    }
                    else //Si no lo hace al reves
                    {
                        if (iIndice2 - iKKYY < m_iAnchoDeMediaBandaDeMatriz_k_yy)
                        {
                            dblValor = dblValor + m_dblHundimientos[iKKYY] * m_dblMatriz_k_bb[m_iNumeroDeGradosDeLibertad + iKKYY, iIndice2 - iKKYY];
                        }
                    }
                }
            }

            return dblValor;
        }

        private void AsignaElementosMecanicosACadaClaro()
        {
            int iClaro = 0;
            int iCondicionActual = 0;
            clsClaro objClaroActual = null;

            for (iClaro = 0; iClaro < m_objTrabe.NumeroDeClaros; iClaro++)  //Recorelos claros de la trabe para asignarles los e.m correspondientes a cada uno.
            {
                objClaroActual = m_objTrabe.ObtieneClaro(iClaro);    //Aquí se asignan los cortantes y t correspondientes a cada condición de carga en cada claro 

                for (iCondicionActual = 0; iCondicionActual < m_objTrabe.NumeroDeCondicionesDeCarga; iCondicionActual++)
                {
                    clsElementosMecanicos objElementosMecanicosActuales = new clsElementosMecanicos();   //Se asignan los elementos mecanicos a cada claro.
                    // Each new result object reports its changes through this class's huboCambios
                    // delegate, which is called only when a subscriber is attached.
                    objElementosMecanicosActuales.huboCambios = new clsElementosMecanicos.HuboCambiosDelegate(HuboCambios); //Indica que a esta clase se le asignaron cuevos valores

                    objElementosMecanicosActuales.CortanteEnApoyoIzquierdo = m_dblMatrizCortantesIzquierdos[iClaro, iCondicionActual];  //Asigna los valores correspondientes en base a la condicion de carga.
                    objElementosMecanicosActuales.MomentoEnApoyoIzquierdo = m_dblMatrizMomentosIzquierdos[iClaro, iCondicionActual];    //Asigna los valores correspondientes en base a la condicion de carga.
                    objElementosMecanicosActuales.GiroEnApoyoIzquierdo = m_dblMatrizGirosIzquierdos[iClaro, iCondicionActual];       //Asigna los valores correspondientes en base a la condicion de carga.
                    objElementosMecanicosActuales.DeflexionEnApoyoIzquierdo = m_dblMatrizDesplazamientosIzquierdos[iClaro, iCondicionActual];    //Asigna los valores correspondientes en base a la condicion de carga.
                    // The analysis has no torsion, so it is always written as zero.
                    objElementosMecanicosActuales.TorsionEnApoyoIzquierdo = 0;                                                          //Asigna los valores correspondientes en base a la condicion de carga.

                    objClaroActual.AsignarElementosMecanicos(objElementosMecanicosActuales, iCondicionActual); //Asigna los elementos mecanicos al claro actual.
                }
            }
        }

        /// <summary>
        /// Dispara al evento cuando en esta clase se asignaron valores
        /// </summary>
        private void HuboCambios()
        {
            if (huboCambios != null) huboCambios();
        }
        #endregion
    }
}
