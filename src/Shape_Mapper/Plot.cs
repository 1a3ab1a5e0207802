/*
 * Stores one point of the shape or a reference line as grid indices, and GetLocation scales them
 * by ClientSize/GridDimension with rounding, so index 2 on a 500-wide, dimension-5 grid lands at x
 * 200.
 */
using System.Drawing;

namespace Shape_Mapper
{
  class Plot
  {
    #region Members and Constructor
    Point _gridPoint;

    public Plot(Point point)
    {
      _gridPoint = point;
    }
    #endregion

    #region Properties and Methods
    public Point GridPoint { get { return _gridPoint; } set { _gridPoint = value; } }

    public Point GetLocation(Grid grid)
    {
      double xRatio = (double)_gridPoint.X / grid.GridDimension;
      double yRatio = (double)_gridPoint.Y / grid.GridDimension;

      int x = (int)(grid.ClientSize.Width * xRatio + .5);
      int y = (int)(grid.ClientSize.Height * yRatio + .5);
      return new Point(x,y);
    }
    #endregion
  }
}
