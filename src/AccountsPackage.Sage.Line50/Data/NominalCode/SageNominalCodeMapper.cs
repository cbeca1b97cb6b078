/*
 * Maps one nominal ledger row to a SageNominalCode by reading the ACCOUNT_REF column as text, so
 * any query given to this mapper must select that column.
 */
using System.Data;
using AccountsPackage.Common.DataAccess;

namespace AccountsPackage.Sage.Line50.Data.NominalCode
{
    public class SageNominalCodeMapper : ISageNominalCodeMapper, IDataReaderMapper<SageNominalCode>
    {
        public SageNominalCode FromDataReader(IDataReader reader)
        {
            var nominalCode = new SageNominalCode
            {
                Code = reader["ACCOUNT_REF"].ToString()
            };

            return nominalCode;
        }
    }
}
