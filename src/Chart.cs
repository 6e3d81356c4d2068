/*
 * Draws a Windows Forms line chart of integer series. A legend of check boxes sits in a scrolling
 * panel on the right, and two radio buttons switch the Y axis between a linear and a base-10
 * logarithmic scale. The public methods edit Series and its parallel LogPoint, CheckBox and Label
 * lists by the same index, keep the shared extremes minX, maxX, minY and maxY current, and request
 * a repaint. A paint runs DrawOnGraphics: it measures label widths, builds the Y and X tick lists,
 * then maps each point of every checked series to pixels and draws it. Tick steps, coefficients,
 * plot edges, decade exponents and flags pass between methods through instance fields, so the
 * order of calls inside a paint matters. DrawToBitmap and DrawToMetafile render the same picture,
 * with painted copies of the legend and radio buttons, into an image handed to the caller.
 */
using System;                        // базовая библиотека
using System.Collections.Generic;    // List
using System.ComponentModel;         // Designer
using System.Drawing;                // Color, Pen, Brush, Graphics, Bitmap, Font
using System.Drawing.Drawing2D;      // DashStyle, SmoothingMode
using System.Drawing.Imaging;        // EmfType, Metafile
using System.IO;                     // MemoryStream
using System.Reflection;             // Assembly
using System.Windows.Forms;          // Control, Panel, CheckBox, Label, RadioButton, PaintEventArgs

namespace Chart
{
    /// <summary>
    /// The Designer attribute names ChartDesigner as the design-time designer for this control;
    /// Invalidate is implemented explicitly for IChart at the end of the class.
    /// </summary>
    [Designer(typeof(ChartDesigner))]
    public class Chart : Control, IChart
    {
        // флаги
        bool repaintFlag = true;   // если true, то график перерисовывается
        /// <summary>
        /// Painting reads rBDec.Checked and rBLog.Checked, not this flag. The flag is set through
        /// AxisYScale, which also checks the matching radio button, and the constructor reads it to
        /// pick the initial button. Clicking a radio button does not change it.
        /// </summary>
        bool flagForScale = true;  // масштаб по Y, если true, то десятичный, иначе - логарифмический
        bool flagForUnits = true;  // единицы шкалы по Х
        /// <summary>
        /// Read only by EnableSmoothing, which turns anti-aliasing on only where a caller passes
        /// mode true: series lines, frames and the painted radio buttons. Text and ticks in
        /// MakeAllDrawings are drawn with it off.
        /// </summary>
        bool fSmoothing = true;    // для включения|отключения сглаживания

        // поля для текстов
        string name = " ";  // название графика (названия пишутся тут)
        /// <summary>
        /// Drawn at the right end of the X axis by MakeAllDrawings.
        /// </summary>
        string unit = " ";  // единицы измерения шкалы Х (названия пишутся тут)

        /// <summary>
        /// CheckBox, Label, Series and LogPoint are parallel: entry i of each belongs to series i.
        /// Every method that adds or removes a series changes all four together, so an index taken
        /// from Series is used directly on the others.
        /// </summary>
        List<CheckBox> CheckBox = new List<CheckBox>();
        List<Label> Label = new List<Label>();
        /// <summary>
        /// The four tick lists are cleared and refilled during each paint by the Marking methods
        /// and read by MakeAllDrawings; Text_markingX entries are also copied into save_marking so
        /// the next paint can reuse them.
        /// </summary>
        List<text_marking> Text_markingY = new List<text_marking>();
        List<small_marking> Small_markingY = new List<small_marking>();
        List<small_marking> Small_markingX = new List<small_marking>();
        List<text_marking> Text_markingX = new List<text_marking>();
        /// <summary>
        /// Each CSeries carries a name, a colour cl, the point list SeriesData and pointCount,
        /// which DelPoint raises for every removed point and the int[] Add uses to keep X numbering
        /// increasing.
        /// </summary>
        List<CSeries> Series;
        /// <summary>
        /// Starts as a copy of each series' Y values. In log mode FindFontSizes overwrites them,
        /// through Logarithm, with decade offsets above minDecadeY, which LogPoints then scales to
        /// pixels.
        /// </summary>
        List<LogPoint> LogPoint;

        List<CSeries> point = new List<CSeries>();

        /// <summary>
        /// Holds the legend rows, one check box and one label per series, and scrolls when they
        /// don't fit; panel_Paint_1 draws a colour sample beside each row.
        /// </summary>
        Panel panel = new Panel();
        /// <summary>
        /// A black panel the same size as panel, kept 3 px right of and 3 px below it; it holds no
        /// controls.
        /// </summary>
        Panel panel1 = new Panel();

        /// <summary>
        /// Both buttons are direct children of the chart, so Windows Forms keeps at most one of
        /// them checked. Their CheckedChanged handlers only request a repaint, and painting reads
        /// Checked to choose the scale.
        /// </summary>
        RadioButton rBDec = new RadioButton();
        RadioButton rBLog = new RadioButton();

        const int rect = 50;
        /// <summary>
        /// Width of both legend panels; OnResize keeps the control at least this plus 70 px wide.
        /// </summary>
        const int panelWidth = 110;
        /// <summary>
        /// Gap added to the Y label height when checking whether Y labels would collide. It is also
        /// added to FindPanelHeight's row total and subtracted from each painted check box height.
        /// </summary>
        const int deltaY = 2;
        /// <summary>
        /// Besides serving as a horizontal gap, 20 caps the iteration count of most tick loops. It
        /// is also the vertical spacing of the two radio buttons and the margin FindMultipleFloat
        /// adds to the label width.
        /// </summary>
        const int deltaX = 20;
        /// <summary>
        /// Point size of the axis-label font; SmallMarkingY also uses it as the minimum pixel
        /// spacing of minor Y ticks.
        /// </summary>
        const int fontSize = 7;
        /// <summary>
        /// Used as 50 percent for the middle of the plot, as the cap on Y labels in
        /// FillTextMarkingY, and in the offsets that keep the radio buttons clear of the bottom
        /// edge and the legend.
        /// </summary>
        const int consts = 50;
        /// <summary>
        /// Top and bottom margin of the plot, in pixels: the plot spans from this value down to the
        /// surface height minus this value.
        /// </summary>
        const int spForSmallBorder = 25;

        /// <summary>
        /// Scratch index written from FindIndex by the name-based overloads before they call the
        /// index overloads.
        /// </summary>
        int number;
        /// <summary>
        /// Set by DelPoint when the point at the deletion index matches an extreme, and cleared at
        /// the end of that same call.
        /// </summary>
        bool flagForMinMaxX;
        int panelSize;
        int checkBoxCount;
        /// <summary>
        /// Size of the surface being painted, set by DrawOnGraphics from the control size or the
        /// export size; every layout calculation reads these.
        /// </summary>
        int graphicsHeight;
        int graphicsWidth;
        /// <summary>
        /// Left and right x of the plot frame. FindFontSizes sets them to 15 and to the width minus
        /// the legend and 50 px; MarkingYScale then moves the left edge right by the widest Y
        /// label.
        /// </summary>
        int pixelRectWidth1, pixelRectWidth2;

        /// <summary>
        /// Written by GetSeriePointCount, which GetPointCountMax reads back after each call.
        /// </summary>
        int pointCount;
        /// <summary>
        /// Legend height most recently computed by FindPanelHeight; panel_Paint_1 falls back on it.
        /// </summary>
        int panelHeight;
        int maxTime;
        /// <summary>
        /// Measured pixel width of the title, used to center it over the plot.
        /// </summary>
        int inscSize;
        int inscSizeUnit;

        /// <summary>
        /// Exponents of the lowest and highest decade on the log axis, set by minPower and
        /// maxPower; maxPower keeps their difference from being 0.
        /// </summary>
        double powMin, powMax;

        /// <summary>
        /// Ten to the powers above: the Y values at the bottom and the top of the log axis.
        /// </summary>
        int maxDecadeY;
        int minDecadeY;
        /// <summary>
        /// minY and maxY, each raised to 1 when it is 0 or below, so Log10 gets a positive
        /// argument.
        /// </summary>
        int minPositiveY;
        int maxPositiveY;
        /// <summary>
        /// Extremes over all checked, non-empty series, or, with AxisYAutoRange off, minY and maxY
        /// are the Min and Max properties. Add and SetVariable widen them point by point;
        /// MakeAllMath recomputes them from scratch.
        /// </summary>
        int maxY;
        int minY;
        int maxX;
        int minX;

        /// <summary>
        /// Fixed Y limits, used instead of the data extremes whenever AxisYAutoRange is false;
        /// setting them neither recomputes nor repaints.
        /// </summary>
        int max;
        int min;

        int maxPointCount;
        /// <summary>
        /// Working step of FindMultiple, halved from 10 toward 0.
        /// </summary>
        int multiple;
        /// <summary>
        /// Factor between neighbouring log labels: 10 when every decade gets a label, squared by
        /// FindLPixel when labels must be spread out.
        /// </summary>
        int multipleLog;
        /// <summary>
        /// Label steps in data units for Y and X, chosen by FindMultiple; a Y step of 0 means the
        /// fractional step in multipleFloat is used.
        /// </summary>
        int multipleY, multipleX;
        /// <summary>
        /// Fractional Y label step from FindMultipleFloat: 1, 0.5, 0.25 and so on.
        /// </summary>
        float multipleFloat;
        /// <summary>
        /// Pixels between neighbouring labels on the log axis.
        /// </summary>
        int LPixel;

        int valueX;

        /// <summary>
        /// hFont is the height of a Y label, wFont the width of the widest Y label, and wFontX the
        /// width of the maxX label. FindFontSizes measures all three in the axis font.
        /// </summary>
        int hFont;
        int wFont;
        int wFontX;
        /// <summary>
        /// Counts every point passed to Add and SetVariable since construction and is not reset.
        /// Only the value 1 matters: it marks the first point, which seeds the extremes instead of
        /// widening them.
        /// </summary>
        int countPoint;

        /// <summary>
        /// Y and X ranges in data units, used by FindCoef and FindMultiple; FindCoef keeps them
        /// from being 0.
        /// </summary>
        int inttY;
        int inttX;

        /// <summary>
        /// Pixels per data unit on each axis: a point's pixel offset from the frame edge is its
        /// distance from minY or minX times these.
        /// </summary>
        float yCoef;
        float xCoef;

        /// <summary>
        /// Result of FindIndex; -1 when no series has the name.
        /// </summary>
        int serieIndex;

        /// <summary>
        /// Indices of legend rows lying inside the visible part of the panel. DrawCheckBoxes fills
        /// it and DrawLabels and DrawLines read it, so those two must run after it.
        /// </summary>
        List<int> listIndex;

        int labelCount;

        /// <summary>
        /// Height and width of the plot area in pixels, from Find_HV_Length.
        /// </summary>
        float vLength;
        float hLength;

        /// <summary>
        /// hasPoints is true when any series has data, hasCheckedPoints when a checked one does.
        /// DrawOnGraphics sets them, the Point overload of Add can too, and MakeAllDrawings clears
        /// both at the end so each paint derives them afresh.
        /// </summary>
        bool hasPoints;
        bool hasCheckedPoints;

        /// <summary>
        /// Backing field of AxisYAutoRange; MakeAllDrawings copies it into flagDraw.
        /// </summary>
        bool autoRange;
        /// <summary>
        /// Set when FindMultiple gets below an integer step of 1, so Y labels use multipleFloat;
        /// cleared at the end of MakeAllDrawings.
        /// </summary>
        bool flagFloat;
        bool flagScroll;

        /// <summary>
        /// False makes the next MarkingXScale rebuild the X labels from scratch. MarkingX sets it
        /// true so later paints may shift the saved labels with GetMarking. Resizing,
        /// ClearAllSeries and, with AutoRepaint on, check box changes set it back to false.
        /// </summary>
        bool flagDrawPoint;
        bool flagForMinMax;
        text_marking text_marking;
        small_marking small_marking, small_markingX;
        text_marking text_markingX;
        /// <summary>
        /// X labels from the last build: their text and position, the step in value and in pixels,
        /// and minX and maxX at that time. MarkingXScale compares these to decide whether the data
        /// only moved right.
        /// </summary>
        save_marking save_marking;
        PointFloat pointFloat;
        /// <summary>
        /// The X tick code in MarkingXScale reads this before MakeAllDrawings refreshes it from
        /// autoRange in the same paint.
        /// </summary>
        bool flagDraw = true;

        /// <summary>
        /// Pixel shift added to log-scale Y positions. DecPoints sets it to 4 with the automatic
        /// range and 0 with a fixed one.
        /// </summary>
        int smallBorder;

        /// <summary>
        /// Pixel points of the series being drawn. MakeAllDrawings rebuilds it per series, and
        /// DecPoints or LogPoints fills it.
        /// </summary>
        System.Drawing.Point[] masPoint;

        /// <summary>
        /// Builds the two legend panels and the two radio buttons and adds them as child controls.
        /// Positions set here use the size at construction; OnResize recomputes them.
        /// </summary>
        public Chart()
        {
            InitializeComponent();
            Series = new List<CSeries>();
            LogPoint = new List<LogPoint>();
            // With double buffering, each paint goes to an off-screen buffer that is copied to the
            // screen in one step.
            DoubleBuffered = true;          // устанавливаем for antiflickering

            panel.Visible = false;                                              // панель для названий чекБоксов
            panel.Location = new System.Drawing.Point(Width - 100, spForSmallBorder);  // задаем координаты левого верхнего угла (размещение) панели
            panel.BorderStyle = BorderStyle.FixedSingle;                        // задаем рамку панели
            panel.Name = "panel";                                               // задаем имя панели
            // Height 0 keeps the legend empty until FindPanelHeight sizes it for the first series.
            panel.Size = new Size(panelWidth, 0);                               // задаем размер панели
            panel.BackColor = Color.White;
            panel.AutoScroll = true;
            // The Paint handler draws the colour samples and resizes both panels on every repaint
            // of the legend.
            panel.Paint += panel_Paint_1;
            Controls.Add(panel);                                                // !ВАЖНО! без этого не работает

            BackColor = SystemColors.InactiveCaptionText;

            panel1.Visible = false;                                             // панель для линий цвета чекБоксов
            panel1.Location = new System.Drawing.Point(Width - 97, 28);         // задаем координаты левого верхнего угла (размещение) панели
            panel1.Name = "panel1";                                             // задаем имя панели
            panel1.Size = new Size(panelWidth, 0);                              // задаем размер панели
            panel1.BackColor = Color.Black;
            Controls.Add(panel1);                                               // !ВАЖНО! без этого не работает

            rBDec.AutoSize = true;                                              // кнопка переключения режимов 
            // Checked is set before CheckedChanged is attached, so this does not trigger a
            // repaint.
            if (AxisYScale)
            {
                rBDec.Checked = true;                                           
            }
            else
            {
                rBDec.Checked = false;                                          
            }
            rBDec.Location = new System.Drawing.Point(Width - 100, 290);        // задаем координаты левого верхнего угла (размещение) кнопки
            rBDec.Name = "radioButton1";                                        // задаем имя кнопки
            rBDec.Size = new Size(deltaX, 17);                                  // задаем размер кнопки
            rBDec.Text = "Linear";                                              // задаем ее название
            rBDec.CheckedChanged += rBDec_CheckedChanged;          // определяем метод, вызываемый при изменении ситуации с кнопкой 
            rBDec.UseVisualStyleBackColor = true;                               // !ВАЖНО! без этого не работает
            Controls.Add(rBDec);                                                // !ВАЖНО! без этого не работает

            rBLog.AutoSize = true;                                              // кнопка переключения режимов выбора шкалы
            if (!AxisYScale)
            {
                rBLog.Checked = true;                                           
            }
            else
            {
                rBLog.Checked = false;                                          
            }
            rBLog.Location = new System.Drawing.Point(Width - 100, 310);        // задаем координаты левого верхнего угла (размещение) кнопки
            rBLog.Name = "radioButton2";                                        // задаем имя кнопки
            rBLog.Size = new Size(deltaX, 17);                                  // задаем размер кнопки
            rBLog.Text = "Log10";                                               // задаем ее название
            rBLog.CheckedChanged += rBLog_CheckedChanged;           // определяем метод, вызываемый при изменении ситуации с кнопкой 
            rBLog.UseVisualStyleBackColor = true;                               // !ВАЖНО! без этого не работает
            Controls.Add(rBLog);                                                // !ВАЖНО! без этого не работает
        }

        /// <summary>
        /// Setting it triggers a repaint; EnableSmoothing reads the value.
        /// </summary>
        public bool Smoothing                   
        {
            get { return fSmoothing; }
            set
            {
                fSmoothing = value;
                Invalidate();
            }
        }

        /// <summary>
        /// When false, adding, inserting and deleting points do not request a repaint, and check
        /// box changes keep the saved X labels.
        /// </summary>
        public bool AutoRepaint
        {
            get { return repaintFlag; }
            set { repaintFlag = value; }
        }

        /// <summary>
        /// Checking one button unchecks the other, since both share the chart as parent, and the
        /// CheckedChanged handler repaints.
        /// </summary>
        public bool AxisYScale
        {
            get { return flagForScale; }
            set 
            {
                flagForScale = value;
                if (flagForScale)
                {
                    rBDec.Checked = true;
                }
                else
                {
                    rBLog.Checked = true;
                }
            }
        }

        public bool AxisX
        {
            get { return flagForUnits; }
            set { flagForUnits = value; }
        }

        /// <summary>
        /// Takes effect at the next recompute of the extremes, which runs on a data change, a check
        /// box change or a paint; setting it does not repaint.
        /// </summary>
        public bool AxisYAutoRange           
        {
            get { return autoRange; }
            set { autoRange = value; }
        }

        public string Inscription
        {
            get { return name; }
            set
            {
                name = value;
                Invalidate();                   // подали сигнал для обработчика управляющего сообщения (Control) - нужно обновить элемент управления 
            }
        }

        public string AxisXUnits
        {
            get { return unit; }
            set
            {
                unit = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Applied through maxY and minY only when AxisYAutoRange is false.
        /// </summary>
        public int Min
        {
            get { return min; }
            set { min = value; }
        }

        public int Max
        {
            get { return max; }
            set { max = value; }
        }

        public int MaxTime
        {
            get { return maxTime; }
            set { maxTime = value; }
        }

        void InitializeComponent()
        {
        }

        /// <summary>
        /// Keeps the legend and radio buttons in the right-hand column, and forces a full rebuild
        /// of the X labels, since the plot width changes with the control.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            // The minimum is the legend width plus 70 px, which is 180 px with the 110 px panel.
            if (Width < panel.Size.Width + 70)
            {
                Width = panel.Size.Width + 70;
            }

            // panel1 stays 3 px right of and below panel, the same offset the constructor sets.
            panel1.Location = new System.Drawing.Point(Width - 117, 28);
            panel.Location = new System.Drawing.Point(Width - 120, spForSmallBorder);

            panel.Refresh();

            // Linear goes 80 px above the bottom edge; if that would put it within 20 px of the
            // legend's bottom, it moves just below the legend. With Height 300 the first position
            // is y 220; with a 200 px legend the limit is 25 + 200 + 20 = 245, so it ends at 245.
            rBDec.Location = new System.Drawing.Point(Width - 125, Height - consts-30);
            if (rBDec.Location.Y < spForSmallBorder + panel.Size.Height + deltaX)
            {
                rBDec.Location = new System.Drawing.Point(Width - 125, panel.Size.Height + deltaX + spForSmallBorder);
            }

            // Log10 sits 20 px under Linear.
            rBLog.Location = new System.Drawing.Point(Width - 125, rBDec.Location.Y + deltaX);

            flagDrawPoint = false;

            Invalidate();
            base.OnResize(e);
        }

        /// <summary>
        /// Draws a short line in each series' colour to the right of its check box, one row per
        /// check box height. Each line is offset by the scroll position so it moves with the
        /// scrolled controls. CheckBox is indexed by the Series index, relying on the parallel
        /// lists.
        /// </summary>
        private void panel_Paint_1(object sender, PaintEventArgs e)
        {
            if (Series.Count == 0)
            {
                panel.Visible = false;
                panel1.Visible = false;
            }

            int checkBoxHeight = 0;

            for (int j = 0; j < Series.Count; j++)
            {
                Pen pen = new Pen(Series[j].cl, 0);
                PointF[] points = new PointF[]
                {
                    new PointF(CheckBox[j].Size.Width + 15 - panel.HorizontalScroll.Value, 8 + checkBoxHeight - panel.VerticalScroll.Value),
                    new PointF(CheckBox[j].Size.Width + 40 - panel.HorizontalScroll.Value, 8 + checkBoxHeight - panel.VerticalScroll.Value)
                };
                e.Graphics.DrawLines(pen, points);
                checkBoxHeight += CheckBox[j].Size.Height;
            }

            if (Series.Count > 0)
            {
                // When the rows, at 14 px each, fit above the radio buttons with 100 px to spare,
                // both panels take the full row height plus 25. Otherwise they take the height
                // FindPanelHeight last stored.
                if (CheckBox.Count * 14 < Height - rBDec.Height * 2 - 100)
                {
                    panel.Size = new Size(panelWidth, CheckBox.Count * CheckBox[0].Size.Height + spForSmallBorder);
                    panel1.Size = new Size(panelWidth, CheckBox.Count * CheckBox[0].Size.Height + spForSmallBorder);
                }
                else
                {
                    panel.Size = new Size(panelWidth, panelHeight);
                    panel1.Size = new Size(panelWidth, panelHeight);
                }
            }
        }

        /// <summary>
        /// Sizes both panels to the row count times the last check box height plus 3 px, and caps
        /// that when it would crowd the radio buttons. With 17 px rows and 17 px radio buttons in a
        /// 300 px control, the threshold is 300 - 34 - 70 = 196. Ten rows give 173 and stay; 15
        /// rows give 258 and are cut to 300 - 34 - 100 = 166. With no series the panels keep their
        /// size.
        /// </summary>
        private int FindPanelHeight(int height)
        {
            if (Series.Count > 0)
            {
                panel.Size = new Size(panelWidth, CheckBox.Count * CheckBox[CheckBox.Count - 1].Size.Height + deltaY + 1);
                panel1.Size = new Size(panelWidth, CheckBox.Count * CheckBox[CheckBox.Count - 1].Size.Height + deltaY + 1);

                if (panel.Size.Height > height - rBDec.Height * 2 - consts - 20)
                {
                    panel.Size = new Size(panelWidth, height - rBDec.Height * 2 - 100);
                    panel1.Size = new Size(panelWidth, height - rBDec.Height * 2 - 100);
                }
            }

            // The height is stored in panelHeight as well as returned.
            panelHeight = panel.Height;
            return panelHeight;
        }

        /// <summary>
        /// Hiding or showing a series changes which points count for the extremes, so they are
        /// recomputed when the range is automatic. The repaint is requested whatever AutoRepaint
        /// is.
        /// </summary>
        private void checkBox_CheckedChange(object sender, EventArgs e)
        {
            if (AxisYAutoRange)
            {
                MakeAllMath();
            }

            if (AutoRepaint)
            {
                flagDrawPoint = false;
            }
            Invalidate();
        }

        void rBDec_CheckedChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        void rBLog_CheckedChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

/*Функции вне интерфейса*/

        private CheckBox addCheckBox(string text, Color col, bool changePanel)  // функция создает и отображает новый checkBox с соответсвующей меткой
        {
            // Scroll offsets are read first so the new row is placed relative to the panel's
            // scrolled content.
            int scrollV = panel.VerticalScroll.Value;
            int scrollH = panel.HorizontalScroll.Value;

            CheckBox checkBox = new CheckBox();
            Label label = new Label();

            CheckBox.Add(checkBox);
            Label.Add(label);

            // The handler is attached before the caller sets Checked, so that call already
            // recomputes the extremes and repaints.
            checkBox.CheckedChanged += new EventHandler(checkBox_CheckedChange);    // определение события вызываемого после изменения
                                                                                    // состояния связаного с ним компонента
            /*ЗАПОЛНЕНИЕ CSERIES*/
            Series[CheckBox.Count - 1].Name = text;                                // ввод имени серии 
            Series[CheckBox.Count - 1].cl = col;                                    // ввод цвета серии
                                                                                    /*ЗАПОЛНЕНИЕ CHECKBOX*/
            CheckBox[CheckBox.Count - 1].Name = "checkBox";                         // задаем имя создаваемого чекБокса
            CheckBox[CheckBox.Count - 1].AutoSize = true;                           // задаем на его размер (автоматически)
                                                                                    
            // Rows step by the check box height minus 10, and the label sits 45 px right of its
            // check box at the same height.
            CheckBox[CheckBox.Count - 1].Location = new System.Drawing.Point(10 - scrollH, 3 + (CheckBox[CheckBox.Count - 1].Size.Height - 10) * CheckBox.Count - scrollV - 15); // задаем координаты левого верхнего угла (размещение) чекбокса
            Label[CheckBox.Count - 1].Location = new System.Drawing.Point(55 - scrollH, 3 + (CheckBox[CheckBox.Count - 1].Size.Height - 10) * CheckBox.Count - scrollV - 15);     // задаем координаты левого верхнего угла (размещение) метки

            CheckBox[CheckBox.Count - 1].BackColor = SystemColors.ControlLightLight;
            Label[CheckBox.Count - 1].Text = text;                                  // задаем на метку соответствующее имя серии
            Label[CheckBox.Count - 1].BackColor = SystemColors.ControlLightLight;   // задаем совпадение видов бэкграунда метки и компонента для соответствующего отображения на чекБоксах
            Label[CheckBox.Count - 1].AutoSize = true;

            // CreateSeries for one series passes true; the array overload passes false and sizes
            // the panels itself.
            if (changePanel) 
            {
                panel.Visible = true;
                panel1.Visible = true;
                panelHeight = FindPanelHeight(Height);
            }
            panel.Refresh();

            // The caller sets Checked on the returned box, which fires checkBox_CheckedChange.
            return checkBox;
        }

        /// <summary>
        /// Disposes the row at n, then rebuilds the panel's controls from the remaining rows,
        /// stacked at multiples of the last check box height from the top. The loop runs to
        /// Series.Count, so the series must be removed from Series first, as RemoveSeries does.
        /// </summary>
        private void delCheckBox(int n)                                   // метод удаления чекБокса 
        {
            CheckBox[n].Dispose();
            Label[n].Dispose();
            CheckBox.RemoveAt(n);
            Label.RemoveAt(n);
            // Clearing and re-adding every row is what moves the rows after n up by one place.
            panel.Controls.Clear();

            for (int i = 0; i < Series.Count; i++)
            {
                CheckBox[i].AutoSize = true;
                CheckBox[i].Location = new System.Drawing.Point(10, CheckBox[Series.Count - 1].Size.Height * i);

                CheckBox[i].BackColor = SystemColors.ControlLightLight;
                panel.Controls.Add(CheckBox[i]);

                Label[i].AutoSize = true;
                Label[i].Location = new System.Drawing.Point(55 - panel.HorizontalScroll.Value, CheckBox[Series.Count - 1].Size.Height * i);

                Label[i].BackColor = SystemColors.ControlLightLight;
                panel.Controls.Add(Label[i]);

                // Labels longer than 8 characters lower labelCount.
                if (Label[i].Text.Length > 8)
                {
                    labelCount--;
                }
            }

            // The legend is resized for the new row count, and hidden once no row is left.
            panelHeight = FindPanelHeight(Height);

            if (CheckBox.Count == 0)
            {
                panel.Visible = false;
                panel1.Visible = false;
            }
        }

/*Интерфейс*/

        /*Методы*/

        public void w_Version(out Version version)
        {
            // Reports the version of the assembly that contains this chart code.
            Assembly assembly = Assembly.GetExecutingAssembly();
            version = assembly.GetName().Version;
        }

        /// <summary>
        /// Appends a new CSeries, its LogPoint entry and its legend row, then checks the row;
        /// checking it recomputes the extremes and repaints through checkBox_CheckedChange.
        /// </summary>
        public void CreateSeries(string name, Color col)
        {
            Series.Add(new CSeries());  
            LogPoint.Add(new LogPoint());
            // Only the empty string is replaced; a null name is kept as it is.
            if (name == "") { name = "line"; }
            // A colour whose four ARGB parts are all zero, such as Color.Empty, becomes black;
            // Color.Transparent, whose RGB parts are 255, is kept.
            if (col.A == 0 && col.B == 0 && col.G == 0 && col.R == 0) { col = Color.Black; } // определяем переданный цвет нулевым (отсутствие цвета)

            CheckBox tmpcheckBox = addCheckBox(name, col, true);                            // создание и добавление чекбокса
            tmpcheckBox.Checked = true;

            // Index Series.Count - 1 is the row addCheckBox just made for this series.
            panel.Controls.Add(CheckBox[Series.Count - 1]);                                 // добавление чек бокса на панель чтобы он отображался
            panel.Controls.Add(Label[Series.Count - 1]);                                    // добавление его метки
        }

        /// <summary>
        /// Replaces every series with the given array. The old check boxes and labels are dropped
        /// from the lists and the panel, and one row is created per element. Each element's Y
        /// values are copied into LogPoint, so the log lists match the data lengths.
        /// </summary>
        public void CreateSeries(CSeries[] cSeries)     // add series of point at once
        {
            int count = cSeries.Length;                 // определили количество таких проинициализированных структурок

            Series.Clear();                             // очистили листы чтобы ничего не накладывалось 
            LogPoint.Clear();
            CheckBox.Clear();
            Label.Clear();
            panel.Controls.Clear();

            // Each row is budgeted at 14 px, plus 10 overall, so 5 series give an 80 px legend.
            // When that budget exceeds the room above the radio buttons, the panels are cut to
            // that room. When the two are exactly equal, neither branch runs and the height stays.
            if (count * 14 + 10 < Height - rBDec.Height * 2 - 100)
            {
                panel.Height = (count * 14 + 10);
                panel1.Height = panel.Height;
            }

            if (count * 14 + 10 > Height - rBDec.Height * 2 - 100) 
            {
                panel.Size = new Size(panelWidth, Height - rBDec.Height * 2 - 100);
                panel1.Size = new Size(panelWidth, Height - rBDec.Height * 2 - 100);
            }

            // The panels stay hidden while the rows are built and are shown once at the end.
            panelSize = panel.Size.Height;
            panel.Visible = false;
            panel1.Visible = false;

            for (int i = 0; i < count; i++)
            {
                // Each element without a name or color gets the default name and black.
                if (cSeries[i].Name == null)
                {
                    // Only null is replaced here, while CreateSeries(string, Color) replaces only
                    // the empty string.
                    cSeries[i].Name = "line";
                }

                if (cSeries[i].cl.A == 0 && cSeries[i].cl.G == 0 && cSeries[i].cl.B == 0 && cSeries[i].cl.R == 0)                                 // определяем переданный цвет нулевым (отсутствие цвета)
                {
                    cSeries[i].cl = Color.Black;
                }

                // The element, with the defaults just applied, goes into Series.
                Series.Add(cSeries[i]);
                LogPoint.Add(new LogPoint());
                for (int j = 0; j < cSeries[i].SeriesData.Count; j++)
                {
                    LogPoint[i].Log.Add(cSeries[i].SeriesData[j].Y);
                }

                // flagScroll ends with the value for the last series in the list, since each pass
                // overwrites it.
                for (int j = 0; j < Series.Count; j++)
                {
                    if (Series[j].Name.Length > 8)
                    {
                        flagScroll = true;
                    }
                    else
                    {
                        flagScroll = false;
                    }
                }

                if (flagScroll)
                {
                    checkBoxCount = 1;
                }

                // false defers panel sizing to the code above. Setting Checked fires
                // checkBox_CheckedChange once per series.
                CheckBox temp = addCheckBox(cSeries[i].Name, cSeries[i].cl, false);
                temp.Checked = true;
            }
            
            // Rows are added to the panel only after every series is in the lists, in reverse
            // order of index.
            for (int i = Series.Count; i > 0; i--)
            {
                panel.Controls.Add(CheckBox[i - 1]);
                panel.Controls.Add(Label[i - 1]);
            }

            panel.Visible = true;
            panel1.Visible = true;
        }

        public bool RemoveSeries(string name)
        {
            // An unknown name gives -1, which the index overload rejects with false.
            return RemoveSeries(FindIndex(name));
        }

        /// <summary>
        /// Returns false for an index outside the list. Otherwise it removes the series from every
        /// parallel list, recomputes the extremes and repaints.
        /// </summary>
        public bool RemoveSeries(int indexSerie)
        {
            if (indexSerie < 0 || indexSerie >= Series.Count) { return false; }
            // Series loses the entry before delCheckBox runs, because delCheckBox re-lays the rows
            // up to Series.Count.
            Series.RemoveAt(indexSerie);

            LogPoint.RemoveAt(indexSerie);
            delCheckBox(indexSerie);          // удалили чекБокс 

            MakeAllMath();                    // обновили метрики графика
            Invalidate();                     // обновили графо-отображение графика

            return true;
        }

        public void RemoveAllSeries()
        {
            Series.Clear();                 // очищаем лист серий
            LogPoint.Clear();
            CheckBox.Clear();                // очищаем листы компонентов
            Label.Clear();
            checkBoxCount = 0;
            panel.Controls.Clear();

            // With no series, MakeAllMath only sets maxX to minX, so the Y extremes keep their
            // last values.
            MakeAllMath();
            Invalidate();
        }

        /// <summary>
        /// Returns false when no series has the name; otherwise the result of the index overload is
        /// discarded.
        /// </summary>
        public bool SetVariable(string name, int index, Point[] point)
        {
            number = FindIndex(name);

            if (number < 0 || number >= Series.Count) { return false; }
            SetVariable(number, index, point);
            return true;
        }

        /// <summary>
        /// Inserts the given points into series indexSerie at position index, moving later points
        /// back, and into LogPoint at the same place. An index equal to the point count appends; a
        /// larger one inserts nothing but still returns true. With the automatic range, the
        /// extremes of a checked series only widen here.
        /// </summary>
        public bool SetVariable(int indexSerie, int index, Point[] point)
        {
            int tempCount = point.Length;

            if (indexSerie < 0 || indexSerie >= Series.Count) { return false; }
            if (Series[indexSerie].SeriesData.Count >= index)
            {
                for (int i = 0; i < tempCount; i++)
                {
                    countPoint++;
                    Point tmpPoint = new Point();
                    tmpPoint.X = point[i].X;
                    tmpPoint.Y = point[i].Y;

                    Series[indexSerie].SeriesData.Insert(index + i, tmpPoint);
                    LogPoint[indexSerie].Log.Insert(index + i, tmpPoint.Y);

                    // Only points of a checked series affect the extremes, since unchecked series
                    // are not drawn.
                    if (CheckBox[indexSerie].Checked)
                    {
                        if (countPoint == 1)
                        {
                            maxX = minX = tmpPoint.X;
                            maxY = minY = tmpPoint.Y;
                        }

                        if (countPoint != 1)
                        {
                            if (point[i].X > maxX)      // определение maxX
                            {
                                maxX = tmpPoint.X;
                            }
                            if (point[i].X < minX)      // определение minX
                            {
                                minX = tmpPoint.X;
                            }
                        }
                    }

                    // The first point counted has already seeded Y above, so only later points are
                    // compared here.
                    if (CheckBox[indexSerie].Checked && countPoint != 1)
                    {
                        if (point[i].Y > maxY)          // определение maxY
                        {
                            maxY = tmpPoint.Y;
                        }
                        if (point[i].Y < minY)          // определение minY
                        {
                            minY = tmpPoint.Y;
                        }
                    }
                }

                // With a fixed range the limits come from Max and Min, whatever was inserted.
                if (!AxisYAutoRange)            // если включено фиксирование граница то становим макс и мин по С# свойствам
                {
                    maxY = Max;
                    minY = Min;
                }

                // maxPositiveY and minPositiveY feed Log10 in the log scale, so limits at or below 0
                // are replaced by 1, which is decade 0.
                if (maxY > 0) { maxPositiveY = maxY; }
                else { maxPositiveY = 1; }

                if (minY > 0) { minPositiveY = minY; }
                else { minPositiveY = 1; }              
            }

            // Repaints only when AutoRepaint is on and the series is not empty.
            if (AutoRepaint && Series[indexSerie].SeriesData.Count > 0)
            {
                Invalidate();
            }

            return true;
        }

        public bool SetVariable(string name, int index, int[] point)
        {
            number = FindIndex(name);
            if (number < 0 || number >= Series.Count) { return false; }
            SetVariable(number, index, point);
            return true;
        }

        /// <summary>
        /// Inserts Y values at position index, each with its position as X, then shifts the X of
        /// every later point by the number inserted so X keeps matching position. Example: with X 0
        /// to 4, two values inserted at 2 get X 2 and 3, and the former points at X 2, 3 and 4
        /// become 4, 5 and 6. An index past the end inserts nothing and still returns true.
        /// </summary>
        public bool SetVariable(int indexSerie, int index, int[] point)               
        {
            int tempCount = point.Length;  // сколько точек заносим

            if (indexSerie < 0 || indexSerie >= Series.Count) { return false; }
            if (Series[indexSerie].SeriesData.Count >= index)
            {
                // добавляем точки
                for (int i = 0; i < tempCount; i++)
                {
                    countPoint++;
                    Point tmpPoint = new Point();
                    tmpPoint.X = index + i;
                    tmpPoint.Y = point[i];
                    Series[indexSerie].SeriesData.Insert(tmpPoint.X, tmpPoint);
                    LogPoint[indexSerie].Log.Insert(index + i, tmpPoint.Y);                    
                }

                //установка новых точек по оси
                if (countPoint > 1)
                {
                    // The shift starts right after the inserted block, at index + tempCount.
                    for (int i = index + tempCount; i < Series[indexSerie].SeriesData.Count; i++)
                    {
                        Series[indexSerie].SeriesData[i].X = Series[indexSerie].SeriesData[i].X + tempCount;
                    }
                }

                // The extremes are rebuilt from all checked data rather than widened.
                MakeAllMath();
            }

            if (AutoRepaint && Series[indexSerie].SeriesData.Count > 0)
            {
                Invalidate();
            }
            return true;
        }

        public bool Add (string name, Point[] point)
        {
            number = FindIndex(name);
            if (number < 0 || number >= Series.Count) { return false; }
            Add(number, point);
            return true;
        }

        /// <summary>
        /// Appends the points to series indexSerie and to its LogPoint list, widening the extremes
        /// with each point of a checked series.
        /// </summary>
        public bool Add(int indexSerie, Point[] point)
        {
            int tempCount = point.Length;

            if (indexSerie < 0 || indexSerie >= Series.Count) { return false; }

            // Records that data existed before this call; MakeAllDrawings reads these flags, and
            // DrawOnGraphics sets them again on each paint.
            if (Series[indexSerie].SeriesData.Count != 0)
            {
                hasPoints = true;
                if (CheckBox[indexSerie].Checked) { hasCheckedPoints = true; }
            }

            for (int i = 0; i < tempCount; i++)
            {
                Point tmpPoint = new Point();
                countPoint++;
                tmpPoint.X = point[i].X;
                tmpPoint.Y = point[i].Y;
                Series[indexSerie].SeriesData.Add(tmpPoint);
                LogPoint[indexSerie].Log.Add(tmpPoint.Y);

                if (CheckBox[indexSerie].Checked)
                {
                    if (countPoint == 1)
                    {
                        maxX = minX = tmpPoint.X;
                        maxY = minY = tmpPoint.Y;
                    }

                    if (countPoint != 1)
                    {
                        if (tmpPoint.X > maxX)          // определение maxX
                        {
                            maxX = tmpPoint.X;
                        }
                        if (tmpPoint.X < minX)          // определение minX
                        {
                            minX = tmpPoint.X;
                        }

                        if (tmpPoint.Y > maxY)          // определение maxY
                        {
                            maxY = tmpPoint.Y;
                        }
                        if (tmpPoint.Y < minY)          // определение minY
                        {
                            minY = tmpPoint.Y;
                        }
                    }
                }

                // With a fixed range this overwrite runs after every point, so the limits end at
                // Max and Min.
                if (!AxisYAutoRange)            // если включено фиксирование граница то становим макс и мин по С# свойствам
                {
                    maxY = Max;
                    minY = Min;
                }
            }

            // The positive limits are derived once after the loop, since only the final extremes
            // matter.
            if (maxY > 0) { maxPositiveY = maxY; } else { maxPositiveY = 1; }
            if (minY > 0) { minPositiveY = minY; } else { minPositiveY = 1; }

            if (AutoRepaint && Series[indexSerie].SeriesData.Count > 0)
            {
                Invalidate();
            }

            return true;
        }

        public bool Add(string name, int[] point)
        {
            number = FindIndex(name);
            if (number < 0 || number >= Series.Count) { return false; }
            Add(number, point);
            return true;
        }

        /// <summary>
        /// Appends Y values whose X is numbered automatically, so callers pass only the values.
        /// </summary>
        public bool Add(int indexSerie, int[] point)
        {
            int tempCount = point.Length;       // сколько точек заносим

            if (indexSerie < 0 || indexSerie >= Series.Count) { return false; }

            for (int i = 0; i < tempCount; i++)
            {
                countPoint++;
                Point tmpPoint = new Point();
                tmpPoint.Y = point[i];

                // X is the current count plus the points already deleted, so numbering keeps
                // increasing when old points are dropped from the front. Example: after ten values
                // (X 0 to 9) and DelFirstPoint of 3, the count is 7 and pointCount is 3, so the
                // next value gets X 10.
                tmpPoint.X = Series[indexSerie].SeriesData.Count + Series[indexSerie].pointCount;

                Series[indexSerie].SeriesData.Add(tmpPoint);
                LogPoint[indexSerie].Log.Add(tmpPoint.Y);                

                // The same tracking as the Point overload: the first point ever counted seeds all
                // four extremes, and later points of a checked series widen them.
                if (CheckBox[indexSerie].Checked)
                {
                    if (countPoint == 1)
                    {
                        maxX = minX = tmpPoint.X;
                        maxY = minY = tmpPoint.Y;
                    }

                    if (countPoint != 1)
                    {
                        if (tmpPoint.X > maxX)          // определение maxX
                        {
                            maxX = tmpPoint.X;
                        }
                        if (tmpPoint.X < minX)          // определение minX
                        {
                            minX = tmpPoint.X;
                        }

                        if (tmpPoint.Y > maxY)          // определение maxY
                        {
                            maxY = tmpPoint.Y;
                        }
                        if (tmpPoint.Y < minY)          // определение minY
                        {
                            minY = tmpPoint.Y;
                        }
                    }
                }

                if (!AxisYAutoRange)            // если включено фиксирование граница то становим макс и мин по С# свойствам
                {
                    maxY = Max;
                    minY = Min;
                }

                if (maxY > 0) { maxPositiveY = maxY; }
                else { maxPositiveY = 1; }

                if (minY > 0) { minPositiveY = minY; }
                else { minPositiveY = 1; }
            }

            if (AutoRepaint && Series[indexSerie].SeriesData.Count > 0)
            {
                Invalidate();
            }
            return true;
        }

        /// <summary>
        /// Checks both the series and the point index before forwarding, so the forwarded call's
        /// result is not needed.
        /// </summary>
        public bool DelPoint(string name, int count, int index)
        {
            number = FindIndex(name);
            if (number < 0 || number >= Series.Count) { return false; }
            if (index < 0 || index >= Series[number].SeriesData.Count) { return false; }
            DelPoint(number, count, index);
            return true;
        }

        /// <summary>
        /// Removes up to count points starting at index, from the series and from LogPoint, adding
        /// one to the series' pointCount per point. Returns false for a bad series or an index
        /// outside the points. A count of 0 or less removes nothing.
        /// </summary>
        public bool DelPoint(int indexSerie, int count, int index)
        {
            if ( indexSerie < 0 || indexSerie >= Series.Count ) { return false; }
            if ( index < 0 || index >= Series[indexSerie].SeriesData.Count ) { return false; }

            // Only a checked series under the automatic range can hold an extremum. When one is
            // deleted, the extremes are recomputed, and the flag is cleared again before returning.
            if (AxisYAutoRange && CheckBox[indexSerie].Checked)
            {
                // Only the point at index is compared with the extremes, on both X and Y.
                if (Series[indexSerie].SeriesData[index].X == minX || Series[indexSerie].SeriesData[index].X == maxX ||
                    Series[indexSerie].SeriesData[index].Y == minY || Series[indexSerie].SeriesData[index].Y == maxY)
                {
                    flagForMinMaxX = true;              // удаляемая точка была экстремумом
                }
            }

            // Each pass removes the point now at index, so consecutive points go.
            for (int i = 0; i < count; i++)
            {
                Series[indexSerie].SeriesData.RemoveAt(index);
                LogPoint[indexSerie].Log.RemoveAt(index);
                Series[indexSerie].pointCount++;

                // The loop stops once no point remains at or after index. Example: with 5 points,
                // index 3 and count 10, the first removal leaves 4 - 3 = 1 and the second 3 - 3 =
                // 0, so two points go.
                if (Series[indexSerie].SeriesData.Count - index == 0)       // если кол-во элементов точек в той серии минус удаляемый элемент равно 0, следовательно выходим из цикла
                {
                    break;
                }              
            }

            // A removed extreme could leave the range too wide, so all extremes are rebuilt from
            // the remaining data.
            if (flagForMinMaxX)
            {
                MakeAllMath();
            }

            if (!AxisYAutoRange)            // если включено фиксирование граница то становим макс и мин по С# свойствам
            {
                maxY = Max;
                minY = Min;
            }

            if (AutoRepaint)
            {
                Invalidate();
            }

            flagForMinMaxX = false;

            return true;
        }

        /// <summary>
        /// Returns true for a known name even when the series has no points and DelPoint returns
        /// false.
        /// </summary>
        public bool DelFirstPoint(string name, int count)
        {
            number = FindIndex(name);
            if (number < 0 || number >= Series.Count) { return false; }
            DelPoint(number, count, 0);
            return true;
        }

        /// <summary>
        /// As with the name overload, DelPoint's result is discarded.
        /// </summary>
        public bool DelFirstPoint(int indexSerie, int count)
        {
            if (indexSerie < 0 || indexSerie >= Series.Count) { return false; }
            DelPoint(indexSerie, count, 0);
            return true;
        }

        /// <summary>
        /// Drops count points from the front of every series; the return value is true in every
        /// case.
        /// </summary>
        public bool DelAllSeries(int count)              // удаляем дин с начала для всех Серий
        {
            for (int i = 0; i < Series.Count; i++)
            {
                DelFirstPoint(i, count);
            }
            return true;
        }

        /// <summary>
        /// The index overload does the clearing and already repaints; this Invalidate repeats that
        /// request.
        /// </summary>
        public void ClearSerie(string name)
        {
            ClearSerie(FindIndex(name));
            Invalidate();
        }

        /// <summary>
        /// Empties the points and the log values. The extremes, and the pointCount that the int[]
        /// Add uses for X numbering, are left as they were.
        /// </summary>
        public void ClearSerie(int indexSerie)
        {
            Series[indexSerie].SeriesData.Clear();
            LogPoint[indexSerie].Log.Clear();
            Invalidate();
        }

        /// <summary>
        /// Clears each series, then recomputes the extremes and forces the X labels to be rebuilt.
        /// </summary>
        public void ClearAllSeries()
        {
            for (int i = 0; i < Series.Count; i++)
            {
                ClearSerie(i);
            }

            flagDrawPoint = false;

            MakeAllMath();
            Invalidate();
        }

        /// <summary>
        /// The count also lands in the pointCount field.
        /// </summary>
        public int GetSeriePointCount(string name)
        {
            number = FindIndex(name);
            pointCount = GetSeriePointCount(number);
            return pointCount;
        }

        public int GetSeriePointCount(int indexSerie)
        {
            pointCount = Series[indexSerie].SeriesData.Count;
            return pointCount;
        }

        /// <summary>
        /// Relies on GetSeriePointCount writing the pointCount field, which is compared right after
        /// each call; returns 0 with no series.
        /// </summary>
        public int GetPointCountMax()
        {
            maxPointCount = 0;
            for (int i = 0; i < Series.Count; i++)
            {
                GetSeriePointCount(i);
                if (pointCount > maxPointCount)
                {
                    maxPointCount = pointCount;
                }
            }
            return maxPointCount;
        }

        /*function for drawing*/

        private int FindMultiple(float lenght, int fontSizes, int delta, int intt)
        {
            // Chooses an integer label step for a range of intt units over lenght pixels. It tries
            // 10, 5, 2 and 1 and stops at the first step whose labels would be at most 2 *
            // (fontSizes + delta) px apart. Example: a range of 100 over 400 px with fontSizes 10
            // and delta 2: step 10 gives 10 labels 40 px apart, more than 24, so it halves. Step 5
            // gives 20 labels 20 px apart and is returned.
            Multiple multip = new Multiple();
            multiple = 10;
            flagFloat = false;
            while (multiple > 0)
            {
                // Integer division, so a range of 7 with step 10 gives 0 segments.
                multip.segment = intt / multiple;
                multip.countBetween = lenght / multip.segment;

                if (!(multip.countBetween > 2 * (fontSizes + delta)))
                {
                    break;
                }
                multiple = multiple / 2;

                // Once halving reaches 0, after step 1, no integer step is kept. A fractional step
                // is chosen instead, flagFloat tells callers to use multipleFloat, and the while
                // loop ends because multiple is 0.
                if (multiple < 1)       // флоат
                {
                    FindMultipleFloat();
                    flagFloat = true;
                }
            }

            return multiple;
        }

        /// <summary>
        /// Halves a fractional step from 1 while labels would stay more than 2 * (wFont + deltaX)
        /// px apart. It reads the Y fields inttY, vLength and wFont, whichever axis called
        /// FindMultiple.
        /// </summary>
        private void FindMultipleFloat()
        {
            Multiple multip = new Multiple();
            multipleFloat = 1;

            while (multipleFloat > 0)
            {
                multip.floatSegment = inttY / multipleFloat;
                multip.countBetween = vLength / multip.floatSegment;

                if (!(multip.countBetween > 2 * (wFont + deltaX)))
                {
                    break;
                }
                multipleFloat = multipleFloat / 2;
            }
            flagFloat = true;
        }

        /// <summary>
        /// Shifts the X labels of the last build instead of recomputing them, extends them to the
        /// right edge with the saved step, saves the result again and rebuilds the minor ticks.
        /// With no saved label left inside the frame, the index below throws and MarkingXScale
        /// falls back to MarkingX.
        /// </summary>
        private void GetMarking(int left, int right, int height)
        {
            Marking marking = new Marking();
            marking.value = save_marking.values;
            // The saved step in data units times the current xCoef gives the pixel spacing at the
            // current scale.
            marking.countBetween = marking.value * xCoef;

            // Minor X ticks are rebuilt at the end from the shifted labels.
            Small_markingX.Clear();

            for (int i = 0; i < Text_markingX.Count; i++)
            {
                // Reuse the saved X tick labels. Each is placed from its own value and the current
                // xCoef, as the points are, so it follows both a scroll and a change of scale.
                Text_markingX[i].marking = left + (Convert.ToInt32(save_marking.points[i].text) - minX) * xCoef;
                Text_markingX[i].text = save_marking.points[i].text;
            }

            // Ticks that scrolled left of the frame edge are dropped. The loop runs from the end,
            // so a removal shifts no tick that is still to be checked.
            for (int j = Text_markingX.Count - 1; j >= 0; j--)
                if (Text_markingX[j].marking < left)
                {
                    Text_markingX.RemoveAt(j);
                }

            // Filling restarts from the last surviving label's position and value.
            marking.points = Text_markingX[Text_markingX.Count - 1].marking;
            marking.coefic = Convert.ToInt32(Text_markingX[Text_markingX.Count - 1].text);

            FillTextMarkingX(marking.points, marking.coefic, marking.countBetween, marking.value, right, height);

            // The saved labels are replaced with the current ones, along with the extremes that
            // MarkingXScale compares next time.
            save_marking = new save_marking();
            save_marking.points.Clear();
            for (int i = 0; i < Text_markingX.Count; i++)
            {
                pointFloat = new PointFloat();
                pointFloat.text = Text_markingX[i].text;
                pointFloat.X = Text_markingX[i].marking;
                save_marking.points.Add(pointFloat);
            }

            save_marking.maxMark = maxX;
            save_marking.minMark = minX;
            save_marking.countBetweens = marking.countBetween;
            save_marking.values = marking.value;

            if (flagDraw) { SmallMarkingX(left, right, height + 8, height + 5, marking.countBetween); }
            if (!flagDraw) { SmallMarkingX(left, right, height - 4, height - 1, marking.countBetween); }
        }

        /// <summary>
        /// Finds the first label and the label spacing for one axis. The first value is minNum
        /// rounded up to a multiple of the step, placed that many units times coefs from the frame
        /// edge size. The spacing starts at one step and doubles, together with the step, until it
        /// is more than 2 * (fonts + delta) px, at most 20 times.
        /// </summary>
        private Marking MakeAllCalculateForMarking(int minNum, int maxNum, int multiples, int fonts, int delta, float coefs, int size)       // для записи засечек с помощью found multiple
        {
            Marking marking = new Marking();
            if (minNum != maxNum)
            {
                // A step of 0 from FindMultiple is treated as 1.
                if (multiples == 0) { multiples = 1; }

                // Example: minNum 13 with step 5 leaves 3, so the first label is 15, placed 2 *
                // coefs px from the edge; with coefs 4 that is 8 px.
                if (minNum % multiples == 0)
                {
                    marking.points = size;
                    marking.coefic = minNum;
                }
                else
                {
                    // The first tick moves from the frame edge by the value it was rounded up by.
                    // X callers use points, which lies that far right; Marking for Y places it
                    // that far up.
                    marking.distanceToBegin = (multiples - minNum % multiples) * coefs;
                    marking.points = size + marking.distanceToBegin;
                    marking.coefic = minNum + (multiples - minNum % multiples);
                }
            }

            // With a single value, the one label sits at the frame edge and shows that value.
            if (minNum == maxNum)
            {
                marking.points = size;
                marking.coefic = minNum;
            }

            marking.countBetween = coefs *multiples;
            marking.value = multiples;

            marking.iterator = 0;
            // Example: coefs 4 and step 5 give 20 px. With fonts 10 and delta 2 the limit is 24,
            // so one doubling gives 40 px and a step of 10.
            while (marking.countBetween <= 2 * (fonts + delta))
            {
                marking.iterator = marking.iterator + 1;
                marking.countBetween = marking.countBetween * 2;
                marking.value = marking.value * 2;

                if (marking.iterator == deltaX)
                {
                    break;
                }
            }
            return marking;
        }

        /// <summary>
        /// Builds the X labels from scratch. MakeAllCalculateForMarking gives the first label and
        /// spacing, labels are filled up to the right edge, a copy is saved for GetMarking, and
        /// minor ticks are added.
        /// </summary>
        private void MarkingX(int left, int right, int height)
        {
            Marking marking = new Marking();
            // Set before building, so the next paint may reuse these labels.
            flagDrawPoint = true;

            save_marking = new save_marking();
            save_marking.points.Clear();

            Text_markingX.Clear();
            Small_markingX.Clear();

            // left is the frame edge the first label is measured from.
            marking = MakeAllCalculateForMarking(minX, maxX, multipleX, wFontX, deltaX, xCoef, left);

            FillTextMarkingX(marking.points, marking.coefic, marking.countBetween, marking.value, right, height);
            // save_marking is replaced again after filling, so it holds exactly the labels just
            // made.
            save_marking = new save_marking();

            for (int i = 0; i < Text_markingX.Count; i++)
            {
                pointFloat = new PointFloat();
                pointFloat.text = Text_markingX[i].text;
                pointFloat.X = Text_markingX[i].marking;
                save_marking.points.Add(pointFloat);
            }

            save_marking.maxMark = maxX;
            save_marking.minMark = minX;
            save_marking.countBetweens = marking.countBetween;
            save_marking.values = marking.value;

            SmallMarkingX(left, right, height, height + 3, marking.countBetween);
        }

        /// <summary>
        /// Appends major X labels rightward from points, countBetween px apart, while they are
        /// within right, adding value to the label each time; at most 20 labels per call. Each tick
        /// runs from height to 5 px below it.
        /// </summary>
        private void FillTextMarkingX(float points, float coefic, float countBetween, int value, int right, int height)
        {
            int j = 0;

            // right is a pixel bound; a label exactly on it is included.
            while (points <= right)
            {
                j++;
                text_markingX = new text_marking();
                text_markingX.text = Convert.ToString(coefic);
                text_markingX.markingBegin = height;
                text_markingX.markingEnd = height + 5;
                text_markingX.marking = points;
                Text_markingX.Add(text_markingX);
                points = points + countBetween;
                coefic = coefic + value;

                if (j == deltaX)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Fills minor X ticks between each pair of major labels, then from the last label to the
        /// right edge, and from the left edge to the first label. The span from the left edge is
        /// stepped from the edge, not from the label.
        /// </summary>
        private void SmallMarkingX(int left, int right, int tickBegin, int tickEnd, float countBetweenX)
        {
            Marking marking = new Marking();
            marking.countBetween = countBetweenX / 10;

            marking.iterator = 0;
            // Minor ticks start at a tenth of the major spacing and are doubled until they are
            // more than 4 px apart. A major spacing of 30 gives 3, which becomes 6.
            while (marking.countBetween <= 4)
            {
                marking.iterator = marking.iterator + 1;
                marking.countBetween = marking.countBetween * 2;
                if (marking.iterator == deltaX)
                {
                    break;
                }
            }

            for (int i = 0; i < Text_markingX.Count - 1; i++)
            {
                marking.points = Text_markingX[i].marking;
                FillSmallMarkingX(Text_markingX[i + 1].marking, tickBegin, tickEnd, marking.countBetween, marking.points);
            }

            if (Text_markingX.Count > 0)
            {
                marking.points = Text_markingX[Text_markingX.Count - 1].marking;
                FillSmallMarkingX(right, tickBegin, tickEnd, marking.countBetween, marking.points);
                marking.points = left;
                FillSmallMarkingX(Text_markingX[0].marking, tickBegin, tickEnd, marking.countBetween, marking.points);
            }
        }

        /// <summary>
        /// Adds ticks rightward from xSmallPoint while within goTo; ticks beyond the twentieth in
        /// one call are not added.
        /// </summary>
        private void FillSmallMarkingX(float goTo, int tickBegin, int tickEnd, float betweenX, float xSmallPoint)
        {
            int j = 0;
            while (xSmallPoint <= goTo)
            {
                j++;
                small_markingX = new small_marking();
                small_markingX.smallMarkingBegin = tickBegin;
                small_markingX.smallMarkingEnd = tickEnd;
                small_markingX.smallMarking = xSmallPoint;
                Small_markingX.Add(small_markingX);
                xSmallPoint = xSmallPoint + betweenX;

                if (j == deltaX)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Builds the log-scale Y labels. Starting at the bottom with minDecadeY, each label is
        /// LPixel px higher and multipleLog times larger, up to the top or 20 labels. Example:
        /// minDecadeY 10, multipleLog 10 and LPixel 60 give 10, 100 and 1000 at the bottom, 60 px
        /// up and 120 px up.
        /// </summary>
        private void MarkingLog(int bottom, int top, int left)
        {
            Marking marking = new Marking();
            // FindLPixel refreshes LPixel and multipleLog from the current vLength and decade
            // span.
            FindLPixel();
            Text_markingY.Clear();
            Small_markingY.Clear();
            marking.countBetween = LPixel;

            // An LPixel of 0 means a decade gets less than 1 px. The labels then start at the top
            // with value 0, and since the position no longer moves, the 20-label cap ends the
            // loop.
            if (marking.countBetween == 0)
            {
                marking.points = top;
                marking.coefic = 0;
            }
            else
            {
                marking.points = bottom;
                marking.coefic = minDecadeY;
            }

            marking.iterator = 0;

            while (marking.points >= top)
            {
                marking.iterator = marking.iterator + 1;
                text_marking = new text_marking();
                text_marking.text = Convert.ToString(marking.coefic);
                text_marking.markingBegin = left;
                text_marking.markingEnd = left - 5;
                text_marking.marking = marking.points;
                Text_markingY.Add(text_marking);
                marking.points = marking.points - marking.countBetween;
                // multipleLog is 10 per decade, or its square when FindLPixel spread the labels
                // over more decades.
                marking.coefic = marking.coefic * multipleLog;

                if (marking.iterator == deltaX)
                {
                    break;
                }
            }

            SmallMarkingY(left, bottom, top, marking.countBetween);
        }

        /// <summary>
        /// Builds linear integer Y labels from minY upward, using the shared rounding and spacing
        /// of MakeAllCalculateForMarking with the label height as the font size.
        /// </summary>
        private void Marking(int bottom, int top, int left)
        {
            Marking marking = new Marking();
            Text_markingY.Clear();
            Small_markingY.Clear();

            marking = MakeAllCalculateForMarking(minY, maxY, multipleY, hFont, deltaY, yCoef, bottom);

            // distanceToBegin is subtracted because Y pixels grow downward, so the first label
            // moves up from the bottom edge.
            FillTextMarkingY(bottom - marking.distanceToBegin, marking.coefic, marking.value, marking.countBetween, top, left);
            SmallMarkingY(left, bottom, top, marking.countBetween);
        }

        /// <summary>
        /// Builds Y labels with the fractional step multipleFloat. The first label is minY rounded
        /// up to a multiple of the step. The spacing then grows by one step at a time, not by
        /// doubling, until it exceeds 2 * (hFont + deltaY) px.
        /// </summary>
        private void MarkingFloat(int bottom, int top, int left)
        {
            Marking marking = new Marking();
            Text_markingY.Clear();
            Small_markingY.Clear();
            marking.distanceToBegin = (multipleFloat - minY % multipleFloat) * yCoef;

            // For an integer minY and a step of 1 divided by a power of 2, the remainder is 0, so
            // the first label sits on the bottom edge with value minY.
            if (minY % multipleFloat == 0)
            {
                marking.points = bottom;
                marking.coefic = minY;
            }
            else
            {
                marking.points = bottom - (multipleFloat - minY % multipleFloat) * yCoef;
                marking.coefic = minY + (multipleFloat - minY % multipleFloat);
            }

            marking.countBetween = yCoef * multipleFloat;
            marking.valueFloat = multipleFloat;
            marking.iterator = 0;

            // Example: yCoef 10 and step 0.5 give 5 px. With hFont 11 the limit is 26, so five
            // additions give 30 px and a label step of 3.
            while (marking.countBetween <= 2 * (hFont + deltaY))
            {
                marking.iterator = marking.iterator + 1;
                marking.countBetween = marking.countBetween + yCoef * multipleFloat;
                marking.valueFloat = marking.valueFloat + multipleFloat;

                if (marking.iterator == deltaX)
                {
                    break;
                }
            }

            FillTextMarkingY(marking.points, marking.coefic, marking.valueFloat, marking.countBetween, top, left);
            SmallMarkingY(left, bottom, top, marking.countBetween);
        }

        /// <summary>
        /// Appends Y labels upward from points while they are not above top, at most 50. Values are
        /// rounded to 3 decimals before printing. With flagFloat set the float step is added;
        /// otherwise the step is rounded to an integer first.
        /// </summary>
        private void FillTextMarkingY(float points, float coefic, float valueFloat, float countBetween, int top, int left)
        {
            int j = 0;
            while (points >= top)
            {
                j++;
                text_marking = new text_marking();
                // The rounded value also feeds the next label, so float error does not build up
                // across labels.
                coefic = (float)Math.Round(coefic, 3);
                text_marking.text = Convert.ToString(coefic);
                text_marking.markingBegin = left;
                text_marking.markingEnd = left - 5;
                text_marking.marking = points;
                Text_markingY.Add(text_marking);
                points = points - countBetween;

                if (flagFloat)
                {
                    coefic = coefic + valueFloat;
                }

                if (!flagFloat)
                {
                    // Convert.ToInt32 rounds to the nearest integer, and halves to the even one.
                    coefic = coefic + Convert.ToInt32(valueFloat);
                }

                if (j == consts)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Minor Y ticks start at a tenth of the label spacing and double until they are more than
        /// 7 px (fontSize) apart. Example: a 40 px spacing gives 4 px, doubled once to 8. They fill
        /// each span between labels upward, then from the last label to the top, then from the
        /// bottom edge to the first label.
        /// </summary>
        private void SmallMarkingY(int left, int bottom, int top, float countBetweenY)
        {
            float tempy = 1;
            int iterator;
            float smallBetweenY = countBetweenY / 10;
            iterator = 0;

            while (smallBetweenY <= fontSize)
            {
                iterator++;
                smallBetweenY *= 2;

                if (iterator == deltaX)
                {
                    break;
                }
            }

            // Spans run upward from label i to label i + 1, as the labels were added bottom to
            // top.
            for (int i = 0; i < Text_markingY.Count - 1; i++)
            {
                tempy = Text_markingY[i].marking;
                FillSmallMarkingY(Text_markingY[i + 1].marking, left, tempy, smallBetweenY);
            }

            if (Text_markingY.Count > 0)
            {
                tempy = Text_markingY[Text_markingY.Count - 1].marking;
                FillSmallMarkingY(top, left, tempy, smallBetweenY);
                tempy = bottom;
                FillSmallMarkingY(Text_markingY[0].marking, left, tempy, smallBetweenY);
            }
        }

        /// <summary>
        /// Adds 3 px ticks left of the axis, upward from ySmallPoint while not above goTo, at most
        /// 20 per span.
        /// </summary>
        private void FillSmallMarkingY(float goTo, int left, float ySmallPoint, float betweenY)
        {
            int j = 0;
            while (ySmallPoint >= goTo)
            {
                j++;
                small_marking = new small_marking();
                small_marking.smallMarkingBegin = left;
                small_marking.smallMarkingEnd = left - 3;
                small_marking.smallMarking = ySmallPoint;
                Small_markingY.Add(small_marking);
                ySmallPoint = ySmallPoint - betweenY;

                if (j == deltaX)
                {
                    break;
                }
            }
        }

        /*Разное*/

        private int CalcPercentInPixel(int width, int percent)
        {
            // Convert.ToInt32 rounds to the nearest integer, and halves to the even one: 50
            // percent of 401 is 200.5, which gives 200.
            return Convert.ToInt32(width * (percent / 100.0));
        }

        /// <summary>
        /// Lookup by series name. When several series share a name, the last one wins, because the
        /// loop keeps overwriting the result. When no series matches, -1 comes back.
        /// </summary>
        private int FindIndex(string name)                      // найти индекс серии по имени
        {
            serieIndex = -1;
            for (int i = 0; i < Series.Count; i++)
            {
                // String equality is ordinal and case-sensitive, so "Line" and "line" name
                // different series.
                if (Series[i].Name == name)
                {
                    serieIndex = i;
                }
            }

            return serieIndex;
        }

        /// <summary>
        /// Only widens minX and maxX, so they must already be seeded, as MakeAllMath does.
        /// </summary>
        private void FindMinMaxX(int indexS)
        {
            for (int i = 0; i < Series[indexS].SeriesData.Count; i++)
            {
                if (Series[indexS].SeriesData[i].X > maxX)
                {
                    maxX = Series[indexS].SeriesData[i].X;
                }
                if (Series[indexS].SeriesData[i].X < minX)
                {
                    minX = Series[indexS].SeriesData[i].X;
                }
            }
        }

        /// <summary>
        /// With the automatic range, Y extremes widen to cover this series. maxPositiveY and
        /// minPositiveY are the same limits raised to at least 1 so that Log10 is defined.
        /// </summary>
        private void FindMinMax(int indexS)                     // find max and min values y
        {
            if (AxisYAutoRange)     // если включен AxisYAutoRange=true то мы ищем точки сами
            {
                for (int i = 0; i < Series[indexS].SeriesData.Count; i++)
                {
                    if (Series[indexS].SeriesData[i].Y > maxY)
                    {
                        maxY = Series[indexS].SeriesData[i].Y;
                    }

                    if (maxY > 0) { maxPositiveY = maxY; } else { maxPositiveY = 1; }

                    if (Series[indexS].SeriesData[i].Y < minY)
                    {
                        minY = Series[indexS].SeriesData[i].Y;
                    }

                    if (minY > 0) { minPositiveY = minY; } else { minPositiveY = 1; }
                }
            }

            // Y limits come from Max and Min regardless of the data.
            if (!AxisYAutoRange)        // если включен AxisYAutoRange=false то берем границы из свойств
            {
                maxY = Max;

                if (maxY > 0) { maxPositiveY = maxY; } else { maxPositiveY = 1; }

                minY = Min;

                if (minY > 0) { minPositiveY = minY; } else { minPositiveY = 1; }
            }

            FindMinMaxX(indexS);
        }

        /// <summary>
        /// Turns the extremes and plot lengths into pixels per unit. Example: vLength 400 with minY
        /// 0 and maxY 200 gives yCoef 2.
        /// </summary>
        private void FindCoef()           // find coefficient for drawing
        {
            // With a single Y value the range becomes that value itself, so points all at 50 give
            // inttY 50; with the automatic range, DecPoints centres such points anyway.
            if (maxY == minY)
            {
                inttY = maxY;
            }
            else
            {
                inttY = maxY - minY;                        // min to max Y
            }

            if (inttY == 0)                                 // so that there will be no error "division by 0"
            {
                inttY = 1;
            }

            // Abs covers a single negative Y value, where inttY is negative.
            yCoef = vLength / Math.Abs(inttY);                 // coefficient for y coordinate 

            if (maxX == minX)
            {
                inttX = maxX;
            }
            else
            {
                inttX = maxX - minX;                            // min to max X
            }

            if (inttX == 0)                                     // so that there will be no error "division by 0"
            {
                inttX = 1;
            }

            xCoef = hLength / inttX;                            // коэффициент для пересчета координаты x
        }

        /// <summary>
        /// Abs makes the argument order irrelevant.
        /// </summary>
        private void Find_HV_Length(int right, int left, int bottom, int top)
        {
            hLength = Math.Abs(right - left);
            vLength = Math.Abs(bottom - top);
        }

        /// <summary>
        /// Rebuilds the extremes. The first point of the first checked, non-empty series seeds all
        /// four; FindMinMax then widens them over every checked, non-empty series, or takes Y from
        /// Min and Max with a fixed range.
        /// </summary>
        private void MakeAllMath()
        {
            // With no series, the extremes stay as they were except that maxX becomes minX,
            // collapsing the X range.
            if (Series.Count == 0)
            {
                maxX = minX;
            }

            for (int i = 0; i < Series.Count; i++)
            {
                if (CheckBox[i].Checked)
                {
                    if (Series[i].SeriesData.Count > 0)
                    {
                        minX = Series[i].SeriesData[0].X;
                        maxX = Series[i].SeriesData[0].X;
                        minY = Series[i].SeriesData[0].Y;
                        maxY = Series[i].SeriesData[0].Y;
                        break;
                    }
                    else
                    {
                        // A checked but empty series met before any data sets X to 0, and the
                        // search goes on.
                        maxX = minX = 0;
                    }
                }
            }

            for (int i = 0; i < Series.Count; i++)
            {
                if ((Series[i].SeriesData.Count > 0) && CheckBox[i].Checked)
                {
                    FindMinMax(i);
                }
            }
        }

        /// <summary>
        /// Returns the decade at or below minPositiveY, which is floor(log10). minPositiveY 250 gives
        /// log 2.39 and power 2. minPositiveY 800 gives 2.90, which rounds to 3, and 3 is then
        /// lowered to 2.
        /// </summary>
        private double minPower()
        {
            double min_temp = Math.Log10(minPositiveY);

            powMin = Math.Round(min_temp);

            if (powMin > min_temp)
            {
                powMin -= 1;
            }

            // A minimum of 0 or below puts the axis bottom at decade 0, that is 10^0 = 1.
            if (minY <= 0) { powMin = 0; }

            return powMin;
        }

        /// <summary>
        /// Returns the decade at or above maxPositiveY, which is ceil(log10). maxPositiveY 800 gives
        /// 2.90 and power 3. maxPositiveY 1000 gives exactly 3 and stays 3.
        /// </summary>
        private double maxPower()
        {
            double max_temp = Math.Log10(maxPositiveY);
            powMax = Math.Round(max_temp);

            if (powMax < max_temp)
            {
                powMax++;
            }
            // Likewise a maximum of 0 or below gives decade 0, and the check below raises it to
            // powMin + 1.
            if (maxY <= 0) { powMax = 0; }

            // When every value lies within one decade point, or is zero or below, the axis is
            // forced to span the decade above powMin, so powMax - powMin is never 0.
            if (powMax == powMin) { powMax = powMin + 1; }

            return powMax;
        }

        /// <summary>
        /// Stores each point as decades above the axis bottom, log10(Y / minDecadeY). With
        /// minDecadeY 10 and Y 1000 this is 2. Values at or below zero become 0, the bottom line.
        /// </summary>
        private void Logarithm(int indexS)         // logarithm
        {
            double bottom = minDecadeY;

            for (int i = 0; i < Series[indexS].SeriesData.Count; i++)
            {
                double log;
                if (Series[indexS].SeriesData[i].Y > 0)
                {
                    // bottom is a double, so Y 50 over 10 gives 5 and log 0.699, not an integer
                    // quotient.
                    log = Math.Log10(Series[indexS].SeriesData[i].Y / bottom);
                }
                else
                {
                    log = Math.Log10(1);
                }
                LogPoint[indexS].Log[i] = log;
            }
        }

        /// <summary>
        /// Pixels per decade, truncated to an integer. Example: vLength 300 from decade 1 to decade
        /// 4 gives 100 px.
        /// </summary>
        private int FindLPixel()
        {
            LPixel = (int)(vLength / (powMax - powMin));
            multipleLog = 10;

            // While decade labels would overlap, spread them apart. Each doubling of the spacing
            // doubles the decades between two labels, so the label step is squared: 10, 100, 10000.
            while (LPixel > 0 && LPixel < 2 * (hFont + deltaY))
            {
                LPixel *= 2;
                multipleLog *= multipleLog;
            }

            return LPixel;
        }

        /// <summary>
        /// The order matters: maxPower compares against powMin from minPower, the decade values
        /// feed FindLPixel and Logarithm, and Logarithm divides series ind by minDecadeY.
        /// </summary>
        private void MakeAllMathLog(int ind)
        {
            minPower();
            maxPower(); 
            maxDecadeY = (int)Math.Pow(10, powMax);   
            minDecadeY = (int)Math.Pow(10, powMin);
            FindLPixel();
            Logarithm(ind);
        }

        /// <summary>
        /// Recomputes the extremes, then either rebuilds the X labels or shifts the saved ones with
        /// GetMarking. Shifting happens when a previous build saved them and the data moved right
        /// at both ends; if it throws, the labels are rebuilt. With flagDraw the labels are built 5
        /// px lower.
        /// </summary>
        private void MarkingXScale(int pixelRectWidth1, int pixelRectWidth2, int tHeight)
        {
            MakeAllMath();

            if (!flagDrawPoint)
            {
                multipleX = FindMultiple(hLength, wFontX, deltaX, inttX);

                if (!flagDraw)
                {
                    MarkingX(pixelRectWidth1, pixelRectWidth2, tHeight);
                }
                if (flagDraw)
                {
                    MarkingX(pixelRectWidth1, pixelRectWidth2, tHeight + 5);
                }
            }

            if (flagDrawPoint)
            {
                // Both minX and maxX must have grown since the save; any other change, such as a
                // wider range from new points on the left, leads to a rebuild.
                if (minX > save_marking.minMark && maxX > save_marking.maxMark)
                {
                    try
                    {
                        if (!flagDraw)
                        {
                            GetMarking(pixelRectWidth1, pixelRectWidth2, graphicsHeight - spForSmallBorder + 5);
                        }
                        if (flagDraw)
                        {
                            GetMarking(pixelRectWidth1, pixelRectWidth2, graphicsHeight - spForSmallBorder);
                        }
                    }
                    catch
                    {
                        if (!flagDraw) 
                        { 
                            MarkingX(pixelRectWidth1, pixelRectWidth2, tHeight); 
                        }
                        if (flagDraw) 
                        { 
                            MarkingX(pixelRectWidth1, pixelRectWidth2, tHeight + 5); 
                        }                        
                    }
                }
                else
                {
                    // A fresh step is chosen before rebuilding, because the range differs from the
                    // saved one.
                    multipleX = FindMultiple(hLength, wFontX, deltaX, inttX);
                    if (!flagDraw)
                    {
                        MarkingX(pixelRectWidth1, pixelRectWidth2, graphicsHeight - spForSmallBorder);
                    }
                    if (flagDraw)
                    {
                        MarkingX(pixelRectWidth1, pixelRectWidth2, graphicsHeight - spForSmallBorder + 5);
                    }
                }
            }
        }

        /// <summary>
        /// Resets the plot edges and measures label sizes. In log mode it also converts each
        /// checked series to log values, so it must run before MarkingYScale and before points are
        /// drawn. Each checked, non-empty series repeats the measuring with the same shared
        /// extremes; the log conversion is the only per-series part.
        /// </summary>
        private void FindFontSizes(int spForSmallBorder, Graphics g)
        {
            string tempMax, tempMin;
            Font fontCntY = new Font("Arial", fontSize);
            pixelRectWidth1 = 15;
            // The right edge leaves room for the legend panel plus 50 px.
            pixelRectWidth2 = graphicsWidth - panel.Size.Width - 50;
            Find_HV_Length(pixelRectWidth2, pixelRectWidth1, graphicsHeight - spForSmallBorder, spForSmallBorder);

            for (int j = 0; j < Series.Count; j++)
            {
                if (Series[j].SeriesData.Count != 0 && CheckBox[j].Checked)
                {               
                    tempMax = maxX.ToString();
                    wFontX = (int)g.MeasureString(tempMax, fontCntY).Width;      // определяем длину в писелях подписи макс ординаты точки графика

                    if (rBDec.Checked)
                    {
                        tempMax = maxY.ToString();
                        hFont = (int)g.MeasureString(tempMax, fontCntY).Height;      // определяем высоту в писелях какого-либо числа, что будет отображено на графике
                        // inttY still holds the value from the previous FindCoef here;
                        // MarkingYScale chooses the step again after its own FindCoef.
                        multipleY = FindMultiple(vLength, hFont, deltaY, inttY);

                        // In float mode the labels are built here only to measure their widest
                        // text; MarkingYScale builds them again at the final left edge.
                        if (flagFloat)
                        {
                            MarkingFloat(graphicsHeight - spForSmallBorder, spForSmallBorder, pixelRectWidth1);

                            if (Text_markingY.Count > 0)
                            {
                                tempMax = Text_markingY[0].text;
                            }

                            wFont = (int)g.MeasureString(tempMax, fontCntY).Width;

                            for (int o = 0; o < Text_markingY.Count; o++)
                            {
                                tempMin = Text_markingY[o].text;
                                int labelWidth = (int)g.MeasureString(tempMin, fontCntY).Width;
                                if (labelWidth > wFont)
                                {
                                    wFont = labelWidth;
                                }
                            }
                        }

                        // For integer labels, the wider of maxY and minY stands for the widest
                        // label.
                        if (!flagFloat)
                        {
                            tempMax = maxY.ToString();
                            tempMin = minY.ToString();
                            wFont = (int)g.MeasureString(tempMax, fontCntY).Width;      // определяем длину в писелях подписи макс ординаты точки графика
                            int labelWidth = (int)g.MeasureString(tempMin, fontCntY).Width;
                            if (labelWidth > wFont)
                            {
                                wFont = labelWidth;
                            }
                        }
                    }

                    // The top decade value stands for the widest log label.
                    if (rBLog.Checked)
                    {
                        MakeAllMathLog(j);
                        tempMax = maxDecadeY.ToString();
                        wFont = (int)g.MeasureString(tempMax, fontCntY).Width;       // определяем длину в писелях подписи макс ординаты точки графика   
                    }
                }
            }
        }

        /// <summary>
        /// Moves the left edge past the widest Y label, recomputes the lengths and scale, then
        /// builds the Y labels for the active mode.
        /// </summary>
        private void MarkingYScale(int spForSmallBorder, Graphics g)
        {
            pixelRectWidth1 = pixelRectWidth1 + wFont;      // задаем абсциссу левого верхнего угла таблицы                               
            Find_HV_Length(pixelRectWidth2, pixelRectWidth1, graphicsHeight - spForSmallBorder, spForSmallBorder);
            FindCoef();

            if (rBDec.Checked)
            {
                multipleY = FindMultiple(vLength, hFont, deltaY, inttY);

                if (!flagFloat)
                {
                    // The extremes are rebuilt before Marking reads them; FindCoef above used the
                    // values already present.
                    MakeAllMath();
                    if (minY != maxY)
                    {
                        Marking(graphicsHeight - spForSmallBorder, spForSmallBorder, pixelRectWidth1);      // начинаем обработку
                    }
                    // With a single Y value, both bounds are the vertical middle of the plot, so
                    // the label is drawn there.
                    if (minY == maxY)
                    {
                        Marking(spForSmallBorder + (graphicsHeight - 2 * spForSmallBorder) / 2,
                                spForSmallBorder + (graphicsHeight - 2 * spForSmallBorder) / 2, pixelRectWidth1);   // начинаем обработку
                    }
                }

                if (flagFloat)
                {
                    MarkingFloat(graphicsHeight - spForSmallBorder, spForSmallBorder, pixelRectWidth1);       // специальный маркер для отображения при грани в int
                }
            }

            if (rBLog.Checked)
            {
                MarkingLog(graphicsHeight - spForSmallBorder, spForSmallBorder, pixelRectWidth1);
            }
        }

        /// <summary>
        /// Maps point jt of series i to pixels on the linear scale: x = left edge + (X - minX) *
        /// xCoef, y = bottom edge - (Y - minY) * yCoef. Example: left 40, xCoef 2 and X 10 with
        /// minX 0 give x 60. On a 400 px surface the bottom edge is 375, so Y 100 with minY 0 and
        /// yCoef 1.5 gives y 225.
        /// </summary>
        private void DecPoints(int jt, int i)
        {
            if (AxisYAutoRange)
            {
                if (minY != maxY)
                {
                    masPoint[jt].X = Convert.ToInt32(pixelRectWidth1 + ((Series[i].SeriesData[jt].X - minX) * xCoef));
                    masPoint[jt].Y = Convert.ToInt32(graphicsHeight - spForSmallBorder - ((Series[i].SeriesData[jt].Y - minY) * yCoef));
                    smallBorder = 4;
                }
                else
                {
                    // With a single Y value, every point goes to the vertical middle of the plot.
                    masPoint[jt].X = Convert.ToInt32(pixelRectWidth1 + ((Series[i].SeriesData[jt].X - minX) * xCoef));
                    masPoint[jt].Y = Convert.ToInt32(graphicsHeight - spForSmallBorder - (vLength / 2));
                    smallBorder = 4;
                }
            }

            // With a fixed range, values outside Min and Max are pinned to the top or bottom edge
            // instead of leaving the frame.
            if (!AxisYAutoRange)            // если включен масштабирование отображаем в соотнетствии с мин и макс
            {
                smallBorder = 0;
                if (Series[i].SeriesData[jt].Y <= maxY && Series[i].SeriesData[jt].Y >= minY)
                {
                    masPoint[jt].X = Convert.ToInt32(pixelRectWidth1 + ((Series[i].SeriesData[jt].X - minX) * xCoef));
                    masPoint[jt].Y = Convert.ToInt32(graphicsHeight - spForSmallBorder - ((Series[i].SeriesData[jt].Y - minY) * yCoef));
                }

                if (Series[i].SeriesData[jt].Y > maxY)
                {
                    masPoint[jt].Y = spForSmallBorder;
                    masPoint[jt].X = Convert.ToInt32(pixelRectWidth1 + ((Series[i].SeriesData[jt].X - minX) * xCoef));
                }

                if (Series[i].SeriesData[jt].Y < minY)
                {
                    masPoint[jt].Y = graphicsHeight - spForSmallBorder;
                    masPoint[jt].X = Convert.ToInt32(pixelRectWidth1 + ((Series[i].SeriesData[jt].X - minX) * xCoef));
                }
            }
        }

        private void LogPoints(int jt, int i)
        {
            // x uses the same mapping as the linear scale.
            masPoint[jt].X = Convert.ToInt32(pixelRectWidth1 + ((Series[i].SeriesData[jt].X - minX) * xCoef));

            if (Series[i].SeriesData[jt].Y <= maxDecadeY && Series[i].SeriesData[jt].Y >= minDecadeY)
            {
                // Height above the bottom is decades times pixels per decade, before any spreading
                // of the labels. Log 2 with 100 px per decade puts the point 200 px above the
                // bottom. smallBorder is the value DecPoints last set.
                masPoint[jt].Y = Convert.ToInt32(graphicsHeight - spForSmallBorder + smallBorder - LogPoint[i].Log[jt] * (int)(vLength / (powMax - powMin)));
            }

            // Values outside the decade range are pinned to the top or bottom edge.
            if (Series[i].SeriesData[jt].Y > maxDecadeY)
            {
                masPoint[jt].Y = spForSmallBorder;
            }

            if (Series[i].SeriesData[jt].Y < minDecadeY)
            {
                masPoint[jt].Y = graphicsHeight - spForSmallBorder + smallBorder;
            }
        }

        /// <summary>
        /// Draws the picture from the tick lists and coefficients prepared earlier in the paint:
        /// title, units, the dashed zero cross or the labelled grid, the series polylines, the
        /// frame and the outer border. It ends by clearing the per-paint flags.
        /// </summary>
        private void MakeAllDrawings(Graphics g)                                                                          // отрисовываем графики
        {
            // When nothing is plotted, the zero guide lines are drawn through middleX and middleY,
            // the middle of the drawing area.
            int tempWidth = graphicsWidth - panel.Size.Width - deltaX, tempHeight = graphicsHeight, middleX = CalcPercentInPixel(tempWidth, consts), middleY = CalcPercentInPixel(tempHeight, consts);  // вычисляем координаты середины, при делении на два они оказываются соединёнными 
            int widthPx = 1;
            Pen grayLine_1px = new Pen(Color.Gray, 0);
            Pen midleLine = new Pen(Color.Gray, 0);                                                                        // определяет середину пересчетной координаты, чтобы выявить границу, где val = 0
            Pen midleLineForPoints = new Pen(Color.Gray, 1F);                                                              // определяет середину пересчетной координаты, чтобы выявить границу, где val = 0
            Pen selectBlack = new Pen(Color.Black, 1);
            Pen selectGray = new Pen(Color.Gray, 2);
            midleLine.DashStyle = DashStyle.Dash;
            midleLineForPoints.DashStyle = DashStyle.Dash;
            grayLine_1px.Width = widthPx;
            midleLine.Width = widthPx;
            Font drawFontInscY = new Font("Arial", fontSize), drawFontNames = new Font("Arial",10);                                                                                              // определяем настройки шрифта
            SolidBrush drawBrush = new SolidBrush(Color.Black);                                                            // определяем настройки кисти
            SolidBrush drawBrush1 = new SolidBrush(Color.Gray);
            SolidBrush drawBrush2 = new SolidBrush(Color.Blue);

            // Smoothing stays off for text and grid lines and is turned on only for the series
            // lines and frames.
            EnableSmoothing(g, false);                                                                                    // отключаем сглаживание для отрисовки текста

            // flagDraw mirrors autoRange. When true, the X labels, ticks and frame are shifted
            // down a few pixels.
            if (autoRange) { flagDraw = true; }
            if (!autoRange) { flagDraw = false; }

            // The lengths are refreshed with the left edge that MarkingYScale widened.
            Find_HV_Length(pixelRectWidth2, pixelRectWidth1, graphicsHeight - spForSmallBorder, spForSmallBorder);

            /*НАЗВАНИЕ*/

            string drawStr = Inscription;
            // The title is centred over the plot: with a left edge of 40, hLength 400 and a 100 px
            // title, it starts at x 190.
            inscSize = (int)g.MeasureString(drawStr, drawFontNames).Width;                                              // определяем длину в пискелях вывода какой-либо надписи

            g.DrawString(Inscription, drawFontNames, drawBrush2, pixelRectWidth1 + hLength / 2 - inscSize / 2, 3);// нарисовать text в точке (x,y) пера pp

            /*ЕДИНИЦЫ ИЗМЕРЕНИЯ*/

            inscSizeUnit = (int)g.MeasureString(drawStr, drawFontInscY).Width;                                          // определяем длину в пискелях вывода какой-либо надписи

            // The units sit 5 px right of the plot and 15 px above its bottom edge.
            g.DrawString(AxisXUnits, drawFontNames, drawBrush, pixelRectWidth2 + 5, graphicsHeight - spForSmallBorder - 15);


            PointF[] pointsLines;
            PointF[] pointsMarkings;
            PointF[] pointsMarkingsY2;
            PointF[] pointsSmallMarkingsY;
            PointF[] pointsMarkingsX;
            PointF[] pointsMarkingsX2;
            PointF[] pointsSmallMarkingsX;

            // Without points in a checked series, only the dashed zero cross and its "0" labels are
            // drawn, not the axis ticks.
            if (!hasPoints || !hasCheckedPoints)   // если есть точки и гет > то 
            {
                /*ПЕРВИЧНЫЕ ЛИНИИ*/

                pointsLines = new PointF[] { new PointF(pixelRectWidth1 - 5, middleY), new PointF(pixelRectWidth1 + hLength, middleY) };
                g.DrawLines(midleLine, pointsLines);                                                                        // нарисовали линию, маркирующую середину таблицы

                g.DrawString("0", drawFontInscY, drawBrush1, pixelRectWidth1 - 15, middleY - 5);

                pointsLines = new PointF[] { new PointF(middleX, spForSmallBorder), new PointF(middleX, graphicsHeight - spForSmallBorder+5) };
                g.DrawLines(midleLine, pointsLines);                                                                // нарисовали линию, маркирующую середину таблицы

                g.DrawString("0", drawFontInscY, drawBrush1, middleX - 5, graphicsHeight - spForSmallBorder+5);
            }

            if (hasPoints && hasCheckedPoints)
            {
                /*Y*/

                for (int i = 0; i < Text_markingY.Count; i++)   // черные маркеры по оси y
                {
                    // For each Y label: a 5 px tick left of the axis, the value at x 3, and a
                    // dashed grid line across the plot.
                    pointsMarkings = new PointF[] { new PointF(Text_markingY[i].markingBegin, Text_markingY[i].marking), new PointF(Text_markingY[i].markingEnd, Text_markingY[i].marking) };
                    g.DrawLines(grayLine_1px, pointsMarkings);                                                 // нарисовал нужную черную отметку

                    g.DrawString(Text_markingY[i].text, drawFontInscY, drawBrush, 3, Text_markingY[i].marking - 5);             // вывел точку

                    pointsMarkingsY2 = new PointF[] { new PointF(Text_markingY[i].markingBegin, Text_markingY[i].marking), new PointF(Text_markingY[i].markingBegin + hLength, Text_markingY[i].marking) };
                    g.DrawLines(midleLineForPoints, pointsMarkingsY2);
                }

                for (int i = 0; i < Small_markingY.Count; i++)                                              // серые маркеры на шкале Ординаты 
                {
                    pointsSmallMarkingsY = new PointF[] { new PointF(Small_markingY[i].smallMarkingBegin, Small_markingY[i].smallMarking), new PointF(Small_markingY[i].smallMarkingEnd, Small_markingY[i].smallMarking) };
                    g.DrawLines(grayLine_1px, pointsSmallMarkingsY);
                }

                /*X*/

                for (int i = 0; i < Text_markingX.Count; i++)   // черные маркеры по оси х
                {
                    pointsMarkingsX = new PointF[] { new PointF(Text_markingX[i].marking, Text_markingX[i].markingBegin), new PointF(Text_markingX[i].marking, Text_markingX[i].markingEnd) };
                    g.DrawLines(grayLine_1px, pointsMarkingsX);                                                 // нарисовал нужную черную отметку

                    // With flagDraw the X values are drawn 5 px lower.
                    if (!flagDraw) { g.DrawString(Text_markingX[i].text, drawFontInscY, drawBrush, Text_markingX[i].marking - 5, graphicsHeight - spForSmallBorder+5); } // вывел точку дальше по коду
                    if (flagDraw) { g.DrawString(Text_markingX[i].text, drawFontInscY, drawBrush, Text_markingX[i].marking - 5, graphicsHeight - spForSmallBorder+10); }

                    // Each X label gets a dashed grid line up through the plot height plus 5 px.
                    pointsMarkingsX2 = new PointF[] { new PointF(Text_markingX[i].marking, Text_markingX[i].markingBegin), new PointF(Text_markingX[i].marking, Text_markingX[i].markingBegin - vLength-5) };
                    g.DrawLines(midleLineForPoints, pointsMarkingsX2);
                }

                for (int i = 0; i < Small_markingX.Count; i++)                                              // серые маркеры на шкале Абсциссы
                {
                    pointsSmallMarkingsX = new PointF[] { new PointF(Small_markingX[i].smallMarking, Small_markingX[i].smallMarkingBegin), new PointF(Small_markingX[i].smallMarking, Small_markingX[i].smallMarkingEnd) };
                    g.DrawLines(grayLine_1px, pointsSmallMarkingsX);
                }
            }

            EnableSmoothing(g, true);                                                                    // включение сглаживания

            // FindCoef depends only on the shared extremes and lengths, so each call for a
            // non-empty series gives the same scale.
            for (int i = 0; i < Series.Count; i++)                                                                        // для всех серий
            {
                if (Series[i].SeriesData.Count > 0)
                {
                    FindCoef();
                }
            }

            for (int i = 0; i < Series.Count; i++)                                                                      // для всех серий 
            {
                if (CheckBox[i].Checked)                                                                                // рисуем только выбранные
                {
                    // In log mode the array is sized from LogPoint; every editing method changes
                    // SeriesData and LogPoint together, so the counts match.
                    if (rBDec.Checked) { masPoint = new System.Drawing.Point[Series[i].SeriesData.Count]; }     // просто массив точек
                    if (rBLog.Checked) { masPoint = new System.Drawing.Point[LogPoint[i].Log.Count]; }

                    Pen cl = new Pen(Series[i].cl, 1);
                    for (int jt = 0; jt < Series[i].SeriesData.Count; jt++)                                             // для всех точек необходимых
                    {
                        masPoint[jt] = new System.Drawing.Point();
                        if (rBDec.Checked)
                        {
                            DecPoints(jt, i);
                        }
                        if (rBLog.Checked)
                        {
                            LogPoints(jt, i);

                        }
                    }
                    // A series with fewer than two points draws no line.
                    if (masPoint.Length > 1) { g.DrawLines(cl, masPoint); }                                      // линии соединят точки 
                }
            }
            // With flagDraw the frame starts at y 23 and is 6 px taller than the plot; otherwise
            // it matches the plot area.
            if (flagDraw) { g.DrawRectangle(selectBlack, pixelRectWidth1, 23, hLength, vLength+6); }                                                                     // вывел прямоугольник на окно графика
            if (!flagDraw) { g.DrawRectangle(selectBlack, pixelRectWidth1, spForSmallBorder, hLength, vLength); }                                                                     // вывел прямоугольник на окно графика
            g.DrawRectangle(selectGray, 0, 0, graphicsWidth, graphicsHeight);                                              // вывел рамку, в которую вписал график

            // Cleared so the next paint derives them from the data again.
            hasPoints = hasCheckedPoints = false;
            flagFloat = false;
        }

        /// <summary>
        /// Anti-aliasing is used only when both the Smoothing property and the caller ask for it.
        /// </summary>
        private void EnableSmoothing(Graphics g, bool mode)                                                              // включает и выключает сглаживание на графике в зависимости от флагов
        {
            if (fSmoothing && mode)
                g.SmoothingMode = SmoothingMode.HighQuality;
            else
                g.SmoothingMode = SmoothingMode.None;
        }

        /// <summary>
        /// Paints copies of the two scale buttons for exported images, since DrawAllControls draws
        /// only through the given Graphics and the real child controls do not appear there. An
        /// inner dot marks whichever real button is checked.
        /// </summary>
        private void DrawRadioButtons(Graphics g, int locX, int locY)                                                       // функция  каждый раз отрисовывает кнопки
        {
            EnableSmoothing(g, true);                                                                                     // включаем сглаживание

            Pen darkGreenCircle = new Pen(Color.FromArgb(33, 161, 33));                                                     // определяем настройки цвета линий кнопки
            Pen darkBlueRadioButton = new Pen(Color.FromArgb(32, 84, 130), 2);
            SolidBrush darkGreenFillCircle = new SolidBrush(Color.FromArgb(33, 161, 33));                                  // определяем настройки цвета окраски кнопки
            SolidBrush WhiteFillRBT = new SolidBrush(Color.FromArgb(250, 250, 249));                                        // определяем настройки цвета неокрашенной кнопки

            g.DrawEllipse(darkBlueRadioButton, locX, locY, 12, 12);                                                         // рисуем внешний круг с определенными параметрами
            g.FillEllipse(WhiteFillRBT, locX, locY, 12, 12);

            g.DrawString("Linear", new Font("Arial", 8), new SolidBrush(Color.Black), new PointF(locX + deltaX, locY - 1));                 // печатаем надпись около радиобаттона

            if (rBDec.Checked)
            {
                g.DrawEllipse(darkGreenCircle, locX + 4, locY + 4, 4, 4);                                                   // если выбрана кнопка, то рисуем внутренний круг
                g.FillEllipse(darkGreenFillCircle, locX + 4, locY + 4, 4, 4);
            }

            // The Log10 copy is 20 px below the Linear one, as the real buttons are.
            g.DrawEllipse(darkBlueRadioButton, locX, locY + deltaX, 12, 12);                                                // рисуем внешний круг с определенными параметрами
            g.FillEllipse(WhiteFillRBT, locX, locY + deltaX, 12, 12);

            g.DrawString("Log10", new Font("Arial", 8), new SolidBrush(Color.Black), new PointF(locX + deltaX, locY + 19));                   // печатаем надпись около радиобаттона

            if (rBLog.Checked)
            {
                g.DrawEllipse(darkGreenCircle, locX + 4, locY + 24, 4, 4);                                                  // если выбрана кнопка, то рисуем внутренний круг
                g.FillEllipse(darkGreenFillCircle, locX + 4, locY + 24, 4, 4);
            }
        }

        /// <summary>
        /// Paints the legend for exported images: a black rectangle 5 px right of and below a white
        /// one, as panel1 sits behind panel, then the rows.
        /// </summary>
        private void DrawPanels(Graphics g, int locX, int locY, int width, int height)                                      // рисуем графические элеметы названий графиков
        {
            Rectangle rect = new Rectangle(locX, locY + 5, width, height);                                                  // создадим прямоугольник
            g.DrawRectangle(new Pen(Color.Black), rect);                                                                    // отрисуем черный прямоугольник в background
            g.FillRectangle(new SolidBrush(Color.Black), rect);

            Rectangle rect1 = new Rectangle(locX - 5, locY, width, height);                                                 // создадим прямоугольник
            g.DrawRectangle(new Pen(Color.Black, 2), rect1);                                                                // отрисуем черный прямоугольник в основном окне
            g.FillRectangle(new SolidBrush(Color.White), rect1);

            // DrawCheckBoxes must come first, as it fills listIndex for the other two.
            DrawCheckBoxes(g, locX - 5, locY);                                                                                    // рисуем чек боксы
            DrawLabels(g, locX, locY);                                                                                            // заполняем названия на месте заготовок
            DrawLines(g, locX, locY);                                                                                             // заполняем линии на месте заготовок
        }

        /// <summary>
        /// Collects the rows whose check box lies wholly inside the visible panel, and draws them
        /// packed from the top, row i at i times the check box height, so rows scrolled out of view
        /// are left out. A checked row gets a filled check-mark polygon.
        /// </summary>
        private void DrawCheckBoxes(Graphics g, int locX, int locY)                                                                // заполняем интерфейс кнопочками графиков
        {
            listIndex = new List<int>();                                                                                            // определяем список номеров, которые необходимо вывести на экран

            for (int i = 0; i < Series.Count; i++)
            {
                System.Drawing.Point checkBoxLocation = CheckBox[i].Location;                                                       // если чекбокс нас устраивает по размеру и коорд, то записываем его номер
                if (checkBoxLocation.Y >= 0)
                {
                    if (CheckBox[i].Location.Y < panel.Height - CheckBox[i].Height)
                    {
                        listIndex.Add(i);
                    }
                }
            }

            SolidBrush brHC = new SolidBrush(Color.FromArgb(33, 161, 33));                                                          // определяем цветовые параметры кнопочек
            Pen peBDB = new Pen(Color.FromArgb(250, 250, 249));
            SolidBrush brBDB = new SolidBrush(Color.FromArgb(250, 250, 249));

            for (int i = 0; i < listIndex.Count; i++)                                                                               // и заполняем нашу область кнопочек нужными нам графиками
            {
                Rectangle rect3 = new Rectangle(locX+10, locY  + 3 + CheckBox[listIndex[i]].Height * i, CheckBox[listIndex[i]].Width - 3, CheckBox[listIndex[i]].Height - deltaY);    // создадим прямоугольник
                g.FillRectangle(brBDB, rect3);                                                                                      // закрасить прямоугольник
                if (CheckBox[listIndex[i]].Checked)                                                                                 // если кнопочка нажата, то закрашиваем её в нужном цвете
                {
                    PointF[] pointss =
                                {
                                    new PointF(rect3.Left+2, rect3.Top + 3),
                                    new PointF(rect3.Left+2, rect3.Top + 7),
                                    new PointF(rect3.Left + 5, rect3.Top + 10),
                                    new PointF(rect3.Left + 10, rect3.Top + 5),
                                    new PointF(rect3.Left + 10, rect3.Top + 1),
                                    new PointF(rect3.Left + 5, rect3.Top + 6)
                                };
                    g.FillPolygon(brHC, pointss);                                                                                   // и рисуем внутри залитого квадратика галочку 
                    g.DrawPolygon(peBDB, pointss);
                }
                // The border is drawn last so the fill does not cover it.
                g.DrawRectangle(Pens.Black, rect3);                                                                                 // рисуем в конце границы квадрата, чтобы были границы до конца области
            }
        }

        /// <summary>
        /// Draws each visible row's label text in a 60 by 15 px box right of its colour line.
        /// </summary>
        private void DrawLabels(Graphics g, int locX, int locY)                                                                   // отрисывваем все названия графиков с надпистями на месте старых гл методом
        {
            for (int i = 0; i < listIndex.Count; i++)                                                                               // в данном случае мы перебираем только те графики, которые можем расположить в данном окне
            {
                Rectangle rect_5 = new Rectangle(locX + CheckBox[listIndex[i]].Width + 37, locY+5 + CheckBox[listIndex[i]].Height * i, 60, 15); // записываем параметры расположения применаемой надписи
                g.DrawString(Label[listIndex[i]].Text, new Font("Arial", 8), new SolidBrush(Color.Black), rect_5);            // рисуем новую надпись
            }
        }

        /// <summary>
        /// Draws each visible row's colour sample, 25 px long, at the middle of its row.
        /// </summary>
        private void DrawLines(Graphics g, int locX, int locY)                                                                     // отрисывваем все линии графиков 
        {
            for (int i = 0; i < listIndex.Count; i++)
            {
                Pen cl = new Pen(Series[listIndex[i]].cl, 0);
                PointF[] pointss =
                                    {
                                    new PointF(locX + CheckBox[listIndex[i]].Width + 8, locY+5 + CheckBox[listIndex[i]].Height * i + (CheckBox[listIndex[i]].Height / 2 - 1)),
                                    new PointF(locX + CheckBox[listIndex[i]].Width + 33, locY+5 + CheckBox[listIndex[i]].Height * i + CheckBox[listIndex[i]].Height / 2 - 1)
                                    };
                g.DrawLines(cl, pointss);
            }
        }

        /// <summary>
        /// Paints the whole control for export: background, legend, radio buttons 85 px above the
        /// bottom, then the chart itself.
        /// </summary>
        private void DrawAllControls(Graphics g, int width, int height)                                                   // метод для отрисовки всех элементов управления
        {
            Rectangle rect = new Rectangle(0, 0, width, height);                                                            // создадим прямоугольник
            g.FillRectangle(new SolidBrush(BackColor), rect);

            // FindPanelHeight also resizes the live legend panels for this height.
            panelHeight = FindPanelHeight(height);

            // The legend is placed in from the right edge by the panel width plus 10 px, at the
            // live panel1's y position.
            DrawPanels(g, width - panel1.Width - 10, panel1.Location.Y, panel1.Width, panelHeight + 1);         // создадим кнопки, их названия и линии для выбора графиков
            DrawRadioButtons(g, width - panel.Width - deltaX, height - 85);                                       // рисуем радиобаттоны внизу справа

            DrawOnGraphics(g, width, height);                                                                               // рисуем графики
        }

        /// <summary>
        /// The new bitmap, at least 200 by 200 px, is handed to the caller, who owns it.
        /// </summary>
        public void DrawToBitmap(int width, int height, out Bitmap bmp)                                                     // рисовка графиков на битмап
        {
            RestrictExportSize(ref width, ref height);                                                                      // задаем ограничения на размер полотна для вывода
            bmp = new Bitmap(width, height);                                                                                // создаем битмап по данным графика
            using (Graphics g = Graphics.FromImage(bmp))                                                                    // присваиваем этому битмапу
            {
                DrawAllControls(g, width, height);                                                                          // ставим на нем всё, что нужно, с заданными параметрами
            }
        }

        /// <summary>
        /// Records the drawing as an EMF of the chosen type into a memory stream, using this
        /// control's device context as the reference, then reloads the stream as the Metafile
        /// returned to the caller.
        /// </summary>
        public void DrawToMetafile(int width, int height, EmfType emfType, out Metafile mf)                                 // представляет графический метафайл
        {
            RestrictExportSize(ref width, ref height);                                                                      // задаем ограничения на размер полотна для вывода
            System.IO.MemoryStream stream = new System.IO.MemoryStream();                                                   // записываем в поток
            Rectangle r = new Rectangle(0, 0, width, height);                                                               // создаем прямоугольник из переданных параметров

            using (Graphics graphics = this.CreateGraphics())
            {
                IntPtr hdc = graphics.GetHdc();                                                                           // получает дескриптор контекста устройства графики.

                using (Metafile metafile = new Metafile(stream, hdc, r, MetafileFrameUnit.Pixel, emfType)) // создаем graphicsMetafile, что будем рисовать
                {
                    mf = metafile;
                    // The device context is needed only while the Metafile is constructed, so it
                    // is released before drawing starts.
                    graphics.ReleaseHdc(hdc);                                                              // releases a device context (DC), freeing it for use by other applications.

                    using (Graphics g = Graphics.FromImage(metafile))
                    {
                        // Pixel page units make the recorded coordinates match the bitmap output.
                        g.PageUnit = GraphicsUnit.Pixel;
                        DrawAllControls(g, width, height);
                    }
                }
            }

            // The stream is rewound and read back after the recording objects are disposed. It
            // stays open, as GDI+ needs the stream for the lifetime of an image loaded from it.
            stream.Position = 0;
            mf = Image.FromStream(stream) as Metafile;                                                                  // конвертируем объект (по факту) определенного вида (значение изображения как метофайл) в новый объект
        }

        /// <summary>
        /// Example: 150 by 300 becomes 200 by 300.
        /// </summary>
        private void RestrictExportSize(ref int width, ref int height)                                                  // огрничиваем минимаммум полотна для отображения графическими методами
        {
            if (width < 200) { width = 200; }
            if (height < 200) { height = 200; }
        }

        /// <summary>
        /// Runs one paint in order: store the surface size, note whether any series and any checked
        /// series has points, and measure labels and set the plot edges. Then build the Y and X
        /// labels when checked data exists, and draw. Each step reads fields the earlier ones set.
        /// </summary>
        private void DrawOnGraphics(Graphics g, int width, int height)                                     // функция-метод отрисовки графиков
        {
            graphicsHeight = height;
            graphicsWidth = width;

            // These flags decide between the labelled grid and the empty zero cross.
            for (int i = 0; i < Series.Count; i++)                                      // узнаем, отображается ли какой-либо график на данный момент
            {
                if (Series[i].SeriesData.Count != 0)
                {
                    hasPoints = true;
                    if (CheckBox[i].Checked) { hasCheckedPoints = true; }
                }
            }

            FindFontSizes(spForSmallBorder, g);

            if (hasPoints && hasCheckedPoints)
            {
                MarkingYScale(spForSmallBorder, g);

                // A single X value gets one label in the middle of the plot, since left and right
                // are both the middle.
                if (minX != maxX)
                {
                    MarkingXScale(pixelRectWidth1, pixelRectWidth2, graphicsHeight - spForSmallBorder);
                }
                if (minX == maxX)
                {
                    MarkingX(pixelRectWidth1 + (pixelRectWidth2 - pixelRectWidth1) / 2, pixelRectWidth1 + (pixelRectWidth2 - pixelRectWidth1) / 2, graphicsHeight - spForSmallBorder); // задаем то, что нужно для отрисовки графиков
                }
            }

            // Drawing runs even without data, showing the frame with the zero cross.
            MakeAllDrawings(g);                                                                                         // отрисовываем графики ПО ТОЧКАМ
        }

        /// <summary>
        /// Paints at the control's own size; exports reach DrawOnGraphics through DrawAllControls
        /// with their own size.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)                                                               // тут на self контроле рисуются графики, чтобы отобразить их в пределах нужной области
        {
            DrawOnGraphics(e.Graphics, Width, Height);
        }

        /// <summary>
        /// Explicit IChart member that forwards to Control.Invalidate.
        /// </summary>
        void IChart.Invalidate()
        {
            Invalidate();
        }
    }
}
