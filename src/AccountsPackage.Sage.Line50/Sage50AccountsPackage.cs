/*
 * Implements the accounts package interface for Sage 50 by handing each job to an injected helper
 * and turning unexpected failures into the package's own exception types. Each posting method
 * passes its transaction and the matching poster's Post method to ExecutePost. ExecutePost opens a
 * new workspace for that one call, passes it along with the current settings, and disposes it
 * afterwards. Customer and supplier lists come straight from their helpers, with no workspace.
 * Settings are read from the shared holder at the moment of each call, so the holder must be
 * filled before anything is posted or fetched.
 */
using System;
using System.Linq;
using AccountsPackage.Common.Exceptions;
using AccountsPackage.Common.Exceptions.Transactor;
using AccountsPackage.Common.Exceptions.Transaction;
using AccountsPackage.Common.Interfaces;
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Common.Model.Accounts.Abstract;
using AccountsPackage.Sage.Line50.Handlers;
using AccountsPackage.Sage.Line50.Helpers;
using AccountsPackage.Sage.Line50.SageDataObjectWrappers;
using CustomerDetail = AccountsPackage.Common.Model.Accounts.CustomerDetail;
using SupplierDetail = AccountsPackage.Common.Model.Accounts.SupplierDetail;

namespace AccountsPackage.Sage.Line50
{
    public class Sage50AccountsPackage : IAccountsPackage, IDisposable
    {
        private readonly ISage50CurrentSettingsHolder _sage50CurrentSettingsHolder;
        private readonly ISalesNominalPoster _salesNominalPoster;
        private readonly IPurchaseNominalPoster _purchaseNominalPoster;
        private readonly IStockNominalPoster _stockNominalPoster;
        private readonly ISageCustomerHelper _customerHelper;
        private readonly ISageSupplierHelper _supplierHelper;
        private readonly ISageWorkSpaceProvider _workSpaceProvider;
        private readonly IPackageLinkTester _linkTester;

        /// <summary>
        /// Only stores the collaborators; none is checked for null, so a missing one shows up as an
        /// error on first use.
        /// </summary>
        public Sage50AccountsPackage(ISage50CurrentSettingsHolder sage50CurrentSettingsHolder,
            ISalesNominalPoster salesNominalPoster,
            IPurchaseNominalPoster purchaseNominalPoster,
            IStockNominalPoster stockNominalPoster,
            ISageCustomerHelper customerHelper,
            ISageSupplierHelper supplierHelper,
            ISageWorkSpaceProvider workSpaceProvider,
            IPackageLinkTester linkTester
            )
        {
            _sage50CurrentSettingsHolder = sage50CurrentSettingsHolder;
            _salesNominalPoster = salesNominalPoster;
            _customerHelper = customerHelper;
            _supplierHelper = supplierHelper;
            _workSpaceProvider = workSpaceProvider;
            _linkTester = linkTester;
            _stockNominalPoster = stockNominalPoster;
            _purchaseNominalPoster = purchaseNominalPoster;
        }

        public void Dispose()
        {
        }
        
        public void TestLink()
        {
            _linkTester.TestLink();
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
        /// Shared wrapper for the three posting methods; nominalType only feeds the error message,
        /// so a failed sales post reads "Sales Nominal posting failed".
        /// </summary>
        private void ExecutePost<T>(T transaction, Action<T, ISageWorkSpace, Sage50AccountsPackageSettings> postAction, string nominalType)
            where T : IAccountsRecord
        {
            try
            {
                // A workspace lives for just one post; because the using block sits inside the
                // try, a failure while disposing it is wrapped the same way as a failure in the
                // post.
                using (var workSpace = _workSpaceProvider.CreateWorkSpace())
                {
                    postAction(transaction, workSpace, _sage50CurrentSettingsHolder.Settings);
                }
            }
            catch (AccountsPackageException) { throw; }
            catch (Exception ex)
            {
                // Exceptions already in the package's own family were rethrown untouched above, so
                // they are not wrapped twice; anything else becomes a PostingFailedException
                // carrying the transaction and settings.
                throw new PostingFailedException(nominalType + " Nominal posting failed", transaction, _sage50CurrentSettingsHolder.Settings, ex);
            }
        }

        public CustomerDetail[] GetCustomers()
        {
            try
            {
                // ToArray runs inside the try, so a failure while the helper's sequence is
                // enumerated is also turned into CustomerListRetrievalFailureException rather than
                // escaping later.
                return _customerHelper.GetCustomers(true).ToArray();
            }
            catch (AccountsPackageException) { throw; }
            catch (Exception ex)
            {
                throw new CustomerListRetrievalFailureException("Failed to retrieve Customer list.", _sage50CurrentSettingsHolder.Settings, ex);
            }
        }

        public SupplierDetail[] GetSuppliers()
        {
            try
            {
                // Same handling as GetCustomers, with SupplierListRetrievalFailureException for
                // failures outside the package's exception family.
                return _supplierHelper.GetSuppliers(true).ToArray();
            }
            catch (AccountsPackageException) { throw; }
            catch (Exception ex)
            {
                throw new SupplierListRetrievalFailureException("Failed to retrieve Supplier list.", _sage50CurrentSettingsHolder.Settings, ex);
            }
        }
    }
}
