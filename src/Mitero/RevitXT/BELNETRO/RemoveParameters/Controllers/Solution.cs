/*
 * Holds text fields describing one solution entry, plus a numeric flag computed on every read from
 * its Function text.
 */
using System.Windows;
using System.Windows.Controls;

using Mitero.Library.Extensions;
using Newtonsoft.Json;

namespace Mitero.RevitXT.BELNETRO.RemoveParameters.Controllers
{
    class Solution
    {
        public string Name { get; set; }
        public string LongName { get; set; }
        public string HWSet { get; set; }
        public string Url { get; set; }
        public string UniqueRef { get; set; }
        /// <summary>
        /// Derived rather than stored, so it follows Function as it changes: "Exterior" gives 1,
        /// and any other value gives 0.
        /// </summary>
        public int FunctionValue => Function.IsEqualTo("Exterior") ? 1 : 0;
        public string Function { get; set; }
    }
}
