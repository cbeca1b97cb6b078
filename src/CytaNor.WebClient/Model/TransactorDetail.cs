/*
 * Base of CustomerDetail and SupplierDetail, so both serialize with the same address, currency,
 * VAT code, telephone and fax properties beside their own account fields. Both area codes and the
 * fax country code are ints and stay 0 when unset. The telephone country code, the subscriber
 * numbers and the other fields are strings, which stay null when unset.
 */
namespace CytaNor.WebClient.Model
{
    /// <summary>
    /// The address, currency and telephone fields that customers and suppliers share on the API.
    /// </summary>
    public abstract class TransactorDetail
    {
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string AddressLine4 { get; set; }
        public string PostCode { get; set; }
        public string City { get; set; }
        public string County { get; set; }
        public string Country { get; set; }
        public string CurrencyCode { get; set; }
        public string VatCode { get; set; }
        public string MainTelephoneCountryCode { get; set; }
        public int MainTelephoneAreaCode { get; set; }
        public string MainTelephoneSubscriberNumber { get; set; }
        public int MainFaxAreaCode { get; set; }
        public int MainFaxCountryCode { get; set; }
        public string MainFaxSubscriberNumber { get; set; }
    }
}
