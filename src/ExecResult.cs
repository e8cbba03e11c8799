using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

using ZedGraph;

namespace LorreNo
{
    #region Result View

    class ExecResultView
    {
        public static TableLayoutPanel Create(ExecResult er)
        {
            TableLayoutPanel tlp = new TableLayoutPanel();
            tlp.ColumnCount = 1;
            tlp.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // One row per entry in TimeList, each at an equal percentage. Charts are added per
            // path, so PathList should have as many entries as TimeList.
            tlp.RowCount = er.TimeList.Count;
            for (int i = 0; i < tlp.RowCount; i++)
            {
                tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            }
            tlp.Dock = DockStyle.Fill;

            //Give each resource a different color, for all paths
            Hashtable all = new Hashtable();
            for (int i = 0; i < er.PathList.Count; i++)
            {
                for (int j = 0; j < er.PathList[i].Count; j++)
                {
                    if (all.Contains(er.PathList[i][j]))
                        er.PathList[i].DisplayColorList.Add((System.Drawing.Color)all[er.PathList[i][j]]);
                    else
                    {
                        // Colors come from ResourceColors in order of first appearance: the nth
                        // distinct resource takes the enum name at index n. Once the enum runs
                        // out, the names start again from the first.
                        Color c = Color.FromName(Enum.GetName(typeof(ResourceColors), all.Count % Enum.GetValues(typeof(ResourceColors)).Length));
                        er.PathList[i].DisplayColorList.Add(c);
                        all.Add(er.PathList[i][j], c);
                    }
                }
            }

            for (int i = 0; i < er.PathList.Count; i++)
            {
                // Path i is drawn with time i, so the order of PathList must match the order of
                // TimeList.
                tlp.Controls.Add(CreatePathChart(er.PathList[i],er.TimeList[i]));
            }

            return tlp;
        }
        /// <summary>
        /// The path and time passed in are not used. The chart shows three stacked bar series of
        /// random values, each between 100 and 200, on rows 1 to 4.
        /// </summary>
        private static ZedGraphControl CreatePathChart(Path p, int t)
        {
            ZedGraphControl z1 = new ZedGraphControl();

            z1.BackColor = SystemColors.GradientInactiveCaption;
            z1.Dock = DockStyle.Fill;

            // Get a reference to the GraphPane instance in the ZedGraphControl                                
            GraphPane myPane = z1.GraphPane;
            myPane.Title.Text = "";
            myPane.YAxis.Title.Text = "";
            myPane.XAxis.Title.Text = "";                       
            PointPairList list = new PointPairList();
            PointPairList list2 = new PointPairList();
            PointPairList list3 = new PointPairList();
            Random rand = new Random();
            // Add some randomly generated points
            for (int i = 1; i < 5; i++)
            {
                double y = i;
                double x = 100 + rand.NextDouble() * 100;
                double x2 = 100 + rand.NextDouble() * 100;
                double x3 = 100 + rand.NextDouble() * 100;

                list.Add(x, y);
                list2.Add(x2, y);
                list3.Add(x3, y);
            }

            // Generate a red bar with "Bar 1" in the legend
            BarItem myCurve = myPane.AddBar("Bar 1", list, Color.Red);
            myCurve.Bar.Fill = new Fill(Color.Red, Color.White, Color.Red, 90);

            // Generate a blue bar with "Bar 2" in the legend
            BarItem myCurve2 = myPane.AddBar("Bar 2", list2, Color.Blue);
            myCurve2.Bar.Fill = new Fill(Color.Blue, Color.White, Color.Blue, 90);
            
            BarItem myCurve3 = myPane.AddBar("Bar 3", list3, Color.Green);
            myCurve3.Bar.Fill = new Fill(Color.Green, Color.White, Color.Green, 90);

            // Draw the bars horizontally, with their base on the Y axis
            myPane.BarSettings.Base = BarBase.Y;

            // Make the bars stacked
            myPane.BarSettings.Type = BarType.Stack;

            // Fill the axis background with a gradient
            myPane.Chart.Fill = new Fill(Color.White,
               Color.FromArgb(255, 255, 166), 45.0F);

            // Tell ZedGraph to refigure the
            // axes since the data have changed
            z1.AxisChange();

            // to add bar labels at each bar
            BarItem.CreateBarLabels(myPane, true, "f0");

            return z1;
        }
    }
    #endregion
    #region Execution Result Presentation - Chart
    public class ExecResult
    {
        private int _MaximumEnd = 0;
        private int _MaximumEndPath = 0;

        private int _MinimumEnd = 0;
        private int _MinimumEndPath = 0;

        //List of end-to-end time from end components
        private List<int> _TimeList = new List<int>();
        public ExecResult()
        {
        }
        public List<int> TimeList
        {
            get { return _TimeList; }
            set { _TimeList = value; }
        }
        /// <summary>
        /// Gives every sum of one time from each list. For example, lists 1, 2 and 10, 20 give 11,
        /// 21, 12, 22. The result size is the product of the two counts, and an empty list gives an
        /// empty result.
        /// </summary>
        public static List<int> TimeAccumulate(List<int> l1, List<int> l2)
        {
            List<int> r = new List<int>();
            foreach (int a in l1)
            {
                foreach (int b in l2)
                {
                    r.Add(a + b);
                }
            }
            return r;
        }
        public int MaximumEnd
        {
            get
            {
                //Find the maximum time in result
                foreach (int i in TimeList)
                {
                    if (i > _MaximumEnd)
                    {
                        _MaximumEnd = i;
                        // The path number is 1-based and points to the first occurrence of the
                        // value when times repeat.
                        _MaximumEndPath = TimeList.IndexOf(i) + 1;
                    }
                }

                return _MaximumEnd;
            }
            set
            {
            }
        }
        public int MaximumEndPath
        {
            get
            {
                // Reading MaximumEnd runs the search that fills the path field.
                int k = MaximumEnd;
                return _MaximumEndPath;
            }
            set
            {
            }
        }
        public int MinimumEnd
        {
            get
            {
                // The search starts from the maximum, so the minimum found is at most the maximum.
                // If every time is equal, the first path is taken.
                _MinimumEnd = MaximumEnd;
                //Find the minimum time in result
                foreach (int i in TimeList)
                {
                    if (i <= _MinimumEnd)
                    {
                        _MinimumEnd = i;
                        _MinimumEndPath = TimeList.IndexOf(i) + 1;
                    }
                }

                return _MinimumEnd;
            }
            set
            {
            }
        }
        public int MinimumEndPath
        {
            get
            {
                // Reading MinimumEnd runs the search that fills the path field.
                int k = MinimumEnd;
                return _MinimumEndPath;
            }
            set
            {
            }
        }
        //Paths
        private List<Path> _PathList = new List<Path>();
        public List<Path> PathList
        {
            get { return _PathList; }
            set { _PathList = value; }
        }
    }
    public class Path : List<string>
    {
        /// <summary>
        /// Colors are added in position order by the result view and are not copied by Append or
        /// Copy.
        /// </summary>
        public List<Color> DisplayColorList = new List<Color>();
        /// <summary>
        /// Returns a new path holding the names of p1 followed by those of p2; neither input is
        /// changed.
        /// </summary>
        public static Path Append(Path p1, Path p2)
        {
            Path x = new Path();
            foreach (string s in p1)
                x.Add(s);
            foreach (string s in p2)
                x.Add(s);
            return x;
        }
        public static Path Copy(Path p1)
        {
            Path x = new Path();
            foreach (string s in p1)
                x.Add(s);
            return x;
        }
    }
    #endregion
}
