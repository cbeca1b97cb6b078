/*
 * Posts a stock transfer between two nominal codes as a pair of journal postings: a credit on the
 * From code and a debit on the To code. Each posting is a header with one split carrying the
 * absolute value. Both codes are formatted and checked first. Both postings are then built and
 * checked in order of formatted nominal code, and only after that are they saved one after the
 * other.
 */
namespace AccountsPackage.Sage.Line50.Handlers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using AccountsPackage.Common.Exceptions.Transaction;
    using AccountsPackage.Common.Model.Accounts;
    using AccountsPackage.Common.Model.Accounts.Abstract;
    using AccountsPackage.Common.Model.Package;
    using AccountsPackage.Sage.Line50.Helpers;
    using AccountsPackage.Sage.Line50.SageDataObjectWrappers;

    public class StockNominalPoster : IStockNominalPoster
    {
        /// <summary>
        /// Details are cut to this many characters, while the invoice reference keeps the full Ref.
        /// </summary>
        private const int MaxTransDetailsLength = 60;

        private readonly ISageNominalCodeHelper _nominalCodeHelper;

        public StockNominalPoster(ISageNominalCodeHelper nominalCodeHelper)
        {
            _nominalCodeHelper = nominalCodeHelper;
        }

        public void Post(
            StockNominalTransaction transaction, 
            ISageWorkSpace sageWorkSpace, 
            IAccountsPackageIdentifier packageIdentifier)
        {
            ValidateTransaction(transaction, packageIdentifier);

            // This is a lazy iterator, so the codes are formatted when OrderBy enumerates it.
            var expandedTransactions = ExpandTransaction(transaction);

            var postings = new List<TransactionPost>();
            // Sorting by the formatted code, not credit before debit, decides which posting is
            // built and saved first.
            foreach (var expanded in expandedTransactions.OrderBy(x => x.NominalCode))
            {
                var posting = CreatePosting(transaction, expanded, sageWorkSpace, packageIdentifier);

                postings.Add(posting);
            }

            // Saving starts only after both postings pass their checks, so a check failure saves
            // neither. If the second Update fails, the first posting has already been saved.
            foreach (var posting in postings)
            {
                SaveTransaction(posting, transaction, packageIdentifier);
            }
        }

        private TransactionPost CreatePosting(
            StockNominalTransaction transaction, 
            StockNominalSource expanded, 
            ISageWorkSpace sageWorkSpace,
            IAccountsPackageIdentifier packageIdentifier)
        {
            // The post type's value is written as a byte to the Type field of the header and the
            // split.
            var documentType = (byte)expanded.PostType;

            TransactionPost header = sageWorkSpace.CreateTransactionPost();
            PopulateHeader(transaction, header, documentType, expanded.NominalCode);

            TransactionPostSplit split = header.AddSplit();
            PopulateSplit(split, documentType, transaction, header, expanded.NominalCode);

            CheckCanBePosted(header, transaction, packageIdentifier);
            return header;
        }

        /// <summary>
        /// Always yields two entries: JournalCredit for FromNominalCode, then JournalDebit for
        /// ToNominalCode, each with its code formatted.
        /// </summary>
        private IEnumerable<StockNominalSource> ExpandTransaction(StockNominalTransaction transaction)
        {
            yield return
                new StockNominalSource(
                    TransactionPostType.JournalCredit, 
                    _nominalCodeHelper.FormatCode(transaction.FromNominalCode));

            yield return
                new StockNominalSource(
                    TransactionPostType.JournalDebit, 
                    _nominalCodeHelper.FormatCode(transaction.ToNominalCode));
        }

        private void PopulateHeader(
            StockNominalTransaction transaction, 
            TransactionPost header, 
            byte postType, 
            string nominalCode)
        {
            header.Type = postType;
            // The posting's own nominal code is also written to BankCode.
            header.BankCode = nominalCode;
            header.Date = transaction.TransactionDate;
            header.PostedDate = DateTime.Now;
            header.Details = LimitLength(transaction.Ref, MaxTransDetailsLength);
            header.InvRef = transaction.Ref;
            // The sign is dropped; for example, a Value of -50 posts 50 on both the credit and the
            // debit.
            header.NetAmount = Math.Abs(transaction.Value);
            header.TaxAmount = decimal.Zero;
            // CreatePosting adds exactly one split to each posting.
            header.NoOfSplit = 1;
        }

        private void PopulateSplit(
            TransactionPostSplit split, 
            byte postType, 
            StockNominalTransaction line, 
            TransactionPost header, 
            string nominalCode)
        {
            split.Type = postType;
            split.NominalCode = nominalCode;
            split.NetAmount = Math.Abs(line.Value);
            split.TaxAmount = decimal.Zero;
            split.Details = header.Details;
            split.Date = header.Date;
            split.PostedDate = header.PostedDate;

            // Both postings take FromDepartmentCode, including the debit to ToNominalCode, and an
            // empty code leaves the department unset.
            if (!string.IsNullOrEmpty(line.FromDepartmentCode))
            {
                split.DeptNumber = line.FromDepartmentCode;
            }
        }

        /// <summary>
        /// Each code is formatted the same way as in ExpandTransaction before the existence check.
        /// The first missing code throws InvalidNominalCodeException, which names the code as it
        /// was given.
        /// </summary>
        private void ValidateTransaction(StockNominalTransaction transaction, IAccountsPackageIdentifier packageIdentifier)
        {
            var nominalCodes = new[] { transaction.FromNominalCode, transaction.ToNominalCode };
            foreach (var nominalCode in nominalCodes)
            {
                if (!_nominalCodeHelper.CheckNominalCodeExists(_nominalCodeHelper.FormatCode(nominalCode)))
                {
                    throw new InvalidNominalCodeException(
                        string.Format("Invalid Nominal Code [{0}]", nominalCode),
                        transaction,
                        packageIdentifier);
                }
            }
        }

        /// <summary>
        /// Wraps any error from the posting's check into InvalidTransactionException, keeping its
        /// message.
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

        /// <summary>
        /// Wraps any error from Update into PostingFailedException, keeping its message.
        /// </summary>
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
        /// Null and empty text stay as they are, and only text longer than maxLength is cut to its
        /// first maxLength characters.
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

        /// <summary>
        /// Pairs a post type with the formatted nominal code for one of the two postings.
        /// </summary>
        private class StockNominalSource
        {
            public StockNominalSource(TransactionPostType postType, string nominalCode)
            {
                PostType = postType;
                NominalCode = nominalCode;
            }

            public TransactionPostType PostType { get; }

            public string NominalCode { get; }
        }
    }
}
