/*
 * Contract for reading the list of Sage nominal codes.
 */
using System.Collections.Generic;

namespace AccountsPackage.Sage.Line50.Data.NominalCode
{
    public interface ISageNominalCodeRepository
    {
        List<SageNominalCode> GetNominalCodes();
    }
}
