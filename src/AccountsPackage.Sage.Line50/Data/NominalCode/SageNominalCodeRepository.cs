/*
 * Reads nominal codes from Sage by passing a fixed SQL query and the injected mapper to the
 * inherited Retrieve method. Retrieve gets its connection through the provider given to the base
 * class.
 */
using System.Collections.Generic;
using AccountsPackage.Common.DataAccess;
using AccountsPackage.Sage.Line50.Data.BaseClasses;

namespace AccountsPackage.Sage.Line50.Data.NominalCode
{
    public class SageNominalCodeRepository : Sage50Repository<SageNominalCode>, ISageNominalCodeRepository
    {
        private readonly ISageNominalCodeMapper _mapper;

        public SageNominalCodeRepository(ISageConnectionProvider connectionProvider, ISageNominalCodeMapper mapper)
            : base(connectionProvider)
        {
            _mapper = mapper;
        }

        public List<SageNominalCode> GetNominalCodes()
        {
            // Rows with RECORD_DELETED = 0 are the only ones returned, so deleted accounts are
            // left out. ACCOUNT_REF is the only column the mapper reads.
            return Retrieve(@"SELECT 
                    ACCOUNT_REF
                FROM 
                    NOMINAL_LEDGER
                WHERE RECORD_DELETED = 0", _mapper);
        }
    }
}
