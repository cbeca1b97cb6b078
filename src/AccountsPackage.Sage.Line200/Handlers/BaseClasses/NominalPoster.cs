/*
 * Posts one accounts record to the Sage 200 nominal ledger. Post always runs the same steps in
 * order. First the subclass's ValidateTransaction runs, then the subclass builds a Sage
 * Instrument, then Sage's own Validate runs, and only after all of these does Update write the
 * posting. Subclasses look up nominal codes through FindNominalCode. It searches a list that is
 * fetched from Sage on first use and kept in this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AccountsPackage.Common.Exceptions.Transaction;
using AccountsPackage.Common.Model.Accounts.Abstract;
using AccountsPackage.Common.Model.Package;
using Sage.Accounting.Common;
using Sage.Accounting.NominalLedger;

namespace AccountsPackage.Sage.Line200.Handlers.BaseClasses
{
    public abstract class NominalPoster<T> where T : AccountsRecord
    {
        private IList<NominalCode> _nominalCodes;
        protected IList<NominalCode> NominalCodeList
        {
            get
            {
                // The list is fetched again when the cached list is empty as well as when it is
                // null. If Sage returns no codes, every later access queries Sage again.
                if (_nominalCodes == null || !_nominalCodes.Any())
                {
                    _nominalCodes = GetNominalCodesFromSage().ToList();
                }

                return _nominalCodes;
            }
        }

        /// <summary>
        /// This iterates lazily, and the caller's ToList reads the whole Sage collection once.
        /// </summary>
        private static IEnumerable<NominalCode> GetNominalCodesFromSage()
        {
            var nominalCodes = NominalModuleFactory.Factory.Fetch().NominalCodes;
            foreach (NominalCode nomCode in nominalCodes)
            {
                yield return nomCode;
            }
        }

        protected abstract void ValidateTransaction(T transaction, IAccountsPackageIdentifier packageIdentifier);

        public void Post(T transaction, IAccountsPackageIdentifier packageIdentifier)
        {
            ValidateTransaction(transaction, packageIdentifier);

            var posting = CreateAndPopulatePostingInstrument(transaction, packageIdentifier);

            DoSageValidation(posting, transaction, packageIdentifier);

            // Update is reached only when both validation steps have passed without throwing.
            posting.Update();
        }

        protected abstract Instrument CreateAndPopulatePostingInstrument(T transaction, IAccountsPackageIdentifier packageIdentifier);

        public NominalCode FindNominalCode(long nominalCode, string costCentreCode, string departmentCode)
        {
            return NominalCodeList.FirstOrDefault(n =>
                MatchNominalReference(n.Reference, nominalCode)
                && AreEqual(n.CostCentreCode, costCentreCode) && AreEqual(n.DepartmentCode, departmentCode));
        }

        /// <summary>
        /// Null and empty count as the same value, so ("", null) matches. The comparison is ordinal
        /// and case-sensitive, so ("A", "a") does not match.
        /// </summary>
        private bool AreEqual(string a, string b)
        {
            return !string.IsNullOrEmpty(a) ? string.Equals(a, b) : string.IsNullOrEmpty(b);
        }

        private static bool MatchNominalReference(string sageRef, long nominalCode)
        {
            // Sage references are strings. A non-numeric reference never matches, while "0100"
            // parses to 100 and matches nominal code 100.
            return long.TryParse(sageRef, out var parsedSageRef) && parsedSageRef == nominalCode;
        }

        private static void DoSageValidation(Instrument posting, IAccountsRecord transaction,
            IAccountsPackageIdentifier packageIdentifier)
        {
            try
            {
                posting.Validate();
            }
            catch (Exception ex)
            {
                // Only Sage's message is carried into InvalidTransactionException; the caught
                // exception itself is not passed on.
                throw new InvalidTransactionException(ex.Message, transaction, packageIdentifier);
            }
        }
    }
}
