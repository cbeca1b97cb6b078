/*
 * An empty model type with no properties, so it serializes as {}.
 */
namespace CytaNor.WebClient.Model
{
    public class ProjectDetail
    {
    }
}
