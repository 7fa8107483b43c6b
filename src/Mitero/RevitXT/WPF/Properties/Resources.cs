/*
 * The 006 tools' images, read from Resources.resx (blank placeholders).
 */
using System.Drawing;
using System.Resources;

namespace Mitero.RevitXT.WPF.Properties
{
    /// <summary>
    /// Typed access to the images embedded in the assembly under the base name
    /// "Mitero.RevitXT.WPF.Properties.Resources". Each property fetches its image by key through
    /// one shared ResourceManager, which looks it up for the current UI culture.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Holds the single ResourceManager, created on first access and reused by every later
        /// lookup.
        /// </summary>
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // Built only when an image is first requested, so merely loading this class reads
                // no resources.
                if (resourceMan == null)
                {
                    // The base name must match the embedded resource's full name. If it does not,
                    // the first GetObject call throws MissingManifestResourceException.
                    resourceMan = new ResourceManager("Mitero.RevitXT.WPF.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap check
        {
            // A key missing from the resources makes GetObject return null, and the cast passes
            // the null through. An entry that is not a Bitmap makes the cast throw
            // InvalidCastException.
            get { return (Bitmap)ResourceManager.GetObject("check"); }
        }

        internal static Bitmap uncheck
        {
            get { return (Bitmap)ResourceManager.GetObject("uncheck"); }
        }

        internal static Bitmap invert
        {
            get { return (Bitmap)ResourceManager.GetObject("invert"); }
        }

        internal static Bitmap checkselected
        {
            get { return (Bitmap)ResourceManager.GetObject("checkselected"); }
        }

        internal static Bitmap uncheckselected
        {
            get { return (Bitmap)ResourceManager.GetObject("uncheckselected"); }
        }

        internal static Bitmap collapse
        {
            get { return (Bitmap)ResourceManager.GetObject("collapse"); }
        }

        internal static Bitmap collapseselected
        {
            get { return (Bitmap)ResourceManager.GetObject("collapseselected"); }
        }

        internal static Bitmap expand
        {
            get { return (Bitmap)ResourceManager.GetObject("expand"); }
        }

        internal static Bitmap expandselected
        {
            get { return (Bitmap)ResourceManager.GetObject("expandselected"); }
        }

        internal static Bitmap expand1st
        {
            get { return (Bitmap)ResourceManager.GetObject("expand1st"); }
        }

        internal static Bitmap selectionfilter
        {
            get { return (Bitmap)ResourceManager.GetObject("selectionfilter"); }
        }

        internal static Bitmap search
        {
            get { return (Bitmap)ResourceManager.GetObject("search"); }
        }

        internal static Bitmap backup_16
        {
            get { return (Bitmap)ResourceManager.GetObject("backup_16"); }
        }

        internal static Bitmap advanced_16
        {
            get { return (Bitmap)ResourceManager.GetObject("advanced_16"); }
        }

        /// <summary>
        /// Keys are matched case-sensitively because IgnoreCase is left false, so "delete_16" here
        /// and "Delete_161" further down are separate entries.
        /// </summary>
        internal static Bitmap delete_16
        {
            get { return (Bitmap)ResourceManager.GetObject("delete_16"); }
        }

        internal static Bitmap add_16
        {
            get { return (Bitmap)ResourceManager.GetObject("add_16"); }
        }

        internal static Bitmap save_floppy
        {
            get { return (Bitmap)ResourceManager.GetObject("save_floppy"); }
        }

        internal static Bitmap param_shared_16
        {
            get { return (Bitmap)ResourceManager.GetObject("param_shared_16"); }
        }

        internal static Bitmap param_type_16
        {
            get { return (Bitmap)ResourceManager.GetObject("param_type_16"); }
        }

        internal static Bitmap param_instance_16
        {
            get { return (Bitmap)ResourceManager.GetObject("param_instance_16"); }
        }

        internal static Bitmap properties_arrow
        {
            get { return (Bitmap)ResourceManager.GetObject("properties_arrow"); }
        }

        internal static Bitmap ajax_loader_snake_big
        {
            get { return (Bitmap)ResourceManager.GetObject("ajax_loader_snake_big"); }
        }

        internal static Bitmap separator
        {
            get { return (Bitmap)ResourceManager.GetObject("separator"); }
        }

        internal static Bitmap close_32
        {
            get { return (Bitmap)ResourceManager.GetObject("close_32"); }
        }

        internal static Bitmap view_32
        {
            get { return (Bitmap)ResourceManager.GetObject("view_32"); }
        }

        internal static Bitmap project_32
        {
            get { return (Bitmap)ResourceManager.GetObject("project_32"); }
        }

        /// <summary>
        /// The key string, not the property name, is what is looked up. Changing a key in
        /// Resources.resx needs the same change in the string here, or the property returns null.
        /// </summary>
        internal static Bitmap Calculate_16
        {
            get { return (Bitmap)ResourceManager.GetObject("Calculate_16"); }
        }

        internal static Bitmap Delete_161
        {
            get { return (Bitmap)ResourceManager.GetObject("Delete_161"); }
        }

        internal static Bitmap Duplicate_16
        {
            get { return (Bitmap)ResourceManager.GetObject("Duplicate_16"); }
        }

        internal static Bitmap MoveDown_16
        {
            get { return (Bitmap)ResourceManager.GetObject("MoveDown_16"); }
        }

        internal static Bitmap MoveUp_16
        {
            get { return (Bitmap)ResourceManager.GetObject("MoveUp_16"); }
        }

        internal static Bitmap Reload
        {
            get { return (Bitmap)ResourceManager.GetObject("Reload"); }
        }

        internal static Bitmap Save_16
        {
            get { return (Bitmap)ResourceManager.GetObject("Save_16"); }
        }

        internal static Bitmap edit_16
        {
            get { return (Bitmap)ResourceManager.GetObject("edit_16"); }
        }

        internal static Bitmap export
        {
            // Every read goes through GetObject again; this class stores nothing but the manager,
            // so code that uses an image often can keep the returned Bitmap.
            get { return (Bitmap)ResourceManager.GetObject("export"); }
        }
    }
}
