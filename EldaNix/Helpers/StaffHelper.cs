/*
 * Provides fixed lists of staff designations: ten teaching and ten non-teaching titles, which
 * GetAllDesignations combines in that order.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace EldaNix.Helpers
{
    public static class Helper
    {
        /// <summary>
        /// Each access builds a new list, so callers may change the result freely.
        /// </summary>
        public static List<string> TeachingDesignations => new List<string>
        {
            "NTT", "PRT", "TGT", "PGT", "Faculty", "Lecturer", "PTI/DPE", "Teacher", "Principal", "Vice Principal"
        };

        public static List<string> NonTeachingDesignations => new List<string>
        {
            "Librarian", "Lab Assistant", "Clerk", "Driver", "Helper", "Sweeper", "Peon", "Accountant", "Security Guard", "Other"
        };


        public static List<string> GetAllDesignations()
        {
            var all = new List<string>();
            all.AddRange(TeachingDesignations);
            all.AddRange(NonTeachingDesignations);
            return all;
        }

        /// <summary>
        /// Returns true only for an exact, case-sensitive match in the teaching list. Blank input
        /// and non-teaching titles return false.
        /// </summary>
        public static bool IsStaffDesignation(string designation)
        {
            if (string.IsNullOrWhiteSpace(designation))
                return false;

            return TeachingDesignations.Contains(designation);
        }
    }
}
