/*
 * Stand-in for DevComponents DotNetBar (DevComponents.DotNetBar): element styles, the super
 * tooltip, style managers and the property grid that the add-in calls. Styles and colour schemes
 * are kept but not drawn. The super tooltip shows its header, body image, body and footer in a
 * small window while the mouse rests on a control. The radial menu shows its items as buttons on a
 * circle: an item with sub-items opens them, a plain item raises Click, and the centre button goes
 * back a level or closes the menu.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eCornerType
    {
        Inherit,
        Square,
        Rounded,
        Diagonal
    }

    public enum eStyle
    {
        Office2007Blue,
        Office2013,
        Metro
    }

    public enum eEventSource
    {
        Code,
        Mouse,
        Keyboard
    }

    public enum ePropertySort
    {
        Alphabetical,
        Categorized
    }

    public class ElementStyle
    {
        public string Class { get; set; }

        public string Name { get; set; }

        public eCornerType CornerType { get; set; }

        public Color TextColor { get; set; }
    }

    public class StyleManager : Component
    {
        public StyleManager()
        {
        }

        public StyleManager(IContainer container)
        {
            container.Add(this);
        }

        public eStyle ManagerStyle { get; set; }

        public Metro.ColorTables.MetroColorGeneratorParameters MetroColorParameters { get; set; }
    }

    public class StyleManagerAmbient : Component
    {
        public StyleManagerAmbient()
        {
        }

        public StyleManagerAmbient(IContainer container)
        {
            container.Add(this);
        }
    }

    public class OfficeForm : Form
    {
    }

    public static class RibbonPredefinedColorSchemes
    {
        /// <summary>
        /// Does nothing here and leaves the control unchanged. DotNetBar's version switches the
        /// control to the Office 2007 colour table of the given scheme.
        /// </summary>
        public static void ChangeOffice2007ColorTable(Control control, Rendering.eOffice2007ColorScheme scheme)
        {
        }
    }

    public class PopupClosedEventArgs : EventArgs
    {
    }

    public class BaseItem
    {
        public BaseItem()
        {
            SubItems = new SubItemsCollection();
        }

        public string Text { get; set; }

        public string Tooltip { get; set; }

        public Image Image { get; set; }

        public string Symbol { get; set; }

        public object Tag { get; set; }

        public bool Enabled { get; set; } = true;

        public SubItemsCollection SubItems { get; private set; }

        public event EventHandler Click;

        public event EventHandler ExpandChange;

        internal void RaiseClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseExpandChange()
        {
            ExpandChange?.Invoke(this, EventArgs.Empty);
        }

        public override string ToString()
        {
            return Text;
        }
    }

    public class SubItemsCollection : Collection<BaseItem>
    {
        public new int Add(BaseItem item)
        {
            base.Add(item);
            return Count - 1;
        }
    }

    public class RadialMenuItem : BaseItem
    {
    }

    public class RadialMenu : Control
    {
        private readonly Stack<BaseItem> _path = new Stack<BaseItem>();
        private readonly ToolTip _tips = new ToolTip();

        public RadialMenu()
        {
            Items = new SubItemsCollection();
            Visible = false;
        }

        public SubItemsCollection Items { get; private set; }

        public int Diameter { get; set; } = 180;

        public int CenterButtonDiameter { get; set; } = 32;

        /// <summary>
        /// This value is stored but never read here. DotNetBar's radial menu draws its sub-menu
        /// edge ring at this width.
        /// </summary>
        public int SubMenuEdgeWidth { get; set; }

        public event EventHandler MenuClosed;

        public void SetIsOpen(bool open, eEventSource source)
        {
            if (open)
            {
                _path.Clear();
                Size = new Size(Diameter, Diameter);
                ShowItems(Items);
                Visible = true;
                BringToFront();
                Focus();
            }
            else if (Visible)
            {
                Visible = false;
                MenuClosed?.Invoke(this, EventArgs.Empty);
            }
        }

        private void ShowItems(IList<BaseItem> items)
        {
            Controls.Clear();
            int r = (Diameter - CenterButtonDiameter) / 2;
            var center = new Point(Diameter / 2, Diameter / 2);
            var back = new Button { Text = _path.Count > 0 ? "<" : "x", Size = new Size(CenterButtonDiameter, CenterButtonDiameter) };
            back.Location = new Point(center.X - back.Width / 2, center.Y - back.Height / 2);
            back.Click += (s, e) =>
            {
                if (_path.Count > 0)
                {
                    _path.Pop();
                    ShowItems(_path.Count > 0 ? _path.Peek().SubItems : Items);
                }
                else
                {
                    SetIsOpen(false, eEventSource.Mouse);
                }
            };
            Controls.Add(back);
            for (int i = 0; i < items.Count; i++)
            {
                var item = items[i];
                double angle = 2 * Math.PI * i / Math.Max(items.Count, 1) - Math.PI / 2;
                var button = new Button { Text = item.Text, Image = item.Image, TextImageRelation = TextImageRelation.ImageAboveText, Size = new Size(CenterButtonDiameter * 2, CenterButtonDiameter * 2) };
                button.Location = new Point(center.X + (int)(r * 0.75 * Math.Cos(angle)) - button.Width / 2, center.Y + (int)(r * 0.75 * Math.Sin(angle)) - button.Height / 2);
                _tips.SetToolTip(button, item.Tooltip);
                button.Click += (s, e) =>
                {
                    if (item.SubItems.Count > 0)
                    {
                        item.RaiseExpandChange();
                        _path.Push(item);
                        ShowItems(item.SubItems);
                    }
                    else if (item.Enabled)
                    {
                        item.RaiseClick();
                    }
                };
                Controls.Add(button);
            }
        }
    }

    /// <summary>A Windows Forms property grid under DotNetBar's names.</summary>
    public class AdvPropertyGrid : PropertyGrid
    {
        public Color GridLinesColor
        {
            get { return LineColor; }
            set { LineColor = value; }
        }

        public new ePropertySort PropertySort
        {
            get { return base.PropertySort == System.Windows.Forms.PropertySort.Alphabetical ? ePropertySort.Alphabetical : ePropertySort.Categorized; }
            set { base.PropertySort = value == ePropertySort.Alphabetical ? System.Windows.Forms.PropertySort.Alphabetical : System.Windows.Forms.PropertySort.Categorized; }
        }

        /// <summary>
        /// This value is only stored: no search box is drawn, whatever the value. DotNetBar's
        /// property grid shows or hides its search box with this property.
        /// </summary>
        public bool SearchBoxVisible { get; set; }
    }

    public class SuperTooltipInfo
    {
        public string HeaderText { get; set; }

        public string BodyText { get; set; }

        public string FooterText { get; set; }

        public Image BodyImage { get; set; }
    }

    public class SuperTooltipEventArgs : EventArgs
    {
        public SuperTooltipEventArgs(object source, SuperTooltipInfo info)
        {
            Source = source;
            TooltipInfo = info;
        }

        public object Source { get; private set; }

        public SuperTooltipInfo TooltipInfo { get; private set; }
    }

    public delegate void SuperTooltipEventHandler(object sender, SuperTooltipEventArgs e);

    /// <summary>The window a super tooltip shows: header, body image and text, footer.</summary>
    public class SuperTooltipControl : Form
    {
        private readonly Label _header = new Label { Dock = DockStyle.Top, AutoSize = true, Font = new Font(Control.DefaultFont, FontStyle.Bold) };
        private readonly PictureBox _picture = new PictureBox { Dock = DockStyle.Left, SizeMode = PictureBoxSizeMode.AutoSize };
        private readonly Label _body = new Label { Dock = DockStyle.Fill, MaximumSize = new Size(300, 0), AutoSize = true };
        private readonly Label _footer = new Label { Dock = DockStyle.Bottom, AutoSize = true };

        public SuperTooltipControl()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = SystemColors.Info;
            Padding = new Padding(4);
            Controls.Add(_body);
            Controls.Add(_picture);
            Controls.Add(_header);
            Controls.Add(_footer);
        }

        public Image BodyImage
        {
            get { return _picture.Image; }
            set { _picture.Image = value; }
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        internal void Set(SuperTooltipInfo info)
        {
            _header.Text = info.HeaderText;
            _body.Text = info.BodyText;
            _footer.Text = info.FooterText;
            BodyImage = info.BodyImage;
        }
    }

    /// <summary>Shows a control's tooltip while the mouse rests on it and closes it when the mouse leaves.</summary>
    public partial class SuperTooltip : Component
    {
        private readonly Dictionary<Control, SuperTooltipInfo> _infos = new Dictionary<Control, SuperTooltipInfo>();

        public event SuperTooltipEventHandler BeforeTooltipDisplay;

        public event EventHandler TooltipClosed;

        public SuperTooltipControl SuperTooltipControl { get; private set; }

        public void SetSuperTooltip(Control control, SuperTooltipInfo info)
        {
            if (!_infos.ContainsKey(control))
            {
                control.MouseHover += Control_MouseHover;
                control.MouseLeave += Control_MouseLeave;
            }
            _infos[control] = info;
        }

        public SuperTooltipInfo GetSuperTooltip(Control control)
        {
            SuperTooltipInfo info;
            return _infos.TryGetValue(control, out info) ? info : null;
        }

        private void Control_MouseHover(object sender, EventArgs e)
        {
            var control = (Control)sender;
            var info = _infos[control];
            BeforeTooltipDisplay?.Invoke(this, new SuperTooltipEventArgs(control, info));
            if (SuperTooltipControl == null || SuperTooltipControl.IsDisposed)
            {
                SuperTooltipControl = new SuperTooltipControl();
            }
            SuperTooltipControl.Set(info);
            SuperTooltipControl.Location = Cursor.Position + new Size(12, 16);
            SuperTooltipControl.Show();
        }

        private void Control_MouseLeave(object sender, EventArgs e)
        {
            if (SuperTooltipControl != null && SuperTooltipControl.Visible)
            {
                SuperTooltipControl.Hide();
                TooltipClosed?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}

namespace DevComponents.DotNetBar.Rendering
{
    public enum eOffice2007ColorScheme
    {
        Blue,
        Black,
        Silver
    }
}

namespace DevComponents.DotNetBar.Metro.ColorTables
{
    public class MetroColorGeneratorParameters
    {
        public MetroColorGeneratorParameters(Color canvasColor, Color baseColor)
        {
            CanvasColor = canvasColor;
            BaseColor = baseColor;
        }

        public Color CanvasColor { get; private set; }

        public Color BaseColor { get; private set; }
    }
}

namespace DevComponents.DotNetBar.Layout
{
    // Some callers import this namespace without using a type from it.
    internal static class NamespacePlaceholder
    {
    }
}

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    // Some callers import this namespace (and SuperGrid) without using a type from it.
    internal static class NamespacePlaceholder
    {
    }
}

namespace DevComponents.Snippets
{
    // Some callers import this namespace without using a type from it.
    internal static class NamespacePlaceholder
    {
    }
}
