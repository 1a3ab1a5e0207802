/*
 * Keeps the polygon's points in click order and draws them into the grid's back buffer, converting
 * grid indices to pixels at the current size on every call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace Shape_Mapper
{
  class Shape
  {
    List<Plot> _plots = new List<Plot>();
    Pen _shapeLine = new Pen(Color.White, 3.0f);
    
    public Shape()
    {
      _shapeLine.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
      _shapeLine.EndCap = System.Drawing.Drawing2D.LineCap.Round;
      _shapeLine.StartCap = System.Drawing.Drawing2D.LineCap.Round;
    }
    public List<Plot> PlotList { get { return _plots; } }

    public Point[] GetPlotPoints(Grid grid)
    {
      List<Point> plots = new List<Point>();
      foreach (Plot pt in _plots)
      {
        plots.Add(pt.GetLocation(grid));
      }

      return plots.ToArray();
    }

    public void DrawShapeOutline(Grid grid)
    {
      Point[] plots = this.GetPlotPoints(grid);
      // DrawPolygon closes the outline from the last point back to the first.
      grid.BackBuffer.DrawPolygon(_shapeLine, plots);
    }

    /// <summary>
    /// Marks the first point light green and, from two points on, the last light coral, each a
    /// circle of VertexDimension centred on its point.
    /// </summary>
    public void DrawShapeNodes(Grid grid)
    {
      if (_plots.Count > 0)
      {
        Point origin = _plots[0].GetLocation(grid);
        float x = origin.X - grid.VertexDimension / 2f;
        float y = origin.Y - grid.VertexDimension / 2f;
        grid.BackBuffer.FillEllipse(Brushes.LightGreen, x, y, grid.VertexDimension, grid.VertexDimension);

        if (_plots.Count > 1)
        {
          Point last = _plots[_plots.Count - 1].GetLocation(grid);
          x = last.X - grid.VertexDimension / 2f;
          y = last.Y - grid.VertexDimension / 2f;
          grid.BackBuffer.FillEllipse(Brushes.LightCoral, x, y, grid.VertexDimension, grid.VertexDimension);
        }
      }
    }
  }

  
}
