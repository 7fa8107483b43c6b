/*
 * Data objects for activation server replies. ActivationDto is built from a raw license code or
 * parsed from JSON and collects error text, while BadRequestDto reads only a message.
 */
using System;
using System.Linq;

namespace Mitero.Licensing
{
    public class ActivationDto
    {
        public ActivationDto()
        { }

        public string LicenseCode { get; set; }
        public bool HasErrors { get; set; }
        public string Message { get; set; }

        internal static ActivationDto Create(string licenseCode)
        {
            // A code starting with "ERROR:" marks a failure and its full text becomes the message,
            // so "ERROR: expired" sets HasErrors and Message to that string.
            if (licenseCode.StartsWith("ERROR:"))
            {
                return new ActivationDto() { LicenseCode = licenseCode, HasErrors = true, Message = licenseCode };
            }
            return new ActivationDto() { HasErrors = false, LicenseCode = licenseCode };
        }

        internal void AddErrorMessage(string message)
        {
            HasErrors = true;
            // Messages build up one per line. The first append onto a null Message yields just the
            // text and a newline, because string concatenation treats null as empty.
            Message += message + "\n";
        }

        public string ToJson()
        {
            return this.Serialize();
        }

        public static ActivationDto FromJson(string json)
        {
            ActivationDto dto = null;
            var success = json.Deserialize(ref dto);
            if (!success)
            {
                // A failed parse leaves dto null, so a new object is made to carry the error flag
                // and message.
                if (dto == null)
                {
                    dto = new ActivationDto();
                }
                dto.HasErrors = true;
                dto.Message = "Unable to read response from server";
            }
            return dto;
        }
    }

    public class BadRequestDto
    {
        public BadRequestDto()
        { }

        public string Message { get; set; }

        public static BadRequestDto FromJson(string json)
        {
            BadRequestDto dto = null;
            // The success flag is ignored, so a failed parse returns null.
            var success = json.Deserialize(ref dto);
            return dto;
        }
    }

}
