/*
 * One analysis line of a nominal: its nominal code and text, the amount and VAT in base and
 * document currency, the VAT percent, template code and exchange rate, and the cost centre and
 * department codes.
 */
namespace CytaNor.WebClient.Model
{
    public class NominalTransactionLine
    {
        public long NominalCode { get; set; }
        public string ItemDetail { get; set; }
        public decimal Value { get; set; }
        public decimal ValueCurrency { get; set; }
        public decimal VatPercent { get; set; }
        public decimal VatValue { get; set; }
        public decimal VatCurrency { get; set; }
        public string CurrencyCode { get; set; }
        public decimal ExchangeRate { get; set; }
        public string CostCentre { get; set; }
        public string DepartmentCode { get; set; }
        public int VatTplCode { get; set; }
        public string Login { get; set; }
    }
}
