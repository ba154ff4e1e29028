using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

using VigasDeConcreto.Biblioteca;
using VigasDeConcretoWPF.Controls;

namespace VigasDeConcretoWPF
{
    /// <summary>
    /// Interaction logic for VentanaDeSeccionDeLaViga.xaml
    /// </summary>
    public partial class VentanaDeSeccionDeLaViga : Window
    {
        /// <summary>
        /// Signature used to tell the owner window that the section dimensions changed.
        /// </summary>
        public delegate void DimensionesDeSeccionModificadaDelegate();
        private clsTrabe viga;
     
        // delegado que avisa que las dimensiones de la seccion fueron modificadas
        public DimensionesDeSeccionModificadaDelegate dimensionesDeSeccionModificada;

        public VentanaDeSeccionDeLaViga(clsTrabe viga)
        {
            InitializeComponent();

            this.viga = viga;
            // The user control gets this same beam object, so its edits act on this beam directly.
            this.DimensionesDeSeccionDeLaViga.viga = viga;

            // creamos el delegate que apunta a esta ventana para seleccionar la imagen de la seccion
            this.DimensionesDeSeccionDeLaViga.seccionTSeleccionada =
            new UserControlDimensionesDeSeccionDeLaViga.SeccionTSeleccionadaDelegate(this.MuestraTipoDeSeccion);

            // creamos el delegado para que modifique el boton de recalcular la viga despues de modificarse los datos de las dimensiones de la seccion
            this.DimensionesDeSeccionDeLaViga.dimensionesDeSeccionModificada =
                new UserControlDimensionesDeSeccionDeLaViga.DimensionesDeSeccionModificadaDelegate(this.DimensionesDeSeccionFueronModificadas);
        }

        private void ButtonCerrar_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        // muestra la imagen correspondiente al tipo de seccion (T o Rectangular)
        private void MuestraTipoDeSeccion(bool seccionT)
        {
            if (seccionT)
            {
                Uri uri = new Uri("pack://application:,,,/Im" + "\u00E1" + "genes/Sección T.png");
                this.ImagenSeccionDeLaViga.Source = new System.Windows.Media.Imaging.BitmapImage(uri);
            }
            else
            {
                Uri uri = new Uri("pack://application:,,,/Im" + "\u00E1" + "genes/Sección Rectangular.png");
                this.ImagenSeccionDeLaViga.Source = new System.Windows.Media.Imaging.BitmapImage(uri);
            }
        }

        // repercute los cambios a la ventana principal y activa la opcion de recalcular la viga
        private void DimensionesDeSeccionFueronModificadas()
        {
            // Forwards the control's notice only if the owner subscribed; with no subscriber the
            // change goes no further.
            if (this.dimensionesDeSeccionModificada != null)
            {
                this.dimensionesDeSeccionModificada();  
            }
        }
    }
}
