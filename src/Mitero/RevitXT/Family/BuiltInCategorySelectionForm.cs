/*
 * Declares the category selection dialog with its tree helper, category lists and a OneSheet flag;
 * its OK handler writes a category filter to the user settings. The nested Cat pairs an integer id
 * with a category name.
 */
#region Namespaces
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library.Data;
using Mitero.Library;
using Mitero.Library.Components;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Properties;
using Color = System.Drawing.Color;
#endregion

namespace Mitero.RevitXT.Family
{
    public partial class BuiltInCategorySelectionForm : System.Windows.Forms.Form
    {
        #region [Public Members]
        public bool OneSheet { get; set; }
        #endregion

        #region [Private Members]
        private List<Cat> _cats;
        private List<CategoryData> _categories;
        private RadTreeHelper _helper;
        #endregion

        [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
        internal class Cat
        {
            public int ID { get; set; }
            public string CategoryName { get; set; }

            /// <summary>
            /// Both values are set once here and stay writable through the public setters.
            /// </summary>
            public Cat(int id, string name)
            {
                ID = id;
                CategoryName = name;
            }
        }
    }
}
