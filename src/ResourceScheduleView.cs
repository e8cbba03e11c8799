using System;
using System.Collections.Generic;
using System.Linq;
using ZedGraph;
using System.Drawing;
using System.Windows.Forms;

namespace LorreNo
{
    public class ResourceScheduleView
    {
       

        /// <summary>
        /// Builds a horizontal bar chart with one row per distinct resource name and one bar per
        /// schedule result.
        /// </summary>
        public static ZedGraphControl Create(List<SingleExpression> _MultipleExpressions,RefList _RefList)
        {

            ResourceScheduleResults _RSR = ResourceScheduleResults.ResourceSchedule(_MultipleExpressions, _RefList);

            //graph header
            ZedGraphControl _ZedGraphControl = new ZedGraphControl();
            _ZedGraphControl.Dock = DockStyle.Fill;
            _ZedGraphControl.BackColor = SystemColors.GradientInactiveCaption;
            _ZedGraphControl.GraphPane.Legend.IsVisible = false;
            _ZedGraphControl.GraphPane.BarSettings.Base = BarBase.Y;

            List<string> label = new List<string>();
            

            #region Header & Label
            foreach (ResourceScheduleResult _RSResult in _RSR)
            {
                List<double> x_values = new List<double>();
                List<double> y_values = new List<double>();

                // Defaults to the next new row; it is replaced by the existing row index when the
                // resource was already seen.
                int leftend = label.Count;

                //lookup for the same label
                if (label.Contains(_RSResult.ResourceName))
                {
                    leftend = label.IndexOf(_RSResult.ResourceName);
                }
                else
                {  
                    // there isn't the same layer in the chart, so add it to
                    label.Add(_RSResult.ResourceName);
                }

                // Pads earlier rows with zero-height bars so the real bar lands at row index
                // leftend. For example, a result for the third resource gets two (0,0) pairs and
                // then its own start and end.
                for (int i = 0; i < leftend; i++)
                {
                    x_values.Add(0);
                    y_values.Add(0);
                }
                x_values.Add(_RSResult.TimeStart);
                y_values.Add(_RSResult.TimeEnd);

                //dataset
                HiLowBarItem _myCurve = new HiLowBarItem("running", y_values.ToArray(), null, x_values.ToArray(), SystemColors.GradientInactiveCaption);


                _ZedGraphControl.GraphPane.CurveList.Add(_myCurve);
                
            }
            #endregion


            //some cosmetic modification
            #region chart label
            _ZedGraphControl.GraphPane.Title.Text = "Resource Scheduling in Time";
            _ZedGraphControl.GraphPane.XAxis.Title.Text = "Time (in cycles)";
            _ZedGraphControl.GraphPane.YAxis.Title.Text = "Resources";

            // Text labels map row index i to label[i], matching the padding order above.
            _ZedGraphControl.GraphPane.YAxis.Scale.TextLabels = label.ToArray();
            _ZedGraphControl.GraphPane.YAxis.Type = AxisType.Text;
            _ZedGraphControl.GraphPane.XAxis.Scale.MajorStep = 1;
            _ZedGraphControl.GraphPane.XAxis.Scale.MajorUnit = DateUnit.Second;

            // One extra cycle past the latest end keeps the final bar off the right edge.
            _ZedGraphControl.GraphPane.XAxis.Scale.Max = _RSR.MaximumEnd + 1;
            _ZedGraphControl.GraphPane.XAxis.MinorTic.IsAllTics = false;
            _ZedGraphControl.GraphPane.XAxis.MajorGrid.IsVisible = true;
            _ZedGraphControl.GraphPane.YAxis.MajorGrid.IsVisible = true;
            _ZedGraphControl.GraphPane.XAxis.MinorGrid.IsVisible = false;

            #endregion
            _ZedGraphControl.AxisChange();

            return _ZedGraphControl;
        }


    }
}
