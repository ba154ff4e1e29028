using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace VigasDeConcretoWPF
{
    /// <summary>
    /// Es un convertidor que, a partir de decirle que lo ocupa, 
    /// se ajusta a un ListView y les asigna un número ordinal a 
    /// cada elemento de la lista
    /// </summary>
    public class OrdinalConverter : IValueConverter
    {
        /// <summary>
        ///  Convierte el número de índice
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ListViewItem item = value as ListViewItem;
            int ordinal = 0;
            if (item != null)
            {
                // Assumes the item's owner is a ListView; any other owner makes this null.
                ListView listView = ItemsControl.ItemsControlFromItemContainer(item) as ListView;
                ordinal = listView.ItemContainerGenerator.IndexFromContainer(item) + 1;
            }
            return ordinal;
        }
        /// <summary>
        ///  Esta clase no convierte de regreso
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new InvalidOperationException();
        }
    }
}
