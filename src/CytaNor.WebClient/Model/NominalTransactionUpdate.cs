using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CytaNor.WebClient.Model
{
    /// <summary>
    /// Reports the outcome of one pending nominal; the status is sent as its name.
    /// </summary>
    public class NominalTransactionUpdate
    {
        public enum StatusEnum
        {
            Success,
            Failure
        }

        public long RecordNo { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public StatusEnum Status { get; set; }
        public string Notes { get; set; }
    }
}
