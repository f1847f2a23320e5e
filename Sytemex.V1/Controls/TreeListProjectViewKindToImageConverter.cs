/*
 * Gives the icon path for a tree list item from its IProjectView Type, choosing the project,
 * folder or document image.
 */
using System;
using System.Windows.Data;
using Sytemex.V1.Domain;
using Sytemex.V1.Base;

namespace Sytemex.V1.Controls
{
    class TreeListProjectViewKindToImageConverter : IValueConverter
    {
        #region IValueConverter Members
        public object Convert(object o, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null item gives null, so no image is requested.
            if (o == null)
                return null;

            // The cast throws if the value does not implement IProjectView.
            ProjectViewKind objectType = ((IProjectView)o).Type;

            if (objectType == ProjectViewKind.Project)
                return "/Resources/Images/ProjectType/project.png";

            if (objectType == ProjectViewKind.Directory)
                return "/Resources/Images/ProjectType/folder.png";

            if (objectType == ProjectViewKind.File)
                return "/Resources/Images/ProjectType/document.png";

            // Any other ProjectViewKind throws ArgumentException instead of falling back to an
            // image.
            throw new ArgumentException("Не поддерживаемый элемент ProjectViewKind");
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
