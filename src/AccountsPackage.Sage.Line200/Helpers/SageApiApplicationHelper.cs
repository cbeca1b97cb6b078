/*
 * Creates the Sage 200 Application object and selects the company named in the current settings.
 * TestLink runs the same connect-and-select sequence and then tears the connection down again.
 * Settings are read from the shared settings holder each time, so they must be set before any
 * method here runs. Failures become the package's own exception types, each carrying the current
 * settings.
 */
using System;
using AccountsPackage.Common.Exceptions;
using AccountsPackage.Common.Exceptions.AccountingSystem;
using AccountsPackage.Sage.Line200.Exceptions;

namespace AccountsPackage.Sage.Line200.Helpers
{
    public class SageApiApplicationHelper : ISageApiApplicationHelper
    {
        private readonly ISage200CurrentSettingsHolder _settingsHolder;

        public SageApiApplicationHelper(ISage200CurrentSettingsHolder settingsHolder)
        {
            _settingsHolder = settingsHolder;
        }

        public void TestLink()
        {
            global::Sage.Accounting.Application sageApp = null;
            // Records whether Connect succeeded, so the finally block disconnects only a connected
            // application but disposes any application that was created.
            var connected = false;

            try
            {
                sageApp = CreateSageApplication();
                sageApp.Connect();
                connected = true;
                SelectCompany(sageApp);
            }
            catch (AccountsPackageException)
            {
                // Package exceptions, such as CompanyNotFoundException from SelectCompany, pass
                // through unchanged rather than being reported as a connection failure.
                throw;
            }
            catch (Exception ex)
            {
                throw new PackageSettingsException("Failed to connect to accounting system.", _settingsHolder.Settings,
                    ex);
            }
            finally
            {
                if (connected)
                    sageApp?.Disconnect();
                sageApp?.Dispose();
            }
        }

        public global::Sage.Accounting.Application CreateSageApplication()
        {
            try
            {
                return new global::Sage.Accounting.Application();
            }
            catch (Exception ex)
            {
                throw new AccountsApiLibraryInstantiationFailureException("Failed to create API Application Object",
                    _settingsHolder.Settings, ex);
            }
        }

        public void SelectCompany(global::Sage.Accounting.Application sageApp)
        {
            var companyName = _settingsHolder.Settings.CompanyName;
            // Matching is case-insensitive and the first match wins: a setting of "demo ltd"
            // selects a company named "Demo Ltd".
            foreach (global::Sage.Accounting.Company company in sageApp.Companies)
            {
                if (company.Name.Equals(companyName, StringComparison.OrdinalIgnoreCase))
                {
                    sageApp.ActiveCompany = company;
                    return;
                }
            }

            // Reached when no company name matched, including when Sage lists no companies at all.
            throw new CompanyNotFoundException($"Company '{companyName}' not found in Accounting System",
                _settingsHolder.Settings);
        }
    }
}
