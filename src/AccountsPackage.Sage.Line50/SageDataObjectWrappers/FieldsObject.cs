/*
 * Gives indexed access to the fields of a late-bound object, reading and writing through its
 * Fields(name).Value; binding happens at run time, so a wrong field name only shows up when the
 * indexer runs.
 */
namespace AccountsPackage.Sage.Line50.SageDataObjectWrappers
{
    using AccountsPackage.Common.Model.Accounts;

    public class FieldsObject
    {
        private readonly dynamic _dynamicObject;

        public FieldsObject(dynamic dynamicObject)
        {
            _dynamicObject = dynamicObject;
        }

        public dynamic this[string fieldName]
        {
            get => _dynamicObject.Fields(fieldName).Value;
            set => _dynamicObject.Fields(fieldName).Value = value;
        }
    }
}
