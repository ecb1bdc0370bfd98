/*
 * Data holder for one staff member's details. Id is text, and DOB and JoiningDate are held as
 * strings rather than dates.
 */
namespace EldaNix.Models
{
    public class StaffModel
    {
        /// <summary>
        /// Text identifier, not an integer row number.
        /// </summary>
        public string Id { get; set; }
        public string FullName { get; set; }
        public string Gender { get; set; }
        public string DOB { get; set; }
        public string Qualification { get; set; }
        public string Designation { get; set; }
        public string Subjects { get; set; }
        public int ExperienceYears { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public string JoiningDate { get; set; }
        /// <summary>
        /// A flag carried on the model; no rows are removed here.
        /// </summary>
        public bool IsDeleted { get; set; }
    }
}
