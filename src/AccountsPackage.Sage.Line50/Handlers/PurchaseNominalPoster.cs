/*
 * Posts purchase nominal transactions through the shared base poster. It checks the account
 * against suppliers and maps invoices and credits to the purchase post types.
 */
namespace AccountsPackage.Sage.Line50.Handlers
{
    using System;
    using AccountsPackage.Common.Model.Accounts;
    using AccountsPackage.Common.Model.Accounts.Abstract;
    using AccountsPackage.Sage.Line50.Handlers.BaseClasses;
    using AccountsPackage.Sage.Line50.Helpers;
    using AccountsPackage.Sage.Line50.SageDataObjectWrappers;

    public class PurchaseNominalPoster : TransactorNominalPoster<PurchaseNominalTransaction>, IPurchaseNominalPoster
    {
        private readonly ISageSupplierHelper _sageSupplierHelper;

        public PurchaseNominalPoster(
            ISageSupplierHelper sageSupplierHelper,
            ISageCurrencyHelper sageCurrencyHelper,
            ISageNominalCodeHelper sageNominalCodeHelper)
            : base(sageCurrencyHelper, sageNominalCodeHelper)
        {
            _sageSupplierHelper = sageSupplierHelper;
        }

        protected override TransactionPostType GetPostType(InvoiceType invoiceType)
        {
            // Invoice gives PurchaseInvoice and Credit gives PurchaseCredit. Any other value
            // throws ArgumentOutOfRangeException, which Post reaches only after the account and
            // currency have passed validation.
            switch (invoiceType)
            {
                case InvoiceType.Invoice:
                    return TransactionPostType.PurchaseInvoice;
                case InvoiceType.Credit:
                    return TransactionPostType.PurchaseCredit;
                default:
                    throw new ArgumentOutOfRangeException("invoiceType", invoiceType, null);
            }
        }

        /// <summary>
        /// The base Post calls this before any posting is created; false there raises
        /// InvalidAccountNoException.
        /// </summary>
        protected override bool CheckAccountExists(string accountNo)
        {
            return _sageSupplierHelper.CheckSupplierExists(accountNo);
        }
    }
}
