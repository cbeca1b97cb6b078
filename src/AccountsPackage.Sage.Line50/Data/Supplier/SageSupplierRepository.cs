/*
 * Loads supplier accounts from the Sage purchase ledger. GetSuppliers sends one query to the
 * inherited Retrieve method, which uses a connection from the provider given to the base class.
 * The injected mapper then turns each returned row into a SupplierDetail.
 */
using System.Collections.Generic;
using AccountsPackage.Common.DataAccess;
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Sage.Line50.Data.BaseClasses;

namespace AccountsPackage.Sage.Line50.Data.Supplier
{
    public class SageSupplierRepository : Sage50Repository<SupplierDetail>, ISageSupplierRepository
    {
        private readonly ISageSupplierMapper _mapper;

        public SageSupplierRepository(ISageConnectionProvider connectionProvider, ISageSupplierMapper mapper)
            : base(connectionProvider)
        {
            _mapper = mapper;
        }

        public List<SupplierDetail> GetSuppliers()
        {
            // The inner join keeps only suppliers whose COUNTRY_CODE matches a row in the
            // COUNTRY_CODE table, so a supplier with no matching country is not returned. The
            // reader exposes the aliased columns as CURRENCY_NUMBER and COUNTRY_NAME, and deleted
            // records are filtered out.
            return Retrieve(@"SELECT 
                     PL.ACCOUNT_REF
                    ,PL.NAME
                    ,PL.ADDRESS_1
                    ,PL.ADDRESS_2
                    ,PL.ADDRESS_3
                    ,PL.ADDRESS_4
                    ,PL.ADDRESS_5
                    ,PL.TELEPHONE
                    ,PL.FAX
                    ,PL.PAYMENT_DUE_DAYS
                    ,PL.PAYMENT_DUE_FROM_TEXT
                    ,PL.DEF_TAX_CODE
                    ,PL.STATUS_NUMBER
                    ,PL.CURRENCY AS CURRENCY_NUMBER
                    ,CC.NAME AS COUNTRY_NAME
                  FROM 
                    PURCHASE_LEDGER PL 
                    INNER JOIN 
                    COUNTRY_CODE CC
                    ON PL.COUNTRY_CODE = CC.CODE
                  WHERE PL.RECORD_DELETED = 0", _mapper);
        }
    }
}
