/*
 * Code-behind for the TestWindows window, which loads its XAML layout and wires up a button click
 * handler.
 */
using System.Windows;
using System.Windows.Controls;

namespace ControlSample
{
	/// <summary>
	/// TestWindows.xaml の相互作用ロジック
	/// </summary>
	public partial class TestWindows : Window
	{
		public TestWindows()
		{
            InitializeComponent();
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			
		}
	}
}
