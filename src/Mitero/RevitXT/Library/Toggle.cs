using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Mitero.RevitXT.Library
{
    using View = Autodesk.Revit.DB.View;

    // Shows or hides whole categories in the active view (the On/Off view commands).
    public class Toggle
    {
        public static Result ToggleBIC(ExternalCommandData cmdData, ref string msg, ElementSet elems, BuiltInCategory[] bics, bool visible)
        {
            if (!Msg.License)
            {
                msg = Msg.NoLicenseMsg();
                return Result.Failed;
            }
            Document doc = cmdData.Application.ActiveUIDocument.Document;
            // A caller may already hold an open transaction.
            Transaction transaction = doc.IsModifiable ? null : new Transaction(doc);
            try
            {
                transaction?.Start(Msg.ProductName + ": Toggle");
                SetCategoriesVisible(doc.ActiveView, bics, visible);
                transaction?.Commit();
            }
            catch (Exception ex)
            {
                transaction?.RollBack();
                msg = ex.Message;
                return Result.Failed;
            }
            finally
            {
                transaction?.Dispose();
            }
            return Result.Succeeded;
        }

        internal static void SetCategoriesVisible(View view, BuiltInCategory[] bics, bool visible)
        {
            foreach (BuiltInCategory bic in bics)
            {
                Category category = Category.GetCategory(view.Document, bic);
                if (category != null && view.CanCategoryBeHidden(category.Id))
                {
                    view.SetCategoryHidden(category.Id, !visible);
                }
            }
        }
    }
}
