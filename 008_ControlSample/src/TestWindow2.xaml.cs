/*
 * Code-behind for a test window whose constructor only loads its layout defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace ControlSample
{
	/// <summary>
	/// TestWindow2.xaml の相互作用ロジック
	/// </summary>
	public partial class TestWindow2 : Window
	{
		public TestWindow2()
		{
			InitializeComponent();
		}
	}
}
