/*
 * Holds, per record type, when it last ran and any error, and formats the set as one "type: time |
 * message" line per entry.
 */
using System.Collections.Generic;
using System.Text;
using AccountsPackage.Common.Model.Accounts;

namespace CytaNor.AccountsBridge.BusinessLogic.Tracking
{
    public class LastRunRecords : Dictionary<RecordType, LastRunDetail>
    {
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            foreach (RecordType key in Keys)
                builder.AppendLine($"{key}: {this[key]}");

            return builder.ToString();
        }
    }

    public class LastRunDetail
    {
        public System.DateTime TimeStamp { get; set; }

        public string ErrorMessage { get; set; }

        public override string ToString()
        {
            // G is the culture's general date and long time pattern; a null ErrorMessage leaves
            // nothing after the bar.
            return $"{TimeStamp:G} | {ErrorMessage}";
        }
    }
}
