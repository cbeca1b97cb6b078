/*
 * Posts sales nominal transactions through the shared base poster. It checks the account against
 * customers and maps invoices and credits to the sales post types. Building, checking and saving
 * the header and its splits all happen in the base class.
 */
namespace AccountsPackage.Sage.Line50.Handlers
{
    using System;

    using AccountsPackage.Common.Model.Accounts;
    using AccountsPackage.Common.Model.Accounts.Abstract;
    using AccountsPackage.Sage.Line50.Handlers.BaseClasses;
    using AccountsPackage.Sage.Line50.Helpers;
    using AccountsPackage.Sage.Line50.SageDataObjectWrappers;

    public class SalesNominalPoster : TransactorNominalPoster<SalesNominalTransaction>, ISalesNominalPoster
    {
        private readonly ISageCustomerHelper _sageCustomerHelper;
        private readonly ISageNominalCodeHelper _sageNominalCodeHelper;

        public SalesNominalPoster(
            ISageCustomerHelper sageCustomerHelper,
            ISageCurrencyHelper sageCurrencyHelper,
            ISageNominalCodeHelper sageNominalCodeHelper)
            : base(sageCurrencyHelper, sageNominalCodeHelper)
        {
            _sageCustomerHelper = sageCustomerHelper;
            _sageNominalCodeHelper = sageNominalCodeHelper;
        }

        protected override TransactionPostType GetPostType(InvoiceType invoiceType)
        {
            // Invoice gives SalesInvoice and Credit gives SalesCredit. Any other value throws
            // ArgumentOutOfRangeException, which Post reaches only after the account and currency
            // have passed validation.
            switch (invoiceType)
            {
                case InvoiceType.Invoice:
                    return TransactionPostType.SalesInvoice;
                case InvoiceType.Credit:
                    return TransactionPostType.SalesCredit;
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
            return _sageCustomerHelper.CheckCustomerExists(accountNo);
        }
    }
}
