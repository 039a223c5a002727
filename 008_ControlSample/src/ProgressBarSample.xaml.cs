/*
 * Code-behind for a window whose start button advances a progress bar by ten on each click.
 */
using System.Windows;
using System.Windows.Controls;

namespace ControlSample
{
    /// <summary>
    /// ProgressBarSample.xaml の相互作用ロジック
    /// </summary>
    public partial class ProgressBarSample : Window
    {
        public ProgressBarSample()
        {
            InitializeComponent();
        }

        private void btnStart_Click(object sender, RoutedEventArgs e)
        {
            // RangeBase coerces Value to Maximum, so clicks past the top leave the bar full.
            ProgressBar1.Value = ProgressBar1.Value + 10;
        }
    }
}
