/*
 * Contract for checking that a nominal code exists and for turning a numeric code into its string
 * form.
 */
namespace AccountsPackage.Sage.Line50.Helpers
{
    public interface ISageNominalCodeHelper
    {
        bool CheckNominalCodeExists(string nominalCode);
        string FormatCode(long nominalCode);
    }
}
