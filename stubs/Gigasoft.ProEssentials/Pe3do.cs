// Stand-in for the ProEssentials (Gigasoft) 3D chart control: it keeps the settings and data that
// RSGraphView gives it and draws nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Gigasoft.ProEssentials.Enums;

namespace Gigasoft.ProEssentials
{
    /// <summary>
    /// Each setting lives in a plain property group. The constructor binds PeFunction and PeSpecial
    /// to this control once, and then ResetSettings builds every other group afresh with default
    /// values. Api.PEvsetW gets the control back from the handle that PeSpecial.HObject returns.
    /// Reading HObject makes WinForms create the window handle if there is none yet. PEvsetW then
    /// stores the values in PeData under their property number.
    /// </summary>
    public class Pe3do : Control
    {
        public Pe3do()
        {
            PeFunction = new PeFunction(this);
            PeSpecial = new PeSpecial(this);
            ResetSettings();
        }

        public PeFunction PeFunction { get; private set; }
        public PeSpecial PeSpecial { get; private set; }
        public PeUserInterface PeUserInterface { get; private set; }
        public PePlot PePlot { get; private set; }
        public PeData PeData { get; private set; }
        public PeConfigure PeConfigure { get; private set; }
        public PeGrid PeGrid { get; private set; }
        public PeFont PeFont { get; private set; }
        public PeColor PeColor { get; private set; }
        public PeLegend PeLegend { get; private set; }
        public PeString PeString { get; private set; }

        // Fresh groups hold the defaults, and a fresh PeData holds no values.
        internal void ResetSettings()
        {
            PeUserInterface = new PeUserInterface();
            PePlot = new PePlot();
            PeData = new PeData();
            PeConfigure = new PeConfigure();
            PeGrid = new PeGrid();
            PeFont = new PeFont();
            PeColor = new PeColor();
            PeLegend = new PeLegend();
            PeString = new PeString();
        }
    }

    public class PeFunction
    {
        private readonly Pe3do chart;

        internal PeFunction(Pe3do chart)
        {
            this.chart = chart;
        }

        public void Reset()
        {
            // Whole groups are replaced, so a reference kept to an old group no longer reaches
            // this chart.
            chart.ResetSettings();
        }
    }

    public class PeSpecial
    {
        private readonly Pe3do chart;

        internal PeSpecial(Pe3do chart)
        {
            this.chart = chart;
        }

        public IntPtr HObject { get { return chart.Handle; } }
    }

    public class PeUserInterface
    {
        public Scrollbar Scrollbar { get; } = new Scrollbar();
        public Allow Allow { get; } = new Allow();
        public RotationDetail RotationDetail { get; set; }
        public int RotationSpeed { get; set; }
        public RotationIncrement RotationIncrement { get; set; }
    }

    public class Scrollbar
    {
        public int ViewingHeight { get; set; }
        public int DegreeOfRotation { get; set; }
        public bool MouseDraggingX { get; set; }
        public bool MouseDraggingY { get; set; }
        public bool VertScrollBar { get; set; }
        public bool HorzScrollBar { get; set; }
    }

    public class Allow
    {
        public bool FocalRect { get; set; }
        public bool Popup { get; set; }
        public bool Customization { get; set; }
    }

    public class PePlot
    {
        public PlotOption Option { get; } = new PlotOption();
        public PolyMode PolyMode { get; set; }
        public ThreeDGraphPlottingMethod Method { get; set; }
    }

    public class PlotOption
    {
        public ShowContour ShowContour { get; set; }
        public ManualScaleControl ManualContourScaleControl { get; set; }
        public double ManualContourMin { get; set; }
        public double ManualContourMax { get; set; }
        public double ManualContourLine { get; set; }
        public bool AddSkirts { get; set; }
    }

    public class PeData
    {
        public int Subsets { get; set; }
        public int Points { get; set; }

        // Values handed on with Api.PEvsetW, by property number.
        internal Dictionary<int, float[]> Values { get; } = new Dictionary<int, float[]>();
    }

    public class PeConfigure
    {
        public RenderEngine RenderEngine { get; set; }
        public bool AntiAliasText { get; set; }
        public bool AntiAliasGraphics { get; set; }
        public bool PrepareImages { get; set; }
        public bool CacheBmp { get; set; }
        public int ImageAdjustLeft { get; set; }
        public int ImageAdjustRight { get; set; }
        public int ImageAdjustBottom { get; set; }
    }

    public class PeGrid
    {
        public GridConfigure Configure { get; } = new GridConfigure();
    }

    public class GridConfigure
    {
        public int AutoMinMaxPadding { get; set; }
    }

    public class PeFont
    {
        public bool Fixed { get; set; }
        public FontPart MainTitle { get; } = new FontPart();
        public FontPart SubTitle { get; } = new FontPart();
        public FontPart Label { get; } = new FontPart();
        public FontSize FontSize { get; set; }
    }

    public class FontPart
    {
        public bool Bold { get; set; }
    }

    public class PeColor
    {
        public bool BitmapGradientMode { get; set; }
        public QuickStyle QuickStyle { get; set; }
        public Color GraphForeground { get; set; }
        public GradientStyle GraphGradientStyle { get; set; }
        public Color GraphGradientStart { get; set; }
        public Color GraphGradientEnd { get; set; }
        public GradientStyle DeskGradientStyle { get; set; }
        public Color Desk { get; set; }
        public Color[] SubsetColors { get; } = new Color[10];
        public Color XZBackColor { get; set; }
        public Color YBackColor { get; set; }
        public Color BarBorderColor { get; set; }
        public Color GridLineColor { get; set; }
        public Color Text { get; set; }
    }

    public class PeLegend
    {
        public LegendLocation Location { get; set; }
        public bool ContourStyle { get; set; }
        public bool Show { get; set; }
        public ContourLegendPrecision ContourLegendPrecision { get; set; }
    }

    public class PeString
    {
        public string MainTitle { get; set; }
        public string SubTitle { get; set; }
        public string XAxisLabel { get; set; }
        public string YAxisLabel { get; set; }
        public string ZAxisLabel { get; set; }
    }
}
