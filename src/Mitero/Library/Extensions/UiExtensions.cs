/*
 * Sizes for forms drawn at 96 DPI, scaled to the screen's DPI: ScaleForm(100) gives 125 at 120
 * DPI and 100 at 96.
 */
using System;
using System.Drawing;

namespace Mitero.Library.Extensions
{
    public static class UiExtensions
    {
        private static float? _dpiFactor;

        /// <summary>The screen's DPI against 96, read once.</summary>
        public static float DpiFactor
        {
            get
            {
                if (_dpiFactor == null)
                {
                    using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
                    {
                        _dpiFactor = graphics.DpiX / 96f;
                    }
                }
                return _dpiFactor.Value;
            }
        }

        public static int ScaleForm(int size)
        {
            return (int)System.Math.Round(size * DpiFactor);
        }
    }
}
