/*
 * Maps a staff designation to a fixed list of subject names. Input is trimmed and upper-cased
 * before matching, and unknown or blank designations get a default list of five core subjects.
 * Each call builds a new list, so callers can change it freely.
 */
using System;
using System.Collections.Generic;

namespace EldaNix
{
    public static class SubjectHelper
    {
        /// <summary>
        /// Returns a static list of subjects according to teacher or faculty designation.
        /// </summary>
        public static List<string> GetAllSubjects(string designation)
        {
            // A blank designation returns the default list without any trimming or matching.
            if (string.IsNullOrWhiteSpace(designation))
                return new List<string> { "English", "Hindi", "Maths", "Science", "Computer" };

            // Normalising here lets " pgt " and "PGT" pick the same list. Names with inner spaces,
            // such as "Vice Principal", must keep their single space to match.
            designation = designation.Trim().ToUpperInvariant();

            List<string> subjects;

            switch (designation)
            {
                case "NTT":
                case "PRT":
                    subjects = new List<string>
            {
                "English", "Hindi", "Maths", "EVS", "GK", "Drawing", "Computer"
            };
                    break;

                // ExamHelper always asks for this list when it fills its subject choices.
                case "TGT":
                    subjects = new List<string>
            {
                "English", "Hindi", "Science", "Maths", "SST", "Sanskrit", "Computer"
            };
                    break;

                case "PGT":
                    subjects = new List<string>
            {
                "Physics", "Chemistry", "Biology", "Maths", "Accounts",
                "Economics", "English", "Political Science", "Computer Science"
            };
                    break;

                case "FACULTY":
                case "LECTURER":
                    subjects = new List<string>
            {
                "B.Sc", "B.A", "M.Sc", "M.A", "M.Com", "Education", "Psychology"
            };
                    break;

                case "PTI":
                case "DPE":
                case "SPORTS TEACHER":
                    subjects = new List<string>
            {
                "Physical Education", "Sports", "Yoga", "Health & Wellness"
            };
                    break;

                case "VICE PRINCIPAL":
                case "PRINCIPAL":
                    subjects = new List<string>
            {
                "All Subjects", "Administration", "Academic Supervision"
            };
                    break;

                // Any designation not listed above, such as "Clerk", gets the same five subjects
                // as a blank one.
                default:
                    subjects = new List<string>
            {
                "English", "Hindi", "Maths", "Science", "Computer"
            };
                    break;
            }

            return subjects;
        }
    }
}
