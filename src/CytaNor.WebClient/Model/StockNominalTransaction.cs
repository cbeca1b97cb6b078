/*
 * A stock nominal as the API sends it: one value between a "from" and a "to" nominal code, each
 * with a cost centre and department. TransactionDate goes through SwaggerDateConverter, and
 * RecordNo identifies the record when its outcome is reported.
 */
using System;
using CytaNor.WebClient.Client;
using Newtonsoft.Json;

namespace CytaNor.WebClient.Model
{
    public class StockNominalTransaction
    {
        public long RecordNo { get; set; }
        [JsonConverter(typeof(SwaggerDateConverter))]
        public DateTime TransactionDate { get; set; }
        public string Ref { get; set; }
        public long FromNominalCode { get; set; }
        public string FromCostCentre { get; set; }
        public string FromDepartmentCode { get; set; }
        public long ToNominalCode { get; set; }
        public string ToCostCentre { get; set; }
        public string ToDepartmentCode { get; set; }
        public decimal Value { get; set; }
        public string Details { get; set; }
    }
}
