/*
 * Builds a scrollable grid of ZedGraph pie charts for a RefGroup, with one chart per non-empty
 * RefList and each slice sized by an entry's RefCount. Before any chart is drawn, every entry gets
 * a display colour. Entries that share a name get the same colour in all charts of the group.
 */
using System;
using System.Collections;
using System.Linq;
using ZedGraph;
using System.Windows.Forms;
using System.Drawing;

namespace LorreNo
{
    public class ResourceReferenceView
    {
		  public static TableLayoutPanel Create(RefGroup rg)
		  {
				TableLayoutPanel tlp = new TableLayoutPanel();
				tlp.AutoScroll = true;
				int columnsize = 3;
				// At most three columns. With 7 lists that gives 3 columns and 7/3 rounded up to 3
				// rows, each row taking a third of the height. An empty group gives zero columns
				// and rows, and the style loops never run, so no division by zero occurs.
				tlp.ColumnCount = rg.Count > columnsize ? columnsize : rg.Count;
				for (int i = 0; i < tlp.ColumnCount; i++)
					 tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0f / tlp.ColumnCount));
				tlp.RowCount = rg.Count % columnsize == 0 ? rg.Count / columnsize : (rg.Count / columnsize + 1);
				for (int i = 0; i < tlp.RowCount; i++)
					 tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100.0f / tlp.RowCount));
				tlp.Dock = DockStyle.Fill;

                Hashtable dictionary = new Hashtable();
                for (int i = 0; i < rg.Count; i++)
                {
                    for (int j = 0; j < rg[i].Count; j++)
                    {
                        if (dictionary.Contains(rg[i][j].Name))
                            rg[i][j].DisplayColor = (Color)dictionary[rg[i][j].Name];
                        else
                        {
                            // Colours come from ResourceColors in order of first appearance. Once
                            // the distinct names outnumber that enum, the names start again from
                            // the first.
                            Color c = Color.FromName(Enum.GetName(typeof(ResourceColors), dictionary.Count % Enum.GetValues(typeof(ResourceColors)).Length));
                            rg[i][j].DisplayColor = c;
                            dictionary.Add(rg[i][j].Name, c);
                        }
                    }
                }

				// Colours must be assigned first, since CreateChart reads DisplayColor. Skipped
				// empty lists leave no gap, so later charts move into earlier cells.
				foreach (RefList rl in rg)
					 if(rl.Count > 0)
						  tlp.Controls.Add(CreateChart(rl));
				return tlp;
		  }

		  public static ZedGraphControl CreateChart(RefList rl)
		  {
				ZedGraphControl zgc = new ZedGraphControl();
				zgc.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
				zgc.Dock = DockStyle.Fill;
				GraphPane mypane = zgc.GraphPane;
				mypane.Title.Text = rl.Name;
				mypane.Title.FontSpec.IsItalic = true;
				mypane.Title.FontSpec.Size = 36.0f;
				mypane.Title.FontSpec.Family = "Times New Roman";
				mypane.Fill = new Fill(Color.White, System.Drawing.Color.Goldenrod, 45.0f);
				mypane.Chart.Fill.Type = FillType.None;

				mypane.Legend.Position = LegendPos.Float;
				mypane.Legend.Location = new Location(0.95, 0.15, CoordType.PaneFraction, AlignH.Right, AlignV.Top);
				mypane.Legend.FontSpec.Size = 16.0f;
				mypane.Legend.IsHStack = false;
				for (int i = 0; i < rl.Count; i++)
				{
					 // Each slice uses the entry's colour shaded toward white at a 45 degree
					 // angle, sits at the centre with no offset, and is labelled with its name and
					 // value.
					 PieItem pie = mypane.AddPieSlice(rl[i].RefCount, rl[i].DisplayColor, Color.White, 45.0f, 0.0, rl[i].Name);
					 pie.LabelDetail.FontSpec.Size = 20.0f;
					 pie.LabelType = PieLabelType.Name_Value;
				}
				// Lets ZedGraph recompute its axes from the slices just added.
				zgc.AxisChange();
				return zgc;
		  }
    }
}
