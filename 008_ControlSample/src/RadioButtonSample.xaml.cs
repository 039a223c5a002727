/*
 * Code-behind for a window with two independent radio groups, sports and animals, whose submit
 * handler reports the checked choice in each group.
 */
using System.Windows;
using System.Windows.Controls;

namespace ControlSample
{
    /// <summary>
    /// RadioButtonSample.xaml の相互作用ロジック
    /// </summary>
    public partial class RadioButtonSample : Window
    {
        public RadioButtonSample()
        {
            InitializeComponent();
        }

        private void btnSubmit_Click(object sender, RoutedEventArgs e)
        {
            // The else-if chain yields at most one message for the sports group and none when no
            // sports button is checked.
            if ((bool)rdoBaseball.IsChecked) MessageBox.Show("野球が選択されました．");
            else if ((bool)rdoSoccer.IsChecked) MessageBox.Show("サッカーが選択されました．");
            else if ((bool)rdoMotorSports.IsChecked) MessageBox.Show("モータースポーツが選択されました．");
            // A separate if starts the animal group, so one click can produce up to two messages.
            if ((bool)rdoDog.IsChecked) MessageBox.Show("いぬが選択されました．");
            else if ((bool)rdoHorse.IsChecked) MessageBox.Show("うまが選択されました．");
            else if ((bool)rdoGoat.IsChecked) MessageBox.Show("やぎが選択されました．");
        }
    }
}
