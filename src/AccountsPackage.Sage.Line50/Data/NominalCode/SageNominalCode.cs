/*
 * Holds one nominal code read from Sage, kept as a string.
 */
namespace AccountsPackage.Sage.Line50.Data.NominalCode
{
    public class SageNominalCode
    {
        public string Code { get; set; }
    }
}
