/*
 * Code-behind for a style demonstration window; its constructor only loads the XAML and adds no
 * behaviour.
 */
using System.Windows;
using System.Windows.Controls;

namespace ControlSample
{
    /// <summary>
    /// SimpleStyleSample.xaml の相互作用ロジック
    /// </summary>
    public partial class SimpleStyleSample : Window
    {
        public SimpleStyleSample()
        {
            InitializeComponent();
        }
    }
}
