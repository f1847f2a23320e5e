/*
 * Maps the Type of a bound ICommand item to the path of its command icon image.
 */
using System;
using System.Windows.Data;
using Sytemex.V1.Base;
using Sytemex.V1.Domain;

namespace Sytemex.V1.Controls
{
    class CommandToImageConverter : IValueConverter
    {

        public object Convert(object o, Type type,
           object parameter, System.Globalization.CultureInfo culture)
        {
            // A null item gives null, so no image is requested.
            if (o == null)
                return null;

            // The cast throws if the bound value does not implement ICommand.
            CommandKind commandType = ((ICommand)o).Type;

            // Empty gives an empty string rather than null or a path.
            if (commandType == CommandKind.Empty)
                return String.Empty;

            if (commandType == CommandKind.NewISO)
                return "/Resources/Images/Command/Data_CD-DVD.png";

            if (commandType == CommandKind.MediaToMedia)
                return "/Resources/Images/Command/Media_studio.png";

            if (commandType == CommandKind.MediaToISO)
                return "/Resources/Images/Command/Copy_CD-DVD.png";

            if (commandType == CommandKind.BackupProject)
                return "/Resources/Images/Command/Backup.png";

            // Any other CommandKind throws, so a new kind needs its own branch here before it can
            // be bound.
            throw new ArgumentException("Не поддерживаемый элемент CommandKind");
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
