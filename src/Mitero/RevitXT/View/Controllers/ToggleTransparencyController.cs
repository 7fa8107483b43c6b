/*
 * Toggles surface transparency or temporary isolation in the active view, for either the current
 * selection or elements the user picks. Execute reads Method to choose between SetTransparency and
 * SetIsolate, and each of those runs its own transaction. The transparency level comes from
 * UiModel, which the constructor loads as JSON from user settings and SaveSettings writes back.
 * IsPicked records that interactive picking happened, and ExecuteEnd uses it to end the temporary
 * hide/isolate mode.
 */
using System.Collections.Generic;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.View.Models;
using Mitero.RevitXT.Properties;
using Mitero.RevitXT.Library.Controllers;

namespace Mitero.RevitXT.View.Controllers
{
    class ToggleTransparencyController : RvtController
    {
        public List<ToggleTransparencyModel> ModelElements { get; set; }

        public ToggleMethod Method { get; set; }

        /// <summary>
        /// Set when the user picks elements interactively. ExecuteEnd reads it to decide whether to
        /// end isolation, and SaveSettings resets it to false.
        /// </summary>
        public bool IsPicked { get; set; }

        public int NumberOfPicked { get; set; }

        public UiToggleTransparencyModel UiModel { get; set; }

        public ToggleTransparencyController(UIApplication uiapp) : base(uiapp)
        {
            ModelElements = new List<ToggleTransparencyModel>();
            LoadSettings();
        }

        public override void LoadSettings()
        {
            string debug = Mitero.RevitXT.Properties.Settings.Default.UiToggleTranspatencyModel;
            this.UiModel = UiToggleTransparencyModel.LoadJson(debug);
        }

        public override void SaveSettings()
        {
            string json = this.UiModel.GetJson();
            Mitero.RevitXT.Properties.Settings.Default.UiToggleTranspatencyModel = json;
            Mitero.RevitXT.Properties.Settings.Default.Save();

            IsPicked = false;
        }

        public override void Execute()
        {
            ICollection<ElementId> ids = RvtSelection.GetElementIds();

            // With nothing preselected, the user picks in a loop and each pass applies the change
            // at once. The loop ends when a pick call throws, as Revit pick methods do on cancel,
            // because the catch sets e to null.
            if(ids.Count == 0)
            {
                Element e = null;
                do
                {
                    try
                    {
                        if(Method == ToggleMethod.Transparency)
                        {
                            Reference refer = RvtSelection.PickObject(ObjectType.Element, Locale._T("Pick instance."));
                            e = Doc.GetElement(refer);
                            // ids is reused as a scratch list and cleared after each pass, so each
                            // pass acts only on its new pick.
                            ids.Add(e.Id);

                            IsPicked = true;

                            SetTransparency(ids);
                            ids.Clear();
                            
                        }
                        else if (Method == ToggleMethod.Isolate)
                        {
                            IList<Reference> refers = RvtSelection.PickObjects(ObjectType.Element, Locale._T("Pick instances."));
                            foreach (var refer in refers)
                            {
                                e = Doc.GetElement(refer);
                                ids.Add(e.Id);
                            }

                            NumberOfPicked = ids.Count;
                            IsPicked = true;

                            SetIsolate(ids);
                            ids.Clear();
                        }
                    }
                    catch
                    {
                        e = null;
                        NumberOfPicked = 0;
                    }
                } while (e != null);
                
            }
            else
            {
                // Preselected elements are handled in a single call with no picking, so IsPicked
                // keeps whatever value it already had.
                if(Method == ToggleMethod.Transparency)
                {
                    SetTransparency(ids);
                }
                else if (Method == ToggleMethod.Isolate)
                {
                    SetIsolate(ids);
                }
            }

            // After the preselection path, ids still holds the selected ids. Clearing it and
            // passing it to SetElementIds empties the Revit selection.
            if(ids.Count > 0)
            {
                ids.Clear();
                RvtSelection.SetElementIds(ids);
            }


        }

        public void ExecuteEnd()
        {
            ICollection<ElementId> ids = RvtSelection.GetElementIds();

            // Isolation is ended only if elements were picked interactively since construction or
            // since the last SaveSettings.
            if (IsPicked)
            {
                EndIsolate();
            }
        }

        private void SetTransparency(ICollection<ElementId> ids)
        {
            using Transaction trans = new(Doc);
            trans.Start(Msg.ProductName + ": Toggle Transpatency");
            try
            {
                foreach (ElementId id in ids)
                {
                    // Ids that no longer resolve to an element are skipped. A failure on one
                    // element is swallowed, so the remaining elements still get their override.
                    if (Doc.GetElementFromDocument(id) != null)
                    {
                        try
                        {
                            OverrideGraphicSettings o = ActiveView.GetElementOverrides(id);

                            // An element already at the configured transparency goes back to 0,
                            // and any other value is set to the configured one. Example with
                            // UiModel.Transparency 60: 0 becomes 60, 60 becomes 0, and 30 becomes
                            // 60.
                            if (o.Transparency == this.UiModel.Transparency)
                            {
                                o.SetSurfaceTransparency(0);
                            }
                            else
                            {
                                o.SetSurfaceTransparency(this.UiModel.Transparency);
                            }

                            ActiveView.SetElementOverrides(id, o);
                        }
                        catch { }
                    }
                }

                trans.Commit();
            }
            catch
            {
                trans.RollBack();
            }
        }

        private void SetIsolate(ICollection<ElementId> ids)
        {
            using Transaction trans = new(Doc);
            trans.Start(Msg.ProductName + ": Toggle Isolate");
            try
            {
                try
                {
                    // Isolation is applied only where the view allows temporary visibility modes;
                    // otherwise the transaction commits with no change.
                    if (Doc.ActiveView.CanUseTemporaryVisibilityModes())
                    {
                        Doc.ActiveView.IsolateElementsTemporary(ids);
                    }
                }
                catch { }

                trans.Commit();
            }
            catch
            {
                trans.RollBack();
            }
        }

        private void EndIsolate()
        {
            using Transaction trans = new(Doc);
            trans.Start(Msg.ProductName + ": End Isolate");
            try
            {
                try
                {
                    // Checking first that hide/isolate is active means a call made when nothing is
                    // isolated just commits an empty transaction.
                    if (Doc.ActiveView.IsInTemporaryViewMode(TemporaryViewMode.TemporaryHideIsolate))
                    {
                        Doc.ActiveView.DisableTemporaryViewMode(TemporaryViewMode.TemporaryHideIsolate);
                    }
                }
                catch
                {
                }

                trans.Commit();
            }
            catch
            {
                trans.RollBack();
            }
        }
    }
}
