using System.ComponentModel;

namespace CytaNor.AccountsBridge.Wpf.Mvvm
{
    /// <summary>
    /// Base for bindable objects: raises PropertyChanged for the name given.
    /// </summary>
    public class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChangedEvent(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
