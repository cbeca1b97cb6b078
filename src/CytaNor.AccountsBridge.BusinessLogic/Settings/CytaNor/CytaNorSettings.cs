using System.ComponentModel.DataAnnotations;

namespace CytaNor.AccountsBridge.BusinessLogic.Settings.CytaNor
{
    /// <summary>
    /// The cloud connection; ConnectionOk is the result of the last test it was saved with.
    /// </summary>
    public class CytaNorSettings
    {
        [Required]
        public string ServiceAddress { get; set; }

        [Required]
        public string ApiKey { get; set; }

        public bool ConnectionOk { get; set; }
    }
}
