/*
 * Builds a Castle Windsor container when the window is created, resolves the main view model from
 * it as the DataContext, and switches the mouse cursor to a wait cursor while that view model
 * reports IsBusy.
 */
using CytaNor.AccountsBridge.Wpf.Mvvm;
using CytaNor.AccountsBridge.Wpf.Windsor;
using Castle.Windsor;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace CytaNor.AccountsBridge.Wpf
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            // In the XAML designer the constructor stops here, so no container is built and
            // DataContext stays unset.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            IWindsorContainer container = CreateContainer();
            MainWindowViewModel viewModel = container.Resolve<MainWindowViewModel>();
            DataContext = viewModel;

            viewModel.PropertyChanged += OnChangeBusyState;
        }

        private void OnChangeBusyState(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            // Only IsBusy notifications change the cursor, and the sender must derive from
            // ViewModelBase; any other sender is ignored.
            if (args.PropertyName.Equals(nameof(ViewModelBase.IsBusy)))
            {
                ViewModelBase vm = sender as ViewModelBase;
                if (vm != null)
                {
                    Cursor = vm.IsBusy ? Cursors.Wait : Cursors.Arrow;
                }
            }
        }

        private static IWindsorContainer CreateContainer()
        {
            IWindsorContainer container = new WindsorContainer();
            container.Install(new DependencyInjectionInstaller());
            return container;
        }
    }
}
