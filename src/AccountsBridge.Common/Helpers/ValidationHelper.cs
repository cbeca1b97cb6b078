/*
 * Validates an object by its data-annotation attributes, returning the joined error messages, or
 * null when it is valid.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace AccountsBridge.Common.Helpers
{
    public class ValidationHelper: IValidationHelper
    {
        public virtual string Validate(object item)
        {
            if (item == null)
            {
                return "Validation item is null";
            }

            var results = new System.Collections.ObjectModel.Collection<ValidationResult>();
            var context = new ValidationContext(item);
            // Called without validateAllProperties, so only Required and object-level rules run;
            // each failure message goes on its own CRLF-separated line.
            if (!Validator.TryValidateObject(item, context, results))
            {
                return string.Join("\r\n", results.Select(x => x.ErrorMessage));
            }

            return null; // null if no error     
        }
    }
}
