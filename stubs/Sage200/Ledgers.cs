// STAND-IN: the Sage 200 .NET API's ledgers (see Application.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Sage.Accounting.Common;
using Sage.Accounting.NominalLedger;
using Sage.Accounting.SystemManager;
using Sage.Accounting.TaxModule;
using Sage.Accounting.TradeLedger;

namespace Sage.Accounting.NominalLedger
{
    public class NominalSpecification
    {
        public string Reference { get; set; }
        public string CostCentreCode { get; set; }
        public string DepartmentCode { get; set; }
    }

    public class NominalCode
    {
        public string Reference { get; set; }
        public string CostCentreCode { get; set; }
        public string DepartmentCode { get; set; }
        public string Name { get; set; }

        [JsonIgnore]
        public NominalSpecification NominalSpecification =>
            new NominalSpecification {Reference = Reference, CostCentreCode = CostCentreCode, DepartmentCode = DepartmentCode};
    }

    public class NominalModule
    {
        public List<NominalCode> NominalCodes { get; set; }
    }

    public class NominalModuleFactory : FactoryBase<NominalModuleFactory>
    {
        public NominalModule Fetch() => new NominalModule {NominalCodes = Application.Active.NominalCodes};
    }

    public class NominalAnalysisItem
    {
        public NominalSpecification NominalSpecification { get; set; }
        public string Narrative { get; set; }
        public decimal Amount { get; set; }
    }

    public class NominalJournalInstrumentItem
    {
        public NominalSpecification NominalSpecification { get; set; }
        public string Narrative { get; set; }
        public decimal DebitAmount { get; set; }
        public decimal CreditAmount { get; set; }
    }

    public class NominalManualJournalInstrument : Instrument
    {
        public string InstrumentNo { get; set; }
        public string InstrumentItemNarrative { get; set; }
        public DateTime InstrumentDate { get; set; }
        public DateTime PostedDate { get; set; }
        public InstrumentItems<NominalJournalInstrumentItem> NominalJournalInstrumentItems { get; } = new InstrumentItems<NominalJournalInstrumentItem>();

        public override void Validate()
        {
            decimal debits = NominalJournalInstrumentItems.Sum(x => x.DebitAmount), credits = NominalJournalInstrumentItems.Sum(x => x.CreditAmount);
            if (NominalJournalInstrumentItems.Count == 0 || debits != credits)
            {
                throw new InvalidOperationException($"The journal does not balance: debits {debits}, credits {credits}");
            }
        }
    }

    public class NominalManualJournalInstrumentFactory : FactoryBase<NominalManualJournalInstrumentFactory>
    {
        public NominalManualJournalInstrument CreateNew() => new NominalManualJournalInstrument();
    }
}

namespace Sage.Accounting.TradeLedger
{
    public class TraderAddress
    {
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string AddressLine4 { get; set; }
        public string PostCode { get; set; }
        public string City { get; set; }
        public string County { get; set; }
        public string Country { get; set; }
    }

    public class TradingAccount
    {
        public Currency Currency { get; set; }
    }

    public abstract class Trader
    {
        public string Reference { get; set; }
        public string Name { get; set; }
        public TradingAccount TradingAccount { get; set; }
        public TaxCode DefaultTaxCode { get; set; }
        public string MainTelephoneCountryCode { get; set; }
        public string MainTelephoneAreaCode { get; set; }
        public string MainTelephoneSubscriberNumber { get; set; }
        public string MainFaxCountryCode { get; set; }
        public string MainFaxAreaCode { get; set; }
        public string MainFaxSubscriberNumber { get; set; }
        public TraderAddress MainAddress { get; set; }
    }

    /// <summary>
    /// A trading instrument comes with one empty nominal analysis item and one empty tax analysis item.
    /// </summary>
    public abstract class TradingInstrument : Instrument
    {
        public string InstrumentNo { get; set; }
        public string SecondReferenceNo { get; set; }
        public DateTime InstrumentDate { get; set; }
        public DateTime PostedDate { get; set; }
        public decimal DiscountPercent { get; set; }
        public decimal NetValue { get; set; }
        public decimal TaxValue { get; set; }
        public bool SuppressExceedsCreditLimitException { get; set; }
        public CurrencyRate DocumentToBaseCurrencyRate { get; } = new CurrencyRate();
        [JsonIgnore]
        public CurrencyCoordinator CurrencyCoordinator { get; } = new CurrencyCoordinator();
        public InstrumentItems<NominalAnalysisItem> NominalAnalysisItems { get; } = new InstrumentItems<NominalAnalysisItem> {new NominalAnalysisItem()};
        public InstrumentItems<TaxAnalysisItem> TaxAnalysisItems { get; } = new InstrumentItems<TaxAnalysisItem> {new TaxAnalysisItem()};

        protected abstract Trader Trader { get; }

        public override void Validate()
        {
            if (Trader == null)
            {
                throw new InvalidOperationException("No trader account is set");
            }

            var nominalTotal = NominalAnalysisItems.Sum(x => x.Amount);
            if (nominalTotal != NetValue)
            {
                throw new InvalidOperationException($"The nominal analysis ({nominalTotal}) does not add up to the net value ({NetValue})");
            }

            var taxTotal = TaxAnalysisItems.Sum(x => x.TaxAmount);
            if (taxTotal != TaxValue)
            {
                throw new InvalidOperationException($"The tax analysis ({taxTotal}) does not add up to the tax value ({TaxValue})");
            }
        }
    }

    public abstract class TradingNotificationInstrument : TradingInstrument
    {
    }
}

namespace Sage.Accounting.SalesLedger
{
    public class Customer : Trader
    {
        public decimal PaymentTermsDays { get; set; }
        public string PaymentTermsBasisText { get; set; }
        public bool OnHold { get; set; }
    }

    public class CustomerFactory : FactoryBase<CustomerFactory>
    {
        /// <summary>Null when no customer has that reference.</summary>
        public Customer Fetch(string reference) => Application.Active.Customers.FirstOrDefault(x => x.Reference == reference);
    }

    public class CustomersFactory : FactoryBase<CustomersFactory>
    {
        public List<Customer> CreateNew() => Application.Active.Customers;
    }

    public abstract class SalesNotificationInstrument : TradingNotificationInstrument
    {
        [JsonIgnore]
        public Customer Customer { get; set; }

        public string CustomerReference => Customer?.Reference;

        protected override Trader Trader => Customer;
    }

    public class SalesInvoiceInstrument : SalesNotificationInstrument
    {
    }

    /// <summary>Derives from the invoice instrument, so the posters' cast to it holds.</summary>
    public class SalesCreditNoteInstrument : SalesInvoiceInstrument
    {
    }

    public class SalesInvoiceInstrumentFactory : FactoryBase<SalesInvoiceInstrumentFactory>
    {
        public SalesInvoiceInstrument CreateNew() => new SalesInvoiceInstrument();
    }

    public class SalesCreditNoteInstrumentFactory : FactoryBase<SalesCreditNoteInstrumentFactory>
    {
        public SalesCreditNoteInstrument CreateNew() => new SalesCreditNoteInstrument();
    }
}

namespace Sage.Accounting.PurchaseLedger
{
    public class Supplier : Trader
    {
    }

    public class SupplierFactory : FactoryBase<SupplierFactory>
    {
        /// <summary>Null when no supplier has that reference.</summary>
        public Supplier Fetch(string reference) => Application.Active.Suppliers.FirstOrDefault(x => x.Reference == reference);
    }

    public class SuppliersFactory : FactoryBase<SuppliersFactory>
    {
        public List<Supplier> CreateNew() => Application.Active.Suppliers;
    }

    public abstract class PurchaseNotificationInstrument : TradingNotificationInstrument
    {
        [JsonIgnore]
        public Supplier Supplier { get; set; }

        public string SupplierReference => Supplier?.Reference;

        protected override Trader Trader => Supplier;
    }

    public class PurchaseInvoiceInstrument : PurchaseNotificationInstrument
    {
    }

    /// <summary>Derives from the invoice instrument, so the posters' cast to it holds.</summary>
    public class PurchaseCreditNoteInstrument : PurchaseInvoiceInstrument
    {
    }

    public class PurchaseInvoiceInstrumentFactory : FactoryBase<PurchaseInvoiceInstrumentFactory>
    {
        public PurchaseInvoiceInstrument CreateNew() => new PurchaseInvoiceInstrument();
    }

    public class PurchaseCreditNoteInstrumentFactory : FactoryBase<PurchaseCreditNoteInstrumentFactory>
    {
        public PurchaseCreditNoteInstrument CreateNew() => new PurchaseCreditNoteInstrument();
    }
}
