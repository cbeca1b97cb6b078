/*
 * Makes ODBC connections to the Sage database from whatever settings the shared holder has at the
 * time of the call, and tests them by opening and closing one connection. Callers get an unopened
 * connection and own its disposal.
 */
namespace AccountsPackage.Sage.Line50.Data
{
    using System;
    using System.Data.Odbc;
    using AccountsPackage.Common.Exceptions.AccountingSystem;

    public class SageConnectionProvider : ISageConnectionProvider, ISageConnectionTester
    {
        private readonly ISage50CurrentSettingsHolder _currentSettingsHolder;

        public SageConnectionProvider(ISage50CurrentSettingsHolder currentSettingsHolder)
        {
            _currentSettingsHolder = currentSettingsHolder;
        }

        public OdbcConnection CreateConnection()
        {
            return new OdbcConnection(BuildConnectionString());
        }

        public void TestConnectionSettings()
        {
            // Any failure here, including the missing-settings error from BuildConnectionString,
            // is rethrown as AccountsDatabaseConnectionFailureException with the current settings,
            // which may be null.
            try
            {
                using (OdbcConnection connection = CreateConnection())
                {
                    connection.Open();
                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                throw new AccountsDatabaseConnectionFailureException(
                    "Failed to connect to Sage Database", 
                    _currentSettingsHolder.Settings, 
                    ex);
            }
        }

        private string BuildConnectionString()
        {
            var settings = _currentSettingsHolder.Settings;
            // Settings are read on every call, so a change in the holder applies to the next
            // connection.
            if (settings == null)
            {
                throw new InvalidOperationException("No current settings available");
            }

            // Builds the ODBC string from the DSN and login in the current settings; the builder
            // quotes a value that holds a semicolon, equals sign or brace.
            return new OdbcConnectionStringBuilder {Dsn = settings.OdbcDsn, ["Uid"] = settings.Username, ["Pwd"] = settings.Password}.ConnectionString;
        }
    }
}
