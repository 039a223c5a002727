using System;
using System.Windows;

namespace ControlSample
{
    /// <summary>
    /// Opens the window whose class name is the first argument, e.g. SliderSample; TestWindows when
    /// none is given.
    /// </summary>
    public class App : Application
    {
        [STAThread]
        public static void Main(string[] args)
        {
            string windowName = args.Length > 0 ? args[0] : "TestWindows";
            Type windowType = typeof(App).Assembly.GetType("ControlSample." + windowName, true);
            new App().Run((Window)Activator.CreateInstance(windowType));
        }
    }
}
