/*
 * Returns a new list of 29 Indian state and territory names in alphabetical order, Delhi included.
 * Because the list is new on each call, callers may sort or edit it without affecting anyone else.
 */
using System.Collections.Generic;

namespace EldaNix.Helpers
{
    public static class StateHelper
    {
        public static List<string> GetAllStates()
        {
            return new List<string>
            {
                "Andhra Pradesh", "Arunachal Pradesh", "Assam", "Bihar", "Chhattisgarh",
                "Delhi", "Goa", "Gujarat", "Haryana", "Himachal Pradesh",
                "Jharkhand", "Karnataka", "Kerala", "Madhya Pradesh", "Maharashtra",
                "Manipur", "Meghalaya", "Mizoram", "Nagaland", "Odisha",
                "Punjab", "Rajasthan", "Sikkim", "Tamil Nadu", "Telangana",
                "Tripura", "Uttar Pradesh", "Uttarakhand", "West Bengal"
            };
        }
    }
}
