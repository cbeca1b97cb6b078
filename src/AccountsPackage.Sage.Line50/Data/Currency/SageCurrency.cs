/*
 * Holds one currency row: its code, number and base-currency flag.
 */
namespace AccountsPackage.Sage.Line50.Data.Currency
{
    public class SageCurrency
    {
        public string Code { get; set; }

        public short Number { get; set; }

        public bool IsBaseCurrency { get; set; }
    }
}
