/*
 * Contract for creating ODBC connections to the Sage data, which Sage50Repository uses for its
 * reads.
 */
using System.Data.Odbc;

namespace AccountsPackage.Sage.Line50.Data
{
    public interface ISageConnectionProvider
    {
        OdbcConnection CreateConnection();
    }
}
