/*
 * Lists the customers in SALES_LEDGER whose RECORD_DELETED flag is 0, one CustomerDetail per row,
 * through the base Retrieve and the customer mapper. The selected names and aliases must match the
 * columns read by both the customer mapper and the transactor populator.
 */
namespace AccountsPackage.Sage.Line50.Data.Customer
{
    using System.Collections.Generic;
    using AccountsPackage.Common.DataAccess;
    using AccountsPackage.Common.Model.Accounts;
    using AccountsPackage.Sage.Line50.Data.BaseClasses;

    public class SageCustomerRepository : Sage50Repository<CustomerDetail>, ISageCustomerRepository
    {
        private readonly ISageCustomerMapper _customerMapper;

        public SageCustomerRepository(
            ISageConnectionProvider connectionProvider,
            ISageCustomerMapper customerMapper) : base(connectionProvider)
        {
            _customerMapper = customerMapper;
        }

        public List<CustomerDetail> GetCustomers()
        {
            // CURRENCY and CC.NAME are aliased to CURRENCY_NUMBER and COUNTRY_NAME, the names the
            // populator reads, and the alias keeps the country name apart from SL.NAME. Because
            // this is an inner join, a customer whose COUNTRY_CODE matches no COUNTRY_CODE row is
            // left out.
            return Retrieve(@"SELECT 
                     SL.ACCOUNT_REF
                    ,SL.NAME
                    ,SL.ADDRESS_1
                    ,SL.ADDRESS_2
                    ,SL.ADDRESS_3
                    ,SL.ADDRESS_4
                    ,SL.ADDRESS_5
                    ,SL.TELEPHONE
                    ,SL.FAX
                    ,SL.PAYMENT_DUE_DAYS
                    ,SL.PAYMENT_DUE_FROM_TEXT
                    ,SL.DEF_TAX_CODE
                    ,SL.STATUS_NUMBER
                    ,SL.CURRENCY AS CURRENCY_NUMBER
                    ,CC.NAME AS COUNTRY_NAME
                  FROM 
                    SALES_LEDGER SL 
                    INNER JOIN 
                    COUNTRY_CODE CC
                    ON SL.COUNTRY_CODE = CC.CODE
                  WHERE SL.RECORD_DELETED = 0", _customerMapper);
        }
    }
}
