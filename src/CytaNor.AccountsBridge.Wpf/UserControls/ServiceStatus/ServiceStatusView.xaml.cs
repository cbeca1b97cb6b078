/*
 * Code-behind for the service status view; its constructor only loads the XAML through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace CytaNor.AccountsBridge.Wpf.UserControls.ServiceStatus
{
    /// <summary>
    /// Interaction logic for ServiceStatusView.xaml
    /// </summary>
    public partial class ServiceStatusView : UserControl
    {
        public ServiceStatusView()
        {
            InitializeComponent();
        }
    }
}
