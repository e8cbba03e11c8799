using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Resources;
using ZedGraph;

namespace LorreNo
{
  public class ViewColoring
    {
        /// <summary>
        /// Starts at 0 and grows on every read, so each read returns the next ResourceColors name
        /// as a colour.
        /// </summary>
        int Index  ;

        public Color CurrentColor
        {
            get
            {
                // Once Index passes the last enum value, the names start again from the first.
                Color c = System.Drawing.Color.FromName  (Enum.GetName( typeof(ResourceColors),Index % Enum.GetValues(typeof(ResourceColors)).Length));
                Index++;
                return c;
            }

            // Assignments are ignored, so the colour sequence cannot be reset or set from outside.
            set
            {

            }
        }
    }

}
