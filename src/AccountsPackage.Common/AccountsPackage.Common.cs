/*
 * Shared contracts for plugging accounting packages into a host: a provider creates settings for a
 * version and a package from those settings, and the package exchanges customer, supplier and
 * nominal transaction records. A generic read repository runs SQL over a connection that each
 * subclass supplies and maps every row through a mapper. Failures are raised as exceptions that
 * carry the package identifier, often the settings object itself, plus the offending record where
 * one applies. Model classes use data annotation attributes, so validity is decided by running a
 * validator over them. On nominal transactions, that includes the header totals matching the sum
 * of the lines.
 */
using AccountsBridge.Common.Exceptions;
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Common.Model.Accounts.Abstract;
using AccountsPackage.Common.Model.Package;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
namespace AccountsPackage.Common.DataAccess
{
  /// <summary>
  /// The out modifier makes the mapper covariant, so a mapper producing a derived record type can
  /// be passed where a mapper of its base type is expected.
  /// </summary>
  public interface IDataReaderMapper<out T>
  {
    T FromDataReader(IDataReader reader);
  }
  /// <summary>
  /// Subclasses decide only how a connection is made; opening it, running the query and building
  /// the list happen in Retrieve.
  /// </summary>
  public abstract class ReadRepository<TRecordType>
  {
    /// <summary>
    /// Runs the SQL text as given, with no parameters, and calls the mapper once per row while the
    /// reader sits on that row, so the mapper reads only the current row's columns. A query with no
    /// rows returns an empty list, never null. An exception from the query or the mapper
    /// propagates, and the using block still disposes the connection.
    /// </summary>
    public List<TRecordType> Retrieve(string sql, IDataReaderMapper<TRecordType> mapper)
    {
      List<TRecordType> list = new List<TRecordType>();
      // The using block disposes the connection even when an exception leaves the loop early; the
      // explicit Close covers only the normal path.
      using (IDbConnection connection = this.CreateConnection())
      {
        connection.Open();
        IDbCommand command = connection.CreateCommand();
        command.CommandText = sql;
        IDataReader dataReader = command.ExecuteReader();
        while (dataReader.Read())
          list.Add(mapper.FromDataReader(dataReader));
        connection.Close();
      }
      return list;
    }
    /// <summary>
    /// Builds a fresh mapper for each call through its parameterless constructor, so mappers used
    /// this way must not depend on state set elsewhere.
    /// </summary>
    public List<TRecordType> Retrieve<TMapperType>(string sql) where TMapperType : IDataReaderMapper<TRecordType>, new()
    {
      return this.Retrieve(sql, new TMapperType());
    }
    /// <summary>
    /// Called once per Retrieve and must return an unopened connection, because Retrieve calls Open
    /// on it itself.
    /// </summary>
    protected abstract IDbConnection CreateConnection();
  }
}
namespace AccountsPackage.Common.Exceptions
{
  /// <summary>
  /// Base of every package exception here; it keeps which package and version failed, while the
  /// message and inner exception go to the bridge-level base type.
  /// </summary>
  public class AccountsPackageException : AccountsBridgeException
  {
    public AccountsPackageException(string message, IAccountsPackageIdentifier packageIdentifier, Exception innerException = null) : base(message, innerException)
    {
      AccountsPackage = packageIdentifier;
    }
    public IAccountsPackageIdentifier AccountsPackage { get; }
  }
}
namespace AccountsPackage.Common.Exceptions.Transactor
{
  public class CustomerListRetrievalFailureException : AccountsPackageException
  {
    public CustomerListRetrievalFailureException(string message, IAccountsPackageIdentifier packageIdentifier, Exception innerException = null) : base(message, packageIdentifier, innerException)
    {
    }
  }
  public class SupplierListRetrievalFailureException : AccountsPackageException
  {
    public SupplierListRetrievalFailureException(string message, IAccountsPackageIdentifier packageIdentifier, Exception innerException = null) : base(message, packageIdentifier, innerException)
    {
    }
  }
}
namespace AccountsPackage.Common.Exceptions.Transaction
{
  public class InvalidAccountNoException : InvalidTransactionException
  {
    public InvalidAccountNoException(string message, IAccountsRecord record, IAccountsPackageIdentifier packageIdentifier) : base(message, record, packageIdentifier)
    {
    }
  }
  public class InvalidCurrencyCodeForAccountException : InvalidTransactionException
  {
    public InvalidCurrencyCodeForAccountException(string message, IAccountsRecord record, IAccountsPackageIdentifier packageIdentifier) : base(message, record, packageIdentifier)
    {
    }
  }
  public class InvalidNominalCodeException : InvalidTransactionException
  {
    public InvalidNominalCodeException(string message, IAccountsRecord record, IAccountsPackageIdentifier packageIdentifier) : base(message, record, packageIdentifier)
    {
    }
  }
  public class InvalidTaxCodeException : InvalidTransactionException
  {
    public InvalidTaxCodeException(string message, IAccountsRecord record, IAccountsPackageIdentifier packageIdentifier) : base(message, record, packageIdentifier)
    {
    }
  }
  /// <summary>
  /// Unlike TransactionException, this takes no inner exception; it reports a record found invalid
  /// before anything is posted, and keeps that record in Record.
  /// </summary>
  public class InvalidTransactionException : AccountsPackageException
  {
    public InvalidTransactionException(string message, IAccountsRecord record, IAccountsPackageIdentifier packageIdentifier) : base(message, packageIdentifier)
    {
      Record = record;
    }
    public IAccountsRecord Record { get; }
  }
  /// <summary>
  /// Derives from TransactionException, so the failed transaction is exposed as Transaction and any
  /// underlying error as the inner exception.
  /// </summary>
  public class PostingFailedException : TransactionException
  {
    public PostingFailedException(string message, IAccountsRecord transaction, IAccountsPackageIdentifier packageIdentifier, Exception innerException = null) : base(message, transaction, packageIdentifier, innerException)
    {
    }
  }
  /// <summary>
  /// Carries the record that was being processed under the property name Transaction, together with
  /// an optional underlying exception.
  /// </summary>
  public class TransactionException : AccountsPackageException
  {
    public TransactionException(string message, IAccountsRecord transaction, IAccountsPackageIdentifier packageIdentifier, Exception innerException = null) : base(message, packageIdentifier, innerException)
    {
      Transaction = transaction;
    }
    public IAccountsRecord Transaction { get; }
  }
}
namespace AccountsPackage.Common.Exceptions.AccountingSystem
{
  public class AccountsDatabaseConnectionFailureException : AccountsPackageException
  {
    public AccountsDatabaseConnectionFailureException(string message, IAccountsPackageIdentifier packageIdentifier, Exception innerException = null) : base(message, packageIdentifier, innerException)
    {
    }
  }
  public class AccountsApiLibraryInstantiationFailureException : AccountsPackageException
  {
    public AccountsApiLibraryInstantiationFailureException(string message, IAccountsPackageIdentifier packageIdentifier, Exception innerException = null) : base(message, packageIdentifier, innerException)
    {
    }
  }
  public class AccountsApiLibraryConnectionFailureException : AccountsPackageException
  {
    public AccountsApiLibraryConnectionFailureException(string message, IAccountsPackageIdentifier packageIdentifier, Exception innerException = null) : base(message, packageIdentifier, innerException)
    {
    }
  }
  public class BaseCurrencyNotFoundException : AccountsPackageException
  {
    public BaseCurrencyNotFoundException(string message, IAccountsPackageIdentifier packageIdentifier) : base(message, packageIdentifier)
    {
    }
  }
  public class PackageSettingsException : AccountsPackageException
  {
    public PackageSettingsException(string message, IAccountsPackageIdentifier packageIdentifier, Exception exception = null) : base(message, packageIdentifier, exception)
    {
    }
  }
}
namespace AccountsPackage.Common.Interfaces
{
  /// <summary>
  /// Expected flow: GetInfo lists the package and its versions, CreateSettings builds settings for
  /// a chosen version id, and CreatePackage turns those settings into a working package.
  /// </summary>
  public interface IAccountsPackageProvider
  {
    string PackageId { get; }
    IAccountsPackage CreatePackage(AccountsPackageSettings settings);
    AccountsPackageSettings CreateSettings(int versionId);
    AccountsPackageInfo GetInfo();
  }
  /// <summary>
  /// Disposable, so callers should release a package when done with it; TestLink gives a way to
  /// check the connection before records are exchanged.
  /// </summary>
  public interface IAccountsPackage : IDisposable
  {
    CustomerDetail[] GetCustomers();
    SupplierDetail[] GetSuppliers();
    void PostPurchaseTransaction(PurchaseNominalTransaction transaction);
    void PostSaleTransaction(SalesNominalTransaction transaction);
    void PostStockTransaction(StockNominalTransaction transaction);
    void TestLink();
  }
}
namespace AccountsPackage.Common.Model.Accounts
{
  /// <summary>
  /// Exported record for a customer account; its address and contact fields come from
  /// TransactorDetail.
  /// </summary>
  public class CustomerDetail : Abstract.TransactorDetail, Abstract.ITransactorIdentifier, Abstract.IExportableRecord
  {
    public override RecordType RecordType => RecordType.Customer;
    public string CustomerAccountNumber { get; set; }
    public string CustomerAccountName { get; set; }
    public int PaymentTermsInDays { get; set; }
    public string PaymentTerms { get; set; }
    public int OnStop { get; set; }
    /// <summary>
    /// Explicit implementation, so AccountNo is reachable only through the ITransactorIdentifier
    /// interface and returns CustomerAccountNumber.
    /// </summary>
    string Abstract.ITransactorIdentifier.AccountNo => CustomerAccountNumber;
  }
  public class NominalTransactionLine
  {
    /// <summary>
    /// Range rejects zero and negative codes; the upper bound is long.MaxValue.
    /// </summary>
    [Range(1, long.MaxValue)]
    public long NominalCode { get; set; }
    public string ItemDetail { get; set; }
    public decimal Value { get; set; }
    public decimal ValueCurrency { get; set; }
    public decimal VatPercent { get; set; }
    public decimal VatValue { get; set; }
    public decimal VatCurrency { get; set; }
    /// <summary>
    /// Required also rejects an empty string by default, not just null.
    /// </summary>
    [Required]
    public string CurrencyCode { get; set; }
    public decimal ExchangeRate { get; set; }
    public string CostCentre { get; set; }
    public string DepartmentCode { get; set; }
    public int VatTplCode { get; set; }
    public string Login { get; set; }
  }
  public class PurchaseNominalTransaction : Abstract.NominalTransaction, Abstract.IImportableRecord
  {
    public override RecordType RecordType => RecordType.Purchase;
  }
  public class ProjectNominalTransaction : Abstract.AccountsRecord
  {
    public override RecordType RecordType => RecordType.Project;
    public long ProjectNo { get; set; }
    public string Ref { get; set; }
    public decimal Value { get; set; }
    public decimal ValueCurrency { get; set; }
    public decimal VatPercent { get; set; }
    public decimal VatValue { get; set; }
    public decimal VatCurrency { get; set; }
    public long CurrencyCode { get; set; }
    public decimal ExchangeRate { get; set; }
  }
  public class SalesNominalTransaction : Abstract.NominalTransaction, Abstract.IImportableRecord
  {
    public override RecordType RecordType => RecordType.Sales;
  }
  public class StockNominalTransaction : Abstract.AccountsRecord, Abstract.IImportableRecord
  {
    public override RecordType RecordType => RecordType.Stock;
    public string Ref { get; set; }
    /// <summary>
    /// The attribute limits the value to 1 through int.MaxValue, a narrower range than the long
    /// type can hold; zero, negatives and larger values fail validation.
    /// </summary>
    [Range(1, int.MaxValue)]
    public long FromNominalCode { get; set; }
    public string FromCostCentre { get; set; }
    public string FromDepartmentCode { get; set; }
    [Range(1, int.MaxValue)]
    public long ToNominalCode { get; set; }
    public string ToCostCentre { get; set; }
    public string ToDepartmentCode { get; set; }
    public decimal Value { get; set; }
    public string Details { get; set; }
  }
  public class SupplierDetail : Abstract.TransactorDetail, Abstract.ITransactorIdentifier, Abstract.IExportableRecord
  {
    public override RecordType RecordType => RecordType.Supplier;
    public string SupplierAccountNumber { get; set; }
    public string SupplierAccountName { get; set; }
    /// <summary>
    /// Through the interface, AccountNo maps to SupplierAccountNumber, so callers can treat
    /// suppliers and customers alike.
    /// </summary>
    string Abstract.ITransactorIdentifier.AccountNo => SupplierAccountNumber;
  }
  namespace Abstract
  {
    public abstract class AccountsRecord : IAccountsRecord
    {
      [Range(1, long.MaxValue)]
      public long RecordNo { get; set; }
      public abstract RecordType RecordType { get; }
      public DateTime TransactionDate { get; set; }
      /// <summary>
      /// Example: a sales record with RecordNo 5 prints "Sales RecordNo: 5".
      /// </summary>
      public override string ToString()
      {
        return string.Format("{0} RecordNo: {1}", RecordType, RecordNo);
      }
    }
    public abstract class AddressDetail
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
    public enum InvoiceType
    {
      Invoice,
      Credit,
    }
    public abstract class NominalTransaction : AccountsRecord, ITransactorIdentifier
    {
      /// <summary>
      /// Starting with an empty array lets the Sum calls in AddsUpCorrectly and the first-line
      /// lookups run on a freshly built transaction.
      /// </summary>
      protected NominalTransaction()
      {
        this.Lines = Enumerable.Empty<NominalTransactionLine>().ToArray();
      }
      [Required]
      public string AccountNo { get; set; }
      public string AccountName { get; set; }
      public decimal TotalValue { get; set; }
      /// <summary>
      /// Derived, not stored: with TotalValue 120 and TotalVat 20 it gives 100.
      /// </summary>
      public decimal NetValue => this.TotalValue - this.TotalVat;
      public decimal NetCurrencyValue => this.TotalCurrencyValue - this.TotalCurrencyVat;
      public decimal TotalVat { get; set; }
      public decimal TotalCurrencyValue { get; set; }
      public decimal TotalCurrencyVat { get; set; }
      /// <summary>
      /// Read from the first line only, with no setter. With no lines it is null, so Required
      /// validation fails.
      /// </summary>
      [Required]
      public string CurrencyCode
      {
        get
        {
          var firstLine = this.Lines?.FirstOrDefault();
          return firstLine?.CurrencyCode;
        }
      }
      /// <summary>
      /// Taken from the first line; with no lines it is 0.
      /// </summary>
      public decimal ExchangeRate
      {
        get
        {
          var firstLine = this.Lines?.FirstOrDefault();
          return firstLine?.ExchangeRate ?? 0.0M;
        }
      }
      [Required]
      public string InvoiceNo { get; set; }
      public NominalTransactionLine[] Lines { get; set; }
      public InvoiceType InvoiceType { get; set; }
      public string Ref { get; set; }
      public string Details { get; set; }
      /// <summary>
      /// Turns the totals check into a validation result: it returns null when any header total
      /// differs from the line sums, so Required fails with this message, and "ok" when all four
      /// match. Example: lines of 100 + 20 VAT and 50 + 10 VAT need TotalValue 180 and TotalVat 30,
      /// and the same holds for the currency fields.
      /// </summary>
      [Required(ErrorMessage = "Header and line values must add up")]
      public string AddsUpCorrectly => 
        this.TotalValue != this.Lines.Sum(x => x.Value + x.VatValue) ||
        this.TotalVat != this.Lines.Sum(x => x.VatValue) ||
        this.TotalCurrencyValue != this.Lines.Sum(x => x.ValueCurrency + x.VatCurrency) ||
        this.TotalCurrencyVat != this.Lines.Sum(x => x.VatCurrency)
            ? null
            : "ok";
    }
    public abstract class TransactorDetail : AddressDetail
    {
      public string CurrencyCode { get; set; }
      public string VatCode { get; set; }
      public string MainTelephoneCountryCode { get; set; }
      public int MainTelephoneAreaCode { get; set; }
      public string MainTelephoneSubscriberNumber { get; set; }
      public int MainFaxAreaCode { get; set; }
      public int MainFaxCountryCode { get; set; }
      public string MainFaxSubscriberNumber { get; set; }
      public abstract RecordType RecordType { get; }
    }
    public interface IAccountsRecord
    {
      long RecordNo { get; }
      RecordType RecordType { get; }
      DateTime TransactionDate { get; }
    }
    public interface ITransactorIdentifier
    {
      string AccountNo { get; }
      RecordType RecordType { get; }
    }
  }
  /// <summary>
  /// Explicit numbers keep each member's value fixed whatever order members are listed in.
  /// </summary>
  public enum RecordType
  {
    Sales = 1,
    Purchase = 2,
    Stock = 3,
    Project = 4,
    Supplier = 5,
    Customer = 6,
  }
}
namespace AccountsPackage.Common.Model.Accounts
{
  namespace Abstract
  {
    /// <summary>
    /// Marker for records that go into the accounting package; it adds nothing to IAccountsRecord.
    /// </summary>
    public interface IImportableRecord : IAccountsRecord { }
  }
}
namespace AccountsPackage.Common.Model.Accounts
{
  namespace Abstract
  {
    /// <summary>
    /// Marker for records read out of the accounting package, such as customer and supplier
    /// details; it has no members.
    /// </summary>
    public interface IExportableRecord { }
  }
}
namespace AccountsPackage.Common.Model.Package
{
  public abstract class AccountsPackageInfo
  {
    protected AccountsPackageInfo(string packageId, string name)
    {
      PackageId = packageId;
      Name = name;
    }
    /// <summary>
    /// Defaults to an empty list, so a package that declares no versions can still be enumerated
    /// without a null check.
    /// </summary>
    public IEnumerable<AccountsPackageVersionInfo> Versions { get; set; } = new List<AccountsPackageVersionInfo>();
    public string PackageId { get; }
    /// <summary>
    /// Virtual with a default of true; a subclass can override it to report the package as
    /// inactive.
    /// </summary>
    public virtual bool Active { get; } = true;
    public string Name { get; }
    public override string ToString()
    {
      return Name;
    }
  }
  public abstract class AccountsPackageVersionInfo
  {
    public string PackageId { get; set; }
    public int VersionId { get; set; }
    public abstract Type SettingsType { get; }
    public string Name { get; set; }
    public override string ToString()
    {
      return Name;
    }
  }
  /// <summary>
  /// Serves as the package identifier as well as the settings, so the settings object can be passed
  /// directly to the exception constructors.
  /// </summary>
  public class AccountsPackageSettings : IAccountsPackageIdentifier
  {
    [Required(AllowEmptyStrings = false)]
    [Browsable(false)]
    public string PackageId { get; set; }
    [Range(1, int.MaxValue)]
    [Browsable(false)]
    public int VersionId { get; set; }
    /// <summary>
    /// Browsable(false) hides these from property-grid style editors. Each new settings object
    /// starts as Untested with empty notes.
    /// </summary>
    [Browsable(false)]
    public AccountsPackageSettingsStatus TestStatus { get; set; } = new AccountsPackageSettingsStatus(AccountsPackageSettingsStatus.Statuses.Untested);
  }
  public class AccountsPackageSettingsStatus
  {
    public enum Statuses
    {
      Untested,
      FailedBasicValidation,
      Ok,
      Invalid,
      InvalidApiLibraryDetails,
      InvalidDatabaseConnectionDetails
    }
    public Statuses Status;
    public string Notes;
    /// <summary>
    /// Sets Notes to an empty string rather than leaving it null, so readers can use Notes without
    /// a null check.
    /// </summary>
    public AccountsPackageSettingsStatus(Statuses Status)
    {
      this.Status = Status;
      this.Notes = string.Empty;
    }
    public AccountsPackageSettingsStatus(Statuses Status, string Notes)
    {
      this.Status = Status;
      this.Notes = Notes;
    }
  }
}
namespace AccountsPackage.Common.Model.Package
{
  public interface IAccountsPackageIdentifier
  {
    string PackageId { get; }
    int VersionId { get; }
  }
}
