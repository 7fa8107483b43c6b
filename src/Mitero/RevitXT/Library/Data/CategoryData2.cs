/*
 * Describes one category entry, built either from a Revit Category (flagged built-in, with its
 * name and id as index) or from a plain name with an optional file type. The three string
 * constants hold the names of the name, type and sort properties, and ToString returns the name.
 */
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.Library.Data
{
	
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class CategoryData2
	{
		
		public Autodesk.Revit.DB.Category CategoryObj { get; set; }

		
		public string CategoryNameProperty { get; internal set; }

		
		public long CategoryIndexProperty { get; internal set; }

		
		public string CategoryTypeProperty { get; set; }

		
		public int CategorySortingIndexProperty { get; set; }
		
		public bool CheckedProperty { get; set; }

		
		public bool IsBuiltinCategory { get; set; }

		
		public bool IsAssembly { get; set; }

		
		public bool SkipViewTemplates { get; set; }

		
		public string FileType { get; set; }

		
		/// <summary>
		/// The value equals the name of the CategoryNameProperty property.
		/// </summary>
		public const string CATEGORY_NAME_PROPERTY = "CategoryNameProperty";

		
		public const string CATEGORY_TYPE_PROPERTY = "CategoryTypeProperty";
		
		public const string CATEGORY_SORT_PROPERTY = "CategorySortingIndexProperty";

		
		/// <summary>
		/// Name-only entry: it has no Category object, index 0, and is not built-in.
		/// </summary>
		public CategoryData2(string fileType, string categoryName)
		{
			IsBuiltinCategory = false;
			FileType = fileType;
			CategoryNameProperty = categoryName;
			CategoryIndexProperty = 0L;
			SkipViewTemplates = true;
		}

		
		/// <summary>
		/// Same as the other name-only constructor, except FileType stays null.
		/// </summary>
		public CategoryData2(string categoryName)
		{
			IsBuiltinCategory = false;
			CategoryNameProperty = categoryName;
			CategoryIndexProperty = 0L;
			SkipViewTemplates = true;
		}

		
		/// <summary>
		/// cat must not be null, since its Name and Id are read directly.
		/// </summary>
		public CategoryData2(Autodesk.Revit.DB.Category cat)
		{
			IsBuiltinCategory = true;
			CategoryObj = cat;
			CategoryNameProperty = CategoryObj.Name;
			CategoryIndexProperty = CategoryObj.Id.IntegerValueEx();
			SkipViewTemplates = true;
			// For the Viewports category, when the startup app exists and reports French, the name
			// is replaced with a fixed French label.
			if (CategoryObj.Id.IntegerValueEx() == BuiltInCategory.OST_Viewports.GetHashCodeEx() 
				&& Mitero.RevitXT.WPF.Startup._thisApp != null 
				&& Mitero.RevitXT.WPF.Startup._thisApp.GetApplicationLanguage() == "French")
			{
				CategoryNameProperty = "Fenêtres de présentations";
			}
		}
		

		
		/// <summary>
		/// Returns the name, which is null if the entry was built with a null name.
		/// </summary>
		public override string ToString()
		{
			return CategoryNameProperty;
		}
	}
}
