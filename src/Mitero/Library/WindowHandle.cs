/*
 * A window handle that can own dialogs, and the scaling the forms ask for: a form turns off the
 * Windows Forms automatic scaling before it is built (FixDisplayScaling) and is then scaled once
 * by the screen's DPI against 96 (ScaleByDpi); bitmaps are scaled by the same factor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Mitero.Library.Extensions;

namespace Mitero.Library
{
    public class WindowHandle : IWin32Window
    {
        public WindowHandle(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; private set; }

        public static void FixDisplayScaling(Form form)
        {
            form.AutoScaleMode = AutoScaleMode.None;
        }

        public static void ScaleByDpi(Form form)
        {
            float factor = UiExtensions.DpiFactor;
            if (factor != 1f)
            {
                form.Scale(new SizeF(factor, factor));
            }
        }

        public static Bitmap ScaleBitmap(Bitmap bitmap)
        {
            float factor = UiExtensions.DpiFactor;
            if (bitmap == null || factor == 1f)
            {
                return bitmap;
            }
            return new Bitmap(bitmap, UiExtensions.ScaleForm(bitmap.Width), UiExtensions.ScaleForm(bitmap.Height));
        }
    }
}
