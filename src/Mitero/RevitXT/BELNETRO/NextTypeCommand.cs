/*
 * Moves to the next type, either in a family being edited or for the family instances selected in
 * a project. In a family document it walks FamilyManager.Types, skipping blank-named types, and
 * makes the type after the current one current. When the current type is the last non-blank one,
 * it wraps to the first. In a project, each selected FamilyInstance is switched to the symbol
 * after its own in its family's symbol list, with the same wrap-around. All changes happen in one
 * manual transaction, which is rolled back if anything throws, with the exception message
 * returned.
 */
using System;
using System.Reflection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.BELNETRO
{
     [Obfuscation(Feature = "renaming", ApplyToMembers = false)]
     [Regeneration(RegenerationOption.Manual)]
     [Transaction(TransactionMode.Manual)]
     class NextTypeCommand : IExternalCommand
     {
          #region Methods
          public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
          {
               var uiapp = commandData.Application;
               var uidoc = uiapp.ActiveUIDocument;
               var doc = uiapp.ActiveUIDocument.Document;
               ProcessFocus.GetCurrentProcessHandle();

               // In a project the command needs a selection; with nothing selected it fails before
               // any transaction is opened and leaves message unset.
               if (!doc.IsFamilyDocument && uidoc.Selection.GetCount() == 0)
               {
                    return Result.Failed;
               }

               using (var scope = new MyTransaction(doc))
               {
                    scope.Start($"{Msg.ProductName}: Point Command");

                    try
                    {
                         if (doc.IsFamilyDocument)
                         {
                              var fm = doc.FamilyManager;
                              // Remembers the first non-blank type so the loop can wrap around;
                              // isNext records that the previous non-blank type was the current
                              // one.
                              FamilyType firstTypePicked = null;
                              var isNext = false;

                              foreach(FamilyType type in fm.Types)
                              {
                                   // Types whose names are empty or whitespace are skipped
                                   // entirely, so they are never chosen and never used as the wrap
                                   // target.
                                   if (type.Name.Trim().IsNotEmpty())
                                   {
                                        if (firstTypePicked == null)
                                        {
                                             firstTypePicked = type;
                                        }

                                        // isNext is tested before the name comparison, so the type
                                        // matched in one pass is followed by a switch on the next
                                        // non-blank type.
                                        if (isNext)
                                        {
                                             // Clearing isNext before breaking keeps the
                                             // wrap-around check after the loop from overriding
                                             // the type just chosen.
                                             isNext = false;
                                             fm.CurrentType = type;
                                             break;
                                        }
                                        else if (type.Name.IsEqualTo(fm.CurrentType.Name))
                                        {
                                             isNext = true;
                                        }
                                   }
                              }

                              // Still set only when the current type was the last non-blank one.
                              // With types A, B, C and C current, nothing follows, so A becomes
                              // current. If the current name is never matched, isNext stays false
                              // and the current type is unchanged.
                              if (isNext)
                              {
                                   fm.CurrentType = firstTypePicked;
                              }

                              scope.Commit();
                         }
                         else
                         {
                              if (uidoc.Selection.GetCount() > 0)
                              {
                                   var selection = uidoc.Selection.GetElements(doc);

                                   foreach (var elem in selection)
                                   {
                                        // Selected elements that are not family instances are
                                        // ignored.
                                        var selectedInstance = elem as FamilyInstance;

                                        if (selectedInstance != null)
                                        {
                                             var selectedType = selectedInstance.Symbol.Name;
                                             // Here firstTypePicked ends up holding the result. It
                                             // starts as the first symbol and is replaced by the
                                             // symbol after the match. With symbols A, B, C,
                                             // current B gives C, while current C, or a name that
                                             // is never matched, falls back to A.
                                             FamilySymbol firstTypePicked = null;
                                             var isNext = false;

                                             foreach (FamilySymbol type in selectedInstance.Symbol.Family.GetFamilySymbols())
                                             {
                                                  if (firstTypePicked == null)
                                                  {
                                                       firstTypePicked = type;
                                                  }

                                                  if (isNext == true)
                                                  {
                                                       firstTypePicked = type;
                                                       break;
                                                  }
                                                  else if (type.Name.IsEqualTo(selectedType))
                                                  {
                                                       isNext = true;
                                                  }
                                             }

                                             if (firstTypePicked != null)
                                             {
                                                  // The chosen symbol is activated before being
                                                  // assigned; if the family has only one symbol, the
                                                  // instance is reassigned its own type.
                                                  firstTypePicked.ActivateSymbol();
                                                  selectedInstance.Symbol = firstTypePicked;
                                             }
                                        }
                                   }
                              }

                              scope.Commit();
                         }
                    }
                    catch (Exception e)
                    {
                         scope.RollBack();

                         message = e.Message;
                         return Result.Failed;
                    }
               }

               return Result.Succeeded;
          }
          #endregion
     }
}
