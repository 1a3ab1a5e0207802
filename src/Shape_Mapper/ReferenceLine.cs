/*
 * Holds a line between two grid points, drawn with one dashed silver pen shared by all lines.
 */
using System;
using System.Drawing;


namespace Shape_Mapper
{
  class ReferenceLine
  {
    Plot _startPlot = new Plot(new Point(-1, -1));
    Plot _endPlot = new Plot(new Point(-1, -1));

    static Pen LinePen;
    static ReferenceLine()
    {
      LinePen = new Pen(Color.Silver, 2.0f);
      LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
    }

    public void DrawLine(Grid grid)
    {
      grid.BackBuffer.DrawLine(LinePen, _startPlot.GetLocation(grid), _endPlot.GetLocation(grid));
    }

    public Plot StartPlot { get { return _startPlot; } set { _startPlot = value; } }
    public Plot EndPlot { get { return _endPlot; } set { _endPlot = value; } }


    /// <summary>
    /// (-1,-1) marks an unset end, so a line is complete once EndPlot gets a real X index.
    /// </summary>
    public bool Complete { get { return !_endPlot.GridPoint.X.Equals(-1); } }
  }
}
