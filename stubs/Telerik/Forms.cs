/*
 * Stand-in for Telerik's forms, desktop alert and colour box (Telerik.WinControls.UI): Windows
 * Forms forms that keep a theme name, and a colour box that shows its colour and lets the user
 * pick another from a palette.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadForm : Form
    {
        /// <summary>
        /// Only stored in this stub; Telerik applies the named theme to the form and its controls.
        /// </summary>
        public string ThemeName { get; set; }
    }

    public class RadRibbonForm : RadForm
    {
    }

    /// <summary>
    /// Only a theme name is kept here: the stub has no caption, content or Show, so it never pops
    /// up an alert as Telerik's does.
    /// </summary>
    public class RadDesktopAlert : Component
    {
        public string ThemeName { get; set; }
    }

    /// <summary>A palette of the basic colours; a click on one picks it and closes the form with OK.</summary>
    public class RadColorDialog
    {
        private RadForm _form;

        public Color SelectedColor { get; set; }

        /// <summary>
        /// The dialog here is a fixed palette of 48 named colours, and a click on one picks it and
        /// closes the form; Telerik's colour dialog also lets the user choose any other colour.
        /// </summary>
        public Form ColorDialogForm
        {
            get
            {
                if (_form == null)
                {
                    _form = new RadForm { Text = "Color", FormBorderStyle = FormBorderStyle.FixedToolWindow, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(8 * 24, 6 * 24) };
                    int i = 0;
                    foreach (KnownColor known in new[] { KnownColor.Black, KnownColor.DimGray, KnownColor.Gray, KnownColor.DarkGray, KnownColor.Silver, KnownColor.LightGray, KnownColor.WhiteSmoke, KnownColor.White,
                        KnownColor.DarkRed, KnownColor.Red, KnownColor.OrangeRed, KnownColor.Orange, KnownColor.Gold, KnownColor.Yellow, KnownColor.YellowGreen, KnownColor.Olive,
                        KnownColor.DarkGreen, KnownColor.Green, KnownColor.LimeGreen, KnownColor.Lime, KnownColor.SpringGreen, KnownColor.Teal, KnownColor.DarkCyan, KnownColor.Cyan,
                        KnownColor.Navy, KnownColor.DarkBlue, KnownColor.Blue, KnownColor.RoyalBlue, KnownColor.DodgerBlue, KnownColor.SkyBlue, KnownColor.LightBlue, KnownColor.Azure,
                        KnownColor.Indigo, KnownColor.Purple, KnownColor.DarkViolet, KnownColor.Magenta, KnownColor.Violet, KnownColor.Pink, KnownColor.LavenderBlush, KnownColor.Lavender,
                        KnownColor.Maroon, KnownColor.Brown, KnownColor.Sienna, KnownColor.Chocolate, KnownColor.Peru, KnownColor.Tan, KnownColor.Wheat, KnownColor.Beige })
                    {
                        var color = Color.FromKnownColor(known);
                        var swatch = new Button { BackColor = color, FlatStyle = FlatStyle.Flat, Bounds = new Rectangle(i % 8 * 24, i / 8 * 24, 24, 24) };
                        swatch.Click += (s, e) => { SelectedColor = color; _form.DialogResult = DialogResult.OK; };
                        _form.Controls.Add(swatch);
                        i++;
                    }
                }
                return _form;
            }
        }
    }

    /// <summary>Shows its Value as a swatch and its RGB text; the button opens the palette.</summary>
    public class RadColorBox : RadControl
    {
        private readonly Panel _swatch = new Panel();
        private readonly Label _text = new Label();
        private readonly Button _pick = new Button();
        private Color _value = Color.White;

        public RadColorBox()
        {
            ColorDialog = new RadColorDialog();
            _swatch.Dock = DockStyle.Left;
            _swatch.Width = 20;
            _swatch.BorderStyle = BorderStyle.FixedSingle;
            _text.Dock = DockStyle.Fill;
            _text.TextAlign = ContentAlignment.MiddleLeft;
            _pick.Dock = DockStyle.Right;
            _pick.Width = 24;
            _pick.Text = "...";
            _pick.Click += Pick_Click;
            Controls.Add(_text);
            Controls.Add(_swatch);
            Controls.Add(_pick);
            Height = 20;
            ShowValue(_value);
        }

        public event EventHandler ValueChanged;

        [Browsable(false)]
        public RadColorDialog ColorDialog { get; private set; }

        public Color Value
        {
            get { return _value; }
            set
            {
                if (_value == value)
                {
                    return;
                }
                _value = value;
                ShowValue(value);
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void ShowValue(Color color)
        {
            _swatch.BackColor = color;
            _text.Text = color.R + "; " + color.G + "; " + color.B;
        }

        private void Pick_Click(object sender, EventArgs e)
        {
            ColorDialog.SelectedColor = Value;
            if (ColorDialog.ColorDialogForm.ShowDialog(this) == DialogResult.OK)
            {
                Value = ColorDialog.SelectedColor;
            }
        }
    }
}
