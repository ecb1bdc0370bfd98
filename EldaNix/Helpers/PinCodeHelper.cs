using System;
using System.Collections.Generic;
using System.Linq;

namespace EldaNix.Helpers
{
    /// <summary>
    /// Answers state questions for six-character PIN strings from a fixed in-memory table that is
    /// built once, when the class is first used. Every lookup scans that table in order, so if a
    /// prefix ever appears in two rows, the first row wins.
    /// </summary>
    public static class PinCodeHelper
    {
        // ✅ Structured PIN → State mapping (static)
        private static readonly List<StatePinRange> StatePinMappings = new()
        {
            new() { StateName="Andaman and Nicobar Islands", PinPrefixes=new(){744} },
            new() { StateName="Andhra Pradesh", PinPrefixes=new(){51,52,53} },
            new() { StateName="Arunachal Pradesh", PinPrefixes=new(){790,791,792} },
            new() { StateName="Assam", PinPrefixes=new(){78} },
            new() { StateName="Bihar", PinPrefixes=new(){80,81,82,83,84,85} },
            new() { StateName="Chandigarh", PinPrefixes=new(){16} },
            new() { StateName="Chhattisgarh", PinPrefixes=new(){49} },
            new() { StateName="Dadra & Nagar Haveli and Daman and Diu", PinPrefixes=new(){396} },
            new() { StateName="Delhi", PinPrefixes=new(){11} },
            new() { StateName="Goa", PinPrefixes=new(){403} },
            new() { StateName="Gujarat", PinPrefixes=new(){36,37,38,39} },
            new() { StateName="Haryana", PinPrefixes=new(){12,13} },
            new() { StateName="Himachal Pradesh", PinPrefixes=new(){17} },
            new() { StateName="Jammu and Kashmir", PinPrefixes=new(){180,181,182,183,184,185} },
            new() { StateName="Jharkhand", PinPrefixes=new(){814,815,816,822,825,826,827,828,829,831,832,833,834,835} },
            new() { StateName="Karnataka", PinPrefixes=new(){56,57,58,59} },
            new() { StateName="Kerala", PinPrefixes=new(){67,68,69} },
            new() { StateName="Ladakh", PinPrefixes=new(){194,195} },
            new() { StateName="Lakshadweep", PinPrefixes=new(){682} },
            new() { StateName="Madhya Pradesh", PinPrefixes=new(){45,46,47,48} },
            new() { StateName="Maharashtra", PinPrefixes=new(){40,41,42,43,44} },
            new() { StateName="Manipur", PinPrefixes=new(){795} },
            new() { StateName="Meghalaya", PinPrefixes=new(){793,794} },
            new() { StateName="Mizoram", PinPrefixes=new(){796} },
            new() { StateName="Nagaland", PinPrefixes=new(){797,798} },
            new() { StateName="Odisha", PinPrefixes=new(){75,76,77} },
            new() { StateName="Puducherry", PinPrefixes=new(){605} },
            new() { StateName="Punjab", PinPrefixes=new(){14,15} },
            new() { StateName="Rajasthan", PinPrefixes=new(){30,31,32,33,34} },
            new() { StateName="Sikkim", PinPrefixes=new(){737} },
            new() { StateName="Tamil Nadu", PinPrefixes=new(){60,61,62,63,64,65,66} },
            new() { StateName="Telangana", PinPrefixes=new(){50} },
            new() { StateName="Tripura", PinPrefixes=new(){799} },
            new() { StateName="Uttar Pradesh", PinPrefixes=new(){20,21,22,23,24,25,26,27,28} },
            new() { StateName="Uttarakhand", PinPrefixes=new(){246,248,249,263} },
            new() { StateName="West Bengal", PinPrefixes=new(){70,71,72,73,74} },
            new() { StateName="Army Postal Service (APS)", PinPrefixes=new(){90,91,92,93,94,95,96,97,98,99} }
        };

        /// <summary>
        /// One table row holds a display name and the prefixes that map to it, with two-digit and
        /// three-digit values mixed in one list.
        /// </summary>
        private class StatePinRange
        {
            public string StateName { get; set; } = "";
            public List<int> PinPrefixes { get; set; } = new();
        }

        // ✅ PIN validation
        public static bool IsValidPin(string pin)
        {
            // Checks only the shape of the input: a non-blank string of exactly six characters
            // that parses as an int. It never consults the table, so "000000" passes here and
            // later gives "Unknown Region".
            if (string.IsNullOrWhiteSpace(pin) || pin.Length != 6) return false;
            return int.TryParse(pin, out _);
        }

        // ✅ Get State by PIN
        public static string GetStateByPin(string pin)
        {
            // Null, blank or wrong-length input returns sentinel text rather than throwing, so
            // callers must compare the result against "Invalid PIN".
            if (!IsValidPin(pin))
                return "Invalid PIN";

            // Both prefixes are parsed from the leading characters: for "682001", prefix3 is 682
            // and prefix2 is 68.
            if (!int.TryParse(pin.Substring(0, 3), out int prefix3))
                return "Invalid PIN";

            if (!int.TryParse(pin.Substring(0, 2), out int prefix2))
                return "Invalid PIN";

            // 3-digit match first
            var match = StatePinMappings.FirstOrDefault(s => s.PinPrefixes.Contains(prefix3));
            // The longer prefix is tried first because some three-digit entries sit inside a
            // two-digit range that belongs to another row. For example, "682001" matches
            // Lakshadweep's 682 here and never reaches Kerala's 68.
            if (match != null) return match.StateName;

            // Fallback to 2-digit match
            match = StatePinMappings.FirstOrDefault(s => s.PinPrefixes.Contains(prefix2));
            // With no three-digit hit, "560001" falls through to 56 and returns Karnataka. A PIN
            // that matches neither pass, such as "000000", gives "Unknown Region".
            return match?.StateName ?? "Unknown Region";
        }

        // ✅ Get all valid PIN prefixes for a given state
        public static List<int> GetPinPrefixesByState(string state)
        {
            // The name comparison ignores case, so "kerala" finds the Kerala row. A null or
            // unlisted name matches nothing.
            var match = StatePinMappings.FirstOrDefault(s =>
                s.StateName.Equals(state, StringComparison.OrdinalIgnoreCase));
            // A hit returns the row's own stored prefix list. A miss returns a new empty list,
            // never null.
            return match?.PinPrefixes ?? new List<int>();
        }

        // ✅ Refresh Mapping from API (no-op)
        public static void RefreshFromApi(string apiUrl)
        {
        }
    }
}
