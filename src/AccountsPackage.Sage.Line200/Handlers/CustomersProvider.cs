/*
 * Supplies customer details from the Sage 200 sales ledger by filling in two customer-specific
 * steps of TransactorProvider. GetSageTraders streams every customer from a new customers
 * collection. PopulateSpecificDetails copies the customer-only fields onto each CustomerDetail.
 */
using System.Collections.Generic;
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Sage.Line200.Handlers.BaseClasses;
using Sage.Accounting.SalesLedger;

namespace AccountsPackage.Sage.Line200.Handlers
{
    public class CustomersProvider : TransactorProvider<Customer, CustomerDetail>, ICustomersProvider
    {
        protected override void PopulateSpecificDetails(CustomerDetail destination, Customer source)
        {
            destination.CustomerAccountNumber = source.Reference;
            destination.CustomerAccountName = source.Name;
            destination.PaymentTermsInDays = (int) source.PaymentTermsDays;
            destination.PaymentTerms = source.PaymentTermsBasisText;
            // OnStop is an int flag: 1 when the customer is on hold, otherwise 0.
            destination.OnStop = source.OnHold ? 1 : 0;
        }

        protected override IEnumerable<Customer> GetSageTraders()
        {
            // Customers are yielded lazily, so Sage is read only as the caller iterates.
            // ExecuteGetList forces this with ToArray while a company is selected.
            var customers = CustomersFactory.Factory.CreateNew();
            foreach (Customer customer in customers)
            {
                yield return customer;
            }
        }
    }
}
