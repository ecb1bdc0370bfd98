/*
 * Holds institution settings that start as empty strings. From them it derives a one-line address,
 * a contact line and a flag showing whether the basic details are filled in.
 */
using System;

namespace EldaNix.Models
{
    public class SystemSettingsModel
    {
        // -------------------- Basic Info --------------------
        public string Name { get; set; } = "";
        public string Address { get; set; } = "";
        public string City { get; set; } = "";
        public string PinCode { get; set; } = "";
        public string State { get; set; } = "";
        public string Country { get; set; } = "";
        public string Phone { get; set; } = "";
        public string Email { get; set; } = "";
        public string UPI { get; set; } = "";
        public string Prefix { get; set; } = "";
        public string LogoPath { get; set; } = "";
        public string Registration { get; set; } = "";
        public string MailProvider { get; set; } = "";
        public string MailAppPassword { get; set; } = "";
        public string ApiBaseUrl { get; set; } = "";
        public DateTime LastUpdated { get; set; } = DateTime.Now;

        // -------------------- Computed Properties --------------------
        public string FullAddress
        {
            get
            {
                // Trim removes commas and spaces only at the ends, so an empty trailing part loses
                // its separator. For example, an empty City turns "1 Rd, " into "1 Rd". With all
                // parts filled the result reads "1 Rd, Pune, MH - 411001, India".
                string addr = (Address + ", " + City)
                    .Trim(new char[] { ',', ' ' });

                string region = $"{State} - {PinCode}, {Country}"
                    .Trim(new char[] { ',', ' ' });

                string fullAddress = (addr + ", " + region)
                    .Trim(new char[] { ',', ' ' });

                return fullAddress;
            }
        }

        /// <summary>
        /// With both values present the result is "Phone | Email". Otherwise it is Phone if set,
        /// else Email as it stands, which may be empty.
        /// </summary>
        public string ContactSummary =>
            !string.IsNullOrWhiteSpace(Phone) && !string.IsNullOrWhiteSpace(Email)
                ? $"{Phone} | {Email}"
                : !string.IsNullOrWhiteSpace(Phone) ? Phone : Email;

        /// <summary>
        /// True once Name, Address and City all have non-blank text. The contact and region fields
        /// are not checked.
        /// </summary>
        public bool IsConfigured =>
            !string.IsNullOrWhiteSpace(Name) &&
            !string.IsNullOrWhiteSpace(Address) &&
            !string.IsNullOrWhiteSpace(City);
    }
}
