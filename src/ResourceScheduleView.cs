/*
 * Builds a ZedGraph chart of a resource schedule. It computes the schedule from the expressions
 * and reference list, then draws one horizontal bar per result on a row labelled with that
 * result's resource name. Rows are created in the order resources first appear, and the time axis
 * runs to one cycle past the latest end.
 */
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
       

        public static ZedGraphControl Create(List<SingleExpression> multipleExpressions,RefList refList)
        {

            ResourceScheduleResults results = ResourceScheduleResults.ResourceSchedule(multipleExpressions, refList);

            //graph header
            ZedGraphControl zgc = new ZedGraphControl();
            zgc.Dock = DockStyle.Fill;
            zgc.BackColor = SystemColors.GradientInactiveCaption;
            zgc.GraphPane.Legend.IsVisible = false;
            zgc.GraphPane.BarSettings.Base = BarBase.Y;

            List<string> label = new List<string>();
            

            #region Header & Label
            foreach (ResourceScheduleResult result in results)
            {
                List<double> x_values = new List<double>();
                List<double> y_values = new List<double>();

                int row = label.Count;

                //lookup for the same label
                if (label.Contains(result.ResourceName))
                {
                    row = label.IndexOf(result.ResourceName);
                }
                else
                {  
                    // there isn't the same layer in the chart, so add it to
                    label.Add(result.ResourceName);
                }

                // Pads earlier rows with zero-height bars so the real bar lands at row index
                // row. For example, a result for the third resource gets two (0,0) pairs and
                // then its own start and end.
                for (int i = 0; i < row; i++)
                {
                    x_values.Add(0);
                    y_values.Add(0);
                }
                x_values.Add(result.TimeStart);
                y_values.Add(result.TimeEnd);

                //dataset
                HiLowBarItem curve = new HiLowBarItem("running", y_values.ToArray(), null, x_values.ToArray(), SystemColors.GradientInactiveCaption);


                zgc.GraphPane.CurveList.Add(curve);
                
            }
            #endregion


            //some cosmetic modification
            #region chart label
            zgc.GraphPane.Title.Text = "Resource Scheduling in Time";
            zgc.GraphPane.XAxis.Title.Text = "Time (in cycles)";
            zgc.GraphPane.YAxis.Title.Text = "Resources";

            // The text axis takes its labels in row order, matching the indexes used for padding.
            zgc.GraphPane.YAxis.Scale.TextLabels = label.ToArray();
            zgc.GraphPane.YAxis.Type = AxisType.Text;
            zgc.GraphPane.XAxis.Scale.MajorStep = 1;
            zgc.GraphPane.XAxis.Scale.MajorUnit = DateUnit.Second;

            // Adding one leaves room past the latest end; for a latest end of 7 cycles, the axis
            // stops at 8.
            zgc.GraphPane.XAxis.Scale.Max = results.MaximumEnd + 1;
            zgc.GraphPane.XAxis.MinorTic.IsAllTics = false;
            zgc.GraphPane.XAxis.MajorGrid.IsVisible = true;
            zgc.GraphPane.YAxis.MajorGrid.IsVisible = true;
            zgc.GraphPane.XAxis.MinorGrid.IsVisible = false;

            #endregion
            // Recomputes the axis scales after all the settings above, so the chart is drawn with
            // them.
            zgc.AxisChange();

            return zgc;
        }


    }
}
