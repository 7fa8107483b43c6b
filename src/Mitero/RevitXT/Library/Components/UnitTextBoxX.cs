/*
 * A text box for lengths that accepts typed numbers or values with units and rewrites them in the
 * project's length format. SetText supplies the ProjectUnitData and the starting value; until it
 * is called, validation and DoubleValue do nothing. Entering or clicking saves the current text,
 * pressing Enter triggers validation, and rejected input restores the saved text.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Mitero.Library;
using Mitero.Library.Components;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library.Data;

namespace Mitero.RevitXT.Library.Components
{
    public class UnitTextBoxX : TextBox
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

#region private fields

        private string _decimalSeparator;
        private string _defaultDecimalSeparator;
        private string _groupSeparator;
        private string _defaultGroupSeparator;
        private string _negativeSign;
        private IFormatProvider _provider;
        private ProjectUnitData _pud;
        /// <summary>
        /// Holds the text saved on enter or click, which is put back when validation rejects an
        /// entry.
        /// </summary>
        private string _oldValue = string.Empty;
        
#endregion

        public UnitTextBoxX()
        {
            InitializeComponent();

            new Mitero.Library.Components.TextBoxOnPaste(this);

            var f = CultureInfo.CurrentCulture.NumberFormat;
            _decimalSeparator = f.NumberDecimalSeparator;
            _groupSeparator = f.NumberGroupSeparator;
            _negativeSign = f.NegativeSign;

            _provider = CultureInfo.CurrentCulture;

            _defaultDecimalSeparator = _decimalSeparator;
            _defaultGroupSeparator = _groupSeparator;
        }

#region overrides

        /// <summary>
        /// Selecting all text on click makes typing replace the whole value.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            _oldValue = Text;
            this.SelectionStart = 0;
            this.SelectionLength = Text.Length;
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            _oldValue = Text;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);

            // Enter validates the parent form, which runs OnValidating below; this works only for
            // a box placed directly on a Form, not inside a panel.
            if (e.KeyCode == Keys.Enter)
            {
                var frm = this.Parent as Form;
                if (frm != null)
                {
                    frm.Validate();
                }
            }
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);

            // Input is parsed with ToProjectNubmer and reformatted as a project length. An empty
            // result means it could not be read, so Cancel keeps focus here and the old text
            // returns; otherwise the box shows the reformatted text.
            if (_pud != null)
            {
                string n = _pud.ToProjectNubmer(Text);
                var s = _pud.GetProjectLength(n, 0);

                if (s.IsEmpty())
                {
                    Mitero.Library.Messages.ShowClose(Locale._T("Enter a value."), Locale._T("Enter a numeric value or value with units."), null);
                    e.Cancel = true;
                    Text = _oldValue;
                }
                else
                {
                    Text = s;
                }
            }
        }
        
#endregion
        
#region public properties

        /// <summary>
        /// Returns the doubles back to the a value used by Revit.
        /// </summary>
        [Browsable(false)]
        public double DoubleValue
        {
            // Reading this value first rewrites Text into its reformatted form, then parses it
            // back to a number; without unit data it returns 0.
            get
            {
                double v = 0;
                if (_pud != null)
                {
                    Text = _pud.GetProjectLength(_pud.ToProjectNubmer(Text), 0);

                    v = _pud.GetProjectLength(Text);
                }
                return v;
            }
        }

        public override string Text 
        { 
            get { return base.Text; }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// A null pud is ignored, leaving the previous unit data and text unchanged. The Revit
        /// value is converted to project units and formatted; imperial values go through
        /// GetProjectLength, and metric ones through ToRegionalNumber for the local number style.
        /// </summary>
        public void SetText(ProjectUnitData pud, double value)
        {
            if (pud != null)
            {
                _pud = pud;

                var d = _pud.ConvertLengthFromAPI(value) ;

                string dx = _pud.FormatLength(d).ToString();

                if (_pud.IsImperial())
                {
                    Text = _pud.GetProjectLength(dx, 0);
                }
                else
                {
                    Text = _pud.ToRegionalNumber(dx);
                }
            }
        }
#endregion
    }
}
