/*
 * Defines a lookless disc control. The static constructor points the default style key at this
 * type, so its whole appearance comes from the matching theme style.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Sytemex.V1.Domain;
using Sytemex.V1.Utils;

namespace Sytemex.V1.Controls
{
    /// <summary>
    /// Класс диска.
    /// </summary>
    public class CompactModeCDDisc : Control
    {
        static CompactModeCDDisc()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof (CompactModeCDDisc),
                                                     new FrameworkPropertyMetadata(typeof (CompactModeCDDisc)));
        }
    }
}
