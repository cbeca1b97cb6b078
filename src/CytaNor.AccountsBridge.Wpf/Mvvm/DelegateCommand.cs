using System;
using System.Windows.Input;

namespace CytaNor.AccountsBridge.Wpf.Mvvm
{
    /// <summary>
    /// A command that runs an action; it can always execute.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action _action;

        public DelegateCommand(Action action)
        {
            _action = action;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => _action();
    }
}
