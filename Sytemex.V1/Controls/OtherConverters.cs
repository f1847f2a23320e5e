/*
 * Value converters for WPF bindings that map domain values to image paths, brushes, booleans and
 * text. Most of them look up resources by key in the first merged dictionary of the application
 * resources, so those keys must exist there. Only the toggle-button converter implements
 * ConvertBack; the others throw NotImplementedException, so they suit one-way bindings.
 */
using System;
using System.Windows.Data;
using Sytemex.V1.Domain;
using Sytemex.V1.Base;
using System.Windows.Media;
using System.Windows;

namespace Sytemex.V1.Controls {
    /// <summary>
    /// Converts <code>Enum DiscKind</code> value into image source path
    /// </summary>
    class DiscKindToImageConverter: IValueConverter {
        #region IValueConverter Members

        /// <summary>
        /// The bound value is an IDevice, not a DiscKind itself, and the image is chosen from its
        /// Type; a null value returns null, so the target shows no image.
        /// </summary>
        public object Convert(object o, Type type, object parameter, System.Globalization.CultureInfo culture) {
            if (o==null) return null;
            switch(((IDevice)o).Type) {
                case DiscKind.Disc: {
                    return string.Empty;
                }
                case DiscKind.CD: {
                    return "/Resources/Images/Disc/Small/Cd-rom.png";
                }
                case DiscKind.DVD: {
                    return "/Resources/Images/Disc/Small/Dvd-rom.png";
                }
                case DiscKind.BRay: {
                    return "/Resources/Images/Disc/Small/Blue-ray.png";
                }
                case DiscKind.ISO: {
                    return "/Resources/Images/Disc/Small/File-Iso.png";
                }
            }
            // Any DiscKind value without a case above ends here with an ArgumentException.
            throw new System.ArgumentException("Не поддерживаемый элемент DiscKind");
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotImplementedException();
        }

        #endregion
    }
    /// <summary>
    /// Converts <code>Enum <see cref="ApplicationStateKind"/></code> value into the color brush of the circle progress bar
    /// </summary>
    class ApplicationStateToCircleProcessBarColorConverter: IValueConverter {
        #region IValueConverter Members

        /// <summary>
        /// The bound value must be a boxed ApplicationStateKind, or the unboxing cast throws. State
        /// groups are checked in order and the first match wins. For example, BurnerBurnIso falls
        /// in the burning group, and any state in no group gets DefaultBackground.
        /// </summary>
        public object Convert(object o, Type type, object parameter, System.Globalization.CultureInfo culture) {
            ApplicationStateKind state = (ApplicationStateKind)o;
            if((state==ApplicationStateKind.BurnerReadIso)||(state==ApplicationStateKind.UserprocessCopyDataCdDvdPanelToFolder)) return (SolidColorBrush)Application.Current.Resources.MergedDictionaries[0]["CircleProgressBarDropingFilesColor"];

            if((state==ApplicationStateKind.BurnerBurnDataCdDvdPanel)||(state==ApplicationStateKind.BurnerBurnLastDataCdDvdPanel)
               ||(state==ApplicationStateKind.BurnerBurnLastIso)||(state==ApplicationStateKind.BurnerBurnIso)||(state==ApplicationStateKind.UserprocessCopyDataCdDvdPanelToBurner)) return (SolidColorBrush)Application.Current.Resources.MergedDictionaries[0]["CircleProgressBarBurningFilesColor"];

            // Both burn error states map to the error color.
            if((state==ApplicationStateKind.BurnerBurnLastError)||(state==ApplicationStateKind.BurnerBurnLastDataError)) return (SolidColorBrush)Application.Current.Resources.MergedDictionaries[0]["CircleProgressBarErrorFilesColor"];

            // Only BurnerDisconvering uses the erasing color.
            if(state==ApplicationStateKind.BurnerDisconvering) return (SolidColorBrush)Application.Current.Resources.MergedDictionaries[0]["CircleProgressBarErasingFilesColor"];

            return (SolidColorBrush)Application.Current.Resources.MergedDictionaries[0]["DefaultBackground"];
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotImplementedException();
        }

        #endregion
    }
    /// <summary>
    /// Converts <code>Enum <see cref="ApplicationStateKind"/></code> value into the border background of the compact mode window
    /// </summary>
    class ApplicationStateToCompactModeWindowBorderConverter: IValueConverter {
        #region IValueConverter Members

        /// <summary>
        /// Only the two burn error states get the error background; every other state gets the
        /// normal border background. The resource is returned uncast, so it may be any value the
        /// target property accepts.
        /// </summary>
        public object Convert(object o, Type type, object parameter, System.Globalization.CultureInfo culture) {
            ApplicationStateKind state = (ApplicationStateKind)o;
            if((state==ApplicationStateKind.BurnerBurnLastError)||(state==ApplicationStateKind.BurnerBurnLastDataError)) return Application.Current.Resources.MergedDictionaries[0]["CompactModeErrorBackground"];

            
            return Application.Current.Resources.MergedDictionaries[0]["CompactModeWindowBorderBackground"];
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotImplementedException();
        }

        #endregion
    }
    /// <summary>
    /// Converts <code>Enum <see cref="ApplicationStateKind"/></code> value into the checked state of a toggle button
    /// </summary>
    class ApplicationStateToToggleButtonCheckedConverter: IValueConverter {
        #region IValueConverter Members

        /// <summary>
        /// The converter parameter must also be an ApplicationStateKind value, since a plain string
        /// parameter would fail the cast. The result is true only when the bound state equals the
        /// parameter, so each toggle button is checked just for its own state.
        /// </summary>
        public object Convert(object o, Type type, object parameter, System.Globalization.CultureInfo culture) {
            ApplicationStateKind state = (ApplicationStateKind)o;
            ApplicationStateKind p=(ApplicationStateKind)parameter;

            if(state==p) return true;
            return false;
        }
        /// <summary>
        /// Returns the parameter whatever the value is, so both checking and unchecking write the
        /// button's own state back to the source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            return parameter;
        }

        #endregion
    }
    /// <summary>
    /// Converts the process kind and the "save ISO" checked state into the enabled state of the volume label
    /// </summary>
    class ProcessTypeAndIsCheckedSaveIsoToVolumeLabelEnabledConverter: IMultiValueConverter {
        #region IMultiValueConverter Members

        /// <summary>
        /// The values come in order: the process kind, then the save-ISO flag. Fewer than two
        /// values throws, and extra values are ignored. For example, (DataCdDvd, false) gives true,
        /// while (DataCdDvd, true) or any other kind gives false.
        /// </summary>
        public object Convert(object[] o, Type type, object parameter, System.Globalization.CultureInfo culture) {
            if(o.Length<2) throw new System.ArgumentException("The count of values must be more than 1", "values");
            ProcessKind t=(ProcessKind)o[0];
            Boolean isSaveIsoChecked=(Boolean)o[1];
            

            if((t==ProcessKind.DataCdDvd)&&(isSaveIsoChecked==false)) return true;

            return false;
        }
        public object[] ConvertBack(object value, Type[] targetType, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotImplementedException();
        }

        #endregion
    }
    /// <summary>
    /// Converts <code>Enum <see cref="ActiveMenuKind"/></code> value into information text
    /// </summary>
    class ActiveMenuToInformationTextConverter: IValueConverter {
        #region IValueConverter Members

        /// <summary>
        /// Maps each menu to a resource string. Backup, MediaStudio and Download share the
        /// not-available text, and None, Options or any unlisted value fall through to an empty
        /// string.
        /// </summary>
        public object Convert(object o, Type type, object parameter, System.Globalization.CultureInfo culture) {
            ActiveMenuKind state=(ActiveMenuKind)o;

            switch(state) {
                case ActiveMenuKind.Backup: {
                    return Properties.Resources.xmnNotAvailable;
                }
                case ActiveMenuKind.CopyCdDvd: {
                    return Properties.Resources.xmnCopyCdDvd;
                }
                case ActiveMenuKind.MediaStudio: {
                    return Properties.Resources.xmnNotAvailable;
                }
                case ActiveMenuKind.DataCdDvd: {
                    return Properties.Resources.xmnDataCdDvd;
                }
                case ActiveMenuKind.NewProject: {
                    return Properties.Resources.xmnNewProject;
                }
                case ActiveMenuKind.FromImage: {
                    return Properties.Resources.xmnFromImage;
                }
                case ActiveMenuKind.CopyCdDvdPanel: {
                    return Properties.Resources.xmnCopyCdDvdPanel;
                }
                case ActiveMenuKind.Create: {
                    return Properties.Resources.xmnCreate;
                }
                case ActiveMenuKind.Download: {
                    return Properties.Resources.xmnNotAvailable;
                }
                case ActiveMenuKind.MiniMode: {
                    return Properties.Resources.xmnMiniMode;
                }
            }
            return "";
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotImplementedException();
        }

        #endregion
    }
}
