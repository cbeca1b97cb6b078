/*
 * Puts the accounts package models in front of the web client. It fetches sales, purchase and
 * stock nominal transactions and maps them to accounts package types with AutoMapper, and it maps
 * customer and supplier details the other way before uploading them. It also reports a success or
 * failure status for single records back to the service. Every call goes through the WebClient
 * property, which pushes connection details from the settings manager into the client on first
 * use. TryPostException sends error details to the service and reports failure as false rather
 * than throwing.
 */
using System;
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Common.Model.Accounts.Abstract;
using AutoMapper;
using JetBrains.Annotations;
using NLog;
using CytaNor.AccountsBridge.BusinessLogic.Settings.CytaNor;
using CytaNor.AccountsBridge.BusinessLogic.Tracking;
using CytaNor.WebClient.Api;
using CytaNor.WebClient.Model;
using CustomerDetail = AccountsPackage.Common.Model.Accounts.CustomerDetail;
using SupplierDetail = AccountsPackage.Common.Model.Accounts.SupplierDetail;
using StockNominalTransaction = AccountsPackage.Common.Model.Accounts.StockNominalTransaction;

namespace CytaNor.AccountsBridge.BusinessLogic.WebAccess
{
    public class WebClientWrapper: IWebClientWrapper, IExceptionWebLogger
    {
        private readonly IMapper _mapper;
        private readonly ICytaNorSettingsManager _cytaNorSettingsManager;

        public WebClientWrapper(
            [NotNull] ICytaNorSettingsManager cytaNorSettingsManager,
            [NotNull] ICytaNorWebClient cytaNorWebClient,
            [NotNull] IMapper mapper)
        {
            _cytaNorWebClient = cytaNorWebClient;
            _mapper = mapper;
            _cytaNorSettingsManager = cytaNorSettingsManager;
        }

        /// <summary>
        /// The flag is set only after SetConnectionDetails returns, so if building or applying the
        /// details throws, the next access tries again.
        /// </summary>
        private ICytaNorWebClient WebClient
        {
            get
            {
                if (!_clientConnectionDetailsSet)
                {
                    SetConnectionDetails(_cytaNorWebClient);
                    _clientConnectionDetailsSet = true;
                }
                return _cytaNorWebClient;
            }
        }

        private void SetConnectionDetails([NotNull] ICytaNorWebClient cytaNorWebClient)
        {
            var connectionDetails = _cytaNorSettingsManager.BuildApiConnectionDetails();
            cytaNorWebClient.SetConnectionDetails(connectionDetails);
        }

        public SalesNominalTransaction[] GetSalesNominals()
        {
            var cytaNorTransactions = WebClient.GetSalesNominals();
            return _mapper.Map<SalesNominalTransaction[]>(cytaNorTransactions);
        }

        public PurchaseNominalTransaction[] GetPurchaseNominals()
        {
            var cytaNorTransactions = WebClient.GetPurchaseNominals();
            return _mapper.Map<PurchaseNominalTransaction[]>(cytaNorTransactions);
        }

        public StockNominalTransaction[] GetStockNominals()
        {
            var cytaNorTransactions = WebClient.GetStockNominals();
            return _mapper.Map<StockNominalTransaction[]>(cytaNorTransactions);
        }

        /// <summary>
        /// Never cleared once set, so one instance pushes connection details to the client at most
        /// once, however the settings change later.
        /// </summary>
        private bool _clientConnectionDetailsSet;
        private readonly ICytaNorWebClient _cytaNorWebClient;

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Any exception, including one from first-use connection setup, is logged and turned into
        /// false, so a caller already handling an error does not get a second one thrown at it.
        /// </summary>
        public bool TryPostException(string detail, string stackTrace)
        {
            try
            {
                ExceptionDetail exceptionDetail = new ExceptionDetail()
                {
                    Detail = detail,
                    StackTrace = stackTrace
                };
                WebClient.PutExceptionLogging(exceptionDetail);
                return true;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return false;
            }
        }

        public void UploadCustomers(CustomerDetail[] customers)
        {
            // customers is the accounts package type from the using alias; it is mapped to the web
            // client's CustomerDetail before the put.
            var serviceCustomers = _mapper.Map<global::CytaNor.WebClient.Model.CustomerDetail[]>(customers);
            WebClient.PutCustomers(serviceCustomers);
        }

        public void UploadSuppliers(SupplierDetail[] suppliers)
        {
            var serviceSuppliers = _mapper.Map<global::CytaNor.WebClient.Model.SupplierDetail[]>(suppliers);
            WebClient.PutSuppliers(serviceSuppliers);
        }

        public void PostSuccess(IAccountsRecord record)
        {
            PostUpdate(record, NominalTransactionUpdate.StatusEnum.Success);
        }

        public void PostFailure(IAccountsRecord record, string notes)
        {
            PostUpdate(record, NominalTransactionUpdate.StatusEnum.Failure, notes);
        }

        /// <summary>
        /// Notes defaults to an empty string, so PostSuccess sends empty notes rather than null.
        /// </summary>
        public void PostUpdate(IAccountsRecord record, NominalTransactionUpdate.StatusEnum status,
            string notes = "")
        {
            var nominalTransactionUpdate = new NominalTransactionUpdate
            {
                RecordNo = record.RecordNo,
                Status = status,
                Notes = notes
            };

            // Only Sales, Purchase and Stock have status endpoints; a record of any other type,
            // such as Customer, throws ArgumentOutOfRangeException without anything being sent.
            switch (record.RecordType)
            {
                case RecordType.Sales:
                    WebClient.UpdateSalesNominalStatus(nominalTransactionUpdate);
                    break;
                case RecordType.Purchase:
                    WebClient.UpdatePurchaseNominalStatus(nominalTransactionUpdate);
                    break;
                case RecordType.Stock:
                    WebClient.UpdateStockNominalStatus(nominalTransactionUpdate);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
