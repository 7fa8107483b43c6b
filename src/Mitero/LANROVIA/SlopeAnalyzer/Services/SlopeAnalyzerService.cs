/*
 * Service for the view model built from the command data, adding nothing beyond BaseService.
 */
using Autodesk.Revit.UI;
using Mitero.LANROVIA.RevitTools.Common.Services;
using System.Windows;

namespace Mitero.LANROVIA.SlopeAnalyzer.Services
{
    class SlopeAnalyzerService : BaseService
    {
        public SlopeAnalyzerService(ExternalCommandData commandData) : base(commandData)
        {
        }
    }
}
