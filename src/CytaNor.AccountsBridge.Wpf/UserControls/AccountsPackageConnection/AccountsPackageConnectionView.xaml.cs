/*
 * Code-behind for the accounts package connection view; its constructor loads the XAML through
 * InitializeComponent and adds no other logic.
 */
using System.Windows.Controls;

namespace CytaNor.AccountsBridge.Wpf.UserControls.AccountsPackageConnection
{
    /// <summary>
    /// Interaction logic for AccountsPackageConnectionView.xaml
    /// </summary>
    public partial class AccountsPackageConnectionView : UserControl
    {
        public AccountsPackageConnectionView()
        {
            InitializeComponent();
        }
    }
}
