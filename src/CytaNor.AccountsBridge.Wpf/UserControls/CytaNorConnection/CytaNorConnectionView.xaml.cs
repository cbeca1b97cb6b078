/*
 * Code-behind for the cloud connection view; its constructor only loads the XAML through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace CytaNor.AccountsBridge.Wpf.UserControls.CytaNorConnection
{
    /// <summary>
    /// Interaction logic for CytaNorConnectionView.xaml
    /// </summary>
    public partial class CytaNorConnectionView : UserControl
    {
        public CytaNorConnectionView()
        {
            InitializeComponent();
        }
    }
}
