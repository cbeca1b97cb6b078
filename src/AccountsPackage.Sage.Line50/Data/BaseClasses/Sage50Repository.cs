/*
 * Base class for the Sage 50 read repositories. It keeps the injected connection provider and
 * gives ReadRepository a new connection from that provider each time the base class calls
 * CreateConnection.
 */
using System.Data;

using AccountsPackage.Common.DataAccess;

namespace AccountsPackage.Sage.Line50.Data.BaseClasses
{
    public abstract class Sage50Repository<TRecordType> : ReadRepository<TRecordType>
    {
        private readonly ISageConnectionProvider _connectionProvider;

        protected Sage50Repository(ISageConnectionProvider connectionProvider)
        {
            _connectionProvider = connectionProvider;
        }

        protected override IDbConnection CreateConnection()
        {
            return _connectionProvider.CreateConnection();
        }
    }
}
