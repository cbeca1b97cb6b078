/*
 * Holds the connection settings for one Sage 50 package; the Display attributes fix the field
 * order and labels, and only Password lacks the Required mark.
 */
using System.ComponentModel.DataAnnotations;
using AccountsPackage.Common.Model.Package;

namespace AccountsPackage.Sage.Line50
{
    public class Sage50AccountsPackageSettings : AccountsPackageSettings
    {
        [Required, Display(Order = 1, Name = "Username")]
        public string Username { get; set; }

        [Display(Order = 2, Name = "Password")]
        public string Password { get; set; }

        [Required, Display(Order = 3, Name = "AppDataPath")]
        public string AppDataPath { get; set; }

        [Required, Display(Order = 4, Name = "OdbcDsn")]
        public string OdbcDsn { get; set; }
    }
}
