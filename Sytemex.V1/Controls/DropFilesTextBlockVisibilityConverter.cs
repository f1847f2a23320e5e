using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Sytemex.V1.Base;

namespace Sytemex.V1.Controls
{
    /// <summary>
    /// Класс устанавливает видимость текста о возможности перетаскивания файлов к списку перезождения.
    /// </summary>
    internal class DropFilesTextBlockVisibilityConverter : IMultiValueConverter
    {
        /// <summary>
        /// Метод возвращает Visibility.Visible, если программа в состоянии остановки, 
        /// и если в списке проигрывания нет позиций, иначе возвращает Visibility.Collapsed.
        /// </summary>
        public object Convert(object[] o, Type type, object parameter, CultureInfo culture)
        {
            // Expects the application state first and the list item count second; values beyond
            // two are ignored.
            if (o.Length < 2)
                throw new ArgumentException("The count of values must be more than 1", "values");

            ApplicationStateKind applicationState = (ApplicationStateKind) o[0];
            // The count must arrive as a boxed int, otherwise the cast throws.
            int listItemsCount = (int) o[1];

            // Text shows only when stopped with an empty list; a stopped state with items, or any
            // other state, hides it.
            if (applicationState == ApplicationStateKind.Stopped && listItemsCount == 0)
            {
                return Visibility.Visible;
            }
            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
