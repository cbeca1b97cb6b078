namespace CytaNor.WebClient.Model
{
    public class ProjectDetail
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }
}
