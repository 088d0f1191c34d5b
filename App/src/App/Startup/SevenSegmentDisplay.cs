/*
 * Draws a row of seven-segment LED-style character cells as a Windows Forms control, with a square
 * or rounded background, a border whose color follows focus, and an optional translucent highlight
 * band. Each paint runs OnPaint, then DrawBackground, DrawDigits and DrawHighlight. DrawDigits
 * lays out CharCount cells whose width is half the control height, and DrawDigit turns each
 * character of the upper-cased Text into segment numbers 1 to 8, which DrawSingleSegment fills.
 * The eight segment outlines are built once into m_pathSeg for the current cell size and reused
 * for every cell by cloning and moving them. b_SegInit guards that cache and is cleared by
 * resizing, by the italic, width, interval and bevel setters, and by EndInit. Most property
 * setters store the value and invalidate, but between BeginInit and EndInit they only store it,
 * and EndInit repaints once.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using App.Strings;

namespace App.Startup
{
    /// <summary>
    /// 创建支持主题的LED外观数字显示控件。
    /// </summary> 
    public class SevenSegmentDisplay : Control, ISupportInitialize
    {
        #region 变量及常量的定义
        /// <summary>
        /// Cell width is this fraction of the client height, so a 40-pixel-high control gives
        /// 20-pixel cells; DrawDigits and GetSegWidthRatio both derive every size from the height,
        /// so the layout is never computed from the control width.
        /// </summary>
        private const float DIGIT_WIDTH_RATIO = 0.5f;		//数码位宽度与高度的比例
        /// <summary>
        /// Cached outlines for segments 1 to 8, stored at index segment number minus one; they use
        /// cell-local coordinates with the top-left of the shrunk cell at the origin, and
        /// DrawSingleSegment clones and moves them into each cell.
        /// </summary>
        private GraphicsPath[] m_pathSeg = new GraphicsPath[8];	//各段的路径
        /// <summary>
        /// False means the cached outlines may not match the current cell size or style;
        /// DrawSingleSegment rebuilds them when it sees false, and InitGraphcisPath sets it true
        /// once all eight exist.
        /// </summary>
        private bool b_SegInit=false;	//显示段路径结构初始化与否
        private TextAlignment2 m_textAlignment=TextAlignment2.Left;	//文本对齐方式
        private bool m_isRounded;	//是否以圆角边围绘制背景
        private bool m_isGradientFill;	//是否渐变填充背景
        private bool m_enableHighlight;	//是否显示高亮区域
        private bool m_smoothingModeAntiAlias;	//是否启用抗锯齿
        private bool m_isItalic;	//是否斜体
        /// <summary>
        /// Set by BeginInit and cleared by EndInit; while it is true, setters store their values
        /// but skip Invalidate.
        /// </summary>
        private bool m_IsInit;	//是否处于初始化过程中
        /// <summary>
        /// Also serves as the border pen width for the rounded background; 0 turns the border off
        /// in both background styles, and the BorderStyle setter limits it to 0 through 5.
        /// </summary>
        private int m_borderStyle = 1;	//框体样式
        private Color m_borderColor = Color.Gray;	//框体颜色
        private Color m_focusedBorderColor = Color.Cyan;	//框体获得焦点色
        /// <summary>
        /// Corner radius in pixels for the rounded background; DrawHighlight uses one less, but
        /// never less than 1.
        /// </summary>
        private int m_rectRadius = 5;			//外框圆形轮廓的半径
        private int m_totalDigits = 5;			//数码位数量
        /// <summary>
        /// Holds half of the public BevelRate, so this default of 0.25 reads back as 0.5;
        /// InitGraphcisPath multiplies it by the segment width to size the corner bevels.
        /// </summary>
        private float m_rateBevel = 0.25f;		//单段斜角比例
        /// <summary>
        /// Color of unlit segments: padding cells draw a full '8' in it, and cells with a character
        /// draw their unused segments in it.
        /// </summary>
        private Color m_backColor=Color.DimGray;	//背景内容色
        /// <summary>
        /// Solid fill color, or the top end of the gradient; a Transparent value makes the square
        /// background skip both fill and border.
        /// </summary>
        private Color m_backgroundColorOne=Color.Black;	//背景颜色1
        /// <summary>
        /// Bottom end of the background gradient, used only when m_isGradientFill is set.
        /// </summary>
        private Color m_backgroundColorTwo=Color.DimGray;	//背景颜色2
        /// <summary>
        /// Segment thickness as a fraction of cell width; SegmentWidth maps 0-100 onto 0.1-0.3, and
        /// with 20-pixel cells this default gives 4-pixel segments.
        /// </summary>
        private float m_segWidthRatio = 0.2f;	//段宽比例
        /// <summary>
        /// Gap between segments as a fraction of cell width; SegmentInterval maps 0-100 onto
        /// 0.01-0.11, and with 20-pixel cells this default gives a 1-pixel gap.
        /// </summary>
        private float m_intervalRatio = 0.05f;	//间距比例
        /// <summary>
        /// Alpha of the lower end of the highlight gradient; the HighlightAlpha setter keeps it at
        /// 100 or below.
        /// </summary>
        private byte m_highlightOpac = 50;		//高亮区域透明度
        #endregion

        #region 构造函数
        /// <summary>
        /// Sets paint styles and color defaults, then wires the control's own Click, KeyDown and
        /// focus events to the private handlers further down.
        /// </summary>
        public SevenSegmentDisplay()
        {
            //启用双缓冲以及透明背景支持
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // Control accepts the Transparent BackColor assigned below only when this style is on;
            // without it that assignment throws.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // ForeColor is the color of lit segments in DrawDigits.
            ForeColor = Color.LightGreen;
            // With a transparent BackColor the base background paint shows the parent through any
            // area DrawBackground leaves unpainted, such as the rounded corners.
            BackColor = Color.Transparent;

            // A click takes focus, which the control needs before it can receive the Ctrl+C
            // handled in OnKeyDown.
            Click += this.OnClick;
            KeyDown += this.OnKeyDown;
            // Both focus changes repaint so DrawBackground can switch between BorderColor and
            // FocusedBorderColor.
            GotFocus += this.OnFocusStateChanged;
            LostFocus += this.OnFocusStateChanged;
        }
        #endregion

        #region 重载类成员函数

        /// <summary>
        /// Disposes and nulls the cached segment paths before the base disposal; because the slots
        /// are nulled, a second Dispose call finds nothing left to release.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            ReleaseAllGraphicsPath();//释放图形路径对象
            base.Dispose(disposing);
        }

        /// <summary>
        /// 绘制单个段。
        /// </summary>
        /// <param name="g"> GDI绘图表面</param>
        /// <param name="digtRect"> 数码位矩形</param>
        /// <param name="segColor"> 段颜色</param>
        /// <param name="SegNo"> 段序号 (1→8)</param>
        /// <param name="rateBevel"> 段斜角比例</param>
        /// <param name="segWidth">段宽度</param>
        /// <param name="segInterval">段间间距</param>
        private void DrawSingleSegment(Graphics g,Rectangle digtRect,Color segColor,int SegNo ,float rateBevel,float segWidth,float segInterval)
        {
            GraphicsPath segPath = null;
            SolidBrush segBrush=null;
            System.Drawing.Drawing2D.Matrix mx = null;

            // The cache is rebuilt lazily on the first segment drawn after a geometry change, from
            // whichever cell is being drawn; every cell in one paint has the same size, so one set
            // of outlines fits them all. Old paths are released first so InitGraphcisPath adds
            // polygons to fresh, empty paths instead of appending to old figures.
            if (!b_SegInit)
            {
                ReleaseAllGraphicsPath();
                InitGraphcisPath(digtRect,rateBevel,segWidth,segInterval);
            }

            // A clone is moved rather than the cached path, so the cached outline stays at the
            // cell-local origin for the next cell; SegNo must be 1 to 8 because it indexes
            // m_pathSeg directly.
            segPath = (GraphicsPath)m_pathSeg[SegNo - 1].Clone();	//产生一个路径对象的拷贝

            mx = new System.Drawing.Drawing2D.Matrix();	//建立局方位移矩阵
            // Moves the outline to the cell's top-left corner; with a 40-pixel-high control and
            // default ratios, cell 1 lands at X=27, Y=2.
            mx.Translate(digtRect.X, digtRect.Y);//传入Digit矩形的位置信息
            segPath.Transform(mx);//路径移形
            segBrush = new SolidBrush(segColor);//画刷色

            //只容许在控件客户区中绘图
            g.SetClip(this.ClientRectangle);
            g.FillPath(segBrush, segPath);//用指定颜色填充路径
            // Brush, matrix and clone are created for each segment and disposed straight after the
            // fill; the cached path itself is never disposed here.
            segBrush.Dispose();//回收内存
            mx.Dispose();//回收内存
            segPath.Dispose();//回收内存
        }

        /// <summary>
        /// 绘制数码位，通过调用DrawSingleSegment(...)实现
        /// </summary>
        /// <param name="g">GDI绘图表面</param>
        /// <param name="digitRect">数码位矩形</param>
        /// <param name="segColor">段颜色</param>
        /// <param name="tChar">数码位对应的字符</param>
        /// <param name="rateBevel">段斜角比值</param>
        /// <param name="segWidth">段宽度</param>
        /// <param name="segInterval">段间间距</param>
        private void DrawDigit(Graphics g,Rectangle digitRect,Color segColor,char tChar,float rateBevel,float segWidth,float segInterval)
        {
            // Fills only the segments listed for tChar, in one color, and leaves the rest
            // untouched; a character with no case draws nothing. DrawDigits uses this overload
            // only with '8' and the unlit color, to paint a full ghost cell, and the dot segment
            // is not part of that.
            switch(tChar)
            {
                // Segment numbers follow the outlines built in InitGraphcisPath: 1 top, 2 upper
                // right, 3 lower right, 4 bottom, 5 lower left, 6 upper left, 7 middle bar and 8 a
                // small square in the bottom-left corner; '0' lights the outer ring 1 to 6.
                case '0':
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    break;
                    
                    // '1' and 'I' light the same two right-hand segments.
                    case '1':
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    break;
                    
                    case '2':
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    break;

                    // '3' lights the whole right side with the top, middle and bottom bars, and no
                    // left segment.
                    case '3':
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    break;

                    // '4' is the upper left segment, the whole right side and the middle bar.
                    case '4':
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    break;

                    // '5' and 'S' light the same five segments: top, upper left, middle, lower
                    // right and bottom.
                    case '5':
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    break;

                    // '6' is the '5' pattern plus the lower left segment 5.
                    case '6':
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    break;

                    // '7' is the top bar and the right side only.
                    case '7':
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    break;

                    case '8':
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    break;

                    // '9' is '8' without the lower left segment 5.
                    case '9':
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    break;
                    
                    // '-' lights only the middle bar.
                    case '-':
                    DrawSingleSegment(g,digitRect,segColor,7,rateBevel,segWidth,segInterval);
                    break;

                    // '.' lights only the corner square, segment 8.
                    case '.':
                    DrawSingleSegment(g, digitRect, segColor, 8, rateBevel, segWidth, segInterval);
                    break;

                    // '_' lights only the bottom bar.
                    case '_':
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    break;

                    // '(' and 'C' light the same four segments: top, left side and bottom.
                    case '(':
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    break;

                    case ')':
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    break;

                    // 'E' is the top, the whole left side, the middle and the bottom; 'F' below
                    // drops the bottom bar.
                    case 'E':
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    break;

                    // 'T' is the top bar with the left side below it.
                    case 'T':
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    break;

                    // 'A' and 'R' light the same six segments: everything except the bottom bar.
                    case 'A':
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    break;

                    // 'O' and 'D' light the same outer ring as '0'.
                    case 'O':
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    break;

                    case 'I':
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    break;

                    // 'N' is the outer ring without the bottom bar, an arch shape.
                    case 'N':
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    break;

                    case 'S':
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    break;

                    case 'R':
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    break;

                    // 'H' is both vertical sides plus the middle bar.
                    case 'H':
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    break;

                    // 'L' is the left side and the bottom bar.
                    case 'L':
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    break;

                    case 'D':
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    break;

                    // 'U' and 'V' are the outer ring without the top bar.
                    case 'U':
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    break;

                    case 'C':
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    break;

                    case 'F':
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    break;

                    // 'Y' is '9' without the top bar.
                    case 'Y':
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    break;

                    // 'G' is the 'C' shape plus the lower right segment 3.
                    case 'G':
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    break;

                    // 'P' is the upper loop of top, upper right, middle and upper left, plus the
                    // lower left segment.
                    case 'P':
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    break;

                    // 'B' lights all seven bars, the same set as '8'.
                    case 'B':
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    break;

                    case 'V':
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    break;

                    case 'J':
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    break;

                    // 'Z' lights the same five segments as '2'.
                    case 'Z':
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    break;
            }
        }

        /// <summary>
        /// 绘制数码位，通过调用DrawSingleSegment(...)实现
        /// </summary>
        /// <param name="g">GDI绘图表面</param>
        /// <param name="digitRect">数码位矩形</param>
        /// <param name="segColor">段颜色</param>
        /// <param name="backColor">背景内容色</param>
        /// <param name="tChar">数码位对应的字符</param>
        /// <param name="rateBevel">段斜角比值</param>
        /// <param name="segWidth">段宽度</param>
        /// <param name="segInterval">段间间距</param>
        private void DrawDigit(Graphics g, Rectangle digitRect, Color segColor, Color backColor, char tChar, float rateBevel, float segWidth, float segInterval)
        {
            // Paints a complete cell: the segments tChar does not use are filled in backColor
            // first, then its lit segments in segColor, so each cell shows the lit character over
            // the full ghost pattern. For 'I', segments 1, 4, 5, 6 and 7 get backColor and 2 and 3
            // get segColor. Segment 8 is drawn only for '.', so other cells show no ghost dot, and
            // a '.' takes a whole cell of its own.
            switch (tChar)
            {
                case '0':
                    DrawSingleSegment(g, digitRect, backColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    break;
                // Ghost segments are exactly the complement of the lit ones among 1 to 7; for '1'
                // that is the top, bottom, middle and whole left side.
                case '1':
                    DrawSingleSegment(g, digitRect, backColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    break;
                // For '2' the two unlit bars are the lower right 3 and the upper left 6.
                case '2':
                    DrawSingleSegment(g, digitRect, backColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    break;
                case '3':
                    DrawSingleSegment(g, digitRect, backColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    break;
                // For '4' the top, bottom and lower left bars stay unlit.
                case '4':
                    DrawSingleSegment(g, digitRect, backColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    break;
                // '5' leaves the upper right 2 and lower left 5 unlit, the mirror of the '2' pair.
                case '5':
                    DrawSingleSegment(g, digitRect, backColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    break;
                // Only the upper right segment 2 is unlit for '6'.
                case '6':
                    DrawSingleSegment(g, digitRect, backColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    break;
                // '7' leaves the bottom, middle and whole left side unlit.
                case '7':
                    DrawSingleSegment(g, digitRect, backColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    break;
                // '8' uses all seven bars, so no ghost segment is needed.
                case '8':
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    break;
                // Only the lower left segment 5 is unlit for '9'.
                case '9':
                    DrawSingleSegment(g, digitRect, backColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    break;
                // '-' ghosts the six outer segments and lights the middle bar.
                case '-':
                    DrawSingleSegment(g, digitRect, backColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    break;
                // '.' ghosts all seven bars and lights the corner square, so the dot appears
                // inside an unlit '8'.
                case '.':
                    DrawSingleSegment(g, digitRect, backColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 8, rateBevel, segWidth, segInterval);
                    break;
                // '_' ghosts every bar except the bottom one.
                case '_':
                    DrawSingleSegment(g, digitRect, backColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    break;
                case '(':
                    DrawSingleSegment(g, digitRect, backColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    break;
                case ')':
                    DrawSingleSegment(g, digitRect, backColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    break;
                case 'E':
                    DrawSingleSegment(g, digitRect, backColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    break;
                // 'T' ghosts the right side, the bottom and the middle bar.
                case 'T':
                    DrawSingleSegment(g, digitRect, backColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    break;
                // 'A' leaves only the bottom bar unlit.
                case 'A':
                    DrawSingleSegment(g, digitRect, backColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    break;
                case 'O':
                    DrawSingleSegment(g, digitRect, backColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    break;
                case 'I':
                    DrawSingleSegment(g, digitRect, backColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    break;
                // 'N' leaves the bottom and middle bars unlit.
                case 'N':
                    DrawSingleSegment(g, digitRect, backColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    break;
                case 'S':
                    DrawSingleSegment(g, digitRect, backColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    break;
                case 'R':
                    DrawSingleSegment(g, digitRect, backColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    break;
                // 'H' leaves the top and bottom bars unlit.
                case 'H':
                    DrawSingleSegment(g, digitRect, backColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    break;
                case 'L':
                    DrawSingleSegment(g, digitRect, backColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    break;
                case 'D':
                    DrawSingleSegment(g, digitRect, backColor, 7, rateBevel, segWidth, segInterval); 
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    break;
                // 'U' leaves the top and middle bars unlit, and 'V' below repeats the same
                // pattern.
                case 'U':
                    DrawSingleSegment(g, digitRect, backColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    break;
                case 'C':
                    DrawSingleSegment(g, digitRect, backColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    break;
                case 'F':
                    DrawSingleSegment(g, digitRect, backColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    break;
                case 'Y':
                    DrawSingleSegment(g, digitRect, backColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    break;
                case 'G':
                    DrawSingleSegment(g, digitRect, backColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    break;
                case 'P':
                    DrawSingleSegment(g, digitRect, backColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    break;
                // 'B' lights all seven bars with no ghost segment, so it looks the same as '8'.
                case 'B':
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    break;
                case 'V':
                    DrawSingleSegment(g, digitRect, backColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 6, rateBevel, segWidth, segInterval);
                    break;
                case 'J':
                    DrawSingleSegment(g, digitRect, backColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    break;
                // 'Z' leaves the lower right 3 and upper left 6 unlit, as '2' does.
                case 'Z':
                    DrawSingleSegment(g, digitRect, backColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 7, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, segColor, 4, rateBevel, segWidth, segInterval);
                    break;
                // A character with no case, such as a space, shows as an unlit '8'; the Text
                // setter upper-cases its value, so 'e' arrives here as 'E' and takes the 'E' case.
                default:
                    DrawSingleSegment(g, digitRect, backColor, 1, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 2, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 3, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 4, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 5, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 6, rateBevel, segWidth, segInterval);
                    DrawSingleSegment(g, digitRect, backColor, 7, rateBevel, segWidth, segInterval);
                    break;
            }
        }
        /// <summary>
        /// 释放全部GraphicsPath对象。
        /// </summary>
        private void ReleaseAllGraphicsPath()
        {
            // Disposes each cached path and nulls its slot, so InitGraphcisPath allocates fresh
            // paths and a repeated call does nothing.
            for (int i = 0; i < 8; i++)
            {
                if (m_pathSeg[i] != null)
                {
                    m_pathSeg[i].Dispose();
                    m_pathSeg[i] = null;
                }
            }
        }
        /// <summary>
        /// 初始化段路径结构，记录了8段边缘的几何状态
        /// </summary>
        /// <param name="Rect">数码位矩形实例</param>
        /// <param name="rateBevel">斜角比例</param>
        /// <param name="segWidth">段宽度</param>
        /// <param name="segInterval">段间间距</param>
        private void InitGraphcisPath(Rectangle Rect, float rateBevel, float segWidth, float segInterval)
        {
            // Identity matrix sheared by -0.1 in X: each point moves left by 0.1 times its Y, so
            // in a 36-pixel-high cell the bottom edge sits 3.6 pixels left of the top, giving the
            // italic slant. It is applied in cell-local coordinates, before DrawSingleSegment
            // moves the outline into its cell.
            Matrix mx = new Matrix(1, 0, 0, 1, 0, 0);
            mx.Shear(-0.1f, 0);
            // One six-point buffer is reused for every bar segment; AddPolygon copies the points
            // into the path, so overwriting them for the next segment leaves earlier outlines
            // intact.
            PointF[] arry = new PointF[6];
            // Four points for the square dot segment.
            PointF[] arryBevel = new PointF[4];
            // Allocates only empty slots; after ReleaseAllGraphicsPath every slot is null, so
            // every outline starts out empty.
            for (int i = 0; i < 8; i++)
            {
                if (m_pathSeg[i] == null)
                {
                    m_pathSeg[i] = new GraphicsPath();
                }
            }

            //起始点左上点，顺时针旋转。
            arry[0].X = segWidth * rateBevel + segInterval;
            arry[0].Y = segWidth * rateBevel;

            arry[1].X = segInterval + segWidth * rateBevel * 2;
            arry[1].Y = 0;

            arry[2].X = Rect.Width - segInterval - segWidth * rateBevel * 2;
            arry[2].Y = 0;

            arry[3].X = Rect.Width - segInterval - segWidth * rateBevel;
            arry[3].Y = segWidth * rateBevel;

            arry[4].X = Rect.Width - segInterval - segWidth;
            arry[4].Y = segWidth;

            arry[5].X = segWidth + segInterval;
            arry[5].Y = segWidth;

            //Segment A 第一段，水平顶边段
            m_pathSeg[0].AddPolygon(arry);
            // The top-bar hexagon has a bevelled corner at each end of its top edge and a shorter
            // inner edge at depth segWidth; with a 16x36 cell, segWidth 4, bevel 0.25 and gap 1,
            // its points are (2,1), (3,0), (13,0), (14,1), (11,4) and (5,4).
            m_pathSeg[0].CloseFigure();//结束绘制，关闭图形
            // The shear is applied to each segment only when IsItalic is set; the IsItalic setter
            // clears b_SegInit, so toggling it rebuilds all eight outlines.
            if (IsItalic)
            {
                m_pathSeg[0].Transform(mx);
            }

            //Segment B 顺时针旋转顶部右段
            arry[0].X = Rect.Width - segWidth;
            // The upper right bar runs from just below the top bar to just above the middle;
            // points 2 and 3 sit at Width+1, one pixel past the cell's right edge. With the 16x36
            // cell its points are (12,5), (15,2), (17,4), (17,14), (14,17) and (12,15).
            arry[0].Y = segWidth + segInterval;

            arry[1].X = Rect.Width - segWidth * rateBevel;
            arry[1].Y = segWidth * rateBevel + segInterval;

            arry[2].X = Rect.Width +1;
            arry[2].Y= segWidth * rateBevel * 2 + segInterval+1;

            arry[3].X = Rect.Width +1;
            // Rect.Height >> 1 is integer halving, so an odd height such as 37 puts the middle at
            // 18 and leaves the lower half one pixel taller.
            arry[3].Y= (Rect.Height >> 1) - segWidth * 0.5f - segInterval-1;

            arry[4].X = Rect.Width - segWidth * 0.5f;
            arry[4].Y = (Rect.Height >> 1) - segInterval;

            arry[5].X = Rect.Width - segWidth;
            arry[5].Y = (Rect.Height >> 1) - segWidth * 0.5f - segInterval;
            m_pathSeg[1].AddPolygon(arry);
            m_pathSeg[1].CloseFigure();//结束绘制，关闭图形
            if (IsItalic)
            {
                m_pathSeg[1].Transform(mx);
            }

            //Segment C 顺时针旋转底部右段
            arry[0].X = Rect.Width - segWidth;
            // The lower right bar mirrors the upper one below the middle gap, again reaching one
            // pixel past the right edge at points 2 and 3.
            arry[0].Y = (Rect.Height >> 1) + segInterval + segWidth * 0.5f;

            arry[1].X = Rect.Width - segWidth * 0.5f;
            arry[1].Y = (Rect.Height >> 1) + segInterval ;

            arry[2].X = Rect.Width+1;
            arry[2].Y = (Rect.Height >> 1) + segInterval + segWidth * 0.5f+1;

            arry[3].X = Rect.Width+1;
            arry[3].Y = Rect.Height - segInterval - segWidth * rateBevel * 2-1;

            arry[4].X = Rect.Width- segWidth * rateBevel;
            arry[4].Y = Rect.Height - segWidth * rateBevel - segInterval;

            arry[5].X = Rect.Width - segWidth;
            arry[5].Y = Rect.Height - segWidth - segInterval;
            m_pathSeg[2].AddPolygon(arry);
            m_pathSeg[2].CloseFigure();
            if (IsItalic)
            {
                m_pathSeg[2].Transform(mx);
            }

            //Segment D   水平底边段
            arry[0].X = segWidth * rateBevel + segInterval;
            // The bottom bar mirrors the top bar, with its outer edge on the cell's bottom line at
            // Rect.Height.
            arry[0].Y = Rect.Height - segWidth * rateBevel;

            arry[1].X = segWidth + segInterval;
            arry[1].Y = Rect.Height - segWidth;

            arry[2].X = Rect.Width - segInterval - segWidth;
            arry[2].Y = Rect.Height - segWidth;

            arry[3].X = Rect.Width - segInterval - segWidth * rateBevel;
            arry[3].Y = Rect.Height - segWidth * rateBevel;

            arry[4].X = Rect.Width - segInterval - segWidth * rateBevel * 2;
            arry[4].Y = Rect.Height;

            arry[5].X = segWidth * rateBevel * 2 + segInterval;
            arry[5].Y = Rect.Height;
            m_pathSeg[3].AddPolygon(arry);
            m_pathSeg[3].CloseFigure();
            if (IsItalic)
            {
                m_pathSeg[3].Transform(mx);
            }

            //Segment E 顺时针旋转底部左段
            arry[0].X = 0;
            // The lower left bar lies between x=0 and x=segWidth, from the middle gap down to just
            // above the bottom bar, with a bevelled lower end.
            arry[0].Y = (Rect.Height >> 1) + segInterval + segWidth * 0.5f;

            arry[1].X = segWidth * 0.5f;
            arry[1].Y = (Rect.Height >> 1) + segInterval;

            arry[2].X = segWidth;
            arry[2].Y = (Rect.Height >> 1) + segInterval + segWidth * 0.5f;

            arry[3].X = segWidth;
            arry[3].Y = Rect.Height - segWidth - segInterval;

            arry[4].X = segWidth * rateBevel;
            arry[4].Y = Rect.Height - segWidth * rateBevel - segInterval;

            arry[5].X = 0;
            arry[5].Y = Rect.Height - segInterval - segWidth * rateBevel * 2;
            m_pathSeg[4].AddPolygon(arry);
            m_pathSeg[4].CloseFigure();
            if (IsItalic)
            {
                m_pathSeg[4].Transform(mx);
            }

            //Segment F 顺时针旋转顶部左段
            arry[0].X = 0;
            // The upper left bar mirrors segment B on the left side, but without the one-pixel
            // overhang that B and C have on the right.
            arry[0].Y = segWidth * rateBevel * 2 + segInterval;

            arry[1].X = segWidth * rateBevel;
            arry[1].Y = segWidth * rateBevel + segInterval;

            arry[2].X = segWidth;
            arry[2].Y = segWidth + segInterval;

            arry[3].X = segWidth;
            arry[3].Y = (Rect.Height >> 1) - segWidth * 0.5f - segInterval;

            arry[4].X = segWidth * 0.5f;
            arry[4].Y = (Rect.Height >> 1) - segInterval;

            arry[5].X = 0;
            arry[5].Y = (Rect.Height >> 1) - segWidth * 0.5f - segInterval;
            m_pathSeg[5].AddPolygon(arry);
            m_pathSeg[5].CloseFigure();
            if (IsItalic)
            {
                m_pathSeg[5].Transform(mx);
            }

            //Segment G 第七段(水平中心位置) 
            arry[0].X = segWidth * 0.5f + segInterval;
            // The middle bar is a hexagon pointed at both ends, centred on the integer half height
            // and segWidth tall; in the 16x36 cell its tips are (3,18) and (13,18), and its flat
            // edges lie at Y 16 and 20.
            arry[0].Y = (Rect.Height >> 1);

            arry[1].X = segWidth + segInterval;
            arry[1].Y = (Rect.Height >> 1) - segWidth * 0.5f;

            arry[2].X = Rect.Width - segInterval - segWidth;
            arry[2].Y = (Rect.Height >> 1) - segWidth * 0.5f;

            arry[3].X = Rect.Width - segInterval - segWidth * 0.5f;
            arry[3].Y = (Rect.Height >> 1);

            arry[4].X = Rect.Width - segInterval - segWidth;
            arry[4].Y = (Rect.Height >> 1) + segWidth * 0.5f;

            arry[5].X = segWidth + segInterval;
            arry[5].Y = (Rect.Height >> 1) + segWidth * 0.5f;
            m_pathSeg[6].AddPolygon(arry);
            m_pathSeg[6].CloseFigure();//结束绘制，关闭图形
            if (IsItalic)
            {
                m_pathSeg[6].Transform(mx);
            }

            //Segment H  最后一段，小数点位置
            arryBevel[0].X = 0;
            // The dot is a segWidth square in the bottom-left corner of the cell; with segWidth 4
            // and height 36 it covers X 0 to 4 and Y 32 to 36.
            arryBevel[0].Y = Rect.Height;

            arryBevel[1].X = segWidth;
            arryBevel[1].Y = Rect.Height;

            arryBevel[2].X = segWidth;
            arryBevel[2].Y = Rect.Height - segWidth;

            arryBevel[3].X = 0;
            arryBevel[3].Y = Rect.Height - segWidth;
            m_pathSeg[7].AddPolygon(arryBevel);
            m_pathSeg[7].CloseFigure();//结束绘制，关闭图形
            if (IsItalic)
            {
                m_pathSeg[7].Transform(mx);
            }
            mx.Dispose();
            // The cache is marked valid only after all eight outlines exist; the following
            // DrawSingleSegment calls reuse them until a resize, a geometry setter or EndInit
            // clears the flag.
            b_SegInit = true;
        }

        /// <summary>
        /// 绘制一组数码位，数量取决于CharCount属性。
        /// </summary>
        /// <param name="g">GDI绘图实例</param>
        /// <param name="segWidth">段宽度</param>
        /// <param name="segInterval">段间间隔</param>
        private void DrawDigits(Graphics g, float segWidth, float segInterval)
        {
            // Cells are laid out from the client height alone: width is half the height, X steps
            // by that width from a 5-pixel left offset, and each cell is then shrunk by margin on
            // every side. With height 40 and a 1-pixel gap, margin is 2 and cell i spans X 20i+7
            // to 20i+23 and Y 2 to 38; cells past the control width are drawn but clipped.
            Rectangle baseRect = base.ClientRectangle;
            Rectangle digitRect;//单数码位边框
            digitRect = new Rectangle();
            int digit_width = (int)(baseRect.Height * DIGIT_WIDTH_RATIO);//数码位宽度
            int digit_height = baseRect.Height;//数码位高度
            int digitCount = m_totalDigits;//数码位数量
            //段间距不大于0.5时边距为1
            int margin = segInterval > 0.5 ? (int)(segInterval * 2f) : 1;

            // blankCells is the number of leading cells left empty for right alignment. With
            // CharCount 5 and Text "12", blankCells is 3, so the text occupies cells 3 and 4. When
            // Text is as long as the cell count or longer, it is 0, and only the first CharCount
            // characters show. Left alignment also shows only the first CharCount characters.
            int blankCells = 0;
            if(m_textAlignment == TextAlignment2.Right)
			{
				if(Text.Length>=digitCount)
				{
                    blankCells = 0;
				}
				else
				{
					blankCells = digitCount - Text.Length;
				}
			}	
            // Every pass rebuilds the cell rectangle from scratch, because Inflate below changes
            // it in place and the shrink must not pile up from cell to cell.
            for (int i = 0; i < digitCount; i++)
            {
                digitRect.Width = digit_width;
                digitRect.Height = digit_height;
                digitRect.X = i * digitRect.Width + 5;
                digitRect.Y = 0;
                // The margin is applied after positioning, so cells keep their full-width pitch
                // while the drawn area shrinks by margin on each side, leaving a gap of twice the
                // margin between neighbours.
                digitRect.Inflate(-margin, -margin);
                // Left alignment fills cells from the left and ghosts the rest; with CharCount 5
                // and Text "12", cells 0 and 1 show 1 and 2, and cells 2 to 4 show an unlit '8'.
                if (m_textAlignment == TextAlignment2.Left)
                {
                    if (i < Text.Length)
                    {
                        DrawDigit(g, digitRect,this.ForeColor, m_backColor, Text[i], m_rateBevel, segWidth, segInterval);
                    }
                    else
                    {
                        // Padding cells use the single-color overload with '8', which paints all
                        // seven bars in the unlit color and no dot.
                        DrawDigit(g, digitRect,this.m_backColor, '8', m_rateBevel, segWidth, segInterval);
                    }
                }
                else
                {
					if(i>=blankCells)
					{
                        // i - blankCells maps a cell back to its character index. Because i >=
                        // blankCells and the cell count is at least the text length in this branch,
                        // the index stays within Text.
                        DrawDigit(g, digitRect,this.ForeColor, m_backColor, Text[i - blankCells], m_rateBevel, segWidth, segInterval);
					}
					else
					{
                        // Leading padding cells for right alignment, drawn the same way as the
                        // trailing padding in left alignment.
                        DrawDigit(g, digitRect,this.m_backColor, '8', m_rateBevel, segWidth, segInterval);
					}

                }
            }
        }

        /// <summary>
        /// 获取段宽度与段间隔的比例。
        /// </summary>
        /// <param name="segRatio">返回段宽度比率</param>
        /// <param name="intervalRatio">返回间距比率</param>
        private void GetSegWidthRatio(out float segRatio,out float intervalRatio)
        {
            // Both outputs are pixel sizes: the cell width (half the client height) times the two
            // fractions. A height of 40 gives 20 * 0.2 = 4 for segment width and 20 * 0.05 = 1 for
            // the gap.
            float digit_width = base.ClientRectangle.Height * DIGIT_WIDTH_RATIO;

            segRatio = digit_width * this.m_segWidthRatio;
            intervalRatio = digit_width * this.m_intervalRatio;
        }

        /// <summary>
        /// 绘制圆角背景边围。
        /// </summary>
        /// <param name="g">GDI绘图实例</param>
        /// <param name="baseRect">控件矩形信息</param>
        /// <param name="adjust">圆角半径</param>
        /// <param name="bkColor">背景色</param>
        /// <param name="bkColor2">渐变的第二背景色</param>
        /// <param name="borderColor">边围线颜色</param>
        /// <param name="borderWidth">边围线宽度</param>
        /// <param name="fillGradient">是否在背景中填充渐变色</param>
        /// <param name="drawBorder">是否绘制边围线</param>
        void DoDrawRichBackground(Graphics g, Rectangle baseRect,float adjust, Color bkColor, Color bkColor2,
                                                                    Color borderColor, int borderWidth, bool fillGradient, bool drawBorder)
        {
            // 构建背景几何形状 GraphicsPath
            GraphicsPath gp = new GraphicsPath();
            // Each corner arc sits in a square whose side is twice the radius; radius 5 on a
            // 100x40 rectangle at the origin puts the squares at (0,0), (89,0), (89,29) and
            // (0,29), each 10 pixels wide.
            float d = adjust + adjust;
            RectangleF arc = new RectangleF(0, 0, d, d);

            Brush brush = null;

            arc.X = baseRect.Left;
            arc.Y = baseRect.Top;
            // The four quarter arcs are added clockwise from the top-left, and GraphicsPath joins
            // each arc to the previous one with a straight line, which forms the top, right and
            // bottom sides; CloseFigure adds the left side.
            gp.AddArc(arc, 180, 90);

            // The extra -1 puts the right and bottom arcs on the last pixel column and row inside
            // baseRect rather than one pixel outside it.
            arc.X = baseRect.Right - 1 - d;
            gp.AddArc(arc, 270, 90);

            arc.Y = baseRect.Bottom - 1 - d;
            gp.AddArc(arc, 0, 90);

            arc.X = baseRect.Left;
            gp.AddArc(arc, 90, 90);

            gp.CloseFigure();

            //渐变填充
            if (fillGradient)
            {
                // Angle 90 runs the gradient from bkColor at the top of baseRect to bkColor2 at
                // the bottom.
                brush = new LinearGradientBrush(baseRect, bkColor, bkColor2, 90, false);
            }
            else
            {
                brush = new SolidBrush(bkColor);
            }
            // Antialiasing is forced on for the curved fill and outline whatever SmoothingEnabled
            // says, and is restored after the border so the segment drawing that follows uses the
            // control's own setting.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.FillPath(brush, gp); //绘制背景

            //绘制框体
            if (drawBorder)
            {
                // The border pen takes the caller's width: the BorderStyle value 1 to 5 from
                // DrawBackground, while DrawHighlight passes 0 with drawBorder false, so no pen is
                // made there.
                Pen drawPen = new Pen(borderColor);
                drawPen.Width = borderWidth;
                g.DrawPath(drawPen, gp);
                drawPen.Dispose();
            }

            //还原到原来的状态
            g.SmoothingMode = this.SmoothingEnabled ? SmoothingMode.AntiAlias : SmoothingMode.None;
            brush.Dispose();
            gp.Dispose();
        }

        /// <summary>
        /// 绘制背景矩形
        /// </summary>
        /// <param name="g"> GDI绘图实例 </param>
        /// <param name="baseRect">控件矩形信息</param>
        /// <param name="bkColor">背景色</param>
        /// <param name="bdColor">渐变的第二背景色</param>
        /// <param name="focusedColor">边框色</param>
        /// <param name="borderWidth">边框宽度</param>
        /// <param name="fillGradient">是否渐变背景</param>
        /// <param name="bFlat">是否绘制边框</param>
        private void DoDrawRectBackground(Graphics g, Rectangle baseRect, 
            Color bkColor, Color bdColor, Color focusedColor, int borderWidth, bool fillGradient, bool bFlat)
        {
            Brush brush = null;

            // Fills the whole client rectangle, with the same top-to-bottom gradient direction as
            // the rounded version.
            if (fillGradient)
            {
                brush = new LinearGradientBrush(baseRect, bkColor, bdColor, 90);
                g.FillRectangle(brush, baseRect);
            }
            else
            {
                brush = new SolidBrush(bkColor);
                g.FillRectangle(brush, baseRect);
            }

            if (bFlat)
            {
                // DrawRectangle's one-pixel outline covers Width+1 by Height+1 pixels, so the
                // rectangle is shrunk by one first to keep the right and bottom lines inside the
                // control.
                baseRect.Width -= 1;
                baseRect.Height -= 1;
                // The outline uses a default one-pixel pen in the focus-dependent color; bFlat,
                // passed as BorderStyle != 0, decides whether it is drawn at all.
                Pen drawPen = new Pen(focusedColor);
                g.DrawRectangle(drawPen, baseRect);
                drawPen.Dispose();
            }

            brush.Dispose();//回收内存
        }

        /// <summary>
        /// 绘制控件的背景。
        /// </summary>
        /// <param name="g">GDI绘图实例</param>
        private void DrawBackground(Graphics g)
        {
            Rectangle ret = base.ClientRectangle;
            // FocusedBorderColor applies while the control has focus; the focus handlers
            // invalidate on each change, so this choice is made again after every focus change.
            Color focusColor = this.Focused == false ? m_borderColor :	m_focusedBorderColor;

            //绘制背景
            if (m_isRounded)
            {
                // Rounded mode always paints, even with a Transparent first color, so its border
                // still shows; areas outside the arcs keep whatever OnPaintBackground painted.
                DoDrawRichBackground(g, ret, m_rectRadius, m_backgroundColorOne, m_backgroundColorTwo, focusColor, m_borderStyle, m_isGradientFill, m_borderStyle != 0);
            }
            else
            {
                // In square mode a Transparent first color skips both fill and border, leaving
                // only the base background under the digits.
                if (m_backgroundColorOne == Color.Transparent)
                {
                    return;
                }
                DoDrawRectBackground(g, ret,m_backgroundColorOne, m_backgroundColorTwo, focusColor, m_borderStyle, m_isGradientFill, m_borderStyle != 0);
            }
        }

        /// <summary>
        /// Overlays a translucent white band on the top half of the client area, inset by 2 pixels,
        /// as a rounded shape with no border, fading from alpha 100 at the top to HighlightAlpha at
        /// the bottom. On a 100x40 control the band spans (2,2) to (98,18).
        /// </summary>
        private void DrawHighlight(Graphics g)
        {
            if (m_enableHighlight)
            {
                Rectangle ret = base.ClientRectangle;

                ret.Height = ret.Height >> 1;
                ret.Inflate(-2, -2);

                // 设置颜色
                Color tmpColor = Color.FromArgb(100, 255, 255, 255);
                Color nColor = Color.FromArgb(this.m_highlightOpac, 255, 255, 255);
                // The band radius is one less than CornerRadius but never less than 1:
                // CornerRadius 5 gives 4, and CornerRadius 1 or 2 gives 1.
                DoDrawRichBackground(g, ret, m_rectRadius - 1 > 1 ? m_rectRadius - 1 : 1, tmpColor, nColor, Color.Empty, 0, true, false);
            }
        }
        /// <summary>
        /// 控件绘制引擎，重载了Control类的OnPaint方法。
        /// </summary>
        /// <param name="e">绘图事件信息</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Smoothing is set from SmoothingEnabled for the whole paint; DoDrawRichBackground
            // overrides it for a moment and puts the same value back.
            g.SmoothingMode = this.SmoothingEnabled ? SmoothingMode.AntiAlias : SmoothingMode.None;//关闭锯齿边 打开抗拒齿边

            float segRatio = 0;
            float intervalRatio = 0;

            // A control smaller than 20 pixels in either direction paints nothing here, so only
            // the base background from OnPaintBackground shows.
            if ((base.ClientRectangle.Height >= 20) && (base.ClientRectangle.Width >= 20))
				{
					// Order matters: the background first, then the digits over it, then the
					// highlight band over the digits so it tints them.
					DrawBackground(g);

					//定义工具变量
					GetSegWidthRatio(out segRatio, out intervalRatio);
					DrawDigits(g, segRatio, intervalRatio);
					DrawHighlight(g);
				}
        }

        /// <summary>
        /// 绘制背景图片事件处理，重载了Control的OnPaintBackground方法。
        /// </summary>
        /// <param name="e">绘图事件信息</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Delegates to the base, which paints BackColor; with the default Transparent
            // BackColor that shows the parent behind the control.
            base.OnPaintBackground(e);
        }

        /// <summary>
        /// 当控件的尺寸发生改变时触送，重载了Control的OnSizeChanged方法。
        /// </summary>
        /// <param name="e">事件信息</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // A new height changes the cell size the cached outlines were built for, so the next
            // DrawSingleSegment call rebuilds them.
            b_SegInit=false;
            base.OnSizeChanged(e);
        }

        #endregion

        #region 控件属性
        /// <summary>
        /// 是否绘制斜体
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [Description("Turn on/off the italic text style.")]
        [DefaultValue(false)]
        public bool IsItalic
        {
            get
            {
                return m_isItalic;
            }
            set
            {
                // Assigning the current value returns early, so no rebuild or repaint happens.
                if (m_isItalic == value)
                {
                    return;
                }

                m_isItalic = value;

                // The cache is cleared even during initialization, unlike the ratio setters,
                // because the shear is built into the outlines themselves.
                b_SegInit=false;//标记位图显示性质改变

                //触发事件Paint事件
                if (!m_IsInit)
                {
                    base.Invalidate(); 
                }
            }
        }

        /// <summary>
        /// 是否启用抗锯齿
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [Description("Turn on/off the smoothing mode.")]
        [DefaultValue(false)]
        public bool SmoothingEnabled
        {
            get
            {
                return m_smoothingModeAntiAlias;
            }
            set
            {
                if (m_smoothingModeAntiAlias == value)
                {
                    return;
                }
                // No cache reset here: smoothing is a Graphics setting applied in OnPaint, not
                // part of the outlines.
                m_smoothingModeAntiAlias = value;
                if(!m_IsInit)	 
				{
					base.Invalidate();
				}
            }
        }

        /// <summary>
        /// 框体轮廓样式
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [Description("Set the border style")]
        [DefaultValue(1)]
        public int BorderStyle
        {
            get
            {
                return m_borderStyle;
            }
            set
            {
                if (m_borderStyle == value)
                {
                    return;
                }

                // 0 hides the border, and 1 to 5 also sets the rounded border's pen width; any
                // other value throws ArgumentException with a message from StringTable and keeps
                // the old value.
                if (value >= 0 && value <= 5)
                {
                    m_borderStyle = value;
                    if (!m_IsInit)	 
					{
						base.Invalidate();
					}
                }
                else    //类型范围溢出，作无效参数报错
                {
                    throw new ArgumentException(StringTable.GetString50());
                }
            }
        }

        /// <summary>
        /// 框体轮廓颜色
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [Description("Set the border color")]
        [DefaultValue(typeof(Color), "Gray")]
        public Color BorderColor
        {
            get
            {
                return m_borderColor;
            }
            set
            {
                if (value == m_borderColor)
                {
                    return;
                }
                // Used only while the control lacks focus; FocusedBorderColor takes over when it
                // has focus.
                m_borderColor = value;

                if(!m_IsInit)	 
				{
					base.Invalidate();
				}
            }
        }

        /// <summary>
        /// 框体获得焦点的颜色
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [Description("Set the focused border color.")]
        [DefaultValue(typeof(Color), "Cyan")]
        public Color FocusedBorderColor
        {
            get
            {
                return m_focusedBorderColor;
            }
            set
            {
                if (value == m_focusedBorderColor)
                {
                    return;
                }
                m_focusedBorderColor = value;

                if(!m_IsInit)	 
				{
					base.Invalidate();
				}
            }
        }

        /// <summary>
        /// 获取或设置高亮区域设置
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [Description("Set the opaque value of the highlight")]
        [DefaultValue(50)]
        public byte HighlightAlpha
        {
            get
            {
                return m_highlightOpac;
            }
            set
            {
                // byte already excludes negative values, so the valid range is 0 to 100; a larger
                // value throws and keeps the old one.
                if (value > 100)
                {
                    throw new ArgumentException(StringTable.GetString51());
                }

                if (m_highlightOpac == value)
                {
                    return;
                }

                m_highlightOpac = value;
                if(!m_IsInit)	 
				{
					base.Invalidate();
				}
            }
        }

        /// <summary>
        /// 设定是否显示高亮区域效果
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [Description("Set whether to show highlight area on the control")]
        [DefaultValue(false)]
        public bool ShowHighlight
        {
            get { return m_enableHighlight; }
            set
            {
                if (m_enableHighlight == value)
                {
                    return;
                }

                // DrawHighlight reads this on every paint and draws nothing when it is false.
                m_enableHighlight = value;
                if (!m_IsInit)	 
				{
					base.Invalidate();
				}
            }
        }

        /// <summary>
        /// 圆角边围线的半径
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [Description("Set the corner radius for the background rectangle.")]
        [DefaultValue(5)]
        public int CornerRadius
        {
            get
            {
                return m_rectRadius;
            }
            set
            {
                // Valid range is 1 to 10 pixels, and out-of-range values throw before anything
                // changes; it sets the rounded background radius, and one pixel less, the
                // highlight radius.
                if (value < 1 || value > 10)
                {
                    throw new ArgumentException(StringTable.GetString52());
                }

                if (m_rectRadius == value)
                {
                    return;
                }

                m_rectRadius = value;
                if(!m_IsInit)	 
				{
					base.Invalidate();
				}
            }
        }

        /// <summary>
        /// 是否采用渐变填充背景
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [Description("Set if the background was filled in gradient colors")]
        [DefaultValue(false)]
        public bool GradientFill
        {
            get
            {
                return m_isGradientFill;
            }
            set
            {
                if (m_isGradientFill == value)
                {
                    return;
                }

                // Applies to both background styles; the highlight band always uses a gradient
                // whatever this is set to.
                m_isGradientFill = value;

                if (!m_IsInit)	 
				{
					base.Invalidate();
				}
            }
        }
        /// <summary>
        /// 背景色1
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [Description("Set thr first custom background color")]
        [DefaultValue(typeof(Color), "System.Drawing.Color.Black")]
        public Color BackgroundColor1
        {
            set
            {
                // There is no equality check, so assigning the same color still repaints;
                // Transparent hides the square background and its border but not the rounded one.
                m_backgroundColorOne = value;
                if (!m_IsInit)	 
				{
					base.Invalidate();
				}
            }
            get
            {
                return m_backgroundColorOne;
            }
        }

        /// <summary>
        /// 背景色2
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [Description("Set thr second custom background color")]
        [DefaultValue(typeof(Color), "System.Drawing.Color.DimGray")]
        public Color BackgroundColor2
        {
            set
            {
                // Visible only when GradientFill is on, as the bottom end of the background
                // gradient.
                m_backgroundColorTwo = value;
                if (!m_IsInit)	 
				{
					base.Invalidate();
				}
            }
            get
            {
                return m_backgroundColorTwo;
            }
        }

        /// <summary>
        /// 是否以圆角边围绘制背景
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [Description("Set the background bound style")]
        [DefaultValue(false)]
        public bool BoundBackground
        {
            get
            {
                return m_isRounded;
            }
            set
            {
                if (m_isRounded == value)
                {
                    return;
                }

                // True selects the rounded path in DrawBackground, false the square one.
                m_isRounded = value;
                if (!m_IsInit)	 
				{
					base.Invalidate();
				}
            }
        }

        /// <summary>
        /// 段间距离比重，0-100之间
        /// </summary>
        [Browsable(true)]
        [Category("Behavior")]
        [Description("Set segment interval ratio")]
        [DefaultValue(40)]
        public int SegmentInterval
        {
            get
            {
                // Reverses the setter's 0.01 + value/1000 mapping, so the default ratio 0.05 reads
                // back as about 40; the int cast truncates toward zero.
                return (int)((m_intervalRatio - 0.01f) * 1000);
            }
            set
            {
                if (value >= 0 && value <= 100)
                {
                    // 0 gives a gap of 0.01 of the cell width and 100 gives 0.11; with 20-pixel
                    // cells that is 0.2 to 2.2 pixels, and a gap over 0.5 pixels also widens the
                    // cell margin in DrawDigits, to 4 at 2.2.
                    m_intervalRatio = 0.01f + value * 0.001f;
                    if(!m_IsInit)	 
					{
						// The cache is reset here only outside BeginInit/EndInit. During
						// initialization, EndInit clears b_SegInit.
						b_SegInit = false;
						base.Invalidate();
					}
                }
                else
                {
                    throw new ArgumentException(StringTable.GetString53());
                }
            }
        }

        /// <summary>
        /// 字符的方向,是左对齐还是右对齐
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [Description("Set the alignment of the text")]
        [DefaultValue(typeof(TextAlignment2), "Left")]
        public TextAlignment2 TextAlignment
        {
            get { return m_textAlignment; }
            set
            {
                // There is no equality check, so every assignment repaints outside initialization;
                // no cache reset is needed because cell geometry doesn't depend on alignment.
                m_textAlignment = value;
                if(!m_IsInit)	 
				{
					base.Invalidate();
				}
            }
        }

        /// <summary>
        /// 段的宽度比例，0-100之间
        /// </summary>
        [Browsable(true)]
        [Category("Behavior")]
        [Description("Set the segment width ratio")]
        [DefaultValue(50)]
        public int SegmentWidth
        {
            get
            {
                // Reverses the setter's 0.1 + value/500 mapping, so the default ratio 0.2 reads
                // back as 50.
                return (int)((m_segWidthRatio - 0.1f) * 500);
            }
            set
            {
                if (value >= 0 && value <= 100)
                {
                    // 0 gives segments 0.1 of the cell width and 100 gives 0.3; with 20-pixel
                    // cells that is 2 to 6 pixels. As with SegmentInterval, the cache is reset
                    // only outside initialization.
                    m_segWidthRatio = 0.1f + value * 0.002f;
                    if(!m_IsInit)	 
					{
						b_SegInit = false;
						base.Invalidate();
					}
                }
                else
                {
                    throw new ArgumentException(StringTable.GetString53());
                }
            }
        }

        /// <summary>
        /// 数码位数量
        /// </summary>
        [Browsable(true)]
        [Category("Behavior")]
        [Description("Set the total number of characters to display")]
        [DefaultValue(5)]
        public int CharCount
        {
            get
            {
                return m_totalDigits;
            }
            set
            {
                // At least 2 cells and no upper bound; cells past the control width are drawn but
                // clipped. No cache reset is needed, because cell size comes from the height
                // alone.
                if (value >= 2)
                {
                    m_totalDigits = value;
                    if (!m_IsInit)	 
					{
						base.Invalidate();
					}
                }
                else
                {
                    throw new ArgumentException(StringTable.GetString54());
                }
            }
        }

        /// <summary>
        /// 倾斜段的比例
        /// </summary>
        [Browsable(true)]
        [Category("Behavior")]
        [Description("Set the bevel rate of each segment")]
        [DefaultValue(0.5f)]
        public float BevelRate
        {
            get
            {
                // The public value is twice the stored one, so the stored default of 0.25 reads
                // back as 0.5.
                return m_rateBevel*2;
            }
            set
            {
                if (value >= 0 && value <= 1)
                {
                    // Halving keeps the bevel at most half the segment width; with segWidth 4,
                    // BevelRate 1 gives 2-pixel bevels, and 0 puts the bevel points on the bar
                    // corners.
                    m_rateBevel = value/2;
                    if (!m_IsInit)	 
					{
						b_SegInit = false;
						base.Invalidate();
					}
                }
                else
                {
                    throw new ArgumentException(StringTable.GetString55());
                }
            }
        }

        /// <summary>
        /// 背景数码位的颜色
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [Description("Set the color of background characters")]
        [DefaultValue(typeof(Color), "System.Color.DimGray")]
        public Color BackgroundCharColor
        {
            set
            {
                if (m_backColor == value)
                {
                    return;
                }

                // Used for ghost segments and padding cells; no cache reset is needed because the
                // outlines carry no color.
                m_backColor = value;
                if(!m_IsInit)	 
				{
					base.Invalidate();
				}
            }
            get
            {
                return m_backColor;
            }
        }
        #endregion

        #region 覆盖父类属性
        /// <summary>
        /// 获取或者设置文本
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [Description("Set text of the control")]
        [DefaultValue("")]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                // Upper-casing lets lowercase letters reach the uppercase glyph cases in
                // DrawDigit; the null-conditional passes null to the base unchanged.
                base.Text = value?.ToUpper();
                if (!m_IsInit)	 
				{
					base.Invalidate();
				}
            }
        }

        /// <summary>
        /// 覆盖父类背景图片
        /// </summary>
        [Browsable(false)]
        public override Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set
            {
                // Any assigned image is dropped by storing null, so the base background paint
                // never has an image to draw behind the digits.
                base.BackgroundImage = null;
            }
        }

        /// <summary>
        /// 覆盖父类中背景图片布局屏蔽
        /// </summary>
        [Browsable(false)]
        public override ImageLayout BackgroundImageLayout
        {
            get { return base.BackgroundImageLayout; }
            // The setter ignores the value, so the layout stays at the base default.
            set
            {
            }
        }

        /// <summary>
        /// 覆盖父类中字体属性屏蔽
        /// </summary>
        [Browsable(false)]
        public override Font Font
        {
            get { return base.Font; }
            // Assignments are ignored: glyphs come from segment outlines, not from text rendering,
            // so a font would have no effect.
            set
            {
            }
        }
        #endregion

        #region ISupportInitialize 接口实现

        /// <summary>
        /// 控件初始化操作
        /// </summary>
        void ISupportInitialize.BeginInit()
        {
            // While initializing, property setters skip Invalidate. EndInit then rebuilds the
            // segment outlines and repaints once.
            m_IsInit = true;
        }

        /// <summary>
        /// 初始化完毕操作
        /// </summary>
        void ISupportInitialize.EndInit()
        {
            // Clearing the cache here covers geometry setters that skipped their own reset during
            // initialization; the single Invalidate then paints with every value in place.
            m_IsInit = false;
            b_SegInit = false;
            base.Invalidate();//引发绘图事件
        }
        #endregion

        #region 事件处理
        /// <summary>
        /// 单击事件激活控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClick(object sender, EventArgs e)
        {
            // Focus makes this control the KeyDown target and, through OnFocusStateChanged,
            // repaints the border in FocusedBorderColor.
            base.Focus();//激活控件
        }

        /// <summary>
        /// 控件激活接收按键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+C copies the displayed Text, already upper-cased by its setter, to the
            // clipboard.
            if ((e.Control) && e.KeyCode == Keys.C)
            {
                // Clipboard.SetText throws for an empty string or when another process holds the
                // clipboard; the empty catch turns any such failure into doing nothing.
                try
                {
                    Clipboard.SetText(this.Text);
                }
                catch { }
            }
        }

        /// <summary>
        /// 控件焦点事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFocusStateChanged(object sender, EventArgs e)
        {
            // Shared by GotFocus and LostFocus; the repaint lets DrawBackground pick the border
            // color for the new focus state.
            base.Invalidate();
        }
        #endregion

        #region 组件设计代码

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SevenSegmentDisplay
            // 
            this.AllowDrop = true;
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        /// <summary>
        /// 文本对齐方式
        /// </summary>
        public enum TextAlignment2 : int
        {
            /// <summary>
            /// Left fills cells starting at cell 0 and pads the end with unlit '8' cells.
            /// </summary>
            Left = 0,
            /// <summary>
            /// Right pads the start with unlit '8' cells, so the last character lands in the last
            /// cell.
            /// </summary>
            Right = 1,
        }
    }
}
