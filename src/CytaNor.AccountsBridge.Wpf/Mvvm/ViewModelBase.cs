/*
 * Base for view models that passes localization to an injected helper and exposes a busy flag that
 * announces its changes to bindings.
 */
using CytaNor.AccountsBridge.Wpf.Helpers;

namespace CytaNor.AccountsBridge.Wpf.Mvvm
{
    public class ViewModelBase : ObservableObject
    {
        private readonly ILocalizationHelper _localizationHelper;
        private bool _isBusy;

        public ViewModelBase(ILocalizationHelper localizationHelper)
        {
            _localizationHelper = localizationHelper;
        }

        public virtual string Localize(string key)
        {
            return _localizationHelper.Localize(key);
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set 
            { 
                _isBusy = value; 
                // Raised on every assignment, even when the value is unchanged.
                RaisePropertyChangedEvent("IsBusy");
            }
        }
    }
}
