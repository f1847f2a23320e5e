/*
 * Multi-value converter that shows the circle progress bar only when two conditions hold. The
 * application must be in one of its process, finish or modal-message states, and the bound
 * progress rate must be above zero. The binding must supply the state first and an int rate
 * second; any further values are ignored.
 */
using System;
using System.Windows.Data;
using Sytemex.V1.Base;

namespace Sytemex.V1.Controls
{
    /// <summary>
    /// Converter for analysis process status.
    /// </summary>
    class CircleProcessBarVisibilityConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members
        public object Convert(object[] o, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            if (o.Length < 2)
            {
                throw new ArgumentException("The count of values must be more than 1", "values");
            }

            ApplicationStateKind applicationStateKind = (ApplicationStateKind)o[0];
            // The rate must be boxed as an int; a boxed double would make this unboxing cast
            // throw.
            int processRate = (int)o[1];

            bool result = false;

            if (applicationStateKind == ApplicationStateKind.MT_MBackupProcess ||
                applicationStateKind == ApplicationStateKind.MT_MFinish ||
                applicationStateKind == ApplicationStateKind.ModalMessage ||
                applicationStateKind == ApplicationStateKind.ModalMessageS ||
                applicationStateKind == ApplicationStateKind.MT_MCopyProcess ||
                applicationStateKind == ApplicationStateKind.IT_IBackupProcess ||
                applicationStateKind == ApplicationStateKind.IT_IFinish
                )
            {
                // A zero or negative rate keeps the bar hidden even in a listed state: MT_MFinish
                // with rate 0 gives Collapsed, and with rate 5 gives Visible.
                if (processRate > 0)
                {
                    result = true;
                }
            }

            return result ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }
        public object[] ConvertBack(object value, Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
