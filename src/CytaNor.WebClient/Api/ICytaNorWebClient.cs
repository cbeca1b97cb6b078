/*
 * Defines what callers can do: push customers, suppliers and exception details, read sales,
 * purchase and stock nominal transactions, and update their status. SetConnectionDetails must be
 * called before the other methods.
 */
using CytaNor.WebClient.Model;

namespace CytaNor.WebClient.Api
{
	public interface ICytaNorWebClient
    {
        void PutCustomers(CustomerDetail[] customers);
        void PutSuppliers(SupplierDetail[] suppliers);
        void PutExceptionLogging(ExceptionDetail exceptionDetail);
        NominalTransaction[] GetSalesNominals();
        NominalTransaction[] GetPurchaseNominals();
        StockNominalTransaction[] GetStockNominals();
        void UpdateSalesNominalStatus(NominalTransactionUpdate detail);
        void UpdatePurchaseNominalStatus(NominalTransactionUpdate detail);
        void UpdateStockNominalStatus(NominalTransactionUpdate detail);
        void SetConnectionDetails(ApiConnectionDetails details);
    }
}
