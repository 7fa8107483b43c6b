/*
 * Stand-in for the Revit API ForgeTypeId catalogues: the specs, groups and units that the add-in
 * names (collected from its code), each with an id of its own.
 */
namespace Autodesk.Revit.DB
{
    public static partial class SpecTypeId
    {
        /// <summary>
        /// Each id is a short made-up string with no version part. Revit's own spec, group and unit
        /// ids are namespaced, versioned type id strings, so a TypeId string saved or compared
        /// while running on this stub will not match the one Revit gives for the same member.
        /// </summary>
        public static ForgeTypeId Acoustic { get { return new ForgeTypeId("spec:acoustic"); } }
        public static ForgeTypeId AirFlow { get { return new ForgeTypeId("spec:airflow"); } }
        public static ForgeTypeId AirFlowDensity { get { return new ForgeTypeId("spec:airflowdensity"); } }
        public static ForgeTypeId AirFlowDividedByCoolingLoad { get { return new ForgeTypeId("spec:airflowdividedbycoolingload"); } }
        public static ForgeTypeId AirFlowDividedByVolume { get { return new ForgeTypeId("spec:airflowdividedbyvolume"); } }
        public static ForgeTypeId Angle { get { return new ForgeTypeId("spec:angle"); } }
        public static ForgeTypeId ApparentPower { get { return new ForgeTypeId("spec:apparentpower"); } }
        public static ForgeTypeId Area { get { return new ForgeTypeId("spec:area"); } }
        public static ForgeTypeId AreaDividedByCoolingLoad { get { return new ForgeTypeId("spec:areadividedbycoolingload"); } }
        public static ForgeTypeId AreaDividedByHeatingLoad { get { return new ForgeTypeId("spec:areadividedbyheatingload"); } }
        public static ForgeTypeId AreaForceScale { get { return new ForgeTypeId("spec:areaforcescale"); } }
        public static ForgeTypeId CableTraySize { get { return new ForgeTypeId("spec:cabletraysize"); } }
        public static ForgeTypeId ConduitSize { get { return new ForgeTypeId("spec:conduitsize"); } }
        public static ForgeTypeId CoolingLoad { get { return new ForgeTypeId("spec:coolingload"); } }
        public static ForgeTypeId CoolingLoadDividedByArea { get { return new ForgeTypeId("spec:coolingloaddividedbyarea"); } }
        public static ForgeTypeId CoolingLoadDividedByVolume { get { return new ForgeTypeId("spec:coolingloaddividedbyvolume"); } }
        public static ForgeTypeId CrossSection { get { return new ForgeTypeId("spec:crosssection"); } }
        public static ForgeTypeId Current { get { return new ForgeTypeId("spec:current"); } }
        public static ForgeTypeId Custom { get { return new ForgeTypeId("spec:custom"); } }
        public static ForgeTypeId DecimalSheetLength { get { return new ForgeTypeId("spec:decimalsheetlength"); } }
        public static ForgeTypeId DemandFactor { get { return new ForgeTypeId("spec:demandfactor"); } }
        public static ForgeTypeId DuctInsulationThickness { get { return new ForgeTypeId("spec:ductinsulationthickness"); } }
        public static ForgeTypeId DuctLiningThickness { get { return new ForgeTypeId("spec:ductliningthickness"); } }
        public static ForgeTypeId DuctSize { get { return new ForgeTypeId("spec:ductsize"); } }
        public static ForgeTypeId ElectricalFrequency { get { return new ForgeTypeId("spec:electricalfrequency"); } }
        public static ForgeTypeId ElectricalPotential { get { return new ForgeTypeId("spec:electricalpotential"); } }
        public static ForgeTypeId ElectricalPower { get { return new ForgeTypeId("spec:electricalpower"); } }
        public static ForgeTypeId ElectricalPowerDensity { get { return new ForgeTypeId("spec:electricalpowerdensity"); } }
        public static ForgeTypeId ElectricalTemperature { get { return new ForgeTypeId("spec:electricaltemperature"); } }
        public static ForgeTypeId Factor { get { return new ForgeTypeId("spec:factor"); } }
        public static ForgeTypeId Flow { get { return new ForgeTypeId("spec:flow"); } }
        public static ForgeTypeId ForceScale { get { return new ForgeTypeId("spec:forcescale"); } }
        public static ForgeTypeId HeatGain { get { return new ForgeTypeId("spec:heatgain"); } }
        public static ForgeTypeId HeatTransferCoefficient { get { return new ForgeTypeId("spec:heattransfercoefficient"); } }
        public static ForgeTypeId HeatingLoad { get { return new ForgeTypeId("spec:heatingload"); } }
        public static ForgeTypeId HeatingLoadDividedByArea { get { return new ForgeTypeId("spec:heatingloaddividedbyarea"); } }
        public static ForgeTypeId HeatingLoadDividedByVolume { get { return new ForgeTypeId("spec:heatingloaddividedbyvolume"); } }
        public static ForgeTypeId HvacDensity { get { return new ForgeTypeId("spec:hvacdensity"); } }
        public static ForgeTypeId HvacEnergy { get { return new ForgeTypeId("spec:hvacenergy"); } }
        public static ForgeTypeId HvacFriction { get { return new ForgeTypeId("spec:hvacfriction"); } }
        public static ForgeTypeId HvacPower { get { return new ForgeTypeId("spec:hvacpower"); } }
        public static ForgeTypeId HvacPowerDensity { get { return new ForgeTypeId("spec:hvacpowerdensity"); } }
        public static ForgeTypeId HvacPressure { get { return new ForgeTypeId("spec:hvacpressure"); } }
        public static ForgeTypeId HvacRoughness { get { return new ForgeTypeId("spec:hvacroughness"); } }
        public static ForgeTypeId HvacSlope { get { return new ForgeTypeId("spec:hvacslope"); } }
        public static ForgeTypeId HvacTemperature { get { return new ForgeTypeId("spec:hvactemperature"); } }
        public static ForgeTypeId HvacVelocity { get { return new ForgeTypeId("spec:hvacvelocity"); } }
        public static ForgeTypeId HvacViscosity { get { return new ForgeTypeId("spec:hvacviscosity"); } }
        public static ForgeTypeId Length { get { return new ForgeTypeId("spec:length"); } }
        public static ForgeTypeId LinearForceScale { get { return new ForgeTypeId("spec:linearforcescale"); } }
        public static ForgeTypeId LinearMomentScale { get { return new ForgeTypeId("spec:linearmomentscale"); } }
        public static ForgeTypeId Luminance { get { return new ForgeTypeId("spec:luminance"); } }
        public static ForgeTypeId MomentScale { get { return new ForgeTypeId("spec:momentscale"); } }
        public static ForgeTypeId Number { get { return new ForgeTypeId("spec:number"); } }
        public static ForgeTypeId PipeInsulationThickness { get { return new ForgeTypeId("spec:pipeinsulationthickness"); } }
        public static ForgeTypeId PipeSize { get { return new ForgeTypeId("spec:pipesize"); } }
        public static ForgeTypeId PipingDensity { get { return new ForgeTypeId("spec:pipingdensity"); } }
        public static ForgeTypeId PipingFriction { get { return new ForgeTypeId("spec:pipingfriction"); } }
        public static ForgeTypeId PipingPressure { get { return new ForgeTypeId("spec:pipingpressure"); } }
        public static ForgeTypeId PipingRoughness { get { return new ForgeTypeId("spec:pipingroughness"); } }
        public static ForgeTypeId PipingSlope { get { return new ForgeTypeId("spec:pipingslope"); } }
        public static ForgeTypeId PipingTemperature { get { return new ForgeTypeId("spec:pipingtemperature"); } }
        public static ForgeTypeId PipingVelocity { get { return new ForgeTypeId("spec:pipingvelocity"); } }
        public static ForgeTypeId PipingViscosity { get { return new ForgeTypeId("spec:pipingviscosity"); } }
        public static ForgeTypeId PipingVolume { get { return new ForgeTypeId("spec:pipingvolume"); } }
        public static ForgeTypeId SheetLength { get { return new ForgeTypeId("spec:sheetlength"); } }
        public static ForgeTypeId SiteAngle { get { return new ForgeTypeId("spec:siteangle"); } }
        public static ForgeTypeId Volume { get { return new ForgeTypeId("spec:volume"); } }
        public static ForgeTypeId WireDiameter { get { return new ForgeTypeId("spec:wirediameter"); } }
        public static partial class Boolean
        {
            public static ForgeTypeId YesNo { get { return new ForgeTypeId("spec:boolean.yesno"); } }
        }
        public static partial class Int
        {
            public static ForgeTypeId Integer { get { return new ForgeTypeId("spec:int.integer"); } }
        }
        public static partial class Reference
        {
            public static ForgeTypeId Material { get { return new ForgeTypeId("spec:reference.material"); } }
        }
        public static partial class String
        {
            public static ForgeTypeId Text { get { return new ForgeTypeId("spec:string.text"); } }
        }
    }

    public static partial class GroupTypeId
    {
        /// <summary>
        /// Group ids follow the same unversioned pattern as the specs above, unlike Revit's
        /// versioned group type ids.
        /// </summary>
        public static ForgeTypeId AnalyticalModel { get { return new ForgeTypeId("group:analyticalmodel"); } }
        public static ForgeTypeId Constraints { get { return new ForgeTypeId("group:constraints"); } }
        public static ForgeTypeId EnergyAnalysis { get { return new ForgeTypeId("group:energyanalysis"); } }
        public static ForgeTypeId General { get { return new ForgeTypeId("group:general"); } }
        public static ForgeTypeId Geometry { get { return new ForgeTypeId("group:geometry"); } }
        public static ForgeTypeId IdentityData { get { return new ForgeTypeId("group:identitydata"); } }
        public static ForgeTypeId Text { get { return new ForgeTypeId("group:text"); } }
    }

    public static partial class UnitTypeId
    {
        /// <summary>
        /// Unit ids are also unversioned, unlike Revit's.
        /// </summary>
        public static ForgeTypeId Acres { get { return new ForgeTypeId("unit:acres"); } }
        public static ForgeTypeId Celsius { get { return new ForgeTypeId("unit:celsius"); } }
        public static ForgeTypeId Centimeters { get { return new ForgeTypeId("unit:centimeters"); } }
        public static ForgeTypeId Fahrenheit { get { return new ForgeTypeId("unit:fahrenheit"); } }
        public static ForgeTypeId Feet { get { return new ForgeTypeId("unit:feet"); } }
        public static ForgeTypeId FeetFractionalInches { get { return new ForgeTypeId("unit:feetfractionalinches"); } }
        public static ForgeTypeId FractionalInches { get { return new ForgeTypeId("unit:fractionalinches"); } }
        public static ForgeTypeId Inches { get { return new ForgeTypeId("unit:inches"); } }
        public static ForgeTypeId Meters { get { return new ForgeTypeId("unit:meters"); } }
        public static ForgeTypeId MetersCentimeters { get { return new ForgeTypeId("unit:meterscentimeters"); } }
        public static ForgeTypeId Millimeters { get { return new ForgeTypeId("unit:millimeters"); } }
        public static ForgeTypeId SquareCentimeters { get { return new ForgeTypeId("unit:squarecentimeters"); } }
        public static ForgeTypeId SquareFeet { get { return new ForgeTypeId("unit:squarefeet"); } }
        public static ForgeTypeId SquareInches { get { return new ForgeTypeId("unit:squareinches"); } }
        public static ForgeTypeId SquareMeters { get { return new ForgeTypeId("unit:squaremeters"); } }
        public static ForgeTypeId SquareMillimeters { get { return new ForgeTypeId("unit:squaremillimeters"); } }
        public static ForgeTypeId General { get { return new ForgeTypeId("unit:general"); } }
        public static ForgeTypeId Degrees { get { return new ForgeTypeId("unit:degrees"); } }
        public static ForgeTypeId Radians { get { return new ForgeTypeId("unit:radians"); } }
        public static ForgeTypeId CubicFeet { get { return new ForgeTypeId("unit:cubicfeet"); } }
        public static ForgeTypeId CubicMeters { get { return new ForgeTypeId("unit:cubicmeters"); } }
        public static ForgeTypeId Kelvin { get { return new ForgeTypeId("unit:kelvin"); } }
        public static ForgeTypeId Percentage { get { return new ForgeTypeId("unit:percentage"); } }
        public static ForgeTypeId Fixed { get { return new ForgeTypeId("unit:fixed"); } }
    }

}
