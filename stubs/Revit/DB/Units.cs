/*
 * Stand-in for the Revit API units: the project's units keep a format (unit and accuracy) per
 * spec; values are stored in Revit's internal units (feet, square and cubic feet, radians,
 * kelvin) and converted with real factors.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class FormatOptions
    {
        public FormatOptions(ForgeTypeId unitTypeId) { _unit = unitTypeId; }
        private readonly ForgeTypeId _unit;
        public ForgeTypeId GetUnitTypeId() { return _unit; }
        public double Accuracy { get; set; } = 0.01;
    }

    public partial class Units
    {
        private readonly Dictionary<ForgeTypeId, FormatOptions> _formats = new Dictionary<ForgeTypeId, FormatOptions>();

        public Units(UnitSystem system)
        {
            var metric = system == UnitSystem.Metric;
            _formats[SpecTypeId.Length] = new FormatOptions(metric ? UnitTypeId.Millimeters : UnitTypeId.FeetFractionalInches) { Accuracy = metric ? 1 : 1.0 / 256 };
            _formats[SpecTypeId.Area] = new FormatOptions(metric ? UnitTypeId.SquareMeters : UnitTypeId.SquareFeet);
            _formats[SpecTypeId.Volume] = new FormatOptions(metric ? UnitTypeId.CubicMeters : UnitTypeId.CubicFeet);
            _formats[SpecTypeId.Angle] = new FormatOptions(UnitTypeId.Degrees);
        }

        public DecimalSymbol DecimalSymbol { get; set; }
        public DigitGroupingSymbol DigitGroupingSymbol { get; set; }
        public DigitGroupingAmount DigitGroupingAmount { get; set; }

        public FormatOptions GetFormatOptions(ForgeTypeId specTypeId)
        {
            FormatOptions f;
            // A spec with no stored format gets a fresh one in its internal unit in this stub,
            // while Revit throws an ArgumentException when the identifier is not a measurable
            // spec.
            return _formats.TryGetValue(specTypeId, out f) ? f : new FormatOptions(DefaultUnitOf(specTypeId));
        }

        public void SetFormatOptions(ForgeTypeId specTypeId, FormatOptions options) { _formats[specTypeId] = options; }

        internal static ForgeTypeId DefaultUnitOf(ForgeTypeId spec)
        {
            if (spec == SpecTypeId.Length) return UnitTypeId.Feet;
            if (spec == SpecTypeId.Area) return UnitTypeId.SquareFeet;
            if (spec == SpecTypeId.Volume) return UnitTypeId.CubicFeet;
            if (spec == SpecTypeId.Angle) return UnitTypeId.Radians;
            return UnitTypeId.General;
        }
    }

    public enum UnitSystem { Imperial, Metric }

    public static partial class UnitUtils
    {
        private static readonly Dictionary<ForgeTypeId, double> Factors = new Dictionary<ForgeTypeId, double>
        {
            { UnitTypeId.Feet, 1 }, { UnitTypeId.FeetFractionalInches, 1 }, { UnitTypeId.Inches, 12 }, { UnitTypeId.FractionalInches, 12 },
            { UnitTypeId.Meters, 0.3048 }, { UnitTypeId.MetersCentimeters, 0.3048 }, { UnitTypeId.Centimeters, 30.48 }, { UnitTypeId.Millimeters, 304.8 },
            { UnitTypeId.SquareFeet, 1 }, { UnitTypeId.SquareInches, 144 }, { UnitTypeId.SquareMeters, 0.09290304 },
            { UnitTypeId.SquareCentimeters, 929.0304 }, { UnitTypeId.SquareMillimeters, 92903.04 }, { UnitTypeId.Acres, 1 / 43560.0 },
            { UnitTypeId.CubicFeet, 1 }, { UnitTypeId.CubicMeters, 0.028316846592 },
            { UnitTypeId.Radians, 1 }, { UnitTypeId.Degrees, 180 / Math.PI },
        };

        public static double ConvertFromInternalUnits(double value, ForgeTypeId unitTypeId)
        {
            if (unitTypeId == UnitTypeId.Celsius) return value - 273.15;
            if (unitTypeId == UnitTypeId.Fahrenheit) return value * 9 / 5 - 459.67;
            double f;
            // A unit missing from the table leaves the value unchanged in this stub, while Revit
            // converts every unit and throws for an identifier that is not a unit.
            return Factors.TryGetValue(unitTypeId, out f) ? value * f : value;
        }

        public static double ConvertToInternalUnits(double value, ForgeTypeId unitTypeId)
        {
            if (unitTypeId == UnitTypeId.Celsius) return value + 273.15;
            if (unitTypeId == UnitTypeId.Fahrenheit) return (value + 459.67) * 5 / 9;
            double f;
            return Factors.TryGetValue(unitTypeId, out f) ? value / f : value;
        }

        public static bool IsUnit(ForgeTypeId typeId) { return typeId.TypeId.StartsWith("unit:"); }

        public static IList<ForgeTypeId> GetAllMeasurableSpecs()
        {
            return typeof(SpecTypeId).GetProperties().Select(p => (ForgeTypeId)p.GetValue(null)).ToList();
        }
    }

    public static partial class UnitFormatUtils
    {
        public static string Format(Units units, ForgeTypeId specTypeId, double value, bool forEditing)
        {
            var unit = units.GetFormatOptions(specTypeId).GetUnitTypeId();
            // The output is the bare number in invariant culture with up to three decimals,
            // ignoring forEditing, Accuracy and the symbol settings, unlike Revit, which rounds to
            // the format's accuracy and applies its symbols.
            return UnitUtils.ConvertFromInternalUnits(value, unit).ToString("0.###", CultureInfo.InvariantCulture);
        }

        public static bool TryParse(Units units, ForgeTypeId specTypeId, string text, out double value)
        {
            var unit = units.GetFormatOptions(specTypeId).GetUnitTypeId();
            // Only a plain invariant-culture number parses in this stub, while Revit also reads
            // text that carries unit symbols.
            var ok = double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            if (ok) value = UnitUtils.ConvertToInternalUnits(value, unit);
            return ok;
        }
    }

    public static partial class LabelUtils
    {
        private static string Label(ForgeTypeId id)
        {
            var name = id.TypeId.Substring(id.TypeId.IndexOf(':') + 1);
            // Labels come from the last segment of the identifier, title-cased, instead of Revit's
            // localized display names.
            return CultureInfo.InvariantCulture.TextInfo.ToTitleCase(name.Substring(name.LastIndexOf('.') + 1));
        }
        public static string GetLabelForSpec(ForgeTypeId id) { return Label(id); }
        public static string GetLabelForUnit(ForgeTypeId id) { return Label(id); }
        public static string GetLabelForGroup(ForgeTypeId id) { return Label(id); }
        public static string GetLabelForBuiltInParameter(ForgeTypeId id) { return Label(id); }
        public static string GetLabelFor(BuiltInParameter parameter) { return parameter.ToString(); }
        public static string GetLabelFor(BuiltInCategory category) { return category.ToString().Replace("OST_", ""); }
    }
}
