/*
 * Posts a stock nominal transaction as a two-line Sage manual nominal journal that moves the
 * transaction's value from one nominal account to another. CreateAndPopulatePostingInstrument
 * fills the journal header from the transaction. ExpandToLines then splits the transaction into a
 * credit line for the From account and a debit line for the To account. AddLineToInstrument
 * resolves each line's nominal code through the inherited FindNominalCode and adds a journal item
 * for it.
 */
using System;
using System.Collections.Generic;
using AccountsPackage.Common.Exceptions.Transaction;
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Common.Model.Package;
using AccountsPackage.Sage.Line200.Handlers.BaseClasses;
using Sage.Accounting.Common;
using Sage.Accounting.NominalLedger;

namespace AccountsPackage.Sage.Line200.Handlers
{
    public class StockNominalPoster : NominalPoster<StockNominalTransaction>, IStockNominalPoster
    {
        protected override Instrument CreateAndPopulatePostingInstrument(StockNominalTransaction transaction,
            IAccountsPackageIdentifier packageIdentifier)
        {
            var posting = NominalManualJournalInstrumentFactory.Factory.CreateNew();
            posting.InstrumentNo = transaction.Ref;
            posting.InstrumentItemNarrative = transaction.Details;
            posting.InstrumentDate = transaction.TransactionDate;
            // PostedDate is the day the posting is made, while InstrumentDate keeps the
            // transaction's own date.
            posting.PostedDate = DateTime.Today;

            // Lines are added From first, then To. An unknown To code therefore throws after the
            // From item has already been added to this posting, which has not yet been updated.
            foreach (var stockNominalLine in ExpandToLines(transaction))
            {
                AddLineToInstrument(posting, stockNominalLine, transaction, packageIdentifier);
            }

            return posting;
        }

        private void AddLineToInstrument(NominalManualJournalInstrument posting, StockNominalLine line,
            StockNominalTransaction transaction, IAccountsPackageIdentifier packageIdentifier)
        {
            // All three values must match one Sage nominal code. A null or empty cost centre or
            // department matches only a code that has none.
            var nominalCode = FindNominalCode(line.NominalCode, line.CostCentreCode, line.DepartmentCode);

            if (nominalCode == null)
                throw new InvalidNominalCodeException(string.Format(
                    "Invalid Nominal Code parameters, NominalCode: {0}, CostCentreCode: {1}, DepartmentCode: {2}",
                    line.NominalCode, line.CostCentreCode, line.DepartmentCode), transaction, packageIdentifier);

            // The item is created through the posting's own item collection and is only filled in
            // here.
            var instrument = (NominalJournalInstrumentItem) posting.NominalJournalInstrumentItems.AddNew();

            if (instrument == null)
                throw new Exception("Failed to create instrument item");

            instrument.NominalSpecification = nominalCode.NominalSpecification;
            instrument.Narrative = transaction.Details;
            
            // IsCredit is always the opposite of IsDebit, so each item gets exactly one side set.
            // Math.Abs makes both sides positive whatever the sign: a Value of -250 gives a 250
            // credit on the From line and a 250 debit on the To line, so the journal balances.
            if (line.IsDebit)
            {
                instrument.DebitAmount = Math.Abs(transaction.Value);
            }

            if (line.IsCredit)
            {
                instrument.CreditAmount = Math.Abs(transaction.Value);
            }
        }

        private IEnumerable<StockNominalLine> ExpandToLines(StockNominalTransaction transaction)
        {
            // The From side is the credit line, since isDebit is false.
            yield return new StockNominalLine(false, transaction.FromNominalCode,
                transaction.FromCostCentre, transaction.FromDepartmentCode);

            yield return new StockNominalLine(true, transaction.ToNominalCode,
                transaction.ToCostCentre, transaction.ToDepartmentCode);
        }

        /// <summary>
        /// An immutable description of one journal line before its nominal code is resolved.
        /// </summary>
        private class StockNominalLine
        {
            public StockNominalLine(bool isDebit, long nominalCode, string costCentreCode, string departmentCode)
            {
                IsDebit = isDebit;
                NominalCode = nominalCode;
                CostCentreCode = costCentreCode;
                DepartmentCode = departmentCode;
            }

            public bool IsDebit { get; }
            /// <summary>
            /// Derived from IsDebit, so a line can never be both debit and credit, or neither.
            /// </summary>
            public bool IsCredit => !IsDebit;

            public long NominalCode { get; }
            public string CostCentreCode { get; }
            public string DepartmentCode { get; }
        }

        private enum StockNominalLineType
        {
            Debit,
            Credit
        }

        /// <summary>
        /// Empty, so stock transactions get no checks of their own before the instrument is built.
        /// A bad nominal code surfaces as InvalidNominalCodeException while lines are added.
        /// </summary>
        protected override void ValidateTransaction(StockNominalTransaction transaction, IAccountsPackageIdentifier packageIdentifier)
        {
        }
    }
}
