/*
 * Builds a CustomerDetail from the current reader row. Customer-only fields are read here, and
 * then the shared transactor populator fills currency, VAT code, address and phone from the same
 * row, so the query behind the reader must also supply the populator's columns.
 */
namespace AccountsPackage.Sage.Line50.Data.Customer
{
    using System.Data;
    using AccountsPackage.Common.DataAccess;
    using AccountsPackage.Common.Model.Accounts;

    public class SageCustomerMapper : ISageCustomerMapper
    {
        private readonly ISageTransactorDetailPopulator _transactorDetailPopulator;

        public SageCustomerMapper(ISageTransactorDetailPopulator transactorDetailPopulator)
        {
            _transactorDetailPopulator = transactorDetailPopulator;
        }

        public CustomerDetail FromDataReader(IDataReader reader)
        {
            // The (short) casts unbox, so these columns must hold Int16 values or an
            // InvalidCastException is thrown.
            var record = new CustomerDetail
                             {
                                 CustomerAccountNumber = reader["ACCOUNT_REF"].ToString(),
                                 CustomerAccountName = reader["NAME"].ToString(),
                                 PaymentTermsInDays = (short)reader["PAYMENT_DUE_DAYS"],
                                 PaymentTerms = reader["PAYMENT_DUE_FROM_TEXT"].ToString(),
                                 OnStop = GetOnStop((short)reader["STATUS_NUMBER"])
                             };

            _transactorDetailPopulator.PopulateTransactorDetail(reader, record);

            return record;
        }

        /// <summary>
        /// Any nonzero status counts as on stop: status 0 gives 0 and status 2 gives 1.
        /// </summary>
        private int GetOnStop(int statusNumber)
        {
            if (statusNumber == 0)
            {
                return 0;
            }

            return 1;
        }
    }
}
