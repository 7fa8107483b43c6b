/*
 * Builds Revit assembly sheets from saved sheet definitions. The constructor fills the assembly
 * list, the orientation choices, the alignment labels, the title block types and the view
 * templates from the document, then restores the UI model from a JSON setting.
 * ExecuteCreateAssemblyView can delete an assembly's old views, then creates and numbers a sheet.
 * For each viewport definition, AddView creates a 3D or detail section view and centres it on the
 * sheet, and the tag controller tags that view. Definitions can also be exported to or imported
 * from JSON files, deleted, or created with a six-view default layout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;
using Newtonsoft.Json;

namespace Mitero.RevitXT.View.Controllers
{
	using View = Autodesk.Revit.DB.View;
	using Family = Autodesk.Revit.DB.Family;
	using Math = System.Math;

	internal class AssemblyViewCreateController2 : Library.Controllers.RvtController
	{
		/// <summary>
		/// Keys of the form "number###assemblyName" reserved by GetAssemblySheetNumber while this
		/// controller lives. A second run for the same assembly then skips numbers already handed
		/// out, even if the sheet query does not report them.
		/// </summary>
		private List<string> _newSheetNumbers = new List<string>();
		public AssemblyViewCreateController2(UIApplication uiapp) : base(uiapp)
		{
			Assemblies = new List<Models.AssemblyModel>();
			Orientation1 = new List<Models.AssemblyViewDirectionModel2>();
			Orientation2 = new List<Models.AssemblyViewDirectionModel2>();
			Orientation3 = new List<Models.AssemblyViewDirectionModel2>();
			Orientation4 = new List<Models.AssemblyViewDirectionModel2>();
			ViewTemplates = Library.Views.GetAllViewTemplates(Doc);
			Alignments = new List<string>();
			Titleblocks = new List<Models.FamilySymbolModel2>();
			TaggingController = new Create.Tags.Controllers.TagController(UiApp);
			// ReadData must run before LoadSettings, because UpdateImport resolves definitions
			// against the Titleblocks and ViewTemplates lists filled here.
			ReadData();
			LoadSettings();
		}
		public List<Models.AssemblyModel> Assemblies { get; set; }
		public List<Models.AssemblyViewDirectionModel2> Orientation1 { get; set; }
		public List<Models.AssemblyViewDirectionModel2> Orientation2 { get; set; }
		public List<Models.AssemblyViewDirectionModel2> Orientation3 { get; set; }
		public List<Models.AssemblyViewDirectionModel2> Orientation4 { get; set; }
		public string StartsWith { get; set; }
		public View NewSheet { get; set; }
		public List<string> Alignments { get; set; }
		public List<Models.FamilySymbolModel2> Titleblocks { get; set; }
		public Create.Tags.Controllers.TagController TaggingController { get; set; }
		public Models.UiAssemblyViewCreateModel2 UiModel { get; set; }
		public List<View> ViewTemplates { get; set; }
		/// <summary>
		/// load data from settings.
		/// </summary>
		public override void LoadSettings()
		{
			// Any failure while reading the stored JSON or resolving its definitions falls back to
			// an empty model, so all stored definitions are dropped.
			try
			{
				string config = Properties.Settings.Default.UiAssemblyViewCreateModel2;
				UiModel = Models.UiAssemblyViewCreateModel2.LoadJson(config);

				foreach (var definition in UiModel.Definitions)
				{
					definition.UpdateImport(Doc, Titleblocks, ViewTemplates, Pud);
				}
			}
			catch
			{
				UiModel = new Models.UiAssemblyViewCreateModel2();
			}
		}
		/// <summary>
		/// Save data to settings.
		/// </summary>
		public override void SaveSettings()
		{
			// Each definition is prepared for export before the model is serialized into the user
			// setting.
			foreach (var definition in UiModel.Definitions)
			{
				definition.UpdateForExport(Doc, Titleblocks, ViewTemplates);
			}
			var socket = UiModel.GetJson();
			Properties.Settings.Default.UiAssemblyViewCreateModel2 = socket;
			Properties.Settings.Default.Save();
		}
		/// <summary>
		/// Create an assembly sheet with its views and tags.
		/// </summary>
		/// <param name="asm"></param>
		/// <param name="definition"></param>
		public void ExecuteCreateAssemblyView(Models.AssemblyModel asm, Models.AssemblySheetModel2 definition)
		{
			// Without a title block symbol, nothing is created or deleted.
			if (definition.TitleBlockSymbol != null)
			{
				using (var tr = new Library.MySubTransaction(Doc))
				{
					tr.Start("Delete Existing Views");
					if (definition.DeleteExisting)
					{
						asm.DeleteExisting(Doc);
					}
					tr.Commit();
				}
				// View names are collected after the deletion, so new views get numeric suffixes
				// only when they clash with views that still exist.
				List<View> existingViews = Library.Views.GetAssemblyViews(asm.RvtAssembly);
				List<string> viewNames = new List<string>();
				if (existingViews.Count > 0)
				{
					foreach (View view in existingViews)
					{
						viewNames.Add(view.Name);
					}
				}

				ViewSheet sh = AssemblyViewUtils.CreateSheet(Doc, asm.RvtElement.Id, definition.TitleBlockSymbol.SymbolObj.Id);
				double titleWidth = UiModel.HorizontalOffset;
				double titleHeight = UiModel.VerticalOffset;

				string sheetName = null;
				// Revit's own sheet number stays when the definition has no prefix. The sheet name
				// stays when GetAssemblySheetNumber returns an empty name.
				sh.SheetNumber = GetAssemblySheetNumber(asm, definition, sh.SheetNumber, out sheetName);
				if (!sheetName.IsEmpty())
				{
					sh.Name = sheetName;
				}

				XYZ pStart = XYZ.Zero;
				NewSheet = sh;
				StartsWith = definition.SheetPrefix;
				List<Element> titles = Library.Selection.GetFromView(Doc, NewSheet, BuiltInCategory.OST_TitleBlocks);
				if (titles.Count > 0)
				{
					BoundingBoxXYZ bbox = titles[0].get_BoundingBox(NewSheet);
					switch (UiModel.Alignment)
					{
						case 1:
							pStart = new XYZ(bbox.Min.X + titleWidth / 2.0, bbox.Min.Y + (titleHeight * 3 / 2.0), 0);
							break;
						case 2:
							pStart = new XYZ(bbox.Max.X - (titleWidth * 3 / 2.0), bbox.Max.Y - titleHeight / 2.0, 0);
							break;
						case 3:
							pStart = new XYZ(bbox.Max.X - (titleWidth * 3 / 2.0), bbox.Min.Y + (titleHeight * 3 / 2.0), 0);
							break;
						default:
							pStart = new XYZ(bbox.Min.X + titleWidth / 2.0, bbox.Max.Y - titleHeight / 2.0, 0);
							break;
					}

					foreach (var asvm in definition.Viewports)
					{
						// Cleared for every viewport so that tag models chosen for the previous
						// view are not applied again.
						TaggingController.SelectedTagModels.Clear();


						// Each viewport centre is measured from the title block's top-left corner,
						// X to the right and Y downward. For example, Min.X 0, Max.Y 2, CenterX
						// 0.5 and CenterY 0.35 give (0.5, 1.65).
						pStart = new XYZ(bbox.Min.X + asvm.CenterX, bbox.Max.Y - asvm.CenterY, 0);
						View view = AddView(sh, asm, asvm, pStart, ref viewNames);

						if (view != null)
						{
							// The viewport's tag template is matched by name to a tag combination.
							// Without a match the view is left untagged.
							Create.Tags.Models.TagComboModel tagCombo = TaggingController.UiModel.TagCombos.Where(tce => tce.Name.IsEqualTo(asvm.TagTemplate)).FirstOrDefault();
							if (tagCombo != null)
							{
								int indexer = 0;
								// Collects, in Definitions order, the tag models whose Id the
								// combination lists, then tags the new view with them.
								foreach (Create.Tags.Models.TagModel tm in TaggingController.UiModel.Definitions)
								{
									if (tagCombo.SelectedModels.Contains(tm.Id)) TaggingController.SelectedTagModels.Add(tm);
									indexer += 1;
								}
								TaggingController.Execute(view);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Returns prefix plus a three-digit counter when the definition has a prefix and the
		/// document has any sheet; otherwise it returns defaultNumber. sheetName gets the
		/// definition's name only when no sheet of this assembly already uses it, and stays empty
		/// otherwise.
		/// </summary>
		private string GetAssemblySheetNumber(Models.AssemblyModel asm, Models.AssemblySheetModel2 definition, string defaultNumber, out string sheetName)
		{
			sheetName = string.Empty;
			if (!definition.SheetPrefix.IsEmpty())
			{
				List<View> allSheets = Library.Views.GetAllSheets(Doc);
				if (allSheets.Count > 0)
				{
					var asmSheets = allSheets.Where(o => o.AssociatedAssemblyInstanceId == asm.RvtAssembly.Id);
					var exnm = asmSheets.Where(o => o.Name.IsEqualTo(definition.SheetName)).FirstOrDefault();
					if (exnm == null)
						sheetName = definition.SheetName;


					int z = 1;
					// The counter starts at 1 and is padded to three digits. With prefix "A-" and
					// an existing sheet "A-001", the loop ends at "A-002".
					var number = string.Format(definition.SheetPrefix + "{0:000}", z);
					// A number is skipped if a sheet of this assembly already has it or this
					// controller has already handed it out for this assembly name. Other
					// assemblies may reuse the same numbers.
					while (asmSheets.Where(o => o.SheetNumber().IsEqualTo(number)).FirstOrDefault() != null |
						_newSheetNumbers.Contains(number + "###" + asm.AssemblyName))
					{
						z += 1;
						number = string.Format(definition.SheetPrefix + "{0:000}", z);
					}

					_newSheetNumbers.Add(number + "###" + asm.AssemblyName);
					return number;
				}
			}
			return defaultNumber;
		}
		/// <summary>
		/// ReadData from Model.
		/// </summary>
		public override void ReadData()
		{
			// Also builds the orientation, alignment and title block lists used by the UI and by
			// LoadSettings.
			List<Element> assemblies = Library.Selection.GetFromModel(Doc, BuiltInCategory.OST_Assemblies);
			List<View> assmViews = Library.Views.GetAllViews(Doc).Where(v => v.AssociatedAssemblyInstanceId != ElementId.InvalidElementId).ToList();
			List<string> nms = new List<string>();
			foreach (Element e in assemblies)
			{
				var asm = new Models.AssemblyModel(e);
				// Assemblies with a name already seen are skipped, so only the first element per
				// assembly name is kept.
				if (!nms.Contains(asm.AssemblyName))
				{
					Assemblies.Add(asm);
					nms.Add(asm.AssemblyName);
				}
			}
			Assemblies = Assemblies.OrderBy(a => a.AssemblyCategory).ThenBy(a => a.AssemblyName).ToList();

			Models.AssemblyViewDirectionModel2 model;
			// Orientation2 to Orientation4 start with an extra custom entry given an empty name,
			// which Orientation1 does not have.
			model = new Models.AssemblyViewDirectionModel2(); model.SetOrientation(AssemblyDetailViewOrientation.ElevationTop, true, string.Empty); Orientation2.Add(model);
			model = new Models.AssemblyViewDirectionModel2(); model.SetOrientation(AssemblyDetailViewOrientation.ElevationTop, true, string.Empty); Orientation3.Add(model);
			model = new Models.AssemblyViewDirectionModel2(); model.SetOrientation(AssemblyDetailViewOrientation.ElevationTop, true, string.Empty); Orientation4.Add(model);

			// A custom "3D" entry is added to each list. In Orientation1 it is the first custom
			// entry, which CreateDefaultDefinitions picks for its 3D viewport.
			model = new Models.AssemblyViewDirectionModel2(); model.SetOrientation(AssemblyDetailViewOrientation.ElevationTop, true, "3D"); Orientation1.Add(model);
			model = new Models.AssemblyViewDirectionModel2(); model.SetOrientation(AssemblyDetailViewOrientation.ElevationTop, true, "3D"); Orientation2.Add(model);
			model = new Models.AssemblyViewDirectionModel2(); model.SetOrientation(AssemblyDetailViewOrientation.ElevationTop, true, "3D"); Orientation3.Add(model);
			model = new Models.AssemblyViewDirectionModel2(); model.SetOrientation(AssemblyDetailViewOrientation.ElevationTop, true, "3D"); Orientation4.Add(model);

			// Then one non-custom entry per orientation enum value is added to each list.
			foreach (AssemblyDetailViewOrientation ornt in Enum.GetValues(typeof(AssemblyDetailViewOrientation)))
			{
				model = new Models.AssemblyViewDirectionModel2(); model.SetOrientation(ornt, false, string.Empty); Orientation1.Add(model);
				model = new Models.AssemblyViewDirectionModel2(); model.SetOrientation(ornt, false, string.Empty); Orientation2.Add(model);
				model = new Models.AssemblyViewDirectionModel2(); model.SetOrientation(ornt, false, string.Empty); Orientation3.Add(model);
				model = new Models.AssemblyViewDirectionModel2(); model.SetOrientation(ornt, false, string.Empty); Orientation4.Add(model);
			}
			// The label order matches the UiModel.Alignment indexes: 0 top left, 1 bottom left, 2
			// top right, 3 bottom right.
			Alignments.Add(Mitero.Library.Locale._T("Top Left"));
			Alignments.Add(Mitero.Library.Locale._T("Bottom Left"));
			Alignments.Add(Mitero.Library.Locale._T("Top Right"));
			Alignments.Add(Mitero.Library.Locale._T("Bottom Right"));

			// Every type of every title block family becomes a selectable title block.
			foreach (Element sy in Library.Selection.GetFamilies(Doc, BuiltInCategory.OST_TitleBlocks))
			{
				if (sy is Family fml)
				{
					foreach (var symbol in fml.GetFamilySymbols())
					{
						Models.FamilySymbolModel2 mdl = new Models.FamilySymbolModel2();
						mdl.SetSymobl(symbol);
						Titleblocks.Add(mdl);
					}
				}
			}
		}

		/// <summary>
		/// ids are indexes into UiModel.Definitions, not element ids. Each chosen definition is
		/// prepared for export before the dialog opens, so this happens even if the user cancels.
		/// </summary>
		internal void ExportDefinitions(List<int> ids)
		{
			List<Models.AssemblySheetModel2> dfnMs = new List<Models.AssemblySheetModel2>();
			foreach (int id in ids)
			{
				var def = UiModel.Definitions[id];
				def.UpdateForExport();
				dfnMs.Add(def);
			}

			System.Windows.Forms.SaveFileDialog fd = new System.Windows.Forms.SaveFileDialog();
			fd.Title = Mitero.Library.Locale._T("Save Assembly View Definition");
			fd.DefaultExt = "json";
			fd.Filter = Mitero.Library.Locale._T("Assembly Views (*.json)|*.json");
			fd.AddExtension = true;
			fd.OverwritePrompt = true;
			fd.RestoreDirectory = true;

			if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// The chosen definitions are written as one indented JSON array, the same shape
				// ImportDefinitions reads.
				string exportString = JsonConvert.SerializeObject(dfnMs, Formatting.Indented);

				using (var file = new System.IO.StreamWriter(fd.FileName))
				{
					file.Write(exportString);
				}
			}
		}

		/// <summary>
		/// Each imported definition is resolved against the current document's title blocks and
		/// templates, then appended. Names that clash with existing definitions are kept as they
		/// are.
		/// </summary>
		internal void ImportDefinitions()
		{
			System.Windows.Forms.OpenFileDialog fd = new System.Windows.Forms.OpenFileDialog();
			fd.Title = Mitero.Library.Locale._T("Import Assembly View Definition");
			fd.DefaultExt = "json";
			fd.Filter = Mitero.Library.Locale._T("Assembly Views (*.json)|*.json");
			fd.AddExtension = true;
			fd.RestoreDirectory = true;

			if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				using (var file = new StreamReader(fd.FileName))
				{
					string json = file.ReadToEnd();
					var mdls = JsonConvert.DeserializeObject<List<Models.AssemblySheetModel2>>(json);
					foreach (var mdl in mdls)
					{
						mdl.UpdateImport(Doc, Titleblocks, ViewTemplates, Pud);
						UiModel.Definitions.Add(mdl);
					}
				}
			}
		}

		/// <summary>
		/// A null definition, or one not in the list, is ignored.
		/// </summary>
		internal void DeleteDefinitions(Models.AssemblySheetModel2 def)
		{
			if (def != null)
			{
				if (UiModel.Definitions.Contains(def))
				{
					UiModel.Definitions.Remove(def);
				}
			}
		}

		/// <summary>
		/// Adds a definition using the first title block type, with old views deleted on each run.
		/// Its six viewports sit in a two-column grid at X 0.5 or 1.0 and Y 0.35, 0.70 or 1.05 from
		/// the title block's top-left corner.
		/// </summary>
		internal void CreateDefaultDefinitions()
		{
			Models.AssemblySheetModel2 mdl = new Models.AssemblySheetModel2();

			mdl.Name = GetAvailableDefinitionName();
			mdl.TitleBlockSymbol = Titleblocks.FirstOrDefault();
			mdl.DeleteExisting = true;

			Models.AssemblyViewportModel2 portM = new Models.AssemblyViewportModel2();
			portM.CenterX = 0.5; portM.CenterY = 0.35;
			portM.Name = "Front";
			portM.ViewDirection = Orientation1.Where(o => o.Orientation == AssemblyDetailViewOrientation.ElevationFront).FirstOrDefault();
			View temp = null;
			if (temp != null) portM.ViewTemplates.Add(temp);
			mdl.Viewports.Add(portM);

			portM = new Models.AssemblyViewportModel2();
			portM.CenterX = 1.0; portM.CenterY = 0.35;
			portM.Name = "Back";
			portM.ViewDirection = Orientation1.Where(o => o.Orientation == AssemblyDetailViewOrientation.ElevationBack).FirstOrDefault();
			if (temp != null) portM.ViewTemplates.Add(temp);
			mdl.Viewports.Add(portM);

			portM = new Models.AssemblyViewportModel2();
			portM.CenterX = 0.5; portM.CenterY = 0.70;
			portM.Name = "Left";
			portM.ViewDirection = Orientation1.Where(o => o.Orientation == AssemblyDetailViewOrientation.ElevationLeft).FirstOrDefault();
			if (temp != null) portM.ViewTemplates.Add(temp);
			mdl.Viewports.Add(portM);

			portM = new Models.AssemblyViewportModel2();
			portM.CenterX = 1.0; portM.CenterY = 0.70;
			portM.Name = "Right";
			portM.ViewDirection = Orientation1.Where(o => o.Orientation == AssemblyDetailViewOrientation.ElevationRight).FirstOrDefault();
			if (temp != null) portM.ViewTemplates.Add(temp);
			mdl.Viewports.Add(portM);

			portM = new Models.AssemblyViewportModel2();
			portM.CenterX = 0.5; portM.CenterY = 1.05;
			portM.Name = "Top";
			// LastOrDefault is needed because the custom "3D" entry also carries ElevationTop and
			// comes first. The last match is the plain top elevation from the enum loop.
			portM.ViewDirection = Orientation1.Where(o => o.Orientation == AssemblyDetailViewOrientation.ElevationTop).LastOrDefault();
			if (temp != null) portM.ViewTemplates.Add(temp);
			mdl.Viewports.Add(portM);

			portM = new Models.AssemblyViewportModel2();
			portM.CenterX = 1.0; portM.CenterY = 1.05;
			portM.Name = "3D";
			// The first custom entry in Orientation1 is the "3D" one.
			portM.ViewDirection = Orientation1.Where(o => o.CustomOrientation == true).FirstOrDefault();
			if (temp != null) portM.ViewTemplates.Add(temp);
			mdl.Viewports.Add(portM);

			UiModel.Definitions.Add(mdl);
		}
		/// <summary>
		/// Returns null when the viewport has no direction or its direction name is empty. A name
		/// of "3D" gives an orthographic 3D view; any other name gives a detail section in the
		/// model's orientation.
		/// </summary>
		private View AddView(ViewSheet sh, Models.AssemblyModel ad, Models.AssemblyViewportModel2 asvm, XYZ location, ref List<string> viewNames)
		{
			View view = null;
			Models.AssemblyViewDirectionModel2 orn = asvm.ViewDirection;
			if (orn != null)
			{
				if (orn.OrientationName.Length > 0)
				{
					if (orn.OrientationName.IsEqualTo("3D"))
					{
						View3D view3D = AssemblyViewUtils.Create3DOrthographic(Doc, ad.RvtElement.Id);
						view3D.Name = GetAvailableViewName(asvm.Name, ref viewNames);

						// With exactly one template, it becomes the view's controlling template.
						// With none or several, each template's parameters are applied to the view
						// one after another.
						if (asvm.ViewTemplates.Count == 1)
						{
							var lv = view3D.get_Parameter(BuiltInParameter.VIEW_TEMPLATE);
							if (lv != null)
							{
								lv.Set(asvm.ViewTemplates.First().Id);
							}
						}
						else
						{
							foreach (var t in asvm.ViewTemplates)
							{
								view3D.ApplyViewTemplateParameters(t);
							}
						}
						view3D.UpdateGraphics(Doc);
						if (view3D != null)
						{
							Library.Views.RefreshViews(UiApp);

							sh.UpdateGraphics(Doc);
							// The viewport is created at the sheet origin, then moved so its
							// bounding-box midpoint lands on location. A midpoint of (0.2, 0.1)
							// and a location of (0.5, 1.65) give a move of (0.3, 1.55).
							Element elt = sh.CreateViewport(view3D, XYZ.Zero);
							if (elt != null)
							{
								elt.UpdateGraphics(Doc);
								var loc = location;
								var cur = Library.Extensions.XyzExtensions.GetMidPoint(elt.get_BoundingBox(sh));
								elt.MoveElement(Doc, loc - cur);
							}
						}
						view = view3D;
					}
					else
					{
						ViewSection viewSection = null;
						// Creating, naming and configuring the section happens inside one
						// sub-transaction.
						using (SubTransaction st = new SubTransaction(Doc))
						{
							st.Start();
							viewSection = AssemblyViewUtils.CreateDetailSection(Doc, ad.RvtElement.Id, orn.Orientation);
							viewSection.Name = GetAvailableViewName(asvm.Name, ref viewNames);
							var dpth = viewSection.get_Parameter(BuiltInParameter.VIEWER_BOUND_OFFSET_FAR);
							if (dpth != null)
							{
								// Only a positive far clip offset is written. Zero or negative
								// keeps the section's default depth.
								if (asvm.FarClipOffset > 0)
									dpth.Set(asvm.FarClipOffset);
							}
							if (asvm.ViewTemplates.Count == 1)
							{
								var lv = viewSection.get_Parameter(BuiltInParameter.VIEW_TEMPLATE);
								if (lv != null)
								{
									lv.Set(asvm.ViewTemplates.First().Id);
								}
							}
							else
							{
								foreach (var t in asvm.ViewTemplates)
								{
									viewSection.ApplyViewTemplateParameters(t);
								}
							}
							viewSection.UpdateGraphics(Doc);
							st.Commit();
						}

						if (viewSection != null)
						{
							Library.Views.RefreshViews(UiApp);

							//move plane to the location and with orientation
							if (!asvm.MovePlane.EQ(0) | asvm.FlipPlane)
							{
								// The last element in the viewers category is taken as the new
								// section's plane.
								List<Element> plns = Library.Selection.GetFromModel(Doc, BuiltInCategory.OST_Viewers).ToList();
								if (plns != null)
								{
									if (plns.Count > 0)
									{
										Element profile = plns.LastOrDefault();
										if (profile != null)
										{
											XYZ viewOrigin = new XYZ(viewSection.Origin.X, viewSection.Origin.Y, ad.RvtAssembly.GetCenter().Z);
											if (asvm.FlipPlane)
											{
												// The flip turns the plane half a turn about the
												// right direction and about the view direction,
												// through a point at the assembly centre's height.
												// It then shifts the plane back along the right
												// direction by the section box width.
												profile.RotateElement(Doc, viewOrigin, viewSection.RightDirection, Math.PI);
												profile.RotateElement(Doc, viewOrigin, viewSection.ViewDirection, Math.PI);
												profile.MoveElement(Doc, -viewSection.RightDirection * viewSection.get_BoundingBox(null).get_DX());
											}
											if (!asvm.MovePlane.EQ(0))
											{
												// After a flip the move sign is reversed, so
												// MovePlane 0.5 with FlipPlane moves the plane by
												// -0.5 along ViewDirection.
												profile.MoveElement(Doc, viewSection.ViewDirection * asvm.MovePlane * (asvm.FlipPlane ? -1 : 1));
											}
										}
									}
								}
							}

							sh.UpdateGraphics(Doc);
							Element elt = sh.CreateViewport(viewSection, XYZ.Zero);
							if (elt != null)
							{
								elt.UpdateGraphics(Doc);
								var loc = location;
								var cur = Library.Extensions.XyzExtensions.GetMidPoint(elt.get_BoundingBox(sh));
								elt.MoveElement(Doc, loc - cur);
							}
						}
						view = viewSection;
					}
				}
			}
			return view;
		}
		/// <summary>
		/// Returns "Default" when it is free, otherwise the first free name among "Default 2",
		/// "Default 3" and so on, by exact comparison.
		/// </summary>
		private string GetAvailableDefinitionName()
		{
			string nm = "Default";
			if (UiModel.Definitions.Count == 0) return nm;
			List<string> nms = UiModel.Definitions.Select(d => d.Name).ToList();
			if (!nms.Contains(nm)) return nm;
			int i = 2;
			while (nms.Contains(nm))
			{
				nm = "Default " + i.ToString();
				i++;
			}
			return nm;
		}
		/// <summary>
		/// True when any definition's name matches under IsEqualTo.
		/// </summary>
		private bool NameExists(string name)
		{
			return UiModel.Definitions.Any(d => d.Name.IsEqualTo(name));
		}
		/// <summary>
		/// Returns the name unchanged when it is unused, else the first free "name 2", "name 3" and
		/// so on. The result is added to viewNames, so later viewports on the same sheet run avoid
		/// it.
		/// </summary>
		private string GetAvailableViewName(string definitionName, ref List<string> viewNames)
		{
			string nm = definitionName;
			if (!viewNames.Contains(nm)) { viewNames.Add(nm); return nm; }
			int i = 2;
			while (viewNames.Contains(nm))
			{
				nm = definitionName + " " + i.ToString();
				i++;
			}
			viewNames.Add(nm);
			return nm;
		}
	}
}
