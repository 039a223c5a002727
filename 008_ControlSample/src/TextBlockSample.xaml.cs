/*
 * Code-behind for a text block demonstration window; the constructor only loads the content
 * defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace ControlSample
{
    /// <summary>
    /// TextBlockSample.xaml の相互作用ロジック
    /// </summary>
    public partial class TextBlockSample : Window
    {
        public TextBlockSample()
        {
            InitializeComponent();
        }
    }
}
