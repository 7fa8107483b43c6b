/*
 * Helpers that the 007 Geometry tools call: an element's level and creation phase, and the popup that asks whether to select in the whole
 * project or in the active view only (absent from the sources, written from its callers).
 */
using System.Windows.Forms;
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.Library
{
    public static class GeometryToolsExtensions
    {
        /// <summary>
        /// The element's level, or null when it has none.
        /// </summary>
        public static Level GetLevel(this Element element)
        {
            return element.Document.GetElement(element.LevelId) as Level;
        }

        /// <summary>
        /// The phase the element was created in, or null.
        /// </summary>
        public static Phase GetPhaseCreated(this Element element)
        {
            return element.Document.GetElement(element.CreatedPhaseId) as Phase;
        }
    }
}

namespace Mitero.Library.Popups
{
    /// <summary>
    /// Asks where to select: CommandIndex 1 is the whole project, 0 the active view.
    /// </summary>
    public class ProjectOrView : Form
    {
        public int CommandIndex { get; private set; }

        public ProjectOrView()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            Text = Locale._T("Select");
            ClientSize = new System.Drawing.Size(220, 40);
            Controls.Add(NewButton("Project", Locale._T("Project"), 1, 10));
            Controls.Add(NewButton("View", Locale._T("Active view"), 0, 115));
            CancelButton = NewButton("Cancel", "", -1, 0);
        }

        private Button NewButton(string name, string text, int index, int left)
        {
            var button = new Button { Name = name, Text = text, Left = left, Top = 8, Width = 95 };
            button.Click += (s, e) =>
            {
                CommandIndex = index;
                DialogResult = index < 0 ? DialogResult.Cancel : DialogResult.OK;
            };
            return button;
        }
    }
}
