/*
 * Defines Revit external commands, most of which open a partner-specific About dialog as a modal
 * window owned by the host process's window. Each About command follows the same path: get the
 * handle from ProcessFocus, construct AboutForm with one PartnersE value, show it with that handle
 * as owner, and dispose it when the dialog closes. Any exception is caught and turned into
 * Result.Failed, with its message passed back through the ref message parameter for Revit to
 * report. The commands share no state, so they can run in any order.
 */
using Mitero.Library;
using MiteroServices.AdWindows;
using MiteroServices.CustomRibbon;
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

using ControlStyle = Mitero.Library.ControlStyle;
using MessageBox = System.Windows.Forms.MessageBox;
using Panel = System.Windows.Controls.Panel;
using Image = System.Windows.Controls.Image;
using Binding = System.Windows.Data.Binding;
using Line = System.Windows.Shapes.Line;
using Path = System.IO.Path;
using RadioButton = System.Windows.Controls.RadioButton;
using Rectangle = System.Windows.Shapes.Rectangle;
using Size = System.Drawing.Size;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

// ReSharper disable once CheckNamespace

namespace Mitero.RevitXT.Loader
{
    /// <summary>
    /// Manual transaction mode means Revit opens no transaction around Execute, so any model change
    /// made here would have to start its own Transaction.
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    internal class AboutTssCommand : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData,
            ref string message, ElementSet elements)
        {
            try
            {
                // The handle is passed to ShowDialog as owner so the dialog stays in front of the
                // host window and blocks it until closed.
                var hwnd = ProcessFocus.GetCurrentProcessHandle();
                // The using block disposes the form once ShowDialog returns, because a form shown
                // modally is only hidden, not disposed, when the user closes it.
                using (var form = new AboutForm(PartnersE.TSS)) form.ShowDialog(hwnd);
                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                // Copying the exception text into message and returning Failed lets Revit show the
                // error instead of the exception escaping the command.
                message = ex.Message;
                return Result.Failed;
            }
        }
    }

    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = false)]
    internal class UpdateCommand : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData,
            ref string message, ElementSet elements)
        {

            var Doc = commandData.Application.ActiveUIDocument.Document;

            var hwnd = ProcessFocus.GetCurrentProcessHandle();
            return Result.Succeeded;
        }
    }

    /// <summary>
    /// Same pattern as AboutTssCommand, differing only in the PartnersE value passed to AboutForm.
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    internal class AboutA2KCommand : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData,
            ref string message, ElementSet elements)
        {
            try
            {
                var hwnd = ProcessFocus.GetCurrentProcessHandle();
                using (var form = new AboutForm(PartnersE.A2K)) form.ShowDialog(hwnd);
                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return Result.Failed;
            }
        }
    }
    
    /// <summary>
    /// Same pattern as AboutTssCommand, differing only in the PartnersE value passed to AboutForm.
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    internal class AboutCadCadCommand : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData,
            ref string message, ElementSet elements)
        {
            try
            {
                var hwnd = ProcessFocus.GetCurrentProcessHandle();
                using (var form = new AboutForm(PartnersE.CADCAD)) form.ShowDialog(hwnd);
                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return Result.Failed;
            }
        }
    }
    
    /// <summary>
    /// Same pattern as AboutTssCommand, differing only in the PartnersE value passed to AboutForm.
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    internal class AboutEEICommand : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData,
            ref string message, ElementSet elements)
        {
            try
            {
                var hwnd = ProcessFocus.GetCurrentProcessHandle();
                using (var form = new AboutForm(PartnersE.EEI)) form.ShowDialog(hwnd);
                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return Result.Failed;
            }
        }
    }
    
    /// <summary>
    /// Same pattern as AboutTssCommand, differing only in the PartnersE value passed to AboutForm.
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    internal class AboutExcitechCommand : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData,
            ref string message, ElementSet elements)
        {
            try
            {
                var hwnd = ProcessFocus.GetCurrentProcessHandle();
                using (var form = new AboutForm(PartnersE.EXCITECH)) form.ShowDialog(hwnd);
                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return Result.Failed;
            }
        }
    }
    
    /// <summary>
    /// Same pattern as AboutTssCommand, differing only in the PartnersE value passed to AboutForm.
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    internal class AboutMgaecCommand : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData,
            ref string message, ElementSet elements)
        {
            try
            {
                var hwnd = ProcessFocus.GetCurrentProcessHandle();
                using (var form = new AboutForm(PartnersE.MGAEC)) form.ShowDialog(hwnd);
                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return Result.Failed;
            }
        }
    }
    
    /// <summary>
    /// Same pattern as AboutTssCommand, differing only in the PartnersE value passed to AboutForm.
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    internal class AboutProSoftCommand : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData,
            ref string message, ElementSet elements)
        {
            try
            {
                var hwnd = ProcessFocus.GetCurrentProcessHandle();
                using (var form = new AboutForm(PartnersE.PROSOFT)) form.ShowDialog(hwnd);
                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return Result.Failed;
            }
        }
    }
    
    /// <summary>
    /// Same pattern as AboutTssCommand, differing only in the PartnersE value passed to AboutForm.
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    internal class AboutSynergisCommand : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData,
            ref string message, ElementSet elements)
        {
            try
            {
                var hwnd = ProcessFocus.GetCurrentProcessHandle();
                using (var form = new AboutForm(PartnersE.SYNERGIS)) form.ShowDialog(hwnd);
                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return Result.Failed;
            }
        }
    }
}
