/*
 * Draws a black WinForms control that shows up to 1024 samples in one of two ways. The first is a
 * filled RMS envelope mirrored about a center line. The second is a grid of colored cells where
 * each column lights up to its RMS level and keeps a slowly falling peak marker. Callers load data
 * through Samples or FillRandomSamples and pick a view with DrawMode; the Samples setter does not
 * repaint, so call Invalidate afterwards. Nonzero data is drawn only after MatchLabels has been
 * given strings equal to the two StringTable labels; until then the trace paints nothing and the
 * sampling view shows only the empty grid. ImageResources fetches a bitmap from the assembly
 * resources by a StringTable key.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using Strings;

namespace SelraRex
{
    /// <summary>
    /// Colors are static mutable fields, read each time a paint creates its pens and brushes, so a
    /// change reaches every chart at its next repaint. Bar colors fill the grid's background cells,
    /// and peak colors fill lit cells and peak markers in the same low, mid and high bands.
    /// </summary>
    internal class Palette
    {
        public static Color BackgroundColor = Color.FromArgb(255, 0, 0, 0);
        public static Color BaselineColor = Color.FromArgb(255, 0, 255, 0);
        public static Color WaveColor = Color.FromArgb(255, 0, 255, 0);
        public static Color LowBarColor = Color.FromArgb(255, 0, 128, 128);
        public static Color MidBarColor = Color.FromArgb(255, 128, 128, 0);
        public static Color HighBarColor = Color.FromArgb(255, 128, 0, 0);
        public static Color LowPeakColor = Color.FromArgb(255, 0, 255, 0);
        public static Color MidPeakColor = Color.FromArgb(255, 255, 255, 0);
        public static Color HighPeakColor = Color.FromArgb(255, 255, 0, 0);
    }

    /// <summary>
    /// The toolbox icon comes from a resource named ImageIcon, looked up relative to the WaveChart
    /// type.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(WaveChart), "ImageIcon")]
    public  class WaveChart : Control
    {

        /// <summary>
        /// Capacity of both the sample buffer and the peak buffer. Samples truncates longer input
        /// to this size, and Reset clears exactly this many entries.
        /// </summary>
        private const int maxPointCount = 1024; //画面中に表示するの最大ポイント数
        /// <summary>
        /// The default of 0 selects the tick-grid sampling view and 1 selects the envelope trace;
        /// any other value also paints the trace (see OnPaint).
        /// </summary>
        private int drawMode;

        private const int drawmWaveForm = 1;
        private const int drawSamplingForm = 0;

        /// <summary>
        /// Horizontal pixels per envelope point: width/wpointspace + 1 points fit across the plot.
        /// A value of 0 makes the trace fall back to the baseline.
        /// </summary>
        private int wpointspace = 2; //波形表示ポイント間隔
        /// <summary>
        /// Only the first poscount entries are read when drawing. Their RMS is clamped to 0..1 by
        /// the grid and by the lower edge of the trace.
        /// </summary>
        private double[] wpositions = new double[maxPointCount];
        private int poscount;

        /// <summary>
        /// Top margin of the plot area in pixels, exposed as Top; edge, lef and rig below are the
        /// bottom, left and right margins.
        /// </summary>
        private int tcy;

        private int edge;

        /// <summary>
        /// Returned by the draw methods when labelsMatched is false. OnPaint discards every return
        /// value, so it has no effect on painting.
        /// </summary>
        private const int flag_sample_again = -100;

        private int lef;
        private int rig;

        /// <summary>
        /// Width of each grid column (TickWidth), height of each cell (TickHeight) and the gap
        /// between cells in both directions (TickSeparation), all in pixels.
        /// </summary>
        private int tps;
        private int tpw;
        private int tpspc;

        /// <summary>
        /// Starts false and is set only by MatchLabels; it decides whether nonzero samples are
        /// drawn at all.
        /// </summary>
        bool labelsMatched;

        /// <summary>
        /// Sets the pixel defaults and turns on double buffering, so the many FillRectangle calls
        /// of the grid are composed off-screen before being shown.
        /// </summary>
        public WaveChart()
        {

            wpointspace = LogicalToDeviceUnits(2);
            tps = LogicalToDeviceUnits(10);
            tpw = LogicalToDeviceUnits(2);
            tpspc = LogicalToDeviceUnits(1);

            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Mono's Control has no LogicalToDeviceUnits and draws at 96 dpi, so logical units are
        /// device units.
        /// </summary>
        private new int LogicalToDeviceUnits(int value)
        {
            return value;
        }

        /// <summary>
        /// The setter repaints through Invalidate and does not range-check; see drawMode for what
        /// each value draws.
        /// </summary>
        [System.ComponentModel.Category("SynoVio")]
        [System.ComponentModel.Description("Draw mode")]
        public int DrawMode
        {
            get { return drawMode; }
            set
            {
                drawMode = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Fraction of the plot height above which cells take the high color; cells from
        /// MidPosition up to this level take the mid color. With height 100 and the default 0.8,
        /// cells whose top is more than 80 px above the bottom are high.
        /// </summary>
        [System.ComponentModel.Category("SynoVio")]
        [System.ComponentModel.Description("High Position")]
        public double HighPosition
        {
            get { return highPosition; }
            set
            {
                highPosition = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Fraction of the plot height where the mid band starts (default 0.5). It is not checked
        /// against HighPosition: if Mid exceeds High, no cell can fall in the mid band.
        /// </summary>
        [System.ComponentModel.Category("SynoVio")]
        [System.ComponentModel.Description("Mid Position")]
        public double MidPosition
        {
            get { return midPosition; }
            set
            {
                midPosition = value;
                Invalidate();
            }
        }


        /// <summary>
        /// The column and row counts are recomputed from these sizes on every paint, while the peak
        /// markers in peakLevels keep their stored row numbers.
        /// </summary>
        [System.ComponentModel.Category("SynoVio")]
        [System.ComponentModel.Description("Tick width(px)")]
        public int TickWidth
        {
            get { return tps; }
            set
            {
                tps = LogicalToDeviceUnits(value);
                Invalidate();
            }
        }

        [System.ComponentModel.Category("SynoVio")]
        [System.ComponentModel.Description("Tick height(px)")]
        public int TickHeight
        {
            get { return tpw; }
            set
            {
                tpw = LogicalToDeviceUnits(value);
                Invalidate();
            }
        }

        [System.ComponentModel.Category("SynoVio")]
        [System.ComponentModel.Description("Tick separate(px)")]
        public int TickSeparation
        {
            get { return tpspc; }
            set
            {
                tpspc = LogicalToDeviceUnits(value);
                Invalidate();
            }
        }
        [System.ComponentModel.Category("SynoVio")]
        [System.ComponentModel.Description("Wave point space(px)")]
        public int WavePointSpacing
        {
            get { return wpointspace; }
            set
            {
                wpointspace = LogicalToDeviceUnits(value);
                Invalidate();
            }
        }

        [Category("SynoVio"),
        Description("Max point count")]
        public int MaxPointCount
        {
            get
            {
                return maxPointCount;
            }
        }

        /// <summary>
        /// Sets the active count directly, with no bounds check and no repaint. Drawing indexes
        /// wpositions up to this count, so it must not exceed MaxPointCount.
        /// </summary>
        [Category("SynoVio"),
        Description("Max point count")]
        public int PointCount
        {
            get { return poscount; }
            set { poscount = value; }
        }

        /// <summary>
        /// The getter returns the internal buffer itself, so writes through it change the drawn
        /// data without updating PointCount or repainting.
        /// </summary>
        [Category("SynoVio"),
        Description("Max point count")]
        public double[] Samples
        {
            get { return wpositions; }
            set
            {
                // Copies at most 1024 values: a 2000-element array keeps its first 1024 and sets
                // the count to 1024. Entries past the copied count keep earlier data but are not
                // read.
                int num_pos = maxPointCount;
                if (value.Length < num_pos)
                {
                    num_pos = value.Length;
                }

                for (int i = 0; i < num_pos; i++)
                {
                    wpositions[i] = value[i];
                }

                poscount = num_pos;
            }
        }

        /// <summary>
        /// Hides Control.Top with the plot area's top margin; code holding the chart as a Control
        /// reaches the base positioning member instead. Left, Right and Bottom below work the same
        /// way for the other margins.
        /// </summary>
        [System.ComponentModel.Category("SynoVio")]
        [System.ComponentModel.Description("Top")]
        public new int Top
        {
            get { return tcy; }
            set
            {
                tcy = LogicalToDeviceUnits(value);
                Invalidate();
            }
        }

        [System.ComponentModel.Category("SynoVio")]
        [System.ComponentModel.Description("Left")]
        public new int Left
        {
            get { return lef; }
            set
            {
                lef = LogicalToDeviceUnits(value);
                Invalidate();
            }
        }

        [System.ComponentModel.Category("SynoVio")]
        [System.ComponentModel.Description("Right")]
        public new int Right
        {
            get { return rig; }
            set
            {
                rig = LogicalToDeviceUnits(value);
                Invalidate();
            }
        }

        [System.ComponentModel.Category("SynoVio")]
        [System.ComponentModel.Description("Bottom")]
        public new int Bottom
        {
            get { return edge; }
            set
            {
                edge = LogicalToDeviceUnits(value);
                Invalidate();
            }
        }

        /// <summary>
        /// Records whether both strings compare equal, by culture-sensitive CompareTo, to the two
        /// StringTable labels. It always returns 0, so the result carries no match information. A
        /// null argument throws before the flag changes.
        /// </summary>
        public int MatchLabels(string first, string second)
        {
            int r = first.CompareTo((StringTable.FirstLabel()));
            int n = second.CompareTo((StringTable.SecondLabel()));
            if (r == 0 && n == 0)
            {
                labelsMatched = true;
            }
            else
            {
                labelsMatched = false;
            }
            return 0;
        }

        /// <summary>
        /// Clears every slot of both buffers, so the peak markers restart from row 0, then
        /// repaints. Because WavisZero is now true, only the baseline or the empty grid is drawn.
        /// </summary>
        public int Reset()
        {
            for (int i = 0; i < maxPointCount; i++)
            {
                wpositions[i] = 0;
                peakLevels[i] = 0;
            }
            poscount = 0;

            Invalidate();
            return 0;
        }

        /// <summary>
        /// In modes 0 and 1, any exception from drawing is discarded, leaving whatever was drawn
        /// before it. Other values call DrawTraceMode unguarded, so an exception there propagates
        /// out of OnPaint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (drawMode == drawmWaveForm)
            {
                try
                {
                    DrawTraceMode(e);
                }
                catch (Exception)
                {
                }
            }
            else if (drawMode == drawSamplingForm)
            {
                try
                {
                    DrawSamplingMode(e);
                }
                catch (Exception)
                {
                }
            }
            else
            {
                DrawTraceMode(e);
            }
        }

        /// <summary>
        /// Draws a 2 px line across the plot area at its vertical middle. For example, client
        /// height 100 with tcy 10 and edge 20 gives hy = 70/2 + 10 = 45.
        /// </summary>
        int DrawBaseline(System.Windows.Forms.PaintEventArgs e)
        {
            BackColor = Color.Black;
            // All geometry uses ClientRectangle, not the clip rectangle, so a partial invalidation
            // lays out against the whole control.
            System.Drawing.Rectangle rct = ClientRectangle;
            int width = rct.Width - lef - rig;

            int hy = ((rct.Height - tcy - edge) / 2) + tcy;

            Color the_color = Palette.BaselineColor;
            int drawWidth = LogicalToDeviceUnits(2);
            using Pen p = new Pen(the_color, drawWidth);
            Point sp = new Point(lef, hy);
            Point ep = new Point(lef + width, hy);
            e.Graphics.DrawLine(p, sp, ep);


            return 0;
        }

        /// <summary>
        /// Fills the plot area with cells in the bar colors, with columns centered horizontally and
        /// rows stacked up from the bottom margin. DrawSamplingMode repeats this geometry, so its
        /// lit cells land exactly on these cells.
        /// </summary>
        int DrawGrid(System.Windows.Forms.PaintEventArgs e)
        {
            BackColor = Palette.BackgroundColor;
            System.Drawing.Rectangle rct = ClientRectangle;
            int width = rct.Width - lef - rig;
            int height = rct.Height - tcy - edge;

            int tickPerSpace = tps;
            int tickHeight = tpw;
            int tickSpacing = tpspc;
            // Band thresholds in pixels above the plot bottom; height 100 with the default
            // positions gives 50 and 80.
            int tick_max = (int)Math.Round(height * MidPosition);
            int tick_count_hi = (int)Math.Round(height * HighPosition);
            // Guards the divisions below: if a size and its spacing are both zero, nothing is
            // drawn.
            if (tickPerSpace + tickSpacing == 0)
                return 0;
            if (tickHeight + tickSpacing == 0)
                return 0;

            // Each step is one cell plus one gap, and the last gap is not needed. Width 100 with
            // TickWidth 10 and separation 1 gives 101/11 = 9 columns; height 60 with TickHeight 2
            // gives 61/3 = 20 rows.
            int numTicksX = (width + tickSpacing) / (tickPerSpace + tickSpacing);
            int numTicksY = (height + tickSpacing) / (tickHeight + tickSpacing);

            using SolidBrush drky1 = new SolidBrush(Palette.LowBarColor);
            using SolidBrush drky2 = new SolidBrush(Palette.MidBarColor);
            using SolidBrush drky3 = new SolidBrush(Palette.HighBarColor);
            // The leftover width is split on both sides to center the columns: (100 - 9*11 + 1)/2
            // = 1 px.
            int offsetX = (width - numTicksX * (tickPerSpace + tickSpacing) + tickSpacing) / 2;
            for (int i = 0; i < numTicksX; i++)
            {
                Rectangle r = new Rectangle();
                if (i == 0)
                {
                    r.X = offsetX + lef;
                    r.Width = tickPerSpace;
                }
                else
                {
                    r.X = offsetX + lef + (i * (tickPerSpace + tickSpacing));
                    r.Width = tickPerSpace;
                }
                for (int j = 0; j < numTicksY; j++)
                {
                    if (j == 0)
                    {
                        // Row 0 sits flush on the plot bottom. Row j ≥ 1 has its top j steps above
                        // the bottom, so with TickHeight 2 and separation 1, rows 1 and 2 start 3
                        // and 6 px up.
                        r.Y = height - tickHeight + tcy;
                        r.Height = tickHeight;
                    }
                    else
                    {
                        r.Y = height - (j * (tickHeight + tickSpacing)) + tcy;
                        r.Height = tickHeight;
                    }
                    // v is the distance of the cell's top from the plot bottom, checked against
                    // the band thresholds. With thresholds 50 and 80, v = 60 is mid, v = 81 is
                    // high and v = 40 is low.
                    int v = height + tcy - r.Y;
                    if (v >= tick_max && v <= tick_count_hi)
                    {
                        e.Graphics.FillRectangle(drky2, r);
                    }
                    else if (v > tick_count_hi)
                    {
                        e.Graphics.FillRectangle(drky3, r);
                    }
                    else
                    {
                        e.Graphics.FillRectangle(drky1, r);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Draws the samples as a filled envelope symmetric about the center line, with each
        /// point's half-height set by the RMS of a run of samples. All-zero data draws the baseline
        /// and unmatched labels draw nothing. Any case where no envelope can be built falls through
        /// to the baseline.
        /// </summary>
        int DrawTraceMode(System.Windows.Forms.PaintEventArgs e)
        {
            if (WavisZero())
            {
                DrawBaseline(e);
                return 0;
            }

            if (!labelsMatched)
            {
                return flag_sample_again;
            }

            if (poscount > 0)
            {
                System.Drawing.Rectangle rct = ClientRectangle;
                int width = rct.Width - lef - rig;
                int height = rct.Height - tcy - edge;

                if (wpointspace != 0)
                {
                    // One point per wpointspace pixels, plus one for the right edge: width 200
                    // with spacing 2 gives 101 points.
                    int pointCount = width / wpointspace;
                    pointCount++;
                    if (pointCount != 0)
                    {
                        int i, j;
                        int ilim;
                        float dbskip;

                        // With more samples than points, each point reduces a run of
                        // poscount/pointCount samples, using integer division. For example, 483
                        // samples over 101 points gives runs of 4, so the points use samples
                        // 0..403. With fewer samples than points, each point is a single sample.
                        if (poscount > pointCount)
                        {
                            ilim = pointCount;
                            dbskip = poscount / pointCount;
                        }
                        else
                        {
                            ilim = poscount;
                            dbskip = 1;
                        }
                        int iskip = (int)Math.Floor(dbskip);

                        double[] dblpoint = new double[ilim];
                        for (i = 0; i < ilim; i++)
                        {
                            int index_s = i * iskip;

                            double sp = 0;
                            for (j = 0; j < iskip; j++)
                            {
                                int index_d = index_s + j;

                                double posd = wpositions[index_d];
                                sp += posd * posd;
                            }
                            // RMS of the run: the samples 0.5, -0.5, 0.5, -0.5 give 0.5.
                            sp = sp / iskip;
                            dblpoint[i] = Math.Sqrt(sp);
                        }

                        if (ilim != 0)
                        {
                            // Horizontal step that spreads the points over the full width. The
                            // last point is pinned to the right margin so that rounding leaves no
                            // gap there.
                            float dbWPSp = (float)width / ilim;

                            // Outline buffer: the first ilim entries run left to right along the
                            // upper edge and the second ilim run right to left along the lower
                            // edge, giving FillClosedCurve a single loop.
                            Point[] pnts = new Point[ilim * 2];

                            for (i = 0; i < ilim; i++)
                            {
                                int wnum = (int)Math.Round(i * dbWPSp) + lef;

                                if (i == ilim - 1) wnum = width + lef;

                                double ddapoint = dblpoint[i];
                                // The upper edge sits a/2 of the height above the center: a = 0.5
                                // with height 100 and tcy 0 gives y = 25.
                                int ii = (int)((1.0f - ddapoint) / 2.0f * height) + tcy;

                                Point drawp = new Point(wnum, ii);
                                pnts[i] = drawp;
                            }

                            for (i = ilim - 1; i >= 0; i--)
                            {
                                // Mirrors the indices, so i = ilim-1 lands right after the upper
                                // edge and i = 0 closes the loop in the last slot.
                                int index = ilim * 2 - 1 - i;
                                int wnum = (int)Math.Round(i * dbWPSp) + lef;
                                if (i == ilim - 1) wnum = width + lef;

                                double ddapoint = dblpoint[i];
                                if (ddapoint > 1.0) ddapoint = 1.0;
                                if (ddapoint < 0.0) ddapoint = 0;
                                // The lower edge, with a clamped to 0..1, sits a/2 below the
                                // center: a = 0.5 with height 100 gives y = 75.
                                int ii = (int)(((1.0f - ddapoint) / 2.0f + ddapoint) * height) + tcy;

                                Point drawp = new Point(wnum, ii);
                                pnts[index] = drawp;
                            }


                            using SolidBrush br = new SolidBrush(Palette.WaveColor);

                            // Antialiasing stays set on this Graphics for the rest of the paint.
                            // FillClosedCurve fills a smooth spline through the points rather than
                            // straight segments.
                            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                            e.Graphics.FillClosedCurve(br, pnts);

                            return 0;
                        }
                    }

                }
            }
            DrawBaseline(e);
           return 0;
        }

        /// <summary>
        /// Draws the background grid first. Then each column lights cells from the bottom up to its
        /// RMS level, while a per-column peak marker in peakLevels falls one row per paint. The
        /// method returns early, leaving only the grid, for all-zero data, unmatched labels or an
        /// empty buffer.
        /// </summary>
        int DrawSamplingMode(System.Windows.Forms.PaintEventArgs e)
        {
            DrawGrid(e);

            if (WavisZero())
            {
                return 0;
            }


            if (!labelsMatched)
            {
                return flag_sample_again;
            }

            if (poscount <= 0)
            {
                return 0;
            }

            System.Drawing.Rectangle rct = ClientRectangle;
            int width = rct.Width - lef - rig;
            int height = rct.Height - tcy - edge;



            int tickPerSpace = tps;
            int tickHeight = tpw;
            int tickSpacing = tpspc;
            // Uses the same thresholds and column geometry as DrawGrid, recomputed here so the lit
            // cells align with the grid cells.
            int tick_max = (int)Math.Round(height * MidPosition);
            int tick_count_hi = (int)Math.Round(height * HighPosition);
            if (tickPerSpace + tickSpacing == 0)
                return 0;
            if (tickHeight + tickSpacing == 0)
                return 0;

            int numTicksX = (width + tickSpacing) / (tickPerSpace + tickSpacing);
            int numTicksY = (height + tickSpacing) / (tickHeight + tickSpacing);

            using SolidBrush drkg1 = new SolidBrush(Palette.LowPeakColor); using SolidBrush drkg2 = new SolidBrush(Palette.MidPeakColor); using SolidBrush drkg3 = new SolidBrush(Palette.HighPeakColor);

            if (numTicksX == 0) return 0;
            // Number of samples averaged into each column. If there are fewer samples than
            // columns, each column takes one sample and the columns past the last sample repeat it.
            int nn = poscount / numTicksX;
            if (nn == 0) nn = 1;


            int offsetX = (width - numTicksX * (tickPerSpace + tickSpacing) + tickSpacing) / 2;
            for (int p = 0; p < numTicksX; p++)
            {
                // For example, 483 samples over 9 columns gives nn = 53, so column 2 averages
                // samples 106..158. With 5 samples over 9 columns, nn = 1 and columns 5..8 all
                // read sample 4.
                int index = p * nn;
                double dbsx = 0;
                double posd;
                for (int i = 0; i < nn; i++)
                {
                    int index_d = index + i;
                    if (index_d >= poscount)
                    {
                        index_d = poscount - 1;
                    }
                    posd = wpositions[index_d];
                    dbsx += posd * posd;
                }

                dbsx = dbsx / nn;

                double zsx = Math.Sqrt(dbsx);
                if (zsx > 1.0)
                {
                    zsx = 1.0;
                }

                if (zsx < 0)
                {
                    zsx = 0;
                }

                // Number of lit cells: 20 rows at RMS 0.37 lights floor(7.4) = 7 cells.
                int nest = (int)Math.Floor(numTicksY * zsx);

                // Peak hold in rows: the lit cells fill rows 0..nest-1, and a rising level stores
                // nest-1. While the stored value exceeds the level, it drops by one per paint and
                // a peak cell is drawn at the new value. For example, level 7 stores 6; if the
                // level then falls to 2, later paints draw markers at rows 5, 4, 3 and 2, then
                // stop once the stored value equals the level.
                int rest = peakLevels[p];
                if (rest > nest)
                {
                    peakLevels[p] = rest - 1;
                    if (peakLevels[p] < 0) peakLevels[p] = 0;
                    {
                        Rectangle recs = new Rectangle();
                        recs.X = offsetX + lef + p * (tickPerSpace + tickSpacing);
                        recs.Width = tickPerSpace;
                        recs.Y = height - ((rest - 1) * (tickHeight + tickSpacing)) + tcy;
                        recs.Height = tickHeight;

                        int v = height + tcy - recs.Y;
                        if (v >= tick_max && v <= tick_count_hi)
                        {
                            e.Graphics.FillRectangle(drkg2, recs);
                        }
                        else if (v > tick_count_hi)
                        {
                            e.Graphics.FillRectangle(drkg3, recs);
                        }
                        else
                        {
                            e.Graphics.FillRectangle(drkg1, recs);
                        }
                    }
                }
                else if (rest != nest)
                {
                    peakLevels[p] = nest - 1;
                    if (peakLevels[p] < 0) peakLevels[p] = 0;
                }

                // Lit cells use the same row geometry and band thresholds as DrawGrid, filled in
                // the peak colors over the grid cells.
                for (int j = 0; j < nest; j++)
                {
                    // draw a single tick
                    Rectangle rec2 = new Rectangle();
                    if (p == 0)
                    {
                        rec2.X = offsetX + lef;
                        rec2.Width = tickPerSpace;
                    }
                    else
                    {
                        rec2.X = offsetX + lef + p * (tickPerSpace + tickSpacing);
                        rec2.Width = tickPerSpace;
                    }
                    if (j == 0)
                    {
                        rec2.Y = height - tickHeight + tcy;
                        rec2.Height = tickHeight;
                    }
                    else
                    {
                        rec2.Y = height - (j * (tickHeight + tickSpacing)) + tcy;
                        rec2.Height = tickHeight;
                    }
                    int v = height + tcy - rec2.Y;
                    if (v >= tick_max && v <= tick_count_hi)
                    {
                        e.Graphics.FillRectangle(drkg2, rec2);
                    }
                    else if (v > tick_count_hi)
                    {
                        e.Graphics.FillRectangle(drkg3, rec2);
                    }
                    else
                    {
                        e.Graphics.FillRectangle(drkg1, rec2);
                    }
                }

            }


            return 0;
        }

        /// <summary>
        /// True when there are no samples or when every active sample is exactly 0. Both draw modes
        /// test this before the label check, so such data still shows the baseline or the grid.
        /// </summary>
        private  Boolean WavisZero()
        {
            Boolean e=true;
            if (poscount == 0)
            {
                return true;
            }
            for (int i = 0; i < poscount; i++)
            {
                if (wpositions[i] != 0)
                {
                    e = false;
                }
            }
            return e;
        }

        /// <summary>
        /// Peak row for each column of the sampling view. It is kept between paints and cleared
        /// only by Reset.
        /// </summary>
        int[] peakLevels = new int[maxPointCount];

        /// <summary>
        /// Loads 483 values in [0, 1), each from a new Random seeded with the first four bytes of a
        /// fresh Guid. It does not repaint.
        /// </summary>
        public void FillRandomSamples()
        {
            poscount = 483;
            for (int i = 0; i < poscount; i++)
            {
                double pos = new Random(BitConverter.ToInt32(Guid.NewGuid().ToByteArray(), 0)).NextDouble();
                wpositions[i] = pos;
            }
        }

        /// <summary>
        /// Default band thresholds, as fractions of the plot height.
        /// </summary>
        double highPosition = 0.8;
        double midPosition = 0.5;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
    }

    /// <summary>
    /// Lazily builds a ResourceManager over the assembly's SelraRex.Properties.Resources and
    /// returns the bitmap stored under StringTable's image key. The lookup uses Culture, where null
    /// means the current UI culture.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    internal class ImageResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ImageResources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceStore
        {
            get
            {
                // Created on first access without locking; concurrent first calls may each build
                // one, and the last assignment wins.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SelraRex.Properties.Resources", typeof(ImageResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap GetImage()
        {
            // GetObject gives null when the key is absent, and the cast then yields null. A
            // resource under that key that is not a Bitmap throws InvalidCastException.
            object obj = ResourceStore.GetObject(StringTable.ImageKey(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
}
