using System.Windows.Forms;

namespace Mitero.RevitXT.Family
{
    public partial class BIMQLForm : Form
    {
    }
}
