/*
 * A TextBox that lets through only keys forming a number under its current settings, and reads the
 * text back as int or double. Separators and the negative sign come from the current culture at
 * construction, and the Allow properties and DataType presets decide which of them may be typed.
 * The Text setter and DecimalSymbol swap the culture's decimal separator for a chosen symbol, and
 * DoubleValue swaps it back before parsing with _provider.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

namespace Mitero.Library.Components {
    public class NumericTextBoxX : TextBox {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private bool _allowSpace;
        private bool _allowDecimal;
        /// <summary>
        /// Negative values are the only permission on by default; decimals, group separators and
        /// spaces need a property or a DataType preset.
        /// </summary>
        private bool _allowNegative = true;
        private bool _allowGroupSeparator;

        private string _decimalSeparator;
        /// <summary>
        /// The _default fields keep the culture's separators from construction and are never
        /// reassigned; the Text setter, DecimalSymbol and DoubleValue translate between them and
        /// the symbols in use.
        /// </summary>
        private string _defaultDecimalSeparator;
        private string _groupSeparator;
        private string _defaultGroupSeparator;
        private string _negativeSign;

        private AcceptableTypes _dataType;
        /// <summary>
        /// Provider for DoubleValue: the current culture unless DataType is AcadDouble.
        /// </summary>
        private IFormatProvider _provider;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ){
            if( disposing ){
                if(components != null){
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        public NumericTextBoxX() : base() {
            InitializeComponent();
            // Created with this box and not kept in a field.
            new TextBoxOnPaste(this);

            var numberFormatInfo = CultureInfo.CurrentCulture.NumberFormat;
            _decimalSeparator = numberFormatInfo.NumberDecimalSeparator;
            _groupSeparator = numberFormatInfo.NumberGroupSeparator;
            _negativeSign = numberFormatInfo.NegativeSign;
            _provider = CultureInfo.CurrentCulture;
            _defaultDecimalSeparator = _decimalSeparator;
            _defaultGroupSeparator = _groupSeparator;
        }

        #region Events

        protected override void OnPaint(PaintEventArgs pe) {
            base.OnPaint(pe);
        }

        protected override void OnClick(System.EventArgs e) {
            base.OnClick(e);
            // Each click selects the whole text, so typing replaces the value.
            this.SelectionStart = 0;
            this.SelectionLength = this.Text.Length;
        }


        protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e) {
            base.OnKeyPress(e);
            // Accepts digits, one decimal separator (only when AllowDecimal is set and the text
            // has none yet), the group separator and negative sign when allowed, backspace, a
            // space when AllowSpace is set, and any other control character; any other key is
            // blocked through Handled. The sign and group separator are accepted at any position
            // and any number of times.
            string keyInput = e.KeyChar.ToString();

            if (Char.IsDigit(e.KeyChar)) {
                // Digits are OK
            } else if (keyInput.Equals(_decimalSeparator) && !this.Text.Contains(_decimalSeparator) && AllowDecimal) {
                // decimal separator is OK
            } else if (keyInput.Equals(_groupSeparator) && AllowGroupSeparator) {
                // group separator is OK
            } else if (keyInput.Equals(_negativeSign) && AllowNegative) {
                // Negative Sign OK
            } else if (e.KeyChar == '\b') {
                // Backspace key is OK  
            } else if (_allowSpace && e.KeyChar == ' ') {
                // space is OK
            } else if (!Char.IsControl(e.KeyChar)) {
                // Space and other characters are not OK
                e.Handled = true;
            }
        }

        protected override void OnEnter(System.EventArgs e) {
            base.OnEnter(e);
        }
        protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e) {
            base.OnKeyUp(e);
        }

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e) {
            base.OnKeyDown(e);
        }

        protected override void OnValidating(System.ComponentModel.CancelEventArgs e) {
            base.OnValidating(e);
        }
        #endregion

        #region Properties

        [Browsable(false)]
        public int IntValue {
            // Parses the raw text with the current culture, so empty text, a decimal or group
            // separator, or a value outside int range throws.
            get { return int.Parse(this.Text); }
        }

        [Browsable(false)]
        public double DoubleValue {
            get {
                // Group separators are removed only when allowed. Example: with culture separator
                // "," and DecimalSymbol ".", "1.5" becomes "1,5" before parsing; empty text throws
                // FormatException.
                string cleanString = this.Text;
                if (_allowGroupSeparator)
                    cleanString = cleanString.Replace(_groupSeparator, "");

                if (_allowDecimal && _decimalSeparator != _defaultDecimalSeparator)
                    cleanString = cleanString.Replace(_decimalSeparator, NumberFormatInfo.GetInstance(_provider).NumberDecimalSeparator);

                return double.Parse(cleanString, _provider);
            }
        }

        /// <summary>
        /// Dovoli vpisati presledek.
        /// </summary>
        [Category("Mitero")]
        [Description("Ali pustimo vpisati presledek.")]
        public bool AllowSpace {
            get { return _allowSpace; }
            set { _allowSpace = value; }
        }

        /// <summary>
        /// Dovoli decimaljko, kot null ali non-decimalne vrednosti.
        /// </summary>
        [Browsable(false)]
        public bool AllowDecimal {
            get { return _allowDecimal; }
            set { _allowDecimal = value; }
        }

        /// <summary>
        /// Dovoli negativne vrednosti.
        /// </summary>
        [Category("Mitero")]
        [Description("Dovoli negativne vrednosti.")]
        public bool AllowNegative {
            get { return _allowNegative; }
            set { _allowNegative = value; }
        }

        [Browsable(false)]
        public string DecimalSymbol {
            get { return _decimalSeparator; }
            // Rewrites default separators in the current text to the new symbol, but only when
            // decimals are already allowed, so set AllowDecimal or DataType first; the assignment
            // to Text runs the Text setter, including Math.StripUnits.
            set {
                _decimalSeparator = value;
                string s = this.Text;
                if (_allowDecimal && _decimalSeparator != _defaultDecimalSeparator) {
                    s = s.Replace(_defaultDecimalSeparator, _decimalSeparator);
                }
                this.Text = s;
            }
        }

        public enum AcceptableTypes {
            Int,
            Long,
            Double,
            AcadDouble,
            Currency
        }

        [Browsable(false)]
        public string GroupSeparator {
            get { return _groupSeparator; }
            set { _groupSeparator = value; }
        }

        [Browsable(false)]
        public bool AllowGroupSeparator {
            get { return _allowGroupSeparator; }
            set { _allowGroupSeparator = value; }
        }

        [Category("Mitero")]
        [Description("Decimalna vejica.")]
        public AcceptableTypes DataType {
            get { return _dataType; }
            set {
                _dataType = value;
                // Presets only switch settings on, never off, so changing from Currency to Int
                // keeps decimals and group separators allowed; Int and Long change nothing.
                switch (_dataType) {
                    case AcceptableTypes.Int:
                    break;
                    case AcceptableTypes.AcadDouble:
                    // The typed symbol becomes "." and parsing uses the invariant culture,
                    // whatever the user's culture.
                    _decimalSeparator = ".";
                    _provider = CultureInfo.InvariantCulture;
                    _allowDecimal = true;
                    break;
                    case AcceptableTypes.Double:
                    _allowDecimal = true;
                    break;
                    case AcceptableTypes.Currency:
                    _allowGroupSeparator = true;
                    _allowDecimal = true;
                    break;
                }
            }
        }
        public override string Text {
            get {
                return base.Text;
            }
            set {
                // Every assigned text passes through Math.StripUnits before the default decimal
                // separator is replaced by the custom symbol; the getter returns the base text
                // unchanged.
                var newValue = Math.StripUnits(value);
                if (_allowDecimal && _decimalSeparator != _defaultDecimalSeparator) {
                    newValue = newValue.Replace(_defaultDecimalSeparator, _decimalSeparator);
                }
                base.Text = newValue;
            }
        }
        #endregion
    }
}
