/*
 * Holds the display names of the licensed products and the relative path of the activation web
 * method.
 */
using System.Net.Http;

namespace Mitero.Licensing
{
    internal class Config
    {
        internal const string NAME_CIVIL3D_TOOLKIT = "Mitero Toolkit for Civil 3D";
        internal const string NAME_REVIT_TOOLKIT = "Mitero Toolkit for Revit";
        internal const string NAME_ACAD_TOOLKIT = "Mitero Toolkit for AutoCAD";
        internal const string NAME_SIGNS = "Mitero Signs and Stripes";
        internal const string NAME_REPORTING = "Mitero Reporting";
        internal const string NAME_SWEPT = "Mitero Swept Path";
        internal const string NAME_CIVIL_MODELER = "Mitero Civil Modeler";

        /// <summary>
        /// The path is relative and ends in an empty input query parameter, so callers must put it
        /// after a base address and append the input value.
        /// </summary>
        public static string GetActivationUrl()
        {
            return "activate/service2000.asmx/Activate?input=";
        }
    }
}
