/*
 * Maps the numeric id of an ITypeDevice to a small device image path; ids 1 to 4 select the
 * Cd-rom, Dvd-rom, Blue-ray and File-Iso images.
 */
using System;
using System.Windows.Data;
using Sytemex.V1.Base;
using Sytemex.V1.Domain;

namespace Sytemex.V1.Controls
{
    class TypeDeviceToImageConverter : IValueConverter
    {
        public object Convert(object o, Type type,
          object parameter, System.Globalization.CultureInfo culture)
        {
            if (o == null)
                return null;

            // The value must implement ITypeDevice, and only its id decides the image.
            var deviceType = ((ITypeDevice)o).id;

            switch(deviceType){
                case 1 :return "/Resources/Images/Disc/Small/Cd-rom.png";
                case 2 :return "/Resources/Images/Disc/Small/Dvd-rom.png";
                case 3 :return "/Resources/Images/Disc/Small/Blue-ray.png";
                case 4 :return "/Resources/Images/Disc/Small/File-Iso.png";
                // Ids outside 1 to 4, including 0, throw ArgumentException.
                default:
                    throw new ArgumentException("Не поддерживаемый элемент TypeDevice");
            }
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
