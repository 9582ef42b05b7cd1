// Stand-in for ProEssentials (Gigasoft): only the enum members that RSGraphView names.
namespace Gigasoft.ProEssentials.Enums
{
    /// <summary>
    /// Settings left unset in Pe3do hold each enum's first member.
    /// </summary>
    public enum ManualScaleControl { None, MinMax }
    public enum PolyMode { SurfacePolygons }
    public enum ThreeDGraphPlottingMethod { Four }
    public enum ShowContour { None, BottomLines }
    public enum RotationDetail { WireFrame, FullDetail }
    public enum RotationIncrement { IncBy2 }
    public enum RenderEngine { GdiPlus }
    public enum FontSize { Large }
    public enum QuickStyle { MediumLine }
    public enum GradientStyle { NoGradient, Vertical }
    public enum LegendLocation { Right }
    public enum ContourLegendPrecision { OneDecimal }
}
