/*
 * Serves IAccountsPackage callers for Sage 200: the link test, sales, purchase and stock nominal
 * posting, and the customer and supplier lists. Each operation creates its own Sage Application,
 * connects, selects the configured company, runs its handler and disposes the application it
 * created, so no Sage session outlives the call. The handlers depend on this order, because they
 * read Sage data only after a company is active. ExecutePost and ExecuteGetList share one error
 * policy: package exceptions pass through, and anything else is wrapped in an exception specific
 * to the operation, with the settings attached.
 */
using System;
using System.Linq;
using AccountsPackage.Common;
using AccountsPackage.Common.Exceptions;
using AccountsPackage.Common.Exceptions.AccountingSystem;
using AccountsPackage.Common.Exceptions.Transaction;
using AccountsPackage.Common.Exceptions.Transactor;
using AccountsPackage.Common.Interfaces;
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Sage.Line200.Handlers;
using AccountsPackage.Sage.Line200.Helpers;

namespace AccountsPackage.Sage.Line200
{
    public class Sage200AccountsPackage : IAccountsPackage
    {
        private readonly ISage200CurrentSettingsHolder _sage200CurrentSettingsHolder;
        private readonly ISageApiApplicationHelper _sageApiApplicationHelper;
        private readonly ISalesNominalPoster _salesNominalPoster;
        private readonly IPurchaseNominalPoster _purchaseNominalPoster;
        private readonly IStockNominalPoster _stockNominalPoster;
        private readonly ICustomersProvider _customersProvider;
        private readonly ISuppliersProvider _suppliersProvider;

        public Sage200AccountsPackage(ISage200CurrentSettingsHolder sage200CurrentSettingsHolder,
            ISageApiApplicationHelper sageApiApplicationHelper,
            ISalesNominalPoster salesNominalPoster,
            IPurchaseNominalPoster purchaseNominalPoster, IStockNominalPoster stockNominalPoster,
            ICustomersProvider customersProvider, ISuppliersProvider suppliersProvider)
        {
            _sage200CurrentSettingsHolder = sage200CurrentSettingsHolder;
            _sageApiApplicationHelper = sageApiApplicationHelper;
            _salesNominalPoster = salesNominalPoster;
            _purchaseNominalPoster = purchaseNominalPoster;
            _stockNominalPoster = stockNominalPoster;
            _customersProvider = customersProvider;
            _suppliersProvider = suppliersProvider;
        }

        /// <summary>
        /// Holds nothing to release, because each Sage session is disposed inside the call that
        /// opened it.
        /// </summary>
        public void Dispose()
        {
        }

        public void TestLink()
        {
            _sageApiApplicationHelper.TestLink();
        }

        public void PostSaleTransaction(SalesNominalTransaction transaction)
        {
            ExecutePost(transaction, _salesNominalPoster.Post, "Sales");
        }

        public void PostPurchaseTransaction(PurchaseNominalTransaction transaction)
        {
            ExecutePost(transaction, _purchaseNominalPoster.Post, "Purchase");
        }

        public void PostStockTransaction(StockNominalTransaction transaction)
        {
            ExecutePost(transaction, _stockNominalPoster.Post, "Stock");
        }

        /// <summary>
        /// nominalType only labels the failure message: "Stock" gives "Stock Nominal posting
        /// failed".
        /// </summary>
        private void ExecutePost<T>(T transaction, Action<T, Sage200AccountsPackageSettings> postAction, string nominalType) where T : Common.Model.Accounts.Abstract.IAccountsRecord
        {
            global::Sage.Accounting.Application sageApp = null;
            // Lets the finally block disconnect only after a successful Connect.
            var connected = false;

            try
            {
                sageApp = _sageApiApplicationHelper.CreateSageApplication();
                sageApp.Connect();
                connected = true;
                _sageApiApplicationHelper.SelectCompany(sageApp);
                // The current settings are passed as the poster's IAccountsPackageIdentifier
                // argument, which its exceptions carry.
                postAction(transaction, _sage200CurrentSettingsHolder.Settings);
            }
            catch (AccountsPackageException)
            {
                // Exceptions already of the package's own type keep their type and details instead
                // of becoming PostingFailedException.
                throw;
            }
            catch (Exception ex)
            {
                throw new PostingFailedException($"{nominalType} Nominal posting failed", transaction,
                    _sage200CurrentSettingsHolder.Settings, ex);
            }
            finally
            {
                // Disconnects before the application is disposed.
                if (connected)
                    sageApp?.Disconnect();
                // Runs even when Connect or company selection failed, as long as the application
                // was created.
                sageApp?.Dispose();
            }
        }

        public CustomerDetail[] GetCustomers()
        {
            return ExecuteGetList(_customersProvider.GetList,
                ex => new CustomerListRetrievalFailureException("Failed to retrieve Customer list.",
                    _sage200CurrentSettingsHolder.Settings, ex));
        }

        public SupplierDetail[] GetSuppliers()
        {
            return ExecuteGetList(_suppliersProvider.GetList,
                ex => new SupplierListRetrievalFailureException("Failed to retrieve Supplier list.",
                    _sage200CurrentSettingsHolder.Settings, ex));
        }

        /// <summary>
        /// Shared by GetCustomers and GetSuppliers. listError builds the exception to throw, so
        /// each list keeps its own failure type.
        /// </summary>
        public T[] ExecuteGetList<T>(Func<System.Collections.Generic.IEnumerable<T>> getList, Func<Exception, Exception> listError)
        {
            global::Sage.Accounting.Application sageApp = null;
            var connected = false;

            try
            {
                sageApp = _sageApiApplicationHelper.CreateSageApplication();
                sageApp.Connect();
                connected = true;
                _sageApiApplicationHelper.SelectCompany(sageApp);
                // ToArray forces the providers' lazy enumeration here, inside the try block while
                // the company is selected and before the finally block disposes the application.
                return getList().ToArray();
            }
            catch (AccountsPackageException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Throws the exception built by the caller's factory; both current callers pass ex
                // as its inner exception.
                throw listError(ex);
            }
            finally
            {
                if (connected)
                    sageApp?.Disconnect();
                sageApp?.Dispose();
            }
        }
    }
}
