/*
 * Data holder for one exam setup: a class, section, exam type and subject within an institute and
 * session, with the maximum and minimum marks as decimals.
 */
namespace EldaNix.Models
{
    public class ExamSetupModel
    {
        public int Id { get; set; }
        public string InstituteCode { get; set; }
        public string Session { get; set; }
        public string ClassName { get; set; }
        public string Section { get; set; }
        public string ExamType { get; set; }
        public string Subject { get; set; }
        public decimal MaxMarks { get; set; }
        public decimal MinMarks { get; set; }
    }
}
