/*
 * Data holder for one student's marks in a subject and exam of a class and section, with the date
 * it was entered.
 */
namespace EldaNix.Models
{
    public class MarksEntryModel
    {
        public int Id { get; set; }
        public string ClassName { get; set; }
        public string Section { get; set; }
        public string ExamType { get; set; }
        public string Subject { get; set; }
        public string StudentName { get; set; }
        public double MarksObtained { get; set; }
        public DateTime EntryDate { get; set; }
    }
}
