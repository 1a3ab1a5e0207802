/*
 * Provides a snapping drawing surface: a panel split into GridDimension cells each way, where left
 * clicks build a polygon from grid intersections and right clicks lay reference lines between
 * pairs of intersections. Mouse moves keep _nearestGridLock on the closest intersection in pixels,
 * and clicks turn positions into grid indices stored as Plot objects. Shape and ReferenceLine
 * convert those indices back to pixels whenever they draw into BackBuffer. Render fills an
 * off-screen BufferedGraphics that OnPaint copies to the screen, and polygon edits raise
 * ShapeChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Shape_Mapper
{
  public enum GridMode
  {
    EditShape,
    SelectShape,

  }
  class Grid : Panel
  {
    #region Members and Constructor

    Pen _linePen = new Pen(Color.FromArgb(90, 134, 200));
    
    #region Objects
    BufferedGraphicsContext _bufContext = BufferedGraphicsManager.Current;
    BufferedGraphics _bufGFX;

    /// <summary>
    /// Pixel position of the intersection nearest the mouse, or (-1,-1) before the first move;
    /// Render highlights it and clicks act on it.
    /// </summary>
    Point _nearestGridLock = new Point(-1, -1);
    /// <summary>
    /// Pixel position of the last polygon point, so a click on it can be treated as undo; (-1,-1)
    /// when the polygon is empty.
    /// </summary>
    Point _lastPointInShape = new Point(-1, -1);

    Shape _shape = new Shape();
    List<ReferenceLine> _refLineList = new List<ReferenceLine>();
    #endregion

    #region Primitives
    int _gridDimension = 5;
    int _vertexDim = 10;
    #endregion

    public Grid()
    {
      _linePen.LineJoin = LineJoin.Round;
      _linePen.EndCap = LineCap.Round;
      _linePen.StartCap = LineCap.Round;

      BackColor = Color.FromArgb(69, 110, 180);
      this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      UpdateGraphicsBuffer();
      SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
        | ControlStyles.Selectable
        | ControlStyles.AllPaintingInWmPaint
        | ControlStyles.OptimizedDoubleBuffer, true);
    }
    #endregion

    #region Events
    //Shape Changed
    public event EventHandler ShapeChanged;

    #endregion

    #region Methods
    public void Clear()
    {
      _shape.PlotList.Clear();
      _refLineList.Clear();
      _lastPointInShape = new Point(-1, -1);
      OnShapeChanged();
      this.Invalidate();
    }

    protected void OnShapeChanged()
    {
      if (ShapeChanged != null)
      {
        ShapeChanged(this, EventArgs.Empty);
      }
    }

    void UpdateGraphicsBuffer()
    {
      // A zero-size control gets no buffer, and OnPaint then draws nothing until a resize
      // allocates one.
      if (this.Width > 0 && this.Height > 0)
      {
        _bufContext.MaximumBuffer = new Size(this.ClientSize.Width + 1, this.ClientSize.Height + 1);
        _bufGFX = _bufContext.Allocate(this.CreateGraphics(), this.ClientRectangle);
      }
    }
    protected override void OnPaint(PaintEventArgs e)
    {
      if (_bufGFX != null)
      {
        _bufGFX.Graphics.Clear(this.BackColor);
        Render();
        _bufGFX.Render(e.Graphics);
      }
    }
    void Render()
    {
      if (this.BackgroundImage != null)
      {
        _bufGFX.Graphics.DrawImage(this.BackgroundImage, this.ClientRectangle);
      }


      // Only interior lines are drawn, at steps 1 to GridDimension-1; the edges are left to the
      // border. With a 500x400 client area and dimension 5, lines fall every 100 px across and 80
      // px down.
      float yStep = (float)ClientSize.Height / _gridDimension;
      float xStep = (float)ClientSize.Width / _gridDimension;
      //Draw grid
      for (int i = 1; i < _gridDimension; ++i)
      {
        _bufGFX.Graphics.DrawLine(_linePen, new PointF(0, yStep * i), new PointF(this.ClientSize.Width, yStep * i));
        _bufGFX.Graphics.DrawLine(_linePen, new PointF(xStep * i, 0), new PointF(xStep * i, this.ClientSize.Height));
      }
      //Draw selection
      if (_nearestGridLock.X != -1)
      {
        float x = _nearestGridLock.X - _vertexDim / 2f;
        float y = _nearestGridLock.Y - _vertexDim / 2f;
        _bufGFX.Graphics.FillRectangle(Brushes.White, x, y, _vertexDim, _vertexDim);
      }
      //Draw Shape
      if (_shape.PlotList.Count > 1)
      {
        _shape.DrawShapeOutline(this);
      }
      //Draw nodes
      _shape.DrawShapeNodes(this);

      //Draw reference lines
      foreach (ReferenceLine rLine in _refLineList)
      {
        //Draw the completed lines only
        if (rLine.Complete)
          rLine.DrawLine(this);
      }
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      base.OnMouseMove(e);

      //Get new position
      Point pos = this.GetNearestGridPos(e.Location);

      if (_nearestGridLock != pos && pos.X != -1)
      {
        // Repaints only the union of the old and new highlight squares, each padded by one pixel,
        // and only when the snap target changes.
        Rectangle prev = new Rectangle(_nearestGridLock.X - _vertexDim / 2 - 1, _nearestGridLock.Y - _vertexDim / 2 - 1, _vertexDim + 2, _vertexDim + 2);
        Rectangle next = new Rectangle(pos.X - _vertexDim / 2 - 1, pos.Y - _vertexDim / 2 - 1, _vertexDim + 2, _vertexDim + 2);
        Rectangle redraw = Rectangle.Union(prev, next);
        _nearestGridLock = pos;
        this.Invalidate(redraw);
        System.Diagnostics.Debug.WriteLine(redraw.ToString());
      }
    }

    /// <summary>
    /// Scans all (GridDimension+1)² intersections, edges included, for the smallest Manhattan
    /// distance; strict &lt; keeps the first found on ties. Example: client 500x400, dimension 5,
    /// pos (130,170) → (100,160), scoring 30+10=40.
    /// </summary>
    public Point GetNearestGridPos(Point pos)
    {

      float yStep = (float)ClientSize.Height / _gridDimension;
      float xStep = (float)ClientSize.Width / _gridDimension;

      int minMagDist = int.MaxValue;
      Point closest = new Point(-1, -1);

      for (int x = 0; x <= _gridDimension; ++x)
      {
        for (int y = 0; y <= _gridDimension; ++y)
        {
          //Rounding plus 0.5 for integer casting.
          int gridX = (int)(x * xStep + 0.5);
          int gridY = (int)(y * yStep + 0.5);

          Point gridPoint = new Point(gridX, gridY);
          int xDist = Math.Abs(gridPoint.X - pos.X);
          int yDist = Math.Abs(gridPoint.Y - pos.Y);

          if ((xDist + yDist) < minMagDist)
          {
            minMagDist = xDist + yDist;
            closest = gridPoint;
          }
        }
      }
      return closest;
    }

    public void DeleteNearestRefLine()
    {
      // Walks backwards so removals don't shift unvisited entries; every line with either end on
      // the highlighted intersection goes.
      for (int i = _refLineList.Count - 1; i >= 0; --i)
      {
        if (_refLineList[i].EndPlot.GetLocation(this) == _nearestGridLock
          || _refLineList[i].StartPlot.GetLocation(this) == _nearestGridLock)
        {

          _refLineList.Remove(_refLineList[i]);
          this.Invalidate();
        }
      }

    }
    protected override void OnMouseClick(MouseEventArgs e)
    {
      base.OnMouseClick(e);


      if (e.Button == System.Windows.Forms.MouseButtons.Right)
      {
        // A new line starts when none exist or the last has its end set, otherwise this click ends
        // the pending line; it uses the raw click, not _nearestGridLock.
        if (_refLineList.Count == 0 || (_refLineList.Count > 0 && _refLineList[_refLineList.Count - 1].Complete))
        {
          //add new line
          _refLineList.Add(new ReferenceLine());
          _refLineList[_refLineList.Count - 1].StartPlot = new Plot(LocationToGridPoint(e.Location));
        }
        else
        {
          //complete incomplete line
          _refLineList[_refLineList.Count - 1].EndPlot = new Plot(LocationToGridPoint(e.Location));
        }
        this.Invalidate();
      }
      else if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        // Clicking the last point again removes it, and _lastPointInShape moves back to the
        // previous point so repeated clicks keep undoing.
        if (_nearestGridLock == _lastPointInShape && _shape.PlotList.Count > 0)
        {
          //Remove last point in shape
          _shape.PlotList.RemoveAt(_shape.PlotList.Count - 1);

          if (_shape.PlotList.Count > 0)
          {
            _lastPointInShape = _shape.PlotList[_shape.PlotList.Count - 1].GetLocation(this);
          }
          else
          {
            _lastPointInShape = new Point(-1, -1);
          }      
          OnShapeChanged();
          this.Invalidate();
        }
        else if (_lastPointInShape != _nearestGridLock && !IsFirstPointHovered)
        {
          //Add New Point in shape
          _lastPointInShape = _nearestGridLock;
          // Clicks on the first point add nothing, since DrawPolygon already closes the outline
          // back to it.
          _shape.PlotList.Add(new Plot(LocationToGridPoint(_nearestGridLock)));
          OnShapeChanged();
          this.Invalidate();
        }
      }
    }

    private Point LocationToGridPoint(Point location)
    {
      float yStep = (float)ClientSize.Height / _gridDimension;
      float xStep = (float)ClientSize.Width / _gridDimension;

      // Rounds to the nearest index: with xStep 100, x=249 gives 2.99 → 2 and x=250 gives 3.
      int gridX = (int)(location.X / xStep + 0.5);
      int gridY = (int)(location.Y / yStep + 0.5);

      return new Point(gridX, gridY);
    }

    protected override void OnSizeChanged(EventArgs e)
    {
      base.OnSizeChanged(e); 
      UpdateGraphicsBuffer();
    }
    #endregion

    #region Properties
  
    /// <summary>
    /// Compares in pixels, converting the first plot at the current size.
    /// </summary>
    private bool IsFirstPointHovered 
    { 
      get 
      {
        if (_shape.PlotList.Count > 0)
        {
          return ( _shape.PlotList[0].GetLocation(this) == _nearestGridLock);
        }
        return false;
      } 
    } 

    /// <summary>
    /// A new dimension clears everything first, because plots hold grid indices that would land
    /// elsewhere; Clear runs under the old value, so ShapeChanged reports an empty shape.
    /// </summary>
    public int GridDimension { get { return _gridDimension; } set { if (value != _gridDimension) Clear(); _gridDimension = value; this.Invalidate(); } }

    public Shape Shape { get { return _shape; } }

    public int VertexDimension { get { return _vertexDim; } set { _vertexDim = value; this.Invalidate(); } }

    /// <summary>
    /// Read by Shape and ReferenceLine only while Render runs, after OnPaint has checked the buffer
    /// exists.
    /// </summary>
    public Graphics BackBuffer { get { return _bufGFX.Graphics; } }
    #endregion

   

  }
}
