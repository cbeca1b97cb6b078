/*
 * Maps Sage trader records to TransactorDetail objects. GetList enumerates the traders from the
 * subclass lazily and maps each one in two steps: generic details here, then specific details in
 * the subclass. A trader whose mapping throws is left out of the result rather than stopping the
 * whole list. PopulateGenericDetails copies the currency, default tax code, main phone and fax
 * parts, and main address.
 */
using System;
using System.Collections.Generic;
using Sage.Accounting.Common;
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Common.Model.Accounts.Abstract;
using Sage.Accounting.TradeLedger;

namespace AccountsPackage.Sage.Line200.Handlers.BaseClasses
{
    public abstract class TransactorProvider<TSageTrader, TTransactorType>
        where TSageTrader : Trader
        where TTransactorType : TransactorDetail, new()
    {
        protected abstract void PopulateSpecificDetails(TTransactorType destination, TSageTrader source);

        protected abstract IEnumerable<TSageTrader> GetSageTraders();

        /// <summary>
        /// Deferred through yield: GetSageTraders runs only when enumeration starts, and the result
        /// can hold fewer entries than there are traders.
        /// </summary>
        public IEnumerable<TTransactorType> GetList()
        {
            var traders = GetSageTraders();
            foreach (var trader in traders)
            {
                var mappedTransactor = Map(trader);
                if (mappedTransactor != null)
                {
                    yield return mappedTransactor;
                }
            }
        }

        private TTransactorType Map(TSageTrader trader)
        {
            // Any exception is turned into null and skipped by GetList, including one raised by
            // the subclass's PopulateSpecificDetails or by a null address.
            try
            {
                var transactor = new TTransactorType();

                PopulateGenericDetails(transactor, trader);
                PopulateSpecificDetails(transactor, trader);

                return transactor;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void PopulateGenericDetails(TransactorDetail dest, Trader trader)
        {
            dest.CurrencyCode = trader.TradingAccount.Currency.CurrencyISOCode.Code;
            // The trader's numeric default tax code is stored as its string form.
            dest.VatCode = trader.DefaultTaxCode.Code.ToString();

            // Subscriber numbers are copied as text. Each other phone or fax part is copied only if
            // it parses as an int; otherwise the destination keeps its default. Parsing drops
            // leading zeros, so "0161" becomes 161.
            int intResult;

            if (int.TryParse(trader.MainTelephoneCountryCode, out intResult))
            {
                dest.MainTelephoneCountryCode = intResult.ToString();
            }

            if (int.TryParse(trader.MainTelephoneAreaCode, out intResult))
            {
                dest.MainTelephoneAreaCode = intResult;
            }

            dest.MainTelephoneSubscriberNumber = trader.MainTelephoneSubscriberNumber;

            if (int.TryParse(trader.MainFaxCountryCode, out intResult))
            {
                dest.MainFaxCountryCode = intResult;
            }

            if (int.TryParse(trader.MainFaxAreaCode, out intResult))
            {
                dest.MainFaxAreaCode = intResult;
            }

            dest.MainFaxSubscriberNumber = trader.MainFaxSubscriberNumber;

            // Only the main address is copied.
            PopulateAddress(dest, trader.MainAddress);
        }

        public void PopulateAddress(AddressDetail dest, TraderAddress traderAddress)
        {
            dest.AddressLine1 = traderAddress.AddressLine1;
            dest.AddressLine2 = traderAddress.AddressLine2;
            dest.AddressLine3 = traderAddress.AddressLine3;
            dest.AddressLine4 = traderAddress.AddressLine4;
            dest.PostCode = traderAddress.PostCode;
            dest.City = traderAddress.City;
            dest.County = traderAddress.County;
            dest.Country = traderAddress.Country;
        }
    }
}
