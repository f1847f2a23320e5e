using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows;
using Sytemex.V1.Base;

namespace Sytemex.V1.Controls
{
    /// <summary>
    /// Класс делает доступным(недоступным) панель с настройками, и кнопку, которая вызывает панель с настройками.
    /// </summary>
    internal class ProcessTypeToControlIsEnabledConverter : IValueConverter
    {
        /// <summary>
        /// Метод возвращает true в случае, если программа не в состоянии воспроизведения, она может быть не
        /// инициализирована, или находится в состоянии остановки. В противном случае возвращает false.
        /// </summary>
        public object Convert(object o, Type type, object parameter, CultureInfo culture)
        {
            // Controls are enabled only in the NULL and Stop states; every other process state
            // disables them.
            ProcessKind processKind = (ProcessKind)o;

            // Any ProcessKind value added later also disables the controls unless it is listed
            // here.
            return processKind == ProcessKind.NULL || processKind == ProcessKind.Stop;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
