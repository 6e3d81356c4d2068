/*
 * xUnit tests drive the Chart control through its public series methods. They check the results
 * either through the series' point lists or by exporting a 600 x 400 bitmap and counting
 * exact-colour pixels in fixed regions. Private layout fields and the label lists of the last
 * paint are read by reflection to check that axis tick positions match the scale used for the
 * data. Every chart comes from NewChart, so the sizes and regions here assume its settings. One
 * test mocks EnvDTE objects to call the designer's private help-file lookup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EnvDTE;
using Moq;
using Xunit;

namespace ChartTests
{
    public class ChartTests
    {
        // A 600 x 400 export: the frame ends at x 440, the legend starts at x 475.
        static readonly Rectangle Plot = new Rectangle(0, 0, 440, 400);
        /// <summary>
        /// A smaller area inside Plot, so the black count in CreateSeriesDefaultsToLineAndBlack is
        /// taken away from the edges of Plot.
        /// </summary>
        static readonly Rectangle Inside = new Rectangle(60, 40, 370, 320);
        /// <summary>
        /// Covers the legend's part of the export; ExportLegendKeepsTopRowAfterRemove looks for the
        /// first series' colour here.
        /// </summary>
        static readonly Rectangle Legend = new Rectangle(470, 20, 130, 100);

        /// <summary>
        /// Every test starts from this 600 x 400 auto-ranged chart with Smoothing off; the
        /// rectangles above and the 400 in AssertLabelsOnData assume this size.
        /// </summary>
        static Chart.Chart NewChart()
        {
            Chart.Chart chart = new Chart.Chart();
            chart.Size = new Size(600, 400);
            chart.AxisYAutoRange = true;
            chart.Smoothing = false;
            return chart;
        }

        /// <summary>
        /// Wraps the out-parameter export at the size NewChart sets, so pixel regions line up with
        /// Plot, Inside and Legend.
        /// </summary>
        static Bitmap Export(Chart.Chart chart)
        {
            Bitmap bmp;
            chart.DrawToBitmap(600, 400, out bmp);
            return bmp;
        }

        /// <summary>
        /// Counts pixels whose ARGB value equals the colour's exactly. Comparing ToArgb sidesteps
        /// Color equality, which also compares whether a colour is named, and pixels blended to
        /// another shade are not counted. The area's Right and Bottom are exclusive, so
        /// Rectangle(x, 0, 1, 400) scans one column.
        /// </summary>
        static int Count(Bitmap bmp, Color color, Rectangle area)
        {
            int n = 0;
            for (int x = area.Left; x < area.Right; x++)
            {
                for (int y = area.Top; y < area.Bottom; y++)
                {
                    if (bmp.GetPixel(x, y).ToArgb() == color.ToArgb())
                    {
                        n++;
                    }
                }
            }
            return n;
        }

        static Chart.CSeries Series(string name, Color cl)
        {
            // Sets only the name and colour; tests add to SeriesData directly, so it exists as
            // soon as the object is constructed.
            return new Chart.CSeries { Name = name, cl = cl };
        }

        static Chart.Point P(int x, int y)
        {
            return new Chart.Point { X = x, Y = y };
        }

        static int[] Xs(Chart.CSeries series)
        {
            // Values in list order, for comparing with expected arrays.
            return series.SeriesData.Select(p => p.X).ToArray();
        }

        static int[] Ys(Chart.CSeries series)
        {
            return series.SeriesData.Select(p => p.Y).ToArray();
        }

        static List<CheckBox> LegendBoxes(Chart.Chart chart)
        {
            // Single throws unless exactly one child panel has this name, so a renamed or
            // duplicated legend panel fails the test at once.
            Panel panel = chart.Controls.OfType<Panel>().Single(p => p.Name == "panel");
            return panel.Controls.OfType<CheckBox>().ToList();
        }

        static object Field(Chart.Chart chart, string name)
        {
            // GetField returns null for an unknown name, and the GetValue call then throws, so a
            // renamed field shows up as a NullReferenceException.
            return typeof(Chart.Chart).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(chart);
        }

        // The labels of the last paint, as (text, tick position).
        static List<Tuple<string, float>> Labels(Chart.Chart chart, string list)
        {
            List<Tuple<string, float>> labels = new List<Tuple<string, float>>();
            // Each element's type is looked up at run time, so the list may hold any type with
            // public text and marking fields; the casts require a string and a float.
            foreach (object label in (IList)Field(chart, list))
            {
                labels.Add(Tuple.Create((string)label.GetType().GetField("text").GetValue(label),
                                        (float)label.GetType().GetField("marking").GetValue(label)));
            }
            return labels;
        }

        // Every label's tick stands where DecPoints draws a point of that value.
        static void AssertLabelsOnData(Chart.Chart chart)
        {
            // The formula below uses this field as the pixel x of minX and bottom as the row of
            // minY. A value v therefore sits at left + (v - minX) * xCoef across and at bottom -
            // (v - minY) * yCoef down; the 400 assumes NewChart's height.
            float left = (int)Field(chart, "pixelRectWidth1");
            float bottom = 400 - 25;
            int minX = (int)Field(chart, "minX");
            int minY = (int)Field(chart, "minY");
            float xCoef = (float)Field(chart, "xCoef");
            float yCoef = (float)Field(chart, "yCoef");

            List<Tuple<string, float>> xLabels = Labels(chart, "Text_markingX");
            List<Tuple<string, float>> yLabels = Labels(chart, "Text_markingY");
            Assert.NotEmpty(xLabels);
            Assert.NotEmpty(yLabels);
            foreach (Tuple<string, float> label in xLabels)
            {
                // The label text must parse as an integer, and a tick within one pixel of its
                // value passes. For example, with minX 13 and xCoef 9, label "23" must sit within
                // 1 of left + 90.
                Assert.InRange(label.Item2 - (left + (int.Parse(label.Item1) - minX) * xCoef), -1f, 1f);
            }
            foreach (Tuple<string, float> label in yLabels)
            {
                // Y grows upward on the axis but downward in pixels, hence the subtraction from
                // bottom.
                Assert.InRange(label.Item2 - (bottom - (int.Parse(label.Item1) - minY) * yCoef), -1f, 1f);
            }
        }

        // The mean row of the colour's pixels in one column of the plot.
        static double Row(Bitmap bmp, Color color, int x)
        {
            List<int> rows = new List<int>();
            for (int y = 0; y < bmp.Height; y++)
            {
                if (bmp.GetPixel(x, y).ToArgb() == color.ToArgb())
                {
                    rows.Add(y);
                }
            }
            // Average throws on an empty list, so a column without the colour fails the test
            // instead of giving a row.
            return rows.Average();
        }

        [Fact]
        public void CreateSeriesDefaultsToLineAndBlack()
        {
            Chart.Chart chart = NewChart();
            // An empty name and Color.Empty are expected to fall back to the name "line" and
            // black, which the next lines check by adding to "line" and counting black pixels.
            chart.CreateSeries("", Color.Empty);

            Assert.True(chart.Add("line", new[] { 5, 5, 5 }));
            // More than 100 black pixels requires a drawn line, not a few stray pixels.
            Assert.True(Count(Export(chart), Color.Black, Inside) > 100);
        }

        [Fact]
        public void CreateSeriesFromArrayMakesEachSeries()
        {
            Chart.Chart chart = NewChart();
            Chart.CSeries a = Series("a", Color.Red);
            a.SeriesData.Add(P(0, 1));
            a.SeriesData.Add(P(1, 2));
            // Points already in a passed series are kept: a still has 2, while b gets the 3 added
            // afterwards, and b is found both by name and by index 1.
            chart.CreateSeries(new[] { a, Series("b", Color.Green) });

            Assert.True(chart.Add("b", new[] { 3, 4, 5 }));
            Assert.Equal(2, chart.GetSeriePointCount("a"));
            Assert.Equal(3, chart.GetSeriePointCount(1));
        }

        [Fact]
        public void AddAppendsPointsAndIntPointsContinueAfterDeletedOnes()
        {
            Chart.Chart chart = NewChart();
            Chart.CSeries a = Series("a", Color.Red);
            Chart.CSeries b = Series("b", Color.Green);
            chart.CreateSeries(new[] { a, b });

            Assert.True(chart.Add("a", new[] { P(1, 10) }));
            // Index 0 is a, the first array element; point arrays keep their own X values.
            Assert.True(chart.Add(0, new[] { P(3, 30) }));
            Assert.True(chart.Add("b", new[] { 10, 11, 12, 13, 14 }));
            // b held X 0 to 4; dropping two leaves X 2, 3 and 4.
            chart.DelFirstPoint("b", 2);
            // The new int point gets X 5, one past the last kept X, not 3, the count of points
            // left.
            Assert.True(chart.Add(1, new[] { 15 }));

            Assert.Equal(new[] { 1, 3 }, Xs(a));
            Assert.Equal(new[] { 10, 30 }, Ys(a));
            Assert.Equal(new[] { 2, 3, 4, 5 }, Xs(b));
            Assert.Equal(new[] { 12, 13, 14, 15 }, Ys(b));
        }

        [Fact]
        public void SetVariableInsertsAndMovesLaterIntPointsOn()
        {
            Chart.Chart chart = NewChart();
            Chart.CSeries a = Series("a", Color.Red);
            chart.CreateSeries(new[] { a });
            chart.Add(0, new[] { 10, 11, 12, 13, 14, 15 });

            // Inserting 20 and 21 before index 3 renumbers every int point, so X runs 0 to 7 again
            // and 13, 14, 15 move to X 5, 6, 7.
            Assert.True(chart.SetVariable("a", 3, new[] { 20, 21 }));
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 7 }, Xs(a));
            Assert.Equal(new[] { 10, 11, 12, 20, 21, 13, 14, 15 }, Ys(a));

            // With a point array, index 1 ends up holding exactly the given X 50 and Y 9.
            Assert.True(chart.SetVariable(0, 1, new[] { P(50, 9) }));
            Assert.Equal(9, a.SeriesData[1].Y);
            Assert.Equal(50, a.SeriesData[1].X);
        }

        [Fact]
        public void DeletePoints()
        {
            Chart.Chart chart = NewChart();
            Chart.CSeries a = Series("a", Color.Red);
            Chart.CSeries b = Series("b", Color.Green);
            chart.CreateSeries(new[] { a, b });
            chart.Add(0, new[] { 0, 1, 2, 3, 4, 5 });
            chart.Add(1, new[] { 0, 1, 2, 3, 4, 5 });

            // The arguments are a count and then a start index: 2 points from index 1 removes Y 1
            // and 2.
            Assert.True(chart.DelPoint("a", 2, 1));
            Assert.Equal(new[] { 0, 3, 4, 5 }, Ys(a));
            // A count of 10 from index 2 runs past the end of four points and still succeeds,
            // leaving two.
            Assert.True(chart.DelPoint(0, 10, 2));
            Assert.Equal(new[] { 0, 3 }, Ys(a));
            Assert.True(chart.DelFirstPoint(0, 1));
            Assert.Equal(new[] { 3 }, Ys(a));
            // Removes the first two points of every series: a loses its last point, and b drops Y
            // 0 and 1.
            Assert.True(chart.DelAllSeries(2));
            Assert.Empty(a.SeriesData);
            Assert.Equal(new[] { 2, 3, 4, 5 }, Ys(b));
        }

        [Fact]
        public void ClearOneSeriesThenAll()
        {
            Chart.Chart chart = NewChart();
            chart.CreateSeries("a", Color.Red);
            chart.CreateSeries("b", Color.Green);
            chart.Add("a", new[] { 1, 2 });
            chart.Add("b", new[] { 1, 2, 3 });

            // Clearing empties a but leaves it in place, so b keeps its index and its three
            // points.
            chart.ClearSerie("a");
            Assert.Equal(0, chart.GetSeriePointCount("a"));
            Assert.Equal(3, chart.GetSeriePointCount("b"));
            chart.ClearAllSeries();
            // The maximum over all series is 0 once every series is empty.
            Assert.Equal(0, chart.GetPointCountMax());
        }

        [Fact]
        public void RemoveSeriesByNameByIndexAndAll()
        {
            Chart.Chart chart = NewChart();
            chart.CreateSeries("a", Color.Red);
            chart.CreateSeries("b", Color.Green);
            chart.CreateSeries("c", Color.Blue);
            chart.Add("a", new[] { 1 });
            chart.Add("b", new[] { 1, 2 });
            chart.Add("c", new[] { 1, 2, 3 });

            // After b goes, c moves to index 1; after index 0 goes, c is at index 0.
            Assert.True(chart.RemoveSeries("b"));
            Assert.Equal(3, chart.GetSeriePointCount(1));
            Assert.True(chart.RemoveSeries(0));
            Assert.Equal(3, chart.GetSeriePointCount(0));
            chart.RemoveAllSeries();
            Assert.Equal(0, chart.GetPointCountMax());
            // Once every series is removed, adding to a formerly valid name fails.
            Assert.False(chart.Add("c", new[] { 1 }));
        }

        [Fact]
        public void CountPoints()
        {
            Chart.Chart chart = NewChart();
            chart.CreateSeries("a", Color.Red);
            chart.CreateSeries("b", Color.Green);
            chart.Add("a", new[] { 1, 2 });
            chart.Add("b", new[] { 1, 2, 3, 4, 5 });

            Assert.Equal(2, chart.GetSeriePointCount("a"));
            Assert.Equal(5, chart.GetSeriePointCount(1));
            Assert.Equal(5, chart.GetPointCountMax());
        }

        [Fact]
        public void DrawShowsCheckedSeriesOnly()
        {
            Chart.Chart chart = NewChart();
            chart.CreateSeries("a", Color.Red);
            chart.CreateSeries("b", Color.Green);
            chart.Add("a", new[] { 1, 5, 2 });
            chart.Add("b", new[] { 4, 2, 6 });

            Bitmap bmp = Export(chart);
            Assert.True(Count(bmp, Color.Red, Plot) > 0);
            Assert.True(Count(bmp, Color.Green, Plot) > 0);

            // The boxes follow series order, so index 1 is b; unchecking it is expected to drop
            // all green from the plot while red remains.
            LegendBoxes(chart)[1].Checked = false;
            bmp = Export(chart);
            Assert.True(Count(bmp, Color.Red, Plot) > 0);
            Assert.Equal(0, Count(bmp, Color.Green, Plot));
        }

        [Fact]
        public void FixedRangePinsValuesToTheFrame()
        {
            Chart.Chart chart = NewChart();
            // With auto range off, Min and Max set the axis, and 50 lies far above Max.
            chart.AxisYAutoRange = false;
            chart.Min = 0;
            chart.Max = 10;
            chart.CreateSeries("a", Color.Red);
            chart.Add("a", new[] { 5, 50, 5 });

            Bitmap bmp = Export(chart);
            // No red may appear above row 25, but some must lie in rows 25 to 29, where the
            // out-of-range value is expected to be held at the top of the frame.
            Assert.Equal(0, Count(bmp, Color.Red, new Rectangle(0, 0, 440, 25)));
            Assert.True(Count(bmp, Color.Red, new Rectangle(0, 25, 440, 5)) > 0);
        }

        [Fact]
        public void Log10ButtonPutsDecadesAtEvenHeights()
        {
            Chart.Chart chart = NewChart();
            chart.CreateSeries("a", Color.Red);
            chart.Add("a", new[] { 1, 10, 100 });
            // The scale switch is found by its button text and must be unique.
            chart.Controls.OfType<RadioButton>().Single(r => r.Text == "Log10").Checked = true;

            Bitmap bmp = Export(chart);
            // These are the columns from 0 to 439 that contain any red, so left and right are the
            // line's first and last columns.
            List<int> columns = Enumerable.Range(0, 440).Where(x => Count(bmp, Color.Red, new Rectangle(x, 0, 1, 400)) > 0).ToList();
            int left = columns.First();
            int right = columns.Last();
            double middle = Row(bmp, Color.Red, (left + right) / 2);
            // 1, 10 and 100 are equally spaced on a log axis, so the middle column's mean red row
            // lies halfway between the end rows. For example, rows 300 and 100 put it near 200,
            // within 3 pixels.
            Assert.InRange(middle - (Row(bmp, Color.Red, left) + Row(bmp, Color.Red, right)) / 2, -3, 3);
        }

        [Fact]
        public void DrawToBitmapIsAtLeast200By200()
        {
            Chart.Chart chart = NewChart();
            Bitmap bmp;
            // Requests below 200 in either dimension are expected to come back as 200 x 200.
            chart.DrawToBitmap(50, 80, out bmp);

            Assert.Equal(200, bmp.Width);
            Assert.Equal(200, bmp.Height);
        }

        [Fact]
        public void MissingNameChangesNothing()
        {
            Chart.Chart chart = NewChart();
            chart.CreateSeries("a", Color.Red);
            chart.CreateSeries("b", Color.Green);
            chart.Add("a", new[] { 1, 2, 3 });

            // An unknown name returns false and leaves every series as it was, as the counts below
            // show.
            Assert.False(chart.Add("zzz", new[] { 7, 8 }));
            Assert.False(chart.RemoveSeries("qqq"));
            Assert.Equal(3, chart.GetSeriePointCount("a"));
            // Index 1 is b, created but never filled.
            Assert.Equal(0, chart.GetSeriePointCount(1));
        }

        [Fact]
        public void CreateSeriesFromArrayDefaultsEachElementAndKeepsLogData()
        {
            Chart.Chart chart = NewChart();
            Chart.CSeries first = Series("a", Color.Red);
            first.SeriesData.Add(P(0, 1));
            first.SeriesData.Add(P(1, 10));
            first.SeriesData.Add(P(2, 100));
            Chart.CSeries second = new Chart.CSeries();
            // second has no name or colour, and the test expects it to become "line" and black, as
            // with CreateSeries("", Color.Empty).
            chart.CreateSeries(new[] { first, second });

            Assert.Equal("line", second.Name);
            Assert.Equal(Color.Black.ToArgb(), second.cl.ToArgb());
            // With AxisYScale false, the three preloaded points 1, 10 and 100 must still be drawn
            // in red.
            chart.AxisYScale = false;
            Assert.True(Count(Export(chart), Color.Red, Plot) > 0);
        }

        [Fact]
        public void AxisLabelsStandAtTheirValues()
        {
            Chart.Chart chart = NewChart();
            chart.CreateSeries("a", Color.Red);
            // X runs 13 to 52 and Y runs 13 to 130 in steps of 3, so neither axis starts at zero
            // and the labels must account for minX and minY.
            chart.Add("a", Enumerable.Range(13, 40).Select(x => P(x, 13 + 3 * (x - 13))).ToArray());

            Export(chart);
            AssertLabelsOnData(chart);
        }

        [Fact]
        public void AxisLabelsFollowDataAfterDeleteAndAdd()
        {
            Chart.Chart chart = NewChart();
            chart.CreateSeries("a", Color.Red);
            // X runs 0 to 99, with Y cycling 0 to 16.
            chart.Add(0, Enumerable.Range(0, 100).Select(i => i % 17).ToArray());
            Export(chart);

            // After dropping 30 points and adding 3, X runs 30 to 102, so minX must move with the
            // data for the labels to fit.
            chart.DelFirstPoint(0, 30);
            chart.Add(0, new[] { 1, 2, 3 });
            Export(chart);
            AssertLabelsOnData(chart);
        }

        [Fact]
        public void Log10OfOneDecadePointSpansTheDecadeAbove()
        {
            Chart.Chart chart = NewChart();
            chart.AxisYScale = false;
            chart.CreateSeries("a", Color.Red);
            // With constant data, the axis is expected to run one decade up from 100, with 100 on
            // bottom row 375 and 1000 on top row 25.
            chart.Add("a", new[] { 100, 100, 100 });

            Export(chart);
            List<Tuple<string, float>> labels = Labels(chart, "Text_markingY");
            Assert.Equal(new[] { "100", "1000" }, labels.Select(l => l.Item1));
            Assert.Equal(new[] { 375f, 25f }, labels.Select(l => l.Item2));
        }

        [Fact]
        public void Log10OnAShortChartSpreadsDecadeLabelsAndKeepsTheLineInside()
        {
            Chart.Chart chart = NewChart();
            chart.Size = new Size(600, 200);
            chart.CreateSeries("a", Color.Red);
            chart.Add("a", Enumerable.Range(0, 10).Select(k => (int)Math.Pow(10, k)).ToArray());
            Bitmap bmp;
            // A first export on the default scale, before the switch below.
            chart.DrawToBitmap(600, 200, out bmp);

            chart.AxisYScale = false;
            chart.DrawToBitmap(600, 200, out bmp);
            List<Tuple<string, float>> labels = Labels(chart, "Text_markingY");
            // On a 200 px tall chart, labels are expected every second decade; the exponent form
            // of the last one is still read back by double.Parse.
            Assert.Equal(new[] { "1", "100", "10000", "1000000", "1E+08" }, labels.Select(l => l.Item1));
            // Y 10^k stands at X k; the first label's column is the frame's left edge.
            foreach (Tuple<string, float> label in labels.Skip(1))
            {
                // Add with ints gave 10^k the X value k, so Log10 of the label value is its column
                // offset in xCoef units.
                int x = (int)Field(chart, "pixelRectWidth1") + (int)(Math.Log10(double.Parse(label.Item1)) * (float)Field(chart, "xCoef"));
                // The mean red row in that column must be within 5 pixels of the label's tick.
                Assert.InRange(Row(bmp, Color.Red, x) - label.Item2, -5, 5);
            }
            // No red may appear above row 25, so the largest value stays inside the frame.
            Assert.Equal(0, Count(bmp, Color.Red, new Rectangle(0, 0, 440, 25)));

            // On a 150 px tall control the spacing is doubled twice: four decades a label.
            chart.Size = new Size(400, 150);
            // Uses the Bitmap and Rectangle overload at the new size; the labels are read from
            // this paint.
            chart.DrawToBitmap(new Bitmap(400, 150), new Rectangle(0, 0, 400, 150));
            Assert.Equal(new[] { "1", "10000", "1E+08" }, Labels(chart, "Text_markingY").Select(l => l.Item1));
        }

        [Fact]
        public void HelpVerbLooksPastASolutionFolder()
        {
            Mock<Project> folder = new Mock<Project>();
            // A project with an empty FullName stands for the solution folder named in the test.
            folder.Setup(p => p.FullName).Returns(string.Empty);
            Mock<Projects> projects = new Mock<Projects>();
            projects.Setup(p => p.Count).Returns(1);
            // EnvDTE collections are 1-based, so Item(1) is the only project.
            projects.Setup(p => p.Item(1)).Returns(folder.Object);
            Mock<_DTE> ide = new Mock<_DTE>();
            ide.Setup(d => d.Solution.Projects).Returns(projects.Object);

            // The lookup is private, so it is reached through reflection and called with a list of
            // IDE objects and the help file name.
            MethodInfo find = typeof(Chart.ChartDesigner).GetMethod("FindHelpFile", BindingFlags.NonPublic | BindingFlags.Instance);
            // No project here has a path, so null is the expected result rather than an exception.
            Assert.Null(find.Invoke(new Chart.ChartDesigner(), new object[] { new List<_DTE> { ide.Object }, "ChartHelp.chm" }));
        }

        [Fact]
        public void ExportLegendKeepsTopRowAfterRemove()
        {
            Chart.Chart chart = NewChart();
            chart.CreateSeries("a", Color.Red);
            chart.CreateSeries("b", Color.Green);
            chart.CreateSeries("c", Color.Blue);
            chart.Add("a", new[] { 1, 2 });
            chart.Add("b", new[] { 2, 3 });
            chart.Add("c", new[] { 3, 1 });

            // Removing the middle series is expected to leave a's entry at the top of the legend,
            // so red must still show there.
            chart.RemoveSeries(1);
            Assert.True(Count(Export(chart), Color.Red, Legend) > 0);
        }
    }
}
