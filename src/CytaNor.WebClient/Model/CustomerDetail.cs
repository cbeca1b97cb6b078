/*
 * Account and payment-term fields of a customer, added to the address and telephone fields
 * inherited from TransactorDetail.
 */
namespace CytaNor.WebClient.Model
{
    public class CustomerDetail : TransactorDetail
    {
        public string CustomerAccountNumber { get; set; }
        public string CustomerAccountName { get; set; }
        public int PaymentTermsInDays { get; set; }
        public string PaymentTerms { get; set; }
        public int OnStop { get; set; }
    }
}
