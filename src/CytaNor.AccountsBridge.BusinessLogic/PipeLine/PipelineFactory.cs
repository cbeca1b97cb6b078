/*
 * Lists the parts of a sync run in the order they run: two settings checks, then the customer and
 * supplier exports, then the sales, purchase and stock nominal imports.
 */
using AccountsBridge.Common.Windsor;
using CytaNor.AccountsBridge.BusinessLogic.PipeLine.Parts;
using CytaNor.AccountsBridge.BusinessLogic.PipeLine.Parts.BaseClasses;

namespace CytaNor.AccountsBridge.BusinessLogic.PipeLine
{
    /// <summary>
    /// The settings checks come first, so a halt stops the run before anything is synced.
    /// </summary>
    public class PipelineFactory : IPipelineFactory
    {
        private readonly IObjectCreator _objectCreator;

        public PipelineFactory(IObjectCreator objectCreator)
        {
            _objectCreator = objectCreator;
        }

        /// <summary>
        /// Asks the object creator for each part on every call, and the array order is the run
        /// order, so reordering it changes what runs first.
        /// </summary>
        public IPipelinePart[] GetParts()
        {
            return new IPipelinePart[]
            {
                _objectCreator.Create<CheckCytaNorSettingsPart>(),
                _objectCreator.Create<CheckAccountsPackageSettingsPart>(),
                _objectCreator.Create<CustomerDetailExportPart>(),
                _objectCreator.Create<SupplierDetailExportPart>(),
                _objectCreator.Create<SalesNominalsImportPart>(),
                _objectCreator.Create<PurchaseNominalsImportPart>(),
                _objectCreator.Create<StockNominalsImportPart>()
            };
        }
    }
}
