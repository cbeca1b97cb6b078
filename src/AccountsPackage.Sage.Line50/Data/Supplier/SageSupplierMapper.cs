namespace AccountsPackage.Sage.Line50.Data.Supplier
{
    using System.Data;
    using AccountsPackage.Common.DataAccess;
    using AccountsPackage.Common.Model.Accounts;

    public class SageSupplierMapper : ISageSupplierMapper
    {
        private readonly ISageTransactorDetailPopulator _transactorDetailPopulator;

        public SageSupplierMapper(ISageTransactorDetailPopulator transactorDetailPopulator)
        {
            _transactorDetailPopulator = transactorDetailPopulator;
        }

        public SupplierDetail FromDataReader(IDataReader reader)
        {
            var record = new SupplierDetail
                             {
                                 SupplierAccountNumber = reader["ACCOUNT_REF"].ToString(),
                                 SupplierAccountName = reader["NAME"].ToString()
                             };

            _transactorDetailPopulator.PopulateTransactorDetail(reader, record);

            // Drops the first character of a VAT code longer than one character, so "T1" becomes
            // "1" and "T20" becomes "20"; one-character and empty codes are left as they are.
            if (!string.IsNullOrEmpty(record.VatCode) && record.VatCode.Length > 1)
            {
                record.VatCode = record.VatCode.Substring(1);
            }

            return record;
        }
    }
}
