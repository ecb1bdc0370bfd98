/*
 * Data holder for one student's admission record: identity, parents, contact details, address
 * parts, official ids, photo path, and fields for tracking changes.
 */
namespace EldaNix.Models
{
    public class StudentModel
    {
        public string StudentId { get; set; }
        public string StudentName { get; set; }
        /// <summary>
        /// Held as text, not as a DateTime.
        /// </summary>
        public string DOB { get; set; }
        public string Gender { get; set; }
        /// <summary>
        /// Text, so leading zeros in the number are kept.
        /// </summary>
        public string AadhaarNo { get; set; }
        public string Class { get; set; }
        public string Section { get; set; }
        public string FatherName { get; set; }
        public string FatherAadhaarNo { get; set; }
        public string MotherName { get; set; }
        public string MotherAadhaarNo { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public string PostOffice { get; set; }
        public string Tehsil { get; set; }
        public string District { get; set; }
        public string PinCode { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        public string Religion { get; set; }
        public string Category { get; set; }
        public string Caste { get; set; }
        public string SRNNo { get; set; }
        public string ApaarID { get; set; }
        public string StateID { get; set; }
        /// <summary>
        /// Held as text like DOB.
        /// </summary>
        public string AdmissionDate { get; set; }
        public string PhotoPath { get; set; }
        /// <summary>
        /// The only date-typed field; its name marks it as UTC.
        /// </summary>
        public DateTime LastModifiedUtc { get; set; }
        /// <summary>
        /// Marks a student as deleted through a flag instead of removing the record.
        /// </summary>
        public bool IsDeleted { get; set; }
        /// <summary>
        /// A flag carried together with LastModifiedUtc.
        /// </summary>
        public bool IsModified { get; set; }
    }
}
