/*
 * Supplier account fields, added to the shared address and telephone fields of TransactorDetail.
 */
namespace CytaNor.WebClient.Model
{
    public class SupplierDetail : TransactorDetail
    {
        public string SupplierAccountNumber { get; set; }
        public string SupplierAccountName { get; set; }
    }
}
