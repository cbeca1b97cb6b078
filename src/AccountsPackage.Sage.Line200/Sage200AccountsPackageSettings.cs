/*
 * Sage 200 settings: the one added value is the required company name, which SelectCompany matches
 * case-insensitively.
 */
using System.ComponentModel.DataAnnotations;
using AccountsPackage.Common.Model.Package;

namespace AccountsPackage.Sage.Line200
{
    public class Sage200AccountsPackageSettings : AccountsPackageSettings
    {
        [Required]
        [Display(Name = "CompanyName", Order = 1)]
        public string CompanyName { get; set; }
    }
}
