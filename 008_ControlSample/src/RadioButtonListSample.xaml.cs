/*
 * Code-behind for a radio button list window; the constructor only loads the layout defined in
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ControlSample
{
    /// <summary>
    /// RadioButtonListSample.xaml の相互作用ロジック
    /// </summary>
    public partial class RadioButtonListSample : Window
    {
        public RadioButtonListSample()
        {
            InitializeComponent();
        }
    }
}
