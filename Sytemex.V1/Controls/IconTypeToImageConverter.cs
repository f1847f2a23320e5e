/*
 * Turns an integer icon code from 0 to 4 into the path of one of five icon images, covering
 * information, error, warning, the questing icon and completion.
 */
using System;
using System.Windows.Data;
using Sytemex.V1.Base;

namespace Sytemex.V1.Controls
{
    /// <summary>
    /// Uses for convert image to IconType.
    /// Could be several types of images. Default is Information image.
    /// </summary>
    class IconTypeToImageConverter : IValueConverter
    {
        #region IValueConverter Members
        public object Convert(object o, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value gives null, so no image is shown.
            if (o == null)
                return null;

            // The value must be a boxed int for this unboxing cast to succeed.
            int infoType = (int)o;

            switch (infoType)
            {
                case 0 : return "/Resources/Images/Icons/info_icon.png";
                case 1 : return "/Resources/Images/Icons/error_icon.png";
                case 2 : return "/Resources/Images/Icons/warning_icon.png";
                case 3 : return "/Resources/Images/Icons/questing_icon.png";
                case 4 : return "/Resources/Images/Icons/complete_icon.png";
                // Codes outside 0 to 4 throw ArgumentException rather than falling back to one of
                // the images.
                default :
                    throw new ArgumentException("Не поддерживаемый элемент IconType");
            }
           
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
