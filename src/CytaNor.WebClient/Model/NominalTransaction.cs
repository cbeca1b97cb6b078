/*
 * Carries one invoice or credit header with its list of NominalTransactionLine items. InvoiceDate
 * is read and written as JSON through SwaggerDateConverter. RecordNo is the number that a
 * NominalTransactionUpdate carries back with its status. The amounts are decimals, so totals keep
 * exact cents with no floating-point rounding.
 */
using System;
using System.Collections.Generic;
using CytaNor.WebClient.Client;
using Newtonsoft.Json;

namespace CytaNor.WebClient.Model
{
    /// <summary>
    /// A pending sales or purchase nominal; InvoiceType is "Invoice" or "Credit".
    /// </summary>
    public class NominalTransaction
    {
        public long RecordNo { get; set; }
        public string AccountNo { get; set; }
        public string AccountName { get; set; }
        public decimal TotalValue { get; set; }
        public decimal TotalVat { get; set; }
        public decimal TotalCurrencyValue { get; set; }
        public decimal TotalCurrencyVat { get; set; }
        public string InvoiceNo { get; set; }
        public string InvoiceType { get; set; }
        public string Ref { get; set; }
        [JsonConverter(typeof(SwaggerDateConverter))]
        public DateTime InvoiceDate { get; set; }
        public List<NominalTransactionLine> Lines { get; set; }
    }
}
