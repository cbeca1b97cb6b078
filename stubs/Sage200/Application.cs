// STAND-IN: the Sage 200 .NET API (Sage.Accounting.*), which can't be had here. It holds only the
// types and members the Sage 200 package calls, and does the ledger's work over a JSON data file:
// the path in SAGE200_DATA, else sage200.json beside this library. Connect loads the companies,
// ActiveCompany picks the one the factories read, and Update saves each posting into that company.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sage.Accounting.NominalLedger;
using Sage.Accounting.PurchaseLedger;
using Sage.Accounting.SalesLedger;
using Sage.Accounting.SystemManager;
using Sage.Accounting.TaxModule;

namespace Sage.Accounting
{
    public class Application : IDisposable
    {
        private Company _activeCompany;
        private bool _disposed;

        /// <summary>The company the factories read: the one last made active.</summary>
        internal static Company Active { get; private set; }

        internal static string DataFile => Environment.GetEnvironmentVariable("SAGE200_DATA") ??
            Path.Combine(Path.GetDirectoryName(typeof(Application).Assembly.Location), "sage200.json");

        public List<Company> Companies { get; private set; } = new List<Company>();

        public Company ActiveCompany
        {
            get => _activeCompany;
            set => Active = _activeCompany = value;
        }

        public void Connect() => Companies = JsonConvert.DeserializeObject<List<Company>>(File.ReadAllText(DataFile));

        public void Disconnect()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(Application));
            }
        }

        public void Dispose() => _disposed = true;

        /// <summary>Writes the active company back into the data file, beside the others as they are now.</summary>
        internal static void SaveActive()
        {
            var companies = JsonConvert.DeserializeObject<List<Company>>(File.ReadAllText(DataFile));
            var index = companies.FindIndex(x => x.Name == Active.Name);
            companies[index] = Active;
            File.WriteAllText(DataFile, JsonConvert.SerializeObject(companies, Formatting.Indented));
        }
    }

    public class Company
    {
        public string Name { get; set; }
        public Currency BaseCurrency { get; set; }
        public List<Customer> Customers { get; set; } = new List<Customer>();
        public List<Supplier> Suppliers { get; set; } = new List<Supplier>();
        public List<NominalCode> NominalCodes { get; set; } = new List<NominalCode>();
        public TaxCodes TaxCodes { get; set; } = new TaxCodes();
        public List<JObject> Postings { get; set; } = new List<JObject>();
    }

    /// <summary>Gives each factory one shared instance, as XFactory.Factory.</summary>
    public abstract class FactoryBase<TFactory> where TFactory : new()
    {
        public static TFactory Factory { get; } = new TFactory();
    }
}

namespace Sage.Accounting.Common
{
    public abstract class Instrument
    {
        /// <summary>Throws with the reason when the ledger would refuse the posting.</summary>
        public abstract void Validate();

        /// <summary>Validates, then saves the posting into the active company.</summary>
        public void Update()
        {
            Validate();
            var posting = JObject.FromObject(this);
            posting.AddFirst(new JProperty("Kind", GetType().Name));
            Application.Active.Postings.Add(posting);
            Application.SaveActive();
        }
    }

    /// <summary>A list whose AddNew adds and returns a new empty item.</summary>
    public class InstrumentItems<T> : List<T> where T : new()
    {
        public T AddNew()
        {
            var item = new T();
            Add(item);
            return item;
        }
    }

    public class CurrencyRate
    {
        public decimal Rate { get; set; } = 1;

        public void Copy(CurrencyRate rate) => Rate = rate.Rate;
    }

    public class CurrencyCoordinator
    {
        public decimal DefinedCurrencyFromRate { get; set; } = 1;

        public CurrencyRate CalculateCurrencyRates() => new CurrencyRate {Rate = DefinedCurrencyFromRate};
    }
}

namespace Sage.Accounting.SystemManager
{
    public class Currency
    {
        public CurrencyISOCode CurrencyISOCode { get; set; }
    }

    public class CurrencyISOCode
    {
        public string Code { get; set; }
    }

    public class FinancialCurrencies
    {
        public Currency BaseCurrency { get; set; }
    }

    public class FinancialCurrenciesFactory : FactoryBase<FinancialCurrenciesFactory>
    {
        public FinancialCurrencies CreateNew() => new FinancialCurrencies {BaseCurrency = Application.Active.BaseCurrency};
    }
}

namespace Sage.Accounting.TaxModule
{
    public class TaxCode
    {
        public int Code { get; set; }
        public string Name { get; set; }
        public decimal Rate { get; set; }
    }

    public class TaxCodes : List<TaxCode>
    {
    }

    public class TaxCodesFactory : FactoryBase<TaxCodesFactory>
    {
        public TaxCodes CreateNew() => Application.Active.TaxCodes;
    }

    public class TaxAnalysisItem
    {
        public TaxCode TaxCode { get; set; }
        public decimal Goods { get; set; }
        public decimal TaxAmount { get; set; }
    }
}
