/*
 * Newtonsoft.Json ISO date converter fixed to the yyyy-MM-dd format, so the dates it writes carry
 * no time part.
 */
using Newtonsoft.Json.Converters;

// ReSharper disable once CheckNamespace
namespace CytaNor.WebClient.Client
{
    public class SwaggerDateConverter : IsoDateTimeConverter
    {
        public SwaggerDateConverter() => DateTimeFormat = "yyyy-MM-dd";
    }
}
