/*
 * Maps the current ApplicationStateKind, together with a CompactModeCommandButtonKind passed as
 * the binding parameter, to Visible or Collapsed for one compact-mode command button. Each button
 * kind has its own set of states in which it shows. A button kind that none of the checks tests,
 * or a state outside that kind's set, yields Collapsed. Only the one-way direction is handled, and
 * ConvertBack throws.
 */
using System;
using System.Windows.Data;
using Sytemex.V1.Base;
using System.Windows.Controls;

namespace Sytemex.V1.Controls
{
    /// <summary>
    /// Convert application state in ComboBox visibility.
    /// </summary>
    class ApplicationStateToButtonVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members
        public object Convert(object o, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            // Both casts assume the bound value is an ApplicationStateKind and the parameter a
            // CompactModeCommandButtonKind; a null or any other type throws here.
            ApplicationStateKind applicationStateKind = (ApplicationStateKind)o;
            CompactModeCommandButtonKind compactModeCommandButtonKind = (CompactModeCommandButtonKind)parameter;

            // Starts as hidden, so a button kind that matches none of the checks below stays
            // Collapsed.
            bool isVisibility = false;

            // These are separate ifs, but each tests a different button kind, so at most one of
            // them assigns the result. Example: StartCopy with CompactMode gives Visible;
            // StartCopy with MT_MCopyProcess gives Collapsed.
            if (compactModeCommandButtonKind == CompactModeCommandButtonKind.StartCopy)
            {
                isVisibility = (applicationStateKind == ApplicationStateKind.MT_MSelectIColect) ||
                               (applicationStateKind == ApplicationStateKind.MT_MSelectBInitDisc) ||
                               (applicationStateKind == ApplicationStateKind.IT_ISelectIColect) ||
                               (applicationStateKind == ApplicationStateKind.CompactMode);
            }

            if (compactModeCommandButtonKind == CompactModeCommandButtonKind.StartBirn)
            {
                isVisibility = applicationStateKind == ApplicationStateKind.IT_ISelectBInitDisc;
            }

            // Stop shows only while one of the three copy or backup process states is active.
            if (compactModeCommandButtonKind == CompactModeCommandButtonKind.Stop)
            {
                isVisibility = (applicationStateKind == ApplicationStateKind.MT_MBackupProcess) ||
                               (applicationStateKind == ApplicationStateKind.MT_MCopyProcess) ||
                               (applicationStateKind == ApplicationStateKind.IT_IBackupProcess);
            }

            if (compactModeCommandButtonKind == CompactModeCommandButtonKind.EjectDisk)
            {
                isVisibility = applicationStateKind == ApplicationStateKind.MT_MFinish;
            }

            if (compactModeCommandButtonKind == CompactModeCommandButtonKind.Error)
            {
                isVisibility = (applicationStateKind == ApplicationStateKind.ModalMessage) ||
                               (applicationStateKind == ApplicationStateKind.ModalMessageS) ||
                               (applicationStateKind == ApplicationStateKind.IT_IFinish);
            }

            return isVisibility ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
