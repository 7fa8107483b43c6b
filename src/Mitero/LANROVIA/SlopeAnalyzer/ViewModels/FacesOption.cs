namespace Mitero.LANROVIA.SlopeAnalyzer.ViewModels
{
    /// <summary>
    /// Options to select faces in a floor while analyzing
    /// </summary>
    public enum FacesOption
    {
        /// <summary>
        /// Analyze only top faces
        /// </summary>
        TopFacesOnly,
        /// <summary>
        /// Analyze all faces
        /// </summary>
        AllFaces
    }
}
