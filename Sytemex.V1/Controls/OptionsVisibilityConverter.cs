using System;
using System.Globalization;
using System.Windows.Data;
using Sytemex.V1.Domain;

namespace Sytemex.V1.Controls
{
    /// <summary>
    /// Класс устанавливает видимость панели настроек.
    /// </summary>
    internal class OptionsVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Метод возвращает "Visible" для панели настроек, если тип диска устройства равен DiscKind.Blu_Ray, иначе возвращает "Hidden".
        /// </summary>
        public object Convert(object o, Type type, object parameter, CultureInfo culture)
        {
            // A null device yields null, which leaves the binding with no usable visibility value.
            if (o == null)
                return null;
            
            try
            {
                // Any failure, such as a source that is not an IDevice, is rethrown as
                // ArgumentException carrying the value's text.
                IDevice dev = (IDevice) o;

                if (dev.Type == Base.DiscKind.Blu_Ray)
                {
                    // Strings are returned rather than Visibility values, so the target property
                    // must accept conversion from "Visible" and "Hidden".
                    return "Visible";
                }

                return "Hidden";
            }
            catch
            {
                throw new ArgumentException("Ошибка " + o);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
