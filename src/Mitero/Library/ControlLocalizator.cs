/*
 * Replaces captions with translations, using each element's Tag text as the lookup key; an element
 * with no Tag or an empty one keeps its text.
 */
using System.Windows.Forms;

namespace Mitero.Library
{
    public class ControlLocalizator
    {
        public static void LocalizeTooltip(ToolStripButton button)
        {
            if (button.Tag != null && button.Tag.ToString().Length > 0)
            {
                button.ToolTipText = Locale._T(button.Tag.ToString());
            }
        }

        /// <summary>
        /// Recurses depth-first through the child controls, so one call on a form covers the whole
        /// form; ToolStrip items are not in Controls and need the other overloads.
        /// </summary>
        public static void Localize(Control ct)
        {
            if (ct.Tag != null && ct.Tag.ToString() != "")
            {

                ct.Text = Locale._T(ct.Tag.ToString());
            }

            foreach (Control sct in ct.Controls)
            {
                ControlLocalizator.Localize(sct);
            }

        }
        /// <summary>
        /// Only the menu's top-level items are visited; items inside drop-downs keep their text.
        /// </summary>
        public static void Localize(ContextMenuStrip cm)
        {
            foreach (ToolStripItem ct in cm.Items)
            {
                if (ct.Tag != null && ct.Tag.ToString() != "")
                {
                    ct.Text = Locale._T(ct.Tag.ToString());
                }
            }
        }
    }
}
