/*
 * Code-behind for a window whose button reads a tab control's selected item, value and content.
 */
using System.Windows;
using System.Windows.Controls;

namespace ControlSample
{
    /// <summary>
    /// TabControlSample.xaml の相互作用ロジック
    /// </summary>
    public partial class TabControlSample : Window
    {
        public TabControlSample()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // With TabItem children, SelectedItem is the tab itself, while SelectedContent is that
            // tab's Content.
            object item = TabControl1.SelectedItem;
            object value = TabControl1.SelectedValue;
            object content = TabControl1.SelectedContent;
        }
    }
}
