/*
 * Checks nominal codes against a list loaded once from the repository, and formats numeric codes
 * as four-digit strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AccountsPackage.Sage.Line50.Data.NominalCode;

namespace AccountsPackage.Sage.Line50.Helpers
{
    public class SageNominalCodeHelper : ISageNominalCodeHelper
    {
        private const string NominalCodeFormat = "0000";

        private List<SageNominalCode> _nominalCodes;
        private readonly ISageNominalCodeRepository _repository;

        public SageNominalCodeHelper(ISageNominalCodeRepository repository)
        {
            _repository = repository;
        }

        private List<SageNominalCode> NominalCodes => _nominalCodes ?? (_nominalCodes = _repository.GetNominalCodes());

        public bool CheckNominalCodeExists(string nominalCode)
        {
            if (string.IsNullOrEmpty(nominalCode))
            {
                throw new ArgumentNullException(nameof(nominalCode));
            }

            // If the repository returned null, this yields false; because nothing was cached, the
            // next call queries the repository again.
            return NominalCodes?.Any(x => x.Code.Equals(nominalCode)) == true;

        }

        public string FormatCode(long nominalCode)
        {
            // Pads to at least four digits: 12 becomes "0012", 12345 stays "12345", and -5 becomes
            // "-0005".
            return nominalCode.ToString(NominalCodeFormat);
        }
    }
}
