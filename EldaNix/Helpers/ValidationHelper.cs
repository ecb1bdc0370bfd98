/*
 * Checks form field values and produces messages for them. Each Is* method returns true only for a
 * well-formed value. GetValidationError picks a check by a type keyword and returns an empty
 * string when the value passes. ValidateForm runs a list of fields through GetValidationError,
 * stopping at and logging the first failure.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using EldaNix.Utilities; // For Logger

namespace EldaNix.Helpers
{
    public static class ValidationHelper
    {
        // ================= BASIC VALIDATIONS =================
        public static bool IsRequired(string text)
        {
            return !string.IsNullOrWhiteSpace(text);
        }

        public static bool IsNameValid(string name)
        {
            // Only ASCII letters and whitespace are allowed, so "Anne-Marie" or "O'Neil" fails.
            return !string.IsNullOrWhiteSpace(name) && Regex.IsMatch(name, @"^[a-zA-Z\s]+$");
        }

        public static bool IsPhoneNumberValid(string phone)
        {
            // The value must be exactly 10 characters, all digits, so "+919876543210" fails.
            return !string.IsNullOrWhiteSpace(phone) && phone.Length == 10 && phone.All(char.IsDigit);
        }

        public static bool IsEmailValid(string email)
        {
            return !string.IsNullOrWhiteSpace(email) && Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        public static bool IsAadhaarValid(string aadhaar)
        {
            return !string.IsNullOrWhiteSpace(aadhaar) && aadhaar.Length == 12 && aadhaar.All(char.IsDigit);
        }

        public static bool IsPinCodeValid(string pin)
        {
            return !string.IsNullOrWhiteSpace(pin) && pin.Length == 6 && pin.All(char.IsDigit);
        }

        public static bool IsValidAmount(string value)
        {
            // Parsing uses the current culture. Zero passes, negatives fail, and a thousands
            // separator such as "1,000" is accepted.
            return double.TryParse(value, out double amount) && amount >= 0;
        }

        public static bool IsValidDate(string dateText)
        {
            // Any format accepted by the current culture passes, and nothing is returned to the
            // caller.
            return DateTime.TryParse(dateText, out _);
        }

        // ================= VALIDATION MESSAGE =================
        public static string GetValidationError(string fieldName, string value, string type)
        {
            // A null type throws. An empty result means the value is valid, and an unknown type
            // always gives an empty result.
            switch (type.ToLower())
            {
                case "required": return IsRequired(value) ? "" : $"{fieldName} is required.";
                case "name": return IsNameValid(value) ? "" : $"{fieldName} should contain only alphabets.";
                case "phone": return IsPhoneNumberValid(value) ? "" : $"{fieldName} must be 10 digits.";
                case "email": return IsEmailValid(value) ? "" : $"{fieldName} is not valid.";
                case "aadhaar": return IsAadhaarValid(value) ? "" : $"{fieldName} must be 12 digits.";
                case "pin": return IsPinCodeValid(value) ? "" : $"{fieldName} must be 6 digits.";
                case "amount": return IsValidAmount(value) ? "" : $"{fieldName} must be a valid number.";
                case "date": return IsValidDate(value) ? "" : $"{fieldName} must be a valid date.";
                default: return "";
            }
        }

        // ================= FORM SUBMIT VALIDATION (Returns bool) =================
        public static bool ValidateForm(params (string fieldName, string value, string type)[] fields)
        {
            // Fields are checked in the order given, and the first failure ends the loop.
            foreach (var (fieldName, value, type) in fields)
            {
                string error = GetValidationError(fieldName, value, type);
                if (!string.IsNullOrEmpty(error))
                {
                    // Only the first error is logged; the caller gets false but not the message.
                    Utilities.Logger.Log("⚠ Validation failed: " + error);
                    return false;
                }
            }
            return true;
        }
    }
}
