/*
 * Changes the text of selected text notes to upper or lower case, passing a saved exception list
 * to the ToUpper and ToLower string extensions. The constructor loads that list from user settings
 * before collecting the TextNote elements in the current selection. Execute then applies the case
 * chosen in Method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Annotation.Models;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.Annotation.Controllers
{
    internal class ToUpperCaseController : RvtController
    {
        public List<TextNote> ModelElements { get; set; }
        private ToUpperCaseModel UiModel { get; set; }
        public TextCaseE Method { get; set; }
        public ToUpperCaseController(Autodesk.Revit.UI.UIApplication uiapp) : base(uiapp)
        {
            ModelElements = new List<TextNote>();
            LoadSettings();
            ReadData();
        }
        public override void LoadSettings()
        {
            UiModel = ToUpperCaseModel.LoadJson(Properties.Settings.Default.ToUpperCaseExceptions);
            // An empty stored list is replaced with the model's defaults through Reset.
            if (UiModel.Exceptions.Count == 0) UiModel.Reset();
        }
        public override void SaveSettings()
        {
            string exceptions = UiModel.GetJson();
            Properties.Settings.Default.ToUpperCaseExceptions = exceptions;
            Properties.Settings.Default.Save();
        }
        public override void Execute()
        {
            // Any Method value other than UpperCase or LowerCase changes nothing.
            if (Method == TextCaseE.UpperCase)
            {
                foreach (TextNote tnTarget in ModelElements)
                {
                    tnTarget.Text = tnTarget.Text.ToUpper(UiModel.Exceptions.ToList());
                }
            }
            else if (Method == TextCaseE.LowerCase)
            {
                foreach (TextNote tnTarget in ModelElements)
                {
                    tnTarget.Text = tnTarget.Text.ToLower(UiModel.Exceptions.ToList());
                }
            }
        }
        public override void ReadData()
        {
            // Selected elements that are not text notes are ignored.
            foreach (Element el in Library.Extensions.DocumentExtensions.GetElements(RvtSelection, Doc))
            {
                if (el is TextNote tn)
                {
                    ModelElements.Add(tn);
                }
            }
        }
    }
}
