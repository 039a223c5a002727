/*
 * Code-behind for a window with three sliders, each paired with its own text element through a
 * separate ValueChanged handler that writes that slider's current value as text.
 */
using System.Windows;
using System.Windows.Controls;

namespace ControlSample
{
    /// <summary>
    /// SliderSample.xaml の相互作用ロジック
    /// </summary>
    public partial class SliderSample : Window
    {
        public SliderSample()
        {
            InitializeComponent();
        }

        private void Slider1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The handler reads Slider1.Value rather than e.NewValue; both hold the new value once
            // the event fires.
            txtSliderValue1.Text = Slider1.Value.ToString();
        }

        private void Slider2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            txtSliderValue2.Text = Slider2.Value.ToString();
        }

        private void Slider3_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            txtSliderValue3.Text = Slider3.Value.ToString();
        }

    }
}
