using System.Windows;

namespace CytaNor.AccountsBridge.Wpf
{
    /// <summary>
    /// Interaction logic for App.xaml; it starts MainWindow.
    /// </summary>
    public partial class App : Application
    {
    }
}
