/*
 * Supplies supplier details from the Sage 200 purchase ledger for TransactorProvider.
 * GetSageTraders streams each supplier from a new suppliers collection. PopulateSpecificDetails
 * copies only the account name and reference onto each SupplierDetail.
 */
using System.Collections.Generic;
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Sage.Line200.Handlers.BaseClasses;
using Sage.Accounting.PurchaseLedger;

namespace AccountsPackage.Sage.Line200.Handlers
{
    public class SuppliersProvider : TransactorProvider<Supplier, SupplierDetail>, ISuppliersProvider
    {
        protected override void PopulateSpecificDetails(SupplierDetail destination, Supplier source)
        {
            destination.SupplierAccountName = source.Name;
            destination.SupplierAccountNumber = source.Reference;
        }

        protected override IEnumerable<Supplier> GetSageTraders()
        {
            // Suppliers are yielded lazily, so Sage is read only as the caller iterates, which
            // ExecuteGetList does inside its connected block.
            var suppliers = SuppliersFactory.Factory.CreateNew();
            foreach (Supplier supplier in suppliers)
            {
                yield return supplier;
            }
        }
    }
}
