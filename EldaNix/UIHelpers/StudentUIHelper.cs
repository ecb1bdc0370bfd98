/*
 * Adds UI-facing views over the student model: a nullable date that reads and writes the string
 * AdmissionDate, and a display name built from the name, class and section.
 */
using EldaNix.Models;
using System;

namespace EldaNix.UIHelpers
{
    public class StudentUIHelper : StudentModel
    {
        // UI-friendly DateTime
        public DateTime? AdmissionDateUI
        {
            get
            {
                if (DateTime.TryParse(AdmissionDate, out var d))
                    return d;
                return null;
            }
            set => AdmissionDate = value?.ToString("yyyy-MM-dd") ?? "";
        }

        public string DisplayName => $"{StudentName} ({Class}-{Section})";
    }
}
