using Mitero.LANROVIA.RevitTools.Service.LinestyleCleanupDomain;
using Mitero.LANROVIA.RevitTools.Shared.Models;

namespace Mitero.LANROVIA.RevitTools.LinestyleCleanup.Models
{
    /// <summary>
    /// A line style of the document as the dialog lists it.
    /// </summary>
    public class LineStyleInfo : BaseModel
    {
        public LineStyleData Data { get; set; }
        public string Name => Data.LineStyleName;

        public LineStyleInfo(LineStyleData data)
        {
            Data = data;
        }
    }
}
