/*
 * Defines the AutoMapper maps between the web client's models and the accounts package's models.
 * Nominal transactions come in from the web client and become sales or purchase transactions,
 * depending on the destination type requested. Customer and supplier details go the other way,
 * from the accounts package to the web client. CreateMapper compiles the configuration from
 * CreateConfig into an IMapper.
 */
using System.Linq;
using AccountsPackage.Common.Model.Accounts;
using AutoMapper;
using CytaNor.WebClient.Model;
using CustomerDetail = AccountsPackage.Common.Model.Accounts.CustomerDetail;
using SupplierDetail = AccountsPackage.Common.Model.Accounts.SupplierDetail;
using NominalTransaction = CytaNor.WebClient.Model.NominalTransaction;
using NominalTransactionLine = CytaNor.WebClient.Model.NominalTransactionLine;
using StockNominalTransaction = CytaNor.WebClient.Model.StockNominalTransaction;
using MapperConfiguration = AutoMapper.MapperConfiguration;

namespace CytaNor.AccountsBridge.BusinessLogic.Mapping
{
    public static class MappingConfig
    {
        public static IMapper CreateMapper()
        {
            var config = CreateConfig();
            return config.CreateMapper();
        }

        public static MapperConfiguration CreateConfig()
        {
#pragma warning disable IDE0004 // Remove Unnecessary Cast
            return new MapperConfiguration(cfg =>
            {
                // TransactionDate comes from the source InvoiceDate, and Details takes only the
                // first line's ItemDetail, so text on any later lines is not copied to the header;
                // other members are matched by name.
                cfg.CreateMap<NominalTransaction, SalesNominalTransaction>()
                    .ForMember(d => d.TransactionDate, m => m.MapFrom(s => s.InvoiceDate))
                    .ForMember(d => d.Details, m => m.MapFrom(s => MapHeaderDetail(s)));
                cfg.CreateMap<NominalTransaction, PurchaseNominalTransaction>()
                    .ForMember(d => d.TransactionDate, m => m.MapFrom(s => s.InvoiceDate))
                    .ForMember(d => d.Details, m => m.MapFrom(s => MapHeaderDetail(s)));
                cfg.CreateMap<NominalTransactionLine, global::AccountsPackage.Common.Model.Accounts.NominalTransactionLine>();
                cfg.CreateMap<StockNominalTransaction, global::AccountsPackage.Common.Model.Accounts.StockNominalTransaction>();
                // By the using aliases, this CustomerDetail and SupplierDetail are the accounts
                // package types, which is why the web client types are written out in full as
                // destinations.
                cfg.CreateMap<CustomerDetail, global::CytaNor.WebClient.Model.CustomerDetail>();
                cfg.CreateMap<SupplierDetail, global::CytaNor.WebClient.Model.SupplierDetail>();
            });
#pragma warning restore IDE0004 // Remove Unnecessary Cast
        }

        /// <summary>
        /// The first line's detail text. Returns null when the transaction, its line list, or the
        /// first line is missing, or when the list is empty, so Details may be null.
        /// </summary>
        private static string MapHeaderDetail(NominalTransaction nominalTransaction)
        {
            return nominalTransaction?.Lines?.FirstOrDefault()?.ItemDetail;
        }
    }
}
