/*
 * Code-behind for a window that shows the contents of a single-line and a multi-line text box when
 * submit is clicked.
 */
using System.Windows;
using System.Windows.Controls;

namespace ControlSample
{
    /// <summary>
    /// TextBoxSample.xaml の相互作用ロジック
    /// </summary>
    public partial class TextBoxSample : Window
    {
        public TextBoxSample()
        {
            InitializeComponent();
        }

        private void btnSubmit_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("txtSimpleの入力値：" + txtSimple.Text);
            // These are two separate modal boxes, so the second appears only after the first is
            // closed.
            MessageBox.Show("txtMultiLineの入力値：" + txtMultiLine.Text);
        }
    }
}
