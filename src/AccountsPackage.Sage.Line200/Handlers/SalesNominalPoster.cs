/*
 * Posts sales nominal transactions as Sage sales invoices or credit notes. It supplies the pieces
 * TransactorNominalPoster leaves open: which instrument to create for each invoice type, how to
 * fetch a Customer by account number, and how to attach that customer to the posting. It passes
 * "Customer" to the base constructor.
 */
using System;
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Common.Model.Accounts.Abstract;
using AccountsPackage.Sage.Line200.Handlers.BaseClasses;
using Sage.Accounting.SalesLedger;
using Sage.Accounting.TradeLedger;

namespace AccountsPackage.Sage.Line200.Handlers
{
    public class SalesNominalPoster : TransactorNominalPoster<SalesNominalTransaction>, ISalesNominalPoster
    {
        public SalesNominalPoster() : base("Customer")
        {
        }

        private static Customer GetCustomer(string accountNo)
        {
            return CustomerFactory.Factory.Fetch(accountNo);
        }

        protected override void PopulateTrader(string accountNo, TradingNotificationInstrument posting)
        {
            // The posting is cast through SalesInvoiceInstrument to reach the Customer property
            // declared on SalesNotificationInstrument.
            var customer = GetCustomer(accountNo);
            ((SalesNotificationInstrument) (SalesInvoiceInstrument) posting).Customer = customer;
        }

        protected override Trader GetTrader(string accountNo)
        {
            // Uses the same factory fetch as PopulateTrader, so both resolve the account number
            // the same way.
            return GetCustomer(accountNo);
        }

        /// <summary>
        /// Only Invoice and Credit are supported; any other value throws.
        /// </summary>
        protected override TradingNotificationInstrument CreatePostingObject(InvoiceType invoiceType)
        {
            switch (invoiceType)
            {
                case InvoiceType.Invoice:
                    return SalesInvoiceInstrumentFactory.Factory.CreateNew();
                case InvoiceType.Credit:
                    return SalesCreditNoteInstrumentFactory.Factory.CreateNew();
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
