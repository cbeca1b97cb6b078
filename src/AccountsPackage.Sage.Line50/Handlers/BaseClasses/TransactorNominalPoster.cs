/*
 * Posts a sales or purchase nominal transaction as one header with one split per line. Post first
 * validates the account, through the subclass's CheckAccountExists, and then the currency. It then
 * maps the invoice type to a post type through the subclass, fills the header, and fills the
 * splits, which copy dates and fallback details from the header. The posting is checked before it
 * is saved, so a transaction that fails the check is never updated. Errors from either step are
 * rethrown as transaction exceptions.
 */
namespace AccountsPackage.Sage.Line50.Handlers.BaseClasses
{
    using System;
    using System.Linq;
    using AccountsPackage.Common.Exceptions.Transaction;
    using AccountsPackage.Common.Model.Accounts;
    using AccountsPackage.Common.Model.Accounts.Abstract;
    using AccountsPackage.Common.Model.Package;
    using AccountsPackage.Sage.Line50.Helpers;
    using AccountsPackage.Sage.Line50.SageDataObjectWrappers;

    public abstract class TransactorNominalPoster<T> where T : NominalTransaction
    {
        /// <summary>
        /// This is the longest details text written to a header or split; for example, 75
        /// characters are cut to the first 60.
        /// </summary>
        private const int MaxTransDetailsLength = 60;

        private readonly ISageCurrencyHelper _sageCurrencyHelper;
        private readonly ISageNominalCodeHelper _nominalCodeHelper;

        protected TransactorNominalPoster(
            ISageCurrencyHelper sageCurrencyHelper,
            ISageNominalCodeHelper nominalCodeHelper)
        {
            _sageCurrencyHelper = sageCurrencyHelper;
            _nominalCodeHelper = nominalCodeHelper;
        }

        protected abstract TransactionPostType GetPostType(InvoiceType invoiceType);

        protected abstract bool CheckAccountExists(string accountNo);

        public void Post(T transaction, ISageWorkSpace sageWorkSpace, IAccountsPackageIdentifier packageIdentifier)
        {
            ValidateTransaction(transaction, packageIdentifier);

            // The post type's value is written as a byte to the Type field of the header and of
            // every split.
            var documentType = (byte)GetPostType(transaction.InvoiceType);

            var isInForeignCurrency = _sageCurrencyHelper.CheckIsForeignCurrency(transaction.CurrencyCode);
            var sageCurrencyNumber = _sageCurrencyHelper.ConvertToSageCurrency(transaction.CurrencyCode);

            TransactionPost header = sageWorkSpace.CreateTransactionPost();
            PopulateHeader(transaction, header, documentType, isInForeignCurrency, sageCurrencyNumber);

            // Each line adds one split, which matches the NoOfSplit count that PopulateHeader set
            // from Lines.Length.
            foreach (NominalTransactionLine line in transaction.Lines)
            {
                TransactionPostSplit split = header.AddSplit();
                PopulateSplit(split, documentType, line, isInForeignCurrency, header);
            }

            // The check runs only after every split is added, and Update runs only after the check
            // passes.
            CheckCanBePosted(header, transaction, packageIdentifier);

            SaveTransaction(header, transaction, packageIdentifier);
        }

        protected virtual void PopulateHeader(
            NominalTransaction transaction,
            TransactionPost header,
            byte documentType,
            bool isInForeignCurrency,
            short sageCurrencyNumber)
        {
            header.Type = documentType;
            header.AccountRef = transaction.AccountNo;
            header.Date = transaction.TransactionDate;
            // This timestamp is copied into each split, so the header and its splits share one
            // PostedDate.
            header.PostedDate = DateTime.Now;
            // Takes the login of the first line that has one, or null if no line has a login.
            header.Username =
                transaction.Lines.FirstOrDefault(
                    x => !string.IsNullOrEmpty(x.Login))?.Login;
            header.Details = LimitLength(transaction.Details, MaxTransDetailsLength);
            header.InvRef = transaction.InvoiceNo;
            // Signs are dropped; for example, a NetValue of -120.50 is posted as 120.50.
            header.NetAmount = Math.Abs(transaction.NetValue);
            header.TaxAmount = Math.Abs(transaction.TotalVat);

            // Rate and currency number are set only for a foreign currency; otherwise they are not
            // set here.
            if (isInForeignCurrency)
            {
                header.ForeignRate = transaction.ExchangeRate;
                header.Currency = sageCurrencyNumber;
            }

            header.NoOfSplit = transaction.Lines.Length;
        }

        protected virtual void PopulateSplit(
            TransactionPostSplit split,
            byte documentType,
            NominalTransactionLine line,
            bool isInForeignCurrency,
            TransactionPost header)
        {
            split.Type = documentType;
            split.NominalCode = _nominalCodeHelper.FormatCode(line.NominalCode);
            split.TaxCode = ConvertToVatCode(line.VatTplCode);
            split.NetAmount = Math.Abs(line.Value);
            split.TaxAmount = Math.Abs(line.VatValue);

            if (isInForeignCurrency)
            {
                split.ForeignNetAmount = Math.Abs(line.ValueCurrency);
                split.ForeignTaxAmount = Math.Abs(line.VatCurrency);
            }

            // A line without its own detail reuses the header details, which are already cut to 60
            // characters.
            var itemDetail = !string.IsNullOrEmpty(line.ItemDetail)
                                 ? line.ItemDetail
                                 : header.Details;

            split.Details = LimitLength(itemDetail, MaxTransDetailsLength);
            split.Date = header.Date;
            split.PostedDate = header.PostedDate;
            split.Username = line.Login;

            // The department is set only when one is given, so an empty code leaves the split's
            // department as it was.
            if (!string.IsNullOrEmpty(line.DepartmentCode))
            {
                split.DeptNumber = line.DepartmentCode;
            }
        }

        /// <summary>
        /// Runs before anything is created in the workspace, so a bad account or currency posts
        /// nothing.
        /// </summary>
        private void ValidateTransaction(T transaction, IAccountsPackageIdentifier packageIdentifier)
        {
            if (!CheckAccountExists(transaction.AccountNo))
            {
                throw new InvalidAccountNoException(
                    "Invalid Account No [" + transaction.AccountNo + "]",
                    transaction,
                    packageIdentifier);
            }

            _sageCurrencyHelper.ValidateCurrency(transaction, packageIdentifier);
        }

        /// <summary>
        /// Turns any error from the posting's own check into InvalidTransactionException, keeping
        /// its message.
        /// </summary>
        private static void CheckCanBePosted(TransactionPost posting, IAccountsRecord transaction, IAccountsPackageIdentifier packageIdentifier)
        {
            try
            {
                posting.CheckCanBePosted();
            }
            catch (Exception ex)
            {
                throw new InvalidTransactionException(ex.Message, transaction, packageIdentifier);
            }
        }

        private static void SaveTransaction(TransactionPost posting, IAccountsRecord transaction, IAccountsPackageIdentifier packageIdentifier)
        {
            try
            {
                posting.Update();
            }
            catch (Exception ex)
            {
                throw new PostingFailedException(ex.Message, transaction, packageIdentifier);
            }
        }

        /// <summary>
        /// Writes the VAT template number as decimal text, so 1 becomes "1".
        /// </summary>
        private static string ConvertToVatCode(int lineVatTplCode)
        {
            return lineVatTplCode.ToString();
        }

        /// <summary>
        /// Null and empty text come back unchanged, and only text longer than maxLength is cut.
        /// </summary>
        private static string LimitLength(string text, int maxLength)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            if (text.Length <= maxLength)
            {
                return text;
            }

            return text.Substring(0, maxLength);
        }
    }
}
