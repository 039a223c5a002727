/*
 * Code-behind for a window that shows whatever was typed into a password box in a message box.
 */
using System.Windows;
using System.Windows.Controls;

namespace ControlSample
{
    /// <summary>
    /// PasswordBoxSample.xaml の相互作用ロジック
    /// </summary>
    public partial class PasswordBoxSample : Window
    {
        public PasswordBoxSample()
        {
            InitializeComponent();
        }

        private void btnSubmit_Click(object sender, RoutedEventArgs e)
        {
            // Password is read at click time, so the message shows the current contents.
            MessageBox.Show("PasswordBoxの入力値：" + PasswordBox1.Password);
        }

    }
}
