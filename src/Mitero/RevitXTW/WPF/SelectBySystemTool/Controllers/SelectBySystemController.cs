/*
 * Selects every element that shares a system with the selected or picked MEP elements. Execute
 * uses the current selection, and only asks the user to pick through MEPFilter when that selection
 * is empty. For each element, GetSystem finds its system, and a system parameter then drives a
 * document-wide filter. The matching ids are gathered and become the new selection.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Mitero.RevitXT;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXTW.WPF.SelectBySystemTool.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mitero.RevitXTW.WPF.SelectBySystemTool.Controllers
{
	internal class SelectBySystemController : RvtController
	{
		/// <summary>
		/// Accepts MEP curves and fabrication parts, but not insulation. Any other element,
		/// insulation included, passes only as a family instance that has an MEP model.
		/// </summary>
		internal class MEPFilter : ISelectionFilter
		{
			public bool AllowElement(Element elem)
			{
				if(elem is PipeInsulation
					|| elem is DuctInsulation
					|| (!(elem is MEPCurve) && !(elem is FabricationPart)))
				{
					return elem is FamilyInstance && (elem as FamilyInstance)!.MEPModel != null;
				}

				return true;
			}

			/// <summary>
			/// Always returning false means picking never targets sub-element references, only
			/// whole elements.
			/// </summary>
			public bool AllowReference(Reference reference, XYZ position)
			{
				return false;
			}
		}

		public List<SelectBySystemModel> ModelElements { get; set; }

		public UiSelectBySystemModel UiModel { get; set; }

		public SelectBySystemController(
				UIApplication uiapp) : base(uiapp)
		{
			ModelElements = new List<SelectBySystemModel>();

			ReadData();

			LoadSettings();

			IsInitialized = true;
		}

		public override void Execute()
		{
			List<Element> elements = UiDoc.Selection.GetElements(Doc).ToList();
			if(!elements.Any())
			{
				try
				{
					// Cancelling the pick throws, and the empty catch leaves elements as the empty
					// list, so the selection is left untouched.
					elements = UiDoc.Selection.PickObjects(ObjectType.Element, new MEPFilter(), "Select elements by system").Select(x => Doc.GetElement(x)).ToList();
				}
				catch(Exception)
				{
				}
			}

			if(elements is not null && elements.Count > 0)
			{
				List<ElementId> ids = new();
				foreach(var element in elements)
				{
					MEPSystem? sys = this.GetSystem(element);
					if(sys is not null)
					{
						var d = sys.Elements;
						if(sys is PipingSystem pipsys)
						{
							BuiltInParameter bip = BuiltInParameter.RBS_PIPING_SYSTEM_NUMBER_PARAM;
							Parameter p = element.get_Parameter(bip);
							if(p is not null)
							{
								ElementParameterFilter filter = new ElementParameterFilter(
										ParameterFilterRuleFactory.CreateEqualsRule(p.Id, p.AsElementId()));
								// The collector spans the whole document, and ids found for
								// different elements are appended without removing duplicates.
								ICollection<ElementId> allElements = new FilteredElementCollector(Doc).WherePasses(filter).ToElementIds();
								ids.AddRange(allElements);
							}
						}
						if(sys is MechanicalSystem mecsys)
						{
							BuiltInParameter bip = BuiltInParameter.RBS_DUCT_SYSTEM_TYPE_PARAM;   // "System Type"

							Parameter p = element.get_Parameter(bip);
							if(p is not null)
							{
								ElementParameterFilter filter = new ElementParameterFilter(
										ParameterFilterRuleFactory.CreateEqualsRule(p.Id, p.AsElementId()));
								ICollection<ElementId> allElements = new FilteredElementCollector(Doc).WherePasses(filter).ToElementIds();
								ids.AddRange(allElements);
							}
						}
						if(sys is ElectricalSystem elecsys)
						{
						}
					}
					else
					{
						FabricationPart? fabPart = element as FabricationPart;
						if(fabPart is not null)
						{
							BuiltInParameter bip = BuiltInParameter.RBS_CTC_SUBNETWORK_CODE;   // "System Code"
							Parameter p = element.get_Parameter(bip);
							if(p is not null)
							{

								ElementParameterFilter filter = new ElementParameterFilter(
										ParameterFilterRuleFactory.CreateEqualsRule(p.Id, fabPart.ServiceId));
								ICollection<ElementId> allElements = new FilteredElementCollector(Doc).WherePasses(filter).ToElementIds();
								ids.AddRange(allElements);
							}
						}
					}
				}
				// The gathered ids replace the current selection, even when none were found, which
				// clears it.
				UiDoc.Selection.SetElementIds(ids);
			}
		}



		public override void LoadSettings()
		{
		}

		public override void ReadData()
		{
		}

		public override void SaveSettings()
		{
		}

		/// <summary>
		/// Family instances report an electrical system first, then any system found on their MEP
		/// model's connectors. MEP curves use their own MEPSystem before falling back to their
		/// connectors. Every other element type returns null.
		/// </summary>
		private MEPSystem? GetSystem(Element ele)
		{
			if(ele is FamilyInstance fin)
			{
				MEPModel? mepModel = fin.MEPModel;

				var elecSystems = mepModel?.GetElectricalSystems();

				var elecSystem = elecSystems?.FirstOrDefault();

				if(elecSystem is not null)
					return elecSystem;
				else if(mepModel is not null)
				{
					return GetMEPSystemFromConnectormanager(mepModel.ConnectorManager);
				}
			}
			else if(ele is MEPCurve mepCurve)
			{
				MEPSystem? mepSystem = mepCurve.MEPSystem;

				if(mepSystem is not null)
				{
					return mepSystem;
				}
				else
				{
					return GetMEPSystemFromConnectormanager(mepCurve.ConnectorManager);
				}
			}

			return null;
		}

		private MEPSystem? GetMEPSystemFromConnectormanager(ConnectorManager cm)
		{
			if(cm is not null)
			{
				// Returns the first connector's system that is not null. A connector whose
				// MEPSystem read throws is skipped.
				foreach(Connector c in cm.Connectors)
				{
					try
					{
						if(c.MEPSystem is not null)
						{
							return c.MEPSystem;
						}
					}
					catch(Exception)
					{
					}
				}
			}
			return null;
		}
		Element GetReferencedElement(Reference x)
		{
			return Doc.GetElement(x);
		}
	}
}
