/*
 * Defines the key prefixes searched for in a license text, a bit-flag enum of activation module
 * codes and a zero-based feature enum. It also has a helper that turns a feature into a one-based
 * value.
 */
namespace Mitero.LicService.Library
{
   
    public class LicenseEnums
    {

        internal const string NAME_FIELD = "Name=";
        internal const string EMAIL_FIELD = "Email=";
        internal const string COMPANY_FIELD = "Company=";

        /// <summary>
        /// Each array lists spelling variants of one serial key prefix: with and without a space
        /// before the equals sign, and for product serials with the words run together or spaced
        /// apart.
        /// </summary>
        internal static readonly string[] SERIAL_STRINGS = new string[] { "Serial=", "Serial =" };
        internal static readonly string[] SERIAL_SIGNSSTRIPES_STRINGS = new string[] { "SerialMiteroSignsAndStripes=", "SerialMiteroSignsAndStripes =", "Serial Mitero Signs And Stripes=", "Serial Mitero Signs And Stripes =" };
        internal static readonly string[] SERIAL_REPORT_STRINGS = new string[] { "SerialMiteroReporting=", "SerialMiteroReporting =", "Serial Mitero Reporting=", "Serial Mitero Reporting =" };
        internal static readonly string[] SERIAL_SWEPT_STRINGS = new string[] { "SerialMiteroSweptPath=", "SerialMiteroSweptPath =", "Serial Mitero Swept Path=", "Serial Mitero Swept Path =" };
        internal static readonly string[] SERIAL_SITE_STRINGS = new string[] { "SerialMiteroCivilModeler=", "SerialMiteroCivilModeler =", "Serial Mitero Civil Modeler=", "Serial Mitero Civil Modeler =" };

        public enum LicenseActivationModuleEnum
        {
            /// <summary>
            /// Each code is a bit value so codes can be combined. CODE_CIVIL sets bits 2 and 0,
            /// giving 5, and CODE_SIGNSSTRIPES has the same value, 16, as CODE_PLANT.
            /// </summary>
            CODE_REVIT = 1 << 1,
            CODE_CIVIL = 1 << 2 | 1 << 0,
            CODE_ACAD = 1 << 3,
            CODE_PLANT = 1 << 4,
            CODE_SIGNSSTRIPES = 1 << 4,
            CODE_REPORT = 1 << 5,
            CODE_SWEPT = 1 << 6,
            CODE_CIVIL_MODELER = 1 << 7,
        };

        public enum LicenseFeatureEnum
        {
            BA_CIVIL = 0,
            BA_REVIT = 1,
            BA_ACAD = 2,
            BA_SIGNS = 3,
            BA_REPORT = 4,
            BA_SWEPT = 5,
            BA_SITE = 6,
        };

        /// <summary>
        /// Adds one to the zero-based index, so BA_CIVIL gives 1 and BA_SITE gives 7.
        /// </summary>
        public static int GetLicenseFeatureValue(LicenseFeatureEnum feature)
        {
            return (int)feature + 1;
        }

    }

} // namespace Mitero.LicService.Library
