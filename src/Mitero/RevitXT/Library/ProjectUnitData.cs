/*
 * Wraps a Revit Units object so the tool can read the project's number symbols, round values to
 * the project's accuracy, convert between internal units and display units, and turn length text
 * into numbers and back. The constructor runs first. It keeps the UIApplication only when the
 * active document is modifiable, and every text-to-length method checks that reference before
 * touching the document. Conversions use a fixed ratio table keyed by unit id instead of querying
 * Revit. Length text is parsed through a shared temporary field, and each parse runs inside a
 * sub-transaction that is always rolled back.
 */
#region Using Directives

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library.Extensions;
using Mitero.Library;
using System;
using System.Collections.Generic;
using FormatOptions = Autodesk.Revit.DB.FormatOptions;

#endregion Using

namespace Mitero.RevitXT.Library
{
    /// <summary>
    /// Holds one project's Units object and, when the document can be edited, the UIApplication
    /// used to parse and clean up inside it.
    /// </summary>
    public class ProjectUnitData
    {
        /// <summary>
        /// The Units object every getter and formatter reads; the setters below stage values in
        /// separate fields instead of writing here.
        /// </summary>
        private Autodesk.Revit.DB.Units _projectUnit;
        private Autodesk.Revit.DB.DecimalSymbol _decimalSymbolType;
        private Autodesk.Revit.DB.DigitGroupingAmount _digitGroupingAmount;
        private Autodesk.Revit.DB.DigitGroupingSymbol _digitGroupingSymbolType;

        /// <summary>
        /// Read by Cleanup to decide whether the workshared-document warning is shown.
        /// </summary>
        bool _parameterExists;
        double _numVal;
        /// <summary>
        /// Shared scratch value written by SetTempLength and SetTempApiLength and read by the
        /// GetTempLength overloads, so a parse and its read must happen in that order with no other
        /// parse between them.
        /// </summary>
        private double _tmpLength;
        /// <summary>
        /// Public and static but not readonly, so any caller can reassign it for every instance.
        /// </summary>
        public static Autodesk.Revit.DB.ForgeTypeId XT_LENGTH = SpecTypeId.Length;
        bool _isNegative;
        bool _isZero;

        Autodesk.Revit.UI.UIApplication _uiapp;
        Autodesk.Revit.DB.Parameter _param;
        Autodesk.Revit.DB.FamilyParameter _fParam;
        Autodesk.Revit.DB.FamilyManager _fm;
        /// <summary>
        /// Set only for non-family documents, from the project position at the origin; it stays 0
        /// for family documents, for non-modifiable documents, and when reading the position
        /// throws.
        /// </summary>
        public double AngleToTrueNorth { get; set; }


        /* ----- Properties ------------------------------------------------------ */

        public Autodesk.Revit.DB.Units ProjectUnitObj
        {
            get { return _projectUnit; }
            set { _projectUnit = value; }
        }

        /// <summary>
        /// Return the decimal symbol used in this specific project
        /// </summary>
        public Autodesk.Revit.DB.DecimalSymbol DecimalSymbolType2
        {
            // Reads the live project value, while the setter only stages a value that
            // SetDigitGroupingType later writes back, so a set is not visible through this getter
            // until then.
            get { return _projectUnit.DecimalSymbol; }
            set { _decimalSymbolType = value; }
        }
        public string DecimalSymbol
        {
            // Any symbol other than Dot is reported as a comma.
            get { return _projectUnit.DecimalSymbol != Autodesk.Revit.DB.DecimalSymbol.Dot ? ",":"."; }
        }
        /// <summary>
        /// Same split as the decimal symbol: the getter reads the project, the setter stages a
        /// value for SetDigitGroupingType.
        /// </summary>
        public Autodesk.Revit.DB.DigitGroupingAmount DigitGroupingAmount
        {
            get { return _projectUnit.DigitGroupingAmount; }
            set { _digitGroupingAmount = value; }
        }
        public Autodesk.Revit.DB.DigitGroupingSymbol DigitGroupingSymbolType
        {
            get { return _projectUnit.DigitGroupingSymbol; }
            set { _digitGroupingSymbolType = value; }
        }
        public string DigitGroupingSymbol
        {
            get
            {
                // Maps the project's grouping symbol to its character; a symbol not listed here
                // yields an empty string.
                switch(_projectUnit.DigitGroupingSymbol)
                {
                    case Autodesk.Revit.DB.DigitGroupingSymbol.Comma:
                        return ",";
                    case Autodesk.Revit.DB.DigitGroupingSymbol.Space:
                        return " ";
                    case Autodesk.Revit.DB.DigitGroupingSymbol.Dot:
                        return ".";
                    case Autodesk.Revit.DB.DigitGroupingSymbol.Apostrophe:
                        return "'";
                }
                return "";
            }
        }

        /// <summary>
        /// Starts empty and is exposed by reference through FormatOptionList, so callers fill and
        /// read the same dictionary.
        /// </summary>
        private Dictionary<ForgeTypeId, Autodesk.Revit.DB.FormatOptions> _formatOptionList = new Dictionary<ForgeTypeId, FormatOptions>();
        public Dictionary<ForgeTypeId, FormatOptions> FormatOptionList {
            get { return _formatOptionList; }
        }

        /// <summary>
        /// Setup runs only when uiapp is non-null and the active document is modifiable; otherwise
        /// _uiapp stays null, CanConvert returns true, and the GetProjectLength overloads fall back
        /// to plain number parsing.
        /// </summary>
        public ProjectUnitData(Autodesk.Revit.DB.Units projectUnit, UIApplication uiapp)
        {
            _formatOptionList.Clear();
            _projectUnit = projectUnit;
            AngleToTrueNorth = 0;
            if (uiapp != null && uiapp.ActiveUIDocument.Document.IsModifiable)
            {
                _uiapp = uiapp;
                if (_uiapp.ActiveUIDocument.Document.IsFamilyDocument)
                {
                    // Make sure we have at least one type to work on.
                    _fm = _uiapp.ActiveUIDocument.Document.FamilyManager;
                    // Stays null when the family has no types, so the current type is left as it
                    // was.
                    Autodesk.Revit.DB.FamilyType curtype = null;
                    if (_fm.Types.Size == 0)
                    {
                        Mitero.Library.Messages.ShowWarning(Mitero.Library.Locale._T("No types available in family. Please create at least one type and run the tool again."), null);
                    }
                    else
                    {
                        // Takes only the first type in the family's type set, then stops.
                        foreach (Autodesk.Revit.DB.FamilyType v in _fm.Types)
                        {
                            curtype = v;
                            break;
                        }
                    }

                    // An existing current type is never replaced; one is assigned only when none
                    // is set.
                    if (curtype != null && _fm.CurrentType == null)
                        _fm.CurrentType = curtype;
                }
                else
                {
                    try
                    {
                        // Reads the project position at the origin of the active project location;
                        // the angle is kept only if a position comes back.
                        Autodesk.Revit.DB.ProjectPosition projpos = uiapp.ActiveUIDocument.Document.ActiveProjectLocation.GetProjectPositionFromLocation(XYZ.Zero);
                        if (projpos != null)
                        {
                            AngleToTrueNorth = projpos.Angle;
                        }
                    }
                    catch (Exception)
                    {
                        // Failure is reported to the user but not rethrown, so construction still
                        // succeeds with AngleToTrueNorth at 0.
                        System.Windows.Forms.MessageBox.Show(@"Can not use project position to calculate angle to true north.".Translate());
                    }
                }
            }
        }
        /* ----- Public Methods ------------------------------------------------------ */
        public void Cleanup()
        {
            // Does nothing unless the constructor stored the UIApplication and the document is
            // still modifiable.
            if (_uiapp != null && _uiapp.ActiveUIDocument.Document.IsModifiable)
            {
                try
                {
                    if (_uiapp.ActiveUIDocument.Document.IsFamilyDocument)
                    {
                        // In a family that is not workshared, a stored family parameter is removed
                        // through the FamilyManager; in a workshared family only the warning is
                        // possible.
                        if (_fParam != null && !_uiapp.ActiveUIDocument.Document.IsWorkshared)
                        {
                            _fm.RemoveParameter(_fParam);
                        }
                        else if (_uiapp.ActiveUIDocument.Document.IsWorkshared && _parameterExists) // Shared param
                        {
                            Mitero.Library.Messages.ShowWarning(Mitero.Library.Locale._T("This is the first time the tool has been used on this project. You must Synchronize with Central once you are done. This is a one-time setup for the project."), null);
                        }
                    }
                    else
                    {
                        // Project documents follow the same rule, deleting a stored parameter
                        // through the UIApplication extension only when the document is not
                        // workshared.
                        if (_param != null && !_uiapp.ActiveUIDocument.Document.IsWorkshared)
                            _uiapp.DeleteDocumentParameter(_param);
                        else if (_uiapp.ActiveUIDocument.Document.IsWorkshared && _parameterExists) // Shared param
                        {
                            Mitero.Library.Messages.ShowWarning(Mitero.Library.Locale._T("This is the first time the tool has been used on this project. You must Synchronize with Central once you are done. This is a one-time setup for the project."), null);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure during cleanup is logged by message only and does not reach the
                    // caller.
                    Mitero.Library.MiteroLog.LogError(ex.Message);
                }
            }
        }

        ~ProjectUnitData()
        {
        }

        public bool CanConvert()
        {
            // True when there is no stored UIApplication or the document is not a family; a family
            // also needs a FamilyManager with at least one type and a current type.
            return _uiapp == null || !_uiapp.ActiveUIDocument.Document.IsFamilyDocument || (_fm != null && _fm.Types.Size > 0 && _fm.CurrentType != null);

        }

        string NewTypeName()
        {
            // Removes every ".rfa" in the title, not only a trailing one.
            return _uiapp.ActiveUIDocument.Document.Title.Replace(".rfa", "");
        }

        public string GetProjectUnitString()
        {
            // Maps the Length spec's display unit to a short label; any unit not checked here,
            // including fractional inches and feet-fractional-inches, falls through to "mm".
            Autodesk.Revit.DB.ForgeTypeId lengthUnit = _projectUnit.GetFormatOptions(SpecTypeId.Length).GetUnitTypeId();
            if (lengthUnit == UnitTypeId.Meters)
                return "m";
            if (lengthUnit == UnitTypeId.Centimeters)
                return "cm";
            if (lengthUnit == UnitTypeId.Inches)
                return "in";
            if (lengthUnit == UnitTypeId.Feet)
                return "ft";
            return "mm";
        }

        private List<Autodesk.Revit.DB.ForgeTypeId> ProjectUnitExceptions()
        {
            // Builds a new list on each call, so callers can change their copy without affecting
            // later calls.
            return new List<Autodesk.Revit.DB.ForgeTypeId>
            {
                SpecTypeId.Number,
                SpecTypeId.SheetLength,
                SpecTypeId.SiteAngle,
                SpecTypeId.HvacDensity,
                SpecTypeId.HvacEnergy,
                SpecTypeId.HvacFriction,
                SpecTypeId.HvacPower, 
                SpecTypeId.HvacPowerDensity,
                SpecTypeId.HvacPressure,
                SpecTypeId.HvacTemperature,
                SpecTypeId.HvacVelocity,
                SpecTypeId.AirFlow,
                SpecTypeId.DuctSize,
                SpecTypeId.CrossSection,
                SpecTypeId.HeatGain,
                SpecTypeId.Current,
                SpecTypeId.ElectricalPotential,
                SpecTypeId.ElectricalFrequency,
                SpecTypeId.ElectricalPower,
                SpecTypeId.HvacRoughness,
                SpecTypeId.ForceScale,
                SpecTypeId.LinearForceScale,
                SpecTypeId.AreaForceScale,
                SpecTypeId.MomentScale,
                SpecTypeId.ApparentPower,
                SpecTypeId.ElectricalPowerDensity,
                SpecTypeId.PipingDensity,
                SpecTypeId.Flow,
                SpecTypeId.PipingFriction,
                SpecTypeId.PipingPressure,
                SpecTypeId.PipingTemperature,
                SpecTypeId.PipingVelocity,
                SpecTypeId.PipingViscosity,
                SpecTypeId.PipeSize,
                SpecTypeId.PipingRoughness,
                SpecTypeId.LinearMomentScale,
                SpecTypeId.PipingVolume,
                SpecTypeId.HvacViscosity,
                SpecTypeId.HeatTransferCoefficient,
                SpecTypeId.AirFlowDensity,
                SpecTypeId.CoolingLoad,
                SpecTypeId.CoolingLoadDividedByArea,
                SpecTypeId.CoolingLoadDividedByVolume,
                SpecTypeId.HeatingLoad,
                SpecTypeId.HeatingLoadDividedByArea,
                SpecTypeId.HeatingLoadDividedByVolume,
                SpecTypeId.AirFlowDividedByVolume,
                SpecTypeId.AirFlowDividedByCoolingLoad,
                SpecTypeId.AreaDividedByCoolingLoad,
                SpecTypeId.WireDiameter,
                SpecTypeId.HvacSlope,
                SpecTypeId.PipingSlope,
                SpecTypeId.DecimalSheetLength,
                SpecTypeId.Luminance,
                SpecTypeId.AreaDividedByHeatingLoad,
                SpecTypeId.Factor,
                SpecTypeId.ElectricalTemperature,
                SpecTypeId.CableTraySize,
                SpecTypeId.ConduitSize,
                SpecTypeId.DemandFactor,
                SpecTypeId.DuctInsulationThickness,
                SpecTypeId.Custom,
                SpecTypeId.DuctLiningThickness,
                SpecTypeId.PipeInsulationThickness
            };
        }

        /// <summary>
        /// Copies the three staged setter values into the project Units; a value never set is
        /// copied as that enum's default.
        /// </summary>
        public void SetDigitGroupingType()
        {
            _projectUnit.DecimalSymbol = _decimalSymbolType;
            _projectUnit.DigitGroupingSymbol = _digitGroupingSymbolType;
            _projectUnit.DigitGroupingAmount = _digitGroupingAmount;
        }
        public Autodesk.Revit.DB.Document GetDocument()
        {
            // Throws a NullReferenceException when the constructor did not keep the UIApplication.
            return _uiapp.ActiveUIDocument.Document;
        }

        /// <summary>
        /// For some reason, some places in revit api does not use the same decimalsymbol as the project.
        /// To make it easier for the user, the project decimal symbol is exchanged for the regional decimal separator.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string ToRegionalNumber(string value)
        {
            // Replaces every occurrence of the project decimal symbol, so a string that also holds
            // that character as a separator is changed too; the string is unchanged when both
            // symbols are the same.
            return value.Replace(DecimalSymbol, Mitero.Library.RegionalSettings.DecimalSeparator());
        }
        public string ToProjectNubmer(string value)
        {
            // Reverse of ToRegionalNumber: every regional decimal separator becomes the project
            // decimal symbol.
            return value.Replace(Mitero.Library.RegionalSettings.DecimalSeparator(), DecimalSymbol);
        }

        void CleanupParameters()
        {
            _fParam = null;
            _param = null;
        }

        void CreateParameters()
        {
        }

        /* ----- Functions ---------------------------------------------------------- */

        internal bool IsImperial()
        {
            // Only fractional-inch and feet-fractional-inch display units count as imperial; Feet
            // and Inches decimal formats return false.
            Autodesk.Revit.DB.ForgeTypeId lengthUnit = _projectUnit.GetFormatOptions(SpecTypeId.Length).GetUnitTypeId();
            return (lengthUnit == UnitTypeId.FractionalInches || lengthUnit == UnitTypeId.FeetFractionalInches);
        }
        /// <summary>
        /// Follows the projects "Accurancy" setting. 
        /// E.G. if it's "imperial" and the setting is "1/32 inch", it would be the same as f.ex "3/16 inch"
        /// </summary>
        /// <param name="value">The decimal value to be used in Revit API</param>
        /// <param name="unitType">The spec whose format options give the accuracy, e.g. SpecTypeId.Length</param>
        /// <returns></returns>
        public double Format(double value, Autodesk.Revit.DB.ForgeTypeId unitType)
        {
            // Converts to the spec's display unit, rounds to a multiple of that spec's Accuracy,
            // then converts back to internal units. Example with Millimeters and accuracy 1: 1.0
            // ft becomes 304.8 mm, rounds to 305, and returns 305 / 304.8 ≈ 1.000656 ft.
            Autodesk.Revit.DB.ForgeTypeId unitId = _projectUnit.GetFormatOptions(unitType).GetUnitTypeId();
            double accurancy = _projectUnit.GetFormatOptions(unitType).Accuracy;
            double displayValue = UnitUtils.ConvertFromInternalUnits(value, unitId);
            // Math.Round with no mode rounds halves to the even integer, so an exact half step can
            // round down.
            return UnitUtils.ConvertToInternalUnits(System.Math.Round(displayValue / accurancy, 0) * accurancy, unitId);
        }
        public double FormatLength(double value)
        {
            double accurancy = _projectUnit.GetFormatOptions(SpecTypeId.Length).Accuracy;
            // Rounds the value as given, with no unit conversion, so Accuracy is applied in
            // whatever units the caller's value is in. Example: 12.37 with accuracy 0.5 gives
            // 24.74, rounded to 25, times 0.5 = 12.5.
            return System.Math.Round(value / accurancy, 0) * accurancy;
        }
        public double FormatArea(double value)
        {
            double accurancy = _projectUnit.GetFormatOptions(SpecTypeId.Area).Accuracy;
            // Same rounding as FormatLength, using the Area spec's Accuracy.
            return System.Math.Round(value / accurancy, 0) * accurancy;
        }

        public double FormatVolume(double value)
        {
            double accurancy = _projectUnit.GetFormatOptions(SpecTypeId.Volume).Accuracy;
            // Same rounding as FormatLength, using the Volume spec's Accuracy.
            return System.Math.Round(value / accurancy, 0) * accurancy;
        }

        public double FormatAngle(double value)
        {
            double accurancy = _projectUnit.GetFormatOptions(SpecTypeId.Angle).Accuracy;
            // Same rounding as FormatLength, using the Angle spec's Accuracy.
            return System.Math.Round(value / accurancy, 0) * accurancy;
        }

        // Note!!! In API sizes of objects are generally expressed in decimal feet (internal metric values expressed in decimal feet).

        public double ConvertLengthFromAPI(double value)
        {
            // Converts from internal feet to the Length spec's display unit using the fixed ratio
            // table below.
            Autodesk.Revit.DB.ForgeTypeId lengthUnit = _projectUnit.GetFormatOptions(SpecTypeId.Length).GetUnitTypeId();
            return ConvertFromAPI(lengthUnit, value);
        }
        public double ConvertLengthToAPI(double value)
        {
            Autodesk.Revit.DB.ForgeTypeId lengthUnit = _projectUnit.GetFormatOptions(SpecTypeId.Length).GetUnitTypeId();
            // Inverse of ConvertLengthFromAPI: display-unit length to internal feet.
            return ConvertToAPI(value, lengthUnit);
        }

        public double ConvertAngleFromAPI(double value)
        {
            // Uses the Angle spec's display unit; with Degrees this multiplies internal radians by
            // 180/π, so π/2 becomes 90.
            Autodesk.Revit.DB.ForgeTypeId lengthUnit = _projectUnit.GetFormatOptions(SpecTypeId.Angle).GetUnitTypeId();
            return ConvertFromAPI(lengthUnit, value);
        }
        public double ConvertAngleToAPI(double value)
        {
            Autodesk.Revit.DB.ForgeTypeId lengthUnit = _projectUnit.GetFormatOptions(SpecTypeId.Angle).GetUnitTypeId();
            // Inverse of ConvertAngleFromAPI: display-unit angle back to internal radians.
            return ConvertToAPI(value, lengthUnit);
        }

        public double ConvertAreaFromAPI(double value)
        {
            Autodesk.Revit.DB.ForgeTypeId lengthUnit = _projectUnit.GetFormatOptions(SpecTypeId.Area).GetUnitTypeId();
            // Uses the Area spec's display unit; with SquareMeters, 10 ft² becomes 0.9290304 m².
            return ConvertFromAPI(lengthUnit, value);
        }

        public double ConvertVolumeFromApi(double value)
        {
            // Uses the Volume spec's display unit; units missing from the ratio table convert with
            // a ratio of 1.
            var unit = _projectUnit.GetFormatOptions(SpecTypeId.Volume).GetUnitTypeId();
            return ConvertFromAPI(unit, value);
        }

        public double ConvertAreaToAPI(double value)
        {
            Autodesk.Revit.DB.ForgeTypeId lengthUnit = _projectUnit.GetFormatOptions(SpecTypeId.Area).GetUnitTypeId();
            // Inverse of ConvertAreaFromAPI: display-unit area to internal square feet.
            return ConvertToAPI(value, lengthUnit);
        }

        public double ConvertFromAPI(Autodesk.Revit.DB.ForgeTypeId to, double value)
        {
            // Temperatures need an offset as well as a ratio. Fahrenheit scales by 1.8 and
            // subtracts 459.67, Celsius only subtracts 273.15, and every other unit is a plain
            // multiplication by the ratio.
            if (to == UnitTypeId.Fahrenheit)
            {
                value = value * ImperialDutRatio(to) - 459.67;
            }
            else if (to == UnitTypeId.Celsius)
            {
                value = value - 273.15;
            }
            else
            {
                value = value * ImperialDutRatio(to);
            }
            return value;
        }

        /// <summary>
        /// Mirror of ConvertFromAPI: the offset is undone before dividing for Fahrenheit, Celsius
        /// only adds 273.15, and all other units divide by the ratio.
        /// </summary>
        public double ConvertToAPI(double value, Autodesk.Revit.DB.ForgeTypeId from)
        {
            if (from == UnitTypeId.Fahrenheit)
            {
                value = (value + 459.67) / ImperialDutRatio(from);
            }
            else if (from == UnitTypeId.Celsius)
            {
                value = value + 273.15;
            }
            else
            {
                value = value / ImperialDutRatio(from);
            }
            return value;
        }

        public double Convert(Autodesk.Revit.DB.ForgeTypeId from, Autodesk.Revit.DB.ForgeTypeId to, double value)
        {
            // Passes through internal units. Example: 1000 Millimeters to Meters gives 1000 /
            // 304.8 ≈ 3.2808 ft, then times 0.3048 = 1.0.
            return ConvertFromAPI(to, ConvertToAPI(value, from));
        }

        public double GetTempLength()
        {
            return _tmpLength;
        }

        /// <summary>
        /// Formats the temporary length with the project's length format options.
        /// </summary>
        /// <param name="def"></param>
        /// <returns></returns>
        public string GetTempLength(double def)
        {
            // Formats the scratch length with the project's Length options; the def argument is
            // not read.
            return UnitFormatUtils.Format(_projectUnit, SpecTypeId.Length, _tmpLength, true);
        }

        public bool SetTempLength(string length)
        {
            // TryParse writes straight into the shared scratch field, so the field holds whatever
            // the out parameter received even when parsing fails.
            bool success = UnitFormatUtils.TryParse(_projectUnit, SpecTypeId.Length, length, out _tmpLength);
            return success;
        }

        /// <summary>
        /// Sets the temporary length directly from a value in internal units (decimal feet).
        /// </summary>
        /// <param name="length"></param>
        public bool SetTempApiLength(double length)
        {
            _tmpLength = length;
            return true;
        }

        internal void GetProjectLength(string x, string y, string z, out double dx, out double dy, out double dz)
        {
            // These plain-number parses are the results kept when the document is not used or a
            // coordinate fails to parse in project units.
            dx = x.ToDouble();
            dy = y.ToDouble();
            dz = z.ToDouble();

            if (_uiapp != null)
            {
                if (_uiapp.ActiveUIDocument.Document.IsModifiable)
                {
                    // Parsing runs inside a sub-transaction that is rolled back in the finally
                    // block, so nothing done during the parse stays in the document.
                    using (MySubTransaction st = new MySubTransaction(_uiapp.ActiveUIDocument.Document))
                    {
                        st.Start("Convert Length");

                        try
                        {
                            CreateParameters();

                            // Each coordinate is parsed on its own, so one bad string keeps only
                            // that value's plain-number result.
                            if (SetTempLength(x))
                            {
                                dx = GetTempLength();
                            }

                            if (SetTempLength(y))
                            {
                                dy = GetTempLength();
                            }

                            if (SetTempLength(z))
                            {
                                dz = GetTempLength();
                            }
                        }
                        finally
                        {
                            // Clears the stored parameter references before the rollback discards
                            // any document changes.
                            CleanupParameters();
                            st.RollBack();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts a length string in project units into decimal feet.
        /// When the document is not modifiable, the string is parsed as a plain number.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        internal double GetProjectLength(string x)
        {
            // Fallback result used when there is no stored UIApplication, when the document is not
            // modifiable, or when project-unit parsing fails.
            double dx = x.ToDouble();

            if (_uiapp != null)
            {
                if (_uiapp.ActiveUIDocument.Document.IsModifiable)
                {
                    using (MySubTransaction st = new MySubTransaction(_uiapp.ActiveUIDocument.Document))
                    {
                        st.Start("Convert Length");

                        try
                        {
                            CreateParameters();

                            // On success the scratch field holds the parsed length in internal
                            // feet.
                            if (SetTempLength(x))
                            {
                                dx = GetTempLength();
                            }
                        }
                        finally
                        {
                            CleanupParameters();
                            st.RollBack();
                        }
                    }
                }
            }
            return dx;
        }

        /// <summary>
        /// This turns a decimal feet value back to a string that will display the value using the project unit system.
        /// </summary>
        /// <param name="dx"></param>
        /// <param name="defValue"></param>
        /// <returns></returns>
        internal string GetProjectLength(double dx, double defValue)
        {
            // Formats an internal feet value as project-unit text; defValue is not read.
            return UnitFormatUtils.Format(_projectUnit, SpecTypeId.Length, dx, true);
        }

        internal string GetProjectLength(string dx, double defValue)
        {
            // Returns the input text unchanged when the document cannot be used for parsing.
            string fX = dx;
            if (_uiapp != null)
            {
                if (_uiapp.ActiveUIDocument.Document.IsModifiable)
                {
                    using (MySubTransaction st = new MySubTransaction(_uiapp.ActiveUIDocument.Document))
                    {
                        st.Start("Convert Length");

                        try
                        {
                            CreateParameters();

                            // Round-trips the text: it is parsed in project units and re-formatted
                            // in the project's own style.
                            if (SetTempLength(dx))
                            {
                                fX = GetTempLength(defValue);
                            }
                            else
                            {
                                // Text that does not parse as a project length yields an empty
                                // string rather than the input.
                                fX = string.Empty;
                            }
                        }
                        finally
                        {
                            CleanupParameters();
                            st.RollBack();
                        }
                    }
                }
            }
            return fX;
        }

        /// <summary>
        /// Gives how many of the target unit make up one internal unit: feet for lengths, square
        /// feet for areas, cubic feet for volumes, radians for angles. Example: Millimeters returns
        /// 304.8 because one foot is 304.8 mm. Any unit not listed returns 1.0, so it passes
        /// through unchanged.
        /// </summary>
        static double ImperialDutRatio(Autodesk.Revit.DB.ForgeTypeId dut)
        {

            if (dut == UnitTypeId.Acres)
            {
                return 0.000022956841138659321;
            }
            if (dut == UnitTypeId.Feet)
            {
                return 1.0;
            }
            // Fractional inches share the decimal-inch ratio; only the text style differs.
            if (dut == UnitTypeId.FractionalInches)
            {
                return 12.0;
            }
            if (dut == UnitTypeId.Inches)
            {
                return 12.0;
            }
            // Feet-fractional-inches is counted in feet, like Feet.
            if (dut == UnitTypeId.FeetFractionalInches)
            {
                return 1.0;
            }
            if (dut == UnitTypeId.Centimeters)
            {
                return 30.48;
            }
            if (dut == UnitTypeId.Millimeters)
            {
                return 304.80;
            }
            if (dut == UnitTypeId.Meters)
            {
                return 0.3048;
            }
            // MetersCentimeters is counted in meters, like Meters.
            if (dut == UnitTypeId.MetersCentimeters)
            {
                return 0.3048;
            }
            if (dut == UnitTypeId.SquareCentimeters)
            {
                return 929.0304;
            }
            if (dut == UnitTypeId.SquareFeet)
            {
                return 1.0;
            }
            if (dut == UnitTypeId.SquareInches)
            {
                return 144.0;
            }
            if (dut == UnitTypeId.SquareMeters)
            {
                return 0.09290304;
            }
            if (dut == UnitTypeId.SquareMillimeters)
            {
                return 92903.04;
            }
            if (dut == UnitTypeId.Degrees)
            {
                return 180.0 / System.Math.PI;
            }
            if (dut == UnitTypeId.CubicMeters)
            {
                return 0.028316846592;
            }
            if (dut == UnitTypeId.Fahrenheit)
            {
                // This ratio is only the scale part of the Fahrenheit conversion; the offset is
                // applied in ConvertFromAPI and ConvertToAPI.
                return 1.8;
            }
            return 1.0;
        }

        //A little function to return the conversion rate for UnitTypes
        public static double GetConversionRate(Autodesk.Revit.DB.ForgeTypeId dut)
        {
            // Public access to the same ratio table, with the same fallback of 1.0 for units not
            // in the table.
            return ImperialDutRatio(dut);
        }

    }
}
