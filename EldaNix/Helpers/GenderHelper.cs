/*
 * Supplies the fixed gender choices as a new list on every call.
 */
using System.Collections.Generic;

namespace EldaNix.Helpers
{
    public static class GenderHelper
    {
        public static List<string> GetAllGenders()
        {
            return new List<string> { "Male", "Female", "Other" };
        }
    }
}
