/*
 * Data holder for one fee amount for a class, session and fee head.
 */
namespace EldaNix.Models
{
    public class FeeStructureModel
    {
        public int Id { get; set; }
        public string Class { get; set; }
        public string Session { get; set; }
        public string FeeHead { get; set; }
        public double Amount { get; set; }
    }
}
