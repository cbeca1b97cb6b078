/*
 * Fills the fields that customers and suppliers share from the current reader row: currency,
 * default VAT code, address, country and phone numbers. The row's currency number becomes a code
 * through the currency list from the repository. That list is loaded on first use and kept for the
 * life of the instance.
 */
namespace AccountsPackage.Sage.Line50.Data
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    using AccountsPackage.Common.Model.Accounts.Abstract;
    using AccountsPackage.Sage.Line50.Data.Currency;

    public class SageTransactorDetailPopulator : ISageTransactorDetailPopulator
    {
        private readonly ISageCurrencyRepository _currencyRepository;
        private List<SageCurrency> _currencies;

        public SageTransactorDetailPopulator(ISageCurrencyRepository currencyRepository)
        {
            _currencyRepository = currencyRepository;
        }

        public void PopulateTransactorDetail(IDataReader reader, TransactorDetail transactorDetail)
        {
            transactorDetail.CurrencyCode = ConvertToCurrencyCode((short)reader["CURRENCY_NUMBER"]);
            transactorDetail.VatCode = reader["DEF_TAX_CODE"].ToString();
            // ADDRESS_4 and ADDRESS_5 go to County and PostCode. A DBNull column gives an empty
            // string through ToString.
            transactorDetail.AddressLine1 = reader["ADDRESS_1"].ToString();
            transactorDetail.AddressLine2 = reader["ADDRESS_2"].ToString();
            transactorDetail.AddressLine3 = reader["ADDRESS_3"].ToString();
            transactorDetail.County = reader["ADDRESS_4"].ToString();
            transactorDetail.PostCode = reader["ADDRESS_5"].ToString();
            transactorDetail.Country = reader["COUNTRY_NAME"].ToString();
            transactorDetail.MainTelephoneSubscriberNumber = ParsePhoneNumber(reader["TELEPHONE"].ToString());
            transactorDetail.MainFaxSubscriberNumber = ParsePhoneNumber(reader["FAX"].ToString());
        }

        /// <summary>
        /// The number is kept as its text, so spaces, a plus sign and leading zeros stay; an empty
        /// number becomes "0".
        /// </summary>
        private static string ParsePhoneNumber(string numberText)
        {
            if (string.IsNullOrWhiteSpace(numberText))
            {
                return "0";
            }

            return numberText.Trim();
        }

        /// <summary>
        /// The query runs once per instance, so later changes to the CURRENCY table are not seen.
        /// If the repository returns null, the cache stays null and the next use queries again.
        /// </summary>
        private IEnumerable<SageCurrency> Currencies => _currencies ?? (_currencies = _currencyRepository.GetCurrencies());

        public string ConvertToCurrencyCode(short currencyNumber)
        {
            // SingleOrDefault gives null for an unknown number and throws
            // InvalidOperationException if two currencies share the number.
            var currency = Currencies?.SingleOrDefault(x => x.Number.Equals(currencyNumber));
            return currency?.Code;
        }
    }
}
