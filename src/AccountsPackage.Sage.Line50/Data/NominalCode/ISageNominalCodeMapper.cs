using AccountsPackage.Common.DataAccess;

namespace AccountsPackage.Sage.Line50.Data.NominalCode
{
    /// <summary>
    /// Builds one SageNominalCode from the reader's current row.
    /// </summary>
    public interface ISageNominalCodeMapper : IDataReaderMapper<SageNominalCode>
    {
    }
}
