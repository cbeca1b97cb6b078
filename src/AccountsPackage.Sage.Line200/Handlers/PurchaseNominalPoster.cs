/*
 * Posts purchase nominal transactions as Sage purchase invoices or credit notes. It supplies the
 * pieces TransactorNominalPoster leaves open: which instrument to create for each invoice type,
 * how to fetch a Supplier by account number, and how to attach that supplier to the posting. It
 * passes "Supplier" to the base constructor.
 */
using System;
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Common.Model.Accounts.Abstract;
using AccountsPackage.Sage.Line200.Handlers.BaseClasses;
using Sage.Accounting.PurchaseLedger;
using Sage.Accounting.TradeLedger;

namespace AccountsPackage.Sage.Line200.Handlers
{
    public class PurchaseNominalPoster : TransactorNominalPoster<PurchaseNominalTransaction>, IPurchaseNominalPoster
    {
        public PurchaseNominalPoster() : base("Supplier") { }

        private static Supplier GetSupplier(string accountNo)
        {
            return SupplierFactory.Factory.Fetch(accountNo);
        }

        protected override void PopulateTrader(string accountNo, TradingNotificationInstrument posting)
        {
            // The posting is cast through PurchaseInvoiceInstrument to reach the Supplier property
            // declared on PurchaseNotificationInstrument.
            var supplier = GetSupplier(accountNo);
            ((PurchaseNotificationInstrument) (PurchaseInvoiceInstrument) posting).Supplier = supplier;
        }

        protected override Trader GetTrader(string accountNo)
        {
            // Uses the same factory fetch as PopulateTrader, so both resolve the account number
            // the same way.
            return GetSupplier(accountNo);
        }

        /// <summary>
        /// Only Invoice and Credit are supported; any other value throws.
        /// </summary>
        protected override TradingNotificationInstrument CreatePostingObject(InvoiceType invoiceType)
        {
            switch (invoiceType)
            {
                case InvoiceType.Invoice:
                    return PurchaseInvoiceInstrumentFactory.Factory.CreateNew();
                case InvoiceType.Credit:
                    return PurchaseCreditNoteInstrumentFactory.Factory.CreateNew();
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
