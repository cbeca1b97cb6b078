/*
 * Checks the accounts package provider from Records.PackageContainer in both directions: a package
 * id and version give a settings object of the right type, and a settings object gives a package.
 * It also checks that the provider refuses, with PackageSettingsException, settings of the base
 * type and settings that lack a required field, and that the exception message names that field.
 */
using AccountsPackage.Common.Exceptions.AccountingSystem;
using AccountsPackage.Common.Model.Package;
using AccountsPackage.Provider;
using AccountsPackage.Sage.Line200;
using AccountsPackage.Sage.Line50;
using Xunit;

namespace AccountsBridge.Tests
{
    public class PackageProviderTests
    {
        /// <summary>
        /// A new container for each test instance; the provider is the only service resolved from
        /// it.
        /// </summary>
        private readonly IAccountsPackagesProvider _provider = Records.PackageContainer().Resolve<IAccountsPackagesProvider>();

        [Fact]
        public void Creates_settings_and_packages_by_package_id()
        {
            // Settings for Sage 50 version 24 come back with the DSN filled in from the version,
            // as the asserts below check.
            var sage50 = Assert.IsType<Sage50AccountsPackageSettings>(_provider.CreateSettings(Sage50AccountsPackageInfo.Sage50PackageId, 24));
            var sage200 = Assert.IsType<Sage200AccountsPackageSettings>(_provider.CreateSettings(Sage200AccountsPackageInfo.Sage200PackageId, 2018));
            Assert.Equal("SageLine50v24", sage50.OdbcDsn);
            Assert.Equal(24, sage50.VersionId);
            Assert.Equal(Sage200AccountsPackageInfo.Sage200PackageId, sage200.PackageId);
            // An unknown package id gives null, not an exception.
            Assert.Null(_provider.CreateSettings("NoSuchPackage", 1));

            // These fields are the ones validation requires; the next test shows that leaving
            // Username or CompanyName out makes CreateAccountsPackage throw.
            sage50.Username = "manager";
            sage50.AppDataPath = "/srv/sage50/ACCDATA";
            sage200.CompanyName = "Demo Ltd";
            Assert.IsType<Sage50AccountsPackage>(_provider.CreateAccountsPackage(sage50));
            Assert.IsType<Sage200AccountsPackage>(_provider.CreateAccountsPackage(sage200));
        }

        [Fact]
        public void Settings_of_the_wrong_type_or_failing_validation_are_refused()
        {
            // A plain AccountsPackageSettings is refused because of its type, even though it
            // carries the Sage 200 id and a version.
            var wrongType = new AccountsPackageSettings {PackageId = Sage200AccountsPackageInfo.Sage200PackageId, VersionId = 2018};
            var noCompany = new Sage200AccountsPackageSettings {PackageId = Sage200AccountsPackageInfo.Sage200PackageId, VersionId = 2018};
            var noUser = new Sage50AccountsPackageSettings {PackageId = Sage50AccountsPackageInfo.Sage50PackageId, VersionId = 24, OdbcDsn = "SageLine50v24", AppDataPath = "/srv"};

            Assert.Throws<PackageSettingsException>(() => _provider.CreateAccountsPackage(wrongType));
            // The exception message names the missing property, and these Contains checks depend
            // on that.
            Assert.Contains("CompanyName", Assert.Throws<PackageSettingsException>(() => _provider.CreateAccountsPackage(noCompany)).Message);
            Assert.Contains("Username", Assert.Throws<PackageSettingsException>(() => _provider.CreateAccountsPackage(noUser)).Message);
        }
    }
}
