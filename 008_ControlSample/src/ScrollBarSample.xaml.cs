/*
 * Code-behind for a window that copies a scroll bar's current value into a text block whenever the
 * value changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ControlSample
{
    /// <summary>
    /// ScrollBarSample.xaml の相互作用ロジック
    /// </summary>
    public partial class ScrollBarSample : Window
    {
        public ScrollBarSample()
        {
            InitializeComponent();
        }

        private void ScrollBar1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Value is a double, so the text may show fractions such as 12.5.
            tbCurrentValue.Text = ScrollBar1.Value.ToString();
        }
    }
}
