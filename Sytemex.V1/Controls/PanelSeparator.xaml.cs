/*
 * Code-behind for a separator user control whose only work is loading its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Sytemex.V1.Controls
{
    /// <summary>
    /// PanelSeparator.xaml 的交互逻辑
    /// </summary>
    public partial class PanelSeparator : UserControl
    {
        public PanelSeparator()
        {
            InitializeComponent();
        }
    }
}
