namespace CytaNor.WebClient.Model
{
    public class ProjectNominalTransaction
    {
        public long RecordNo { get; set; }
        public long ProjectNo { get; set; }
        public string Ref { get; set; }
        public decimal Value { get; set; }
    }
}
