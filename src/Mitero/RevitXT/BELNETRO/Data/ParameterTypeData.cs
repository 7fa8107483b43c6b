/*
 * Pairs a Revit ForgeTypeId with its label, read once in the constructor through GetLabelForEx.
 * PARAMETER_NAME_PROPERTY holds the name of that label property.
 */
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.BELNETRO.Data
{
	public class ParameterTypeData
	{
		public const string PARAMETER_NAME_PROPERTY = "ParameterName";
		public ForgeTypeId ParameterTypeObj { get; set; }
		public string ParameterName { get; set; }

		public ParameterTypeData(ForgeTypeId type)
		{
			string name = type.GetLabelForEx(null);
			ParameterTypeObj = type;
			ParameterName = name;
		}
	}
}
