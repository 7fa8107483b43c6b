/*
 * Controller for the QR code dialog. Its constructor reads the selected elements, keeps only
 * sheets in ModelElements, then loads the template settings. It sets IsInitialized only when at
 * least one sheet was found, which the command checks before showing the form.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using QRCoder;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.WPF.QrCodeTool.Models;

namespace Mitero.RevitXT.WPF.QrCodeTool.Controllers
{
    internal class QrCodeController : RvtController
    {
        
        public QrCodeController(UIApplication uiapp) : base(uiapp)
        {
            ModelElements = new List<QrCodeModel>();

            ReadData();
            LoadSettings();

            IsInitialized = ModelElements.Count > 0;
        }

        public List<QrCodeModel> ModelElements { get; set; }
        public UiQrCodeModel UiModel { get; set; }

        #region [PREPARE REVIT]
        public override void LoadSettings()
        {
            // Settings hold the UiQrCodeModel as a JSON string; SaveSettings writes it back and
            // calls Save so it persists for the user.
            var sett = Mitero.RevitXT.WPF.Properties.Settings.Default.UiQrCodeModel;
            UiModel = UiQrCodeModel.LoadJson(sett);
        }

        public override void SaveSettings()
        {
            var sett = UiModel.GetJson();
            Mitero.RevitXT.WPF.Properties.Settings.Default.UiQrCodeModel = sett;
            Mitero.RevitXT.WPF.Properties.Settings.Default.Save();
        }
        /// <summary>
        /// Places on each selected sheet a QR code image of its number and name, its lower left
        /// corner at the first template's offset (the sheet origin without one).
        /// </summary>
        public override void Execute()
        {
            var template = UiModel.Templates.FirstOrDefault() ?? new QrCodeTemplate();
            foreach (var model in ModelElements)
            {
                var sheet = (ViewSheet)model.RvtElement;
                var file = Path.Combine(Path.GetTempPath(), "QrCode_" + sheet.Id + ".png");
                using (var data = new QRCodeGenerator().CreateQrCode(sheet.SheetNumber + " - " + sheet.Name, QRCodeGenerator.ECCLevel.Q))
                    System.IO.File.WriteAllBytes(file, new PngByteQRCode(data).GetGraphic(10));

                var imageType = ImageType.Create(Doc, new ImageTypeOptions(file, false, ImageTypeSource.Import));
                ImageInstance.Create(Doc, sheet, imageType.Id, new ImagePlacementOptions(new XYZ(template.OffsetX, template.OffsetY, 0), BoxPlacement.BottomLeft));
            }
        }

        public override void ReadData()
        {
            var elements = RvtSelection.GetElements(Doc);
            foreach (var ele in elements)
            {
                var model = new QrCodeModel(ele);
                if (model.IsValid)
                {
                    ModelElements.Add(model);
                }
            }
        }
        #endregion 
    }
}
