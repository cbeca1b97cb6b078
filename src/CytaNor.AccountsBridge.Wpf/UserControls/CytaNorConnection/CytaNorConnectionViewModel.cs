/*
 * Presents the editable connection details for binding. The details are loaded from the model on
 * first access and then edited in place, so typed values, the status flag and the test all share
 * one cached object. Changing the address or key clears the status. The TestConnection command
 * asks the model to test the current values and stores the result, which drives the status image
 * and text.
 */
using System;
using CytaNor.AccountsBridge.Wpf.Helpers;
using CytaNor.AccountsBridge.Wpf.Mvvm;

namespace CytaNor.AccountsBridge.Wpf.UserControls.CytaNorConnection
{
    public class CytaNorConnectionViewModel : ViewModelBase, ICytaNorConnectionViewModel
    {
        private CytaNorConnectionDetails _connectionDetails;
        private readonly ICytaNorConnectionModel _model;
        
        public CytaNorConnectionViewModel(ICytaNorConnectionModel model, ILocalizationHelper localizationHelper) : base(localizationHelper)
        {
            _model = model ?? throw new ArgumentNullException();
        }

        /// <summary>
        /// Loaded once and then cached; the setters below write into this same object, which
        /// RunTestConnection passes to the model.
        /// </summary>
        private CytaNorConnectionDetails ConnectionDetails => _connectionDetails ?? (_connectionDetails = _model.GetConnectionDetails());

        public string CytaNorAddress
        {
            get { return ConnectionDetails.Address; }
            set
            {
                ConnectionDetails.Address = value;
                RaisePropertyChangedEvent(nameof(CytaNorAddress));
                // Every address or key change must re-raise CanTestConnection so the test button
                // state follows the input; it also clears the status until the new details are tested.
                RaisePropertyChangedEvent(nameof(CanTestConnection));
                ConnectionOk = false;
            }
        }

        public string ApiKey
        {
            get { return ConnectionDetails.ApiKey; }
            set
            {
                ConnectionDetails.ApiKey = value;
                RaisePropertyChangedEvent(nameof(ApiKey));
                RaisePropertyChangedEvent(nameof(CanTestConnection));
                ConnectionOk = false;
            }
        }

        /// <summary>
        /// For example, address "x" with key " " gives false, because whitespace counts as empty,
        /// the same rule the model's validation uses.
        /// </summary>
        public bool CanTestConnection => !string.IsNullOrWhiteSpace(CytaNorAddress) && !string.IsNullOrWhiteSpace(ApiKey);

        public bool ConnectionOk
        {
            get { return ConnectionDetails.ConnectionOk; }
            set
            {
                ConnectionDetails.ConnectionOk = value;
                RaisePropertyChangedEvent(nameof(ConnectionOk));
                RaisePropertyChangedEvent(nameof(StatusImage));
                RaisePropertyChangedEvent(nameof(StatusText));
            }
        }

        public string StatusImage
        {
            get
            {
                // A null address or key gives no image at all, whereas empty strings still fall
                // through to the failure image.
                if (CytaNorAddress == null || ApiKey == null)
                {
                    return null;
                }
                if (ConnectionOk == false)
                {
                    return "../../Images/failure.png";
                }
                return "../../Images/success.png";
            }
        }

        public string StatusText
        {
            get { return ConnectionOk ? Localize("CytaNorConnection_Ok") : Localize("CytaNorConnection_Invalid"); }
        }

        /// <summary>
        /// A new command is created each time this property is read.
        /// </summary>
        public DelegateCommand TestConnection => new DelegateCommand(RunTestConnection);

        private void RunTestConnection()
        {
            try
            {
                IsBusy = true;
                // Blank input makes the model throw ArgumentNullException; the catch below turns
                // that into ConnectionOk = false, and finally resets IsBusy in every case.
                ConnectionOk = _model.TestConnection(ConnectionDetails);
            }
            catch(Exception)
            {
                ConnectionOk = false;
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
