/*
 * Renumbers the marks of elements of one category, one at a time, in the order the user picks
 * them. The renumber method decides which settings entry is used, which pick filter applies, and,
 * for viewports, that only viewports on the current sheet take part. Execute loads every element
 * of the picked category as a MarkByPickModel. Each picked element then gets the next mark from a
 * counter kept in _seqI or _seqA, skipping or swapping marks that other elements already hold. The
 * whole pick session runs in one sub-transaction that is committed when the user stops picking.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using Mitero.RevitXT.Annotation.Models;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Library.SelectionFilter;
using Mitero.Library;
using Mitero.Library.Extensions;

namespace Mitero.RevitXT.Annotation.Controllers
{
    internal class MarkByPickController : RvtController
    {
        public List<MarkByPickModel> Elements { get; set; }
        public UiMarkByPickModel UiModel { get; set; }
        /// <summary>
        /// Next value of the numeric sequence.
        /// </summary>
        private int _seqI;
        /// <summary>
        /// Next value of the alphabetic sequence, moved forward by the string Increment extension.
        /// </summary>
        private string _seqA = String.Empty;
        private RenumberMethodT _renumberModel;
        /// <summary>
        /// Stays empty unless the view that is active on creation is a sheet, and then no viewport
        /// passes the sheet check in Execute.
        /// </summary>
        private string _sheetNumber = string.Empty;

        /// <summary>
        /// The settings have to be loaded before ResetCounter, since the counter is seeded from
        /// UiModel.InitialIndex.
        /// </summary>
        public MarkByPickController(UIApplication uiapp, RenumberMethodT renumberModel) : base(uiapp)
        {
            _renumberModel = renumberModel;

            Elements = new List<MarkByPickModel>();
            LoadSettings();
            ResetCounter();
            if (ActiveView is ViewSheet sheetV)
            {
                _sheetNumber = sheetV.SheetNumber;
            }
        }



        /// <summary>
        /// Each renumber method keeps its own saved UI settings: Grid, Number and Viewport each
        /// have their own entry, and all other methods share the room setting.
        /// </summary>
        public override void LoadSettings()
        {
            if (_renumberModel == RenumberMethodT.Number || _renumberModel == RenumberMethodT.Grid)
            {
                if (_renumberModel == RenumberMethodT.Grid)
                {
                    UiModel = UiMarkByPickModel.LoadJson(Properties.Settings.Default.UiNameByPick);
                }
                else
                {
                    UiModel = UiMarkByPickModel.LoadJson(Properties.Settings.Default.UiNumberByPick);
                }
            }
            else if (_renumberModel == RenumberMethodT.Viewport)
            {
                UiModel = UiMarkByPickModel.LoadJson(Properties.Settings.Default.UiNumberViewportSetting);
            }
            else
            {
                UiModel = UiMarkByPickModel.LoadJson(Properties.Settings.Default.UiMarkByRoomSetting);
            }
            // The stored start index is replaced each time by the default, which is 1 or the first
            // letter of the alphabetic sequence, depending on NumericSequence.
            UiModel.InitialIndex = GetDefaultChar();
        }


        /// <summary>
        /// Writes to the same settings entry that LoadSettings reads, and only when the model
        /// produced non-empty JSON.
        /// </summary>
        public override void SaveSettings()
        {
            var json = UiModel.GetJson();
            if (json.IsNotEmpty())
            {
                if (_renumberModel == RenumberMethodT.Number || _renumberModel == RenumberMethodT.Grid)
                {
                    if (_renumberModel == RenumberMethodT.Grid)
                    {
                        Properties.Settings.Default.UiNameByPick = json;
                    }
                    else
                    {
                        Properties.Settings.Default.UiNumberByPick = json;
                    }
                }
                else if (_renumberModel == RenumberMethodT.Viewport)
                {
                    Properties.Settings.Default.UiNumberViewportSetting = json;
                }
                else
                {
                    Properties.Settings.Default.UiMarkByRoomSetting = json;
                }
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Clears only the shared room setting, so the next load of that entry starts from an empty
        /// string.
        /// </summary>
        internal void TestResetSettings()
        {
            Properties.Settings.Default.UiMarkByRoomSetting = string.Empty;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Esc on the first pick, or any other exception outside the inner pick, ends in the catch
        /// below and rolls back every mark change of the session.
        /// </summary>
        public override void Execute()
        {
            Element e1 = null;
            Elements.Clear();

            using (var st = new MySubTransaction(Doc))
            {
                st.Start("Select Elements");
                try
                {
                    Reference r = null;
                    // The first pick also fixes the category that every later pick is limited to.
                    if (_renumberModel == RenumberMethodT.Number || _renumberModel == RenumberMethodT.Grid)
                    {
                        if (_renumberModel == RenumberMethodT.Grid)
                        {
                            r = UiApp.ActiveUIDocument.Selection.PickObject(ObjectType.Element,
                                            new CategoryPickFilter(BuiltInCategory.OST_Grids.ToCategory(UiDoc)), Locale._T("Choose first grid instance."));

                        }
                        else
                        {
                            r = UiApp.ActiveUIDocument.Selection.PickObject(ObjectType.Element,
                                            new RoomSpaceAreaPickFilter(UiDoc), Locale._T("Choose room, space or area (defines category)."));
                        }
                    }
                    else if (_renumberModel == RenumberMethodT.Viewport)
                    {
                        r = UiApp.ActiveUIDocument.Selection.PickObject(ObjectType.Element,
                                        new ViewportPickFilter(UiDoc), Locale._T("Choose viewport on sheet."));
                    }
                    else
                    {
                        r = UiApp.ActiveUIDocument.Selection.PickObject(ObjectType.Element
                            , Locale._T("Choose first instance (defines category)."));
                    }

                    e1 = Doc.GetElementFromDocument(r);

                    // An element without a category cannot be renumbered; the transaction is then
                    // committed with no changes.
                    if (e1 != null && e1.Category != null)
                    {
                        var c = e1.Category;
                       
                        var cpf = new CategoryPickFilter(c);
                        foreach (var e in Mitero.RevitXT.Library.Selection.GetFromModel(Doc, c.ToBuiltinCategory()))
                        {
                            var m = string.Empty;
                            var p = e.get_Parameter(BuiltInParameter.VIEWER_SHEET_NUMBER);
                            if (p != null)
                            {
                                m = p.ParseParameter(Doc);
                            }
                            // For Viewport, only viewports whose sheet number matches the current
                            // sheet are collected; every other method takes all elements of the
                            // category.
                            if (_renumberModel != RenumberMethodT.Viewport ||
                                (_renumberModel == RenumberMethodT.Viewport
                                && _sheetNumber.IsNotEmpty() && _sheetNumber.IsEqualTo(m)))
                            {
                                Elements.Add(new MarkByPickModel(e, _renumberModel));
                            }
                        }

                        while (e1 != null)
                        {
                            // this substitution prevents renumbering to use
                            //numbers that are already used - but not in the area
                            //that is renumbered
                            
                            UiDoc.SelectionSetAdd(e1);
                            // An element that was not collected, for example a viewport on another
                            // sheet, stays highlighted but keeps its mark.
                            var current = Elements.Where(m => m.Id.GetHashCode() == e1.Id.GetHashCode()).FirstOrDefault();
                            if (current != null)
                            {
                                string nextMark = String.Empty;
                                MarkByPickModel alreadyOccupiedMarkElement;
                                // Without SwapMark, candidates already held by another element are
                                // skipped and the counter keeps advancing. For example, with 1
                                // held elsewhere, the next free value 2 is assigned and the
                                // counter moves past both; with SwapMark, the first candidate is
                                // taken.
                                do
                                {
                                    nextMark = GetNextMark();
                                    alreadyOccupiedMarkElement = Elements.Where(m =>
                                                                                m.Id.GetHashCode() != current.Id.GetHashCode()
                                                                                && m.Mark.IsEqualTo(nextMark)).FirstOrDefault();
                                } while (alreadyOccupiedMarkElement != null && !UiModel.SwapMark);
                                var oldmark = string.Empty;
                                // The current holder of the mark gets a temporary mark first, so
                                // two elements never hold the new mark at the same time.
                                if (alreadyOccupiedMarkElement != null && UiModel.SwapMark)
                                {
                                    oldmark = current.Mark;
                                    alreadyOccupiedMarkElement.SetMark(current.GetTmpMark());
                                }
                                current.SetMark(nextMark); 
                                if(alreadyOccupiedMarkElement != null && UiModel.SwapMark)
                                {
                                    // Only grids and viewports give the old holder the picked
                                    // element's previous mark; for other methods it keeps the
                                    // temporary mark.
                                    if (_renumberModel == RenumberMethodT.Grid || _renumberModel == RenumberMethodT.Viewport)
                                    {
                                        alreadyOccupiedMarkElement.SetMark(oldmark);
                                    }
                                }
                            }
                            try
                            {
                                // pick the next one
                                var r1 = UiApp.ActiveUIDocument.Selection.PickObject(ObjectType.Element,
                                                                                        cpf, string.Format(Locale._T("Choose next instance ({0})."), c.Name));
                                e1 = Doc.GetElementFromDocument(r1);
                            }
                            catch
                            {
                                // this is when you exit with <esc>
                                e1 = null;
                            }
                        }
                    }
                    // The commit is reached after Esc ends the pick loop, so all marks assigned up
                    // to then are kept.
                    st.Commit();
                }
                catch
                {
                    st.RollBack();
                }
            }
        }
        /// <summary>
        /// ToInt is given 1 as its fallback, while _seqA falls back to the first alphabetic
        /// character only when InitialIndex is null.
        /// </summary>
        public void ResetCounter()
        {
            _seqI = UiModel.InitialIndex.ToInt(1);
            _seqA = UiModel.InitialIndex?.ToString() ?? ResourceMgr.AlphabeticSequence.First().ToString();
        }

        /// <summary>
        /// Gives the start index that LoadSettings stores: "1" for numeric sequences, otherwise the
        /// first character of the alphabetic sequence.
        /// </summary>
        public string GetDefaultChar()
        {
            if (UiModel.NumericSequence)
            {
                return 1.ToString();
            } 
            return ResourceMgr.AlphabeticSequence.First().ToString();
        }

        /// <summary>
        /// Calls GetNextMark, so building a preview also moves the counter forward by one
        /// increment.
        /// </summary>
        public string GetPreview()
        {
            return $"{Locale._T("Preview:")} {GetNextMark()}";
        }

        /// <summary>
        /// Returns the current sequence value, then advances it. For example, with _seqI = 1,
        /// Increment = 2, Format "000" and Prefix "R-", the result is "R-001" and _seqI becomes 3.
        /// </summary>
        private string GetNextMark()
        {
            string seq = String.Empty;
            if (UiModel.NumericSequence)
            {
                seq = _seqI.ToString();
                _seqI += UiModel.Increment;
            }
            else
            {
                seq = _seqA;
                // Each step of the alphabetic sequence applies the string increment once, so
                // Increment 3 moves the sequence three letters on.
                for (var i = 1; i <= UiModel.Increment; i++)
                {
                    _seqA = _seqA.Increment();
                }
            }

           // Only numeric values get UiModel.Format applied; if formatting throws, the unformatted
           // value is used.
           if (Mitero.Library.Math.IsNumeric(seq))
           {
                try
                {
                    //massage the output when seq is only a number
                    seq = seq.ToDouble().ToString(UiModel.Format);
                }
                catch
                {
                }
            }

            return $"{UiModel.Prefix}{seq}{UiModel.Suffix}";
        }
    }
}
