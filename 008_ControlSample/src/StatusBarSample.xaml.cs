/*
 * Code-behind for a status bar demonstration window; the constructor only loads the content
 * defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace ControlSample
{
    /// <summary>
    /// StatusBarSample.xaml の相互作用ロジック
    /// </summary>
    public partial class StatusBarSample : Window
    {
        public StatusBarSample()
        {
            InitializeComponent();
        }
    }
}
