/*
 * This user control draws residual stress as a 3D surface on the ProEssentials chart RSGraph,
 * which is declared in the XAML. The constructor hooks assembly resolution so the charting library
 * can be loaded from an embedded resource, sets default titles and tolerance, configures the
 * chart, and draws it empty. UpdateGraph rebuilds the chart settings through GraphControlSetup but
 * keeps the current view angle. It then converts the three parallel lists to floats, derives the
 * contour scale, and sizes the grid from the distinct x and y counts. Title properties are copied
 * into the chart only inside GraphControlSetup, so changes to them appear on the next UpdateGraph.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using System.Linq;
using System.Reflection;
using System.IO;

namespace RSSurfaceGraph
{
    public partial class RSGraphView : UserControl
    {
        public RSGraphView()
        {
            // Must be registered before InitializeComponent. The XAML creates the charting
            // control, and that needs Gigasoft.ProEssentials to be resolvable from the embedded
            // resource. The handler is static and taken off before it is added, so the AppDomain
            // holds it once and keeps no view alive.
            AppDomain.CurrentDomain.AssemblyResolve -= CurrentDomain_AssemblyResolve;
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;

            // Two coordinates closer than this count as the same grid line when unique sizes the
            // grid.
            GridTol = 0.000001;

            // These must be set before GraphControlSetup runs below, because that method copies
            // them into the chart strings.
            MainTitle = "Residual Stress Surface";
            SubTitle = "";
            XAxisLabel = "Dist. From Hole (in)";
            ZAxisLabel = "Dist. Through Thickness (in)";
            YAxisLabel = "Residual Stress (ksi)";

            InitializeComponent();
            GraphControlSetup();

            // With empty lists, UpdateGraph configures the chart and returns before any data is
            // sent.
            UpdateGraph(new List<double>(),new List<double>(), new List<double>());

        }

        // Loaded once, and handed back on later requests, so its types stay the same.
        private static Assembly proEssentials;

        /// <summary>
        /// Handles only requests whose simple name is Gigasoft.ProEssentials. For any other name it
        /// returns null, so this handler resolves nothing for them.
        /// </summary>
        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {

            AssemblyName myName = new AssemblyName(args.Name);
            // Only the simple name is kept, so a request for any version, culture or key of the
            // library matches.
            string shortName = myName.Name + ".dll";
            const string id = "Gigasoft.ProEssentials.dll";

            if (shortName == id)
            {
                if (proEssentials != null)
                {
                    return proEssentials;
                }

                Assembly thisExe = Assembly.GetExecutingAssembly();

                string assemblyName = thisExe.GetName().Name;
                // The resource name is the executing assembly's name plus the file name. For an
                // assembly named RSSurfaceGraph it is "RSSurfaceGraph.Gigasoft.ProEssentials.dll".
                string file = assemblyName + "." + shortName;


                using (Stream stream = thisExe.GetManifestResourceStream(file))
                {

                    // If no resource has that name, control falls through to return null and the
                    // library stays unresolved.
                    if (stream != null)
                    {

                        byte[] data = new byte[stream.Length];
                        stream.Read(data, 0, data.Length);
                        proEssentials = Assembly.Load(data);
                        return proEssentials;
                    }
                }
            }

            return null;

        }
      

        /// <summary>
        /// Compared with a strict less-than in unique. The constructor sets it to 1e-6.
        /// </summary>
        public double GridTol { get; set; }
        //texts for main title, x, y, and z labels
        public string MainTitle { get; set; }
        public string SubTitle { get; set; }
        public string XAxisLabel { get; set; }
        public string ZAxisLabel { get; set; }
        public string YAxisLabel { get; set; }

        /// <summary>
        /// x, y and Sz are treated as parallel. The loop reads y and Sz at every index of x, so
        /// they need at least x.Count items. Sz supplies the height and the contour values.
        /// </summary>
        public void UpdateGraph(List<double> x, List<double> y, List<double> Sz)
        {
            // GraphControlSetup resets the view to height 25 and rotation 135. Saving the view
            // first keeps the angle the user dragged to across data updates.
            int viewingHeight = RSGraph.PeUserInterface.Scrollbar.ViewingHeight;
            int degreeOfRotation = RSGraph.PeUserInterface.Scrollbar.DegreeOfRotation;
            GraphControlSetup();
            RSGraph.PeUserInterface.Scrollbar.ViewingHeight = viewingHeight;
            RSGraph.PeUserInterface.Scrollbar.DegreeOfRotation = degreeOfRotation;

            int N = x.Count;

            // Returning here also keeps Min and Max from running on an empty array, which would
            // throw.
            if (N == 0)
            {
                return;
            }

            // The values are narrowed to float because the chart API is given float arrays.
            // Precision beyond float is lost in what is drawn.
            float[] x_fl = new float[N];
            float[] y_fl = new float[N];
            float[] z_fl = new float[N];

            for (int i = 0; i < N; i++)
            {
                x_fl[i] = (float)x[i];
                y_fl[i] = (float)y[i];
                z_fl[i] = (float)Sz[i];
            }

            // Contour limits are rounded outward to whole ksi, so every value lies inside them. With
            // a range of -42.4 to 18.3, the legend runs -43 to 19 with a line every 6.2. A field of
            // one whole value gets a range of 1 ksi, so the step is never zero.
            double lowest = Math.Floor(z_fl.Min());
            double highest = Math.Ceiling(z_fl.Max());
            if (highest == lowest)
            {
                highest = lowest + 1;
            }
            RSGraph.PePlot.Option.ManualContourScaleControl = ManualScaleControl.MinMax;
            RSGraph.PePlot.Option.ManualContourMin = lowest;
            RSGraph.PePlot.Option.ManualContourMax = highest;
            RSGraph.PePlot.Option.ManualContourLine = (highest - lowest) / 10.0;

            // The grid is sized by distinct values within GridTol. For 3 x positions by 4 y
            // positions, N is 12, Subsets is 3 and Points is 4.
            RSGraph.PeData.Subsets = unique(x).Count;
            RSGraph.PeData.Points = unique(y).Count;

            // The three arrays are passed by property number straight to the chart handle, each
            // with length N.
            Api.PEvsetW(RSGraph.PeSpecial.HObject, 2135, x_fl, N);
            Api.PEvsetW(RSGraph.PeSpecial.HObject, 2140, z_fl, N);
            Api.PEvsetW(RSGraph.PeSpecial.HObject, 2900, y_fl, N);

            // The chart redraws only after this refresh, once the scale, sizes and data are all in
            // place.
            RSGraph.Refresh();

        }

        /// <summary>
        /// Reset runs first, so every call starts from the library defaults and then rebuilds the
        /// full configuration. Any setting made elsewhere and not repeated here is lost on each
        /// UpdateGraph.
        /// </summary>
        private void GraphControlSetup()
        {
            RSGraph.PeFunction.Reset();

            RSGraph.PePlot.PolyMode = PolyMode.SurfacePolygons;
            RSGraph.PePlot.Method = ThreeDGraphPlottingMethod.Four;
            RSGraph.PePlot.Option.ShowContour = ShowContour.BottomLines;


            //General Params
            RSGraph.PeUserInterface.Scrollbar.MouseDraggingX = true;
            RSGraph.PeUserInterface.Scrollbar.MouseDraggingY = true;
            // These start values are written over in UpdateGraph by the view saved before this
            // method runs.
            RSGraph.PeUserInterface.Scrollbar.ViewingHeight = 25;
            RSGraph.PeUserInterface.Scrollbar.DegreeOfRotation = 135;
            RSGraph.PeUserInterface.Scrollbar.VertScrollBar = true;
            RSGraph.PeUserInterface.Scrollbar.HorzScrollBar = true;

            RSGraph.PeUserInterface.RotationDetail = RotationDetail.WireFrame;
            RSGraph.PeUserInterface.RotationSpeed = 50;
            RSGraph.PeUserInterface.RotationIncrement = RotationIncrement.IncBy2;
            RSGraph.PeUserInterface.RotationDetail = RotationDetail.FullDetail;
            RSGraph.PeUserInterface.Allow.FocalRect = false;
            RSGraph.PeConfigure.RenderEngine = RenderEngine.GdiPlus;

            RSGraph.PeConfigure.AntiAliasText = true;
            RSGraph.PeConfigure.AntiAliasGraphics = false;
            RSGraph.PeConfigure.PrepareImages = true;
            RSGraph.PeConfigure.CacheBmp = true;
            RSGraph.PeConfigure.ImageAdjustLeft = 100;
            RSGraph.PeConfigure.ImageAdjustRight = 100;
            RSGraph.PeConfigure.ImageAdjustBottom = 100;

            RSGraph.PeGrid.Configure.AutoMinMaxPadding = 0;


            //Font
            RSGraph.PeFont.Fixed = true;
            RSGraph.PeFont.MainTitle.Bold = false;
            RSGraph.PeFont.SubTitle.Bold = false;
            RSGraph.PeFont.Label.Bold = true;
            RSGraph.PeFont.FontSize = Gigasoft.ProEssentials.Enums.FontSize.Large;

            //Colors
            RSGraph.PeColor.BitmapGradientMode = true;
            RSGraph.PeColor.QuickStyle = QuickStyle.MediumLine;
            RSGraph.PeColor.GraphForeground = System.Drawing.Color.Black;
            RSGraph.PeColor.GraphGradientStyle = GradientStyle.Vertical;
            RSGraph.PeColor.GraphGradientStart = System.Drawing.Color.White;
            RSGraph.PeColor.GraphGradientEnd = System.Drawing.Color.FromArgb(0xFF, 167, 167, 167);
            RSGraph.PeColor.DeskGradientStyle = GradientStyle.NoGradient;
            RSGraph.PeColor.Desk = System.Drawing.Color.FromArgb(255, 255, 255, 255);


            RSGraph.PePlot.Option.ShowContour = ShowContour.None;
            RSGraph.PePlot.Option.AddSkirts = false;


            // Ten colors for indices 0 to 9, running from red through dark red, olive, yellow,
            // cyan and teal to blue.
            RSGraph.PeColor.SubsetColors[0] = System.Drawing.Color.FromArgb(255, 0, 0);
            RSGraph.PeColor.SubsetColors[1] = System.Drawing.Color.FromArgb(156, 0, 0);
            RSGraph.PeColor.SubsetColors[2] = System.Drawing.Color.FromArgb(157, 157, 0);
            RSGraph.PeColor.SubsetColors[3] = System.Drawing.Color.FromArgb(206, 206, 0);
            RSGraph.PeColor.SubsetColors[4] = System.Drawing.Color.FromArgb(255, 255, 0);
            RSGraph.PeColor.SubsetColors[5] = System.Drawing.Color.FromArgb(0, 255, 255);
            RSGraph.PeColor.SubsetColors[6] = System.Drawing.Color.FromArgb(0, 206, 206);
            RSGraph.PeColor.SubsetColors[7] = System.Drawing.Color.FromArgb(0, 157, 157);
            RSGraph.PeColor.SubsetColors[8] = System.Drawing.Color.FromArgb(0, 0, 156);
            RSGraph.PeColor.SubsetColors[9] = System.Drawing.Color.FromArgb(0, 0, 255);

            RSGraph.PeColor.XZBackColor = System.Drawing.Color.Empty;
            RSGraph.PeColor.YBackColor = System.Drawing.Color.Empty;
            RSGraph.PeColor.BarBorderColor = System.Drawing.Color.FromArgb(100, 80, 80, 80);
            RSGraph.PeColor.GridLineColor = System.Drawing.Color.Black;
            RSGraph.PeColor.Text = System.Drawing.Color.Black;

            //Configure Legend
            RSGraph.PeLegend.Location = LegendLocation.Right;
            RSGraph.PeLegend.ContourStyle = true;
            RSGraph.PeLegend.Show = true;
            RSGraph.PeLegend.ContourLegendPrecision = ContourLegendPrecision.OneDecimal;

            //Configure Titles
            RSGraph.PeString.MainTitle = MainTitle;
            RSGraph.PeString.SubTitle = SubTitle;
            RSGraph.PeString.XAxisLabel = XAxisLabel;
            RSGraph.PeString.ZAxisLabel = ZAxisLabel;
            RSGraph.PeString.YAxisLabel = YAxisLabel;

            RSGraph.PeUserInterface.Allow.Popup = false;
            RSGraph.PeUserInterface.Allow.Customization = false;
        }

        /// <summary>
        /// Returns the distinct values within GridTol, in order of first appearance, keeping the
        /// first value of each cluster. Each value is searched against all kept ones, so time grows
        /// with the square of the count. The test compares the original doubles, not the float
        /// copies. Matching is not transitive: with 0, 0.0000008 and 0.0000016, the second is
        /// within 1e-6 of 0 and is skipped. The third is 1.6e-6 from 0 and is kept, so the count is
        /// 2.
        /// </summary>
        private List<double> unique(List<double> list)
        {
            List<double> unique = new List<double>();

            foreach (double xi in list)
            {
                int index = unique.FindIndex(xi2 => Math.Abs(xi - xi2) < GridTol);
                if (index == -1)
                {
                    unique.Add(xi);
                }
            }
            return unique;
        }
    }
}
