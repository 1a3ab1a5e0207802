/*
 * Drives the main form through reflection, calling the grid's protected mouse handlers and the
 * form's key handler directly and reading private fields to check the results. Each test gets a
 * fresh shown form and its own temporary directory, and both are removed in Dispose. Grid
 * intersections are turned into pixel points through Plot, and mouse clicks pass through a hover
 * first so that the grid has a snapped point to act on. Modal dialogs are answered by a timer that
 * runs on the UI thread while the dialog's own message loop blocks the test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Shape_Mapper.Tests
{
  public class MainFormTests : IDisposable
  {
    #region Members, Constructor and Helpers
    MainForm _form = new MainForm();
    Grid _grid;
    string _dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    public MainFormTests()
    {
      _form.Show();
      // The cast fails if the form has no control named "grid".
      _grid = (Grid)_form.Controls["grid"];
      Directory.CreateDirectory(_dir);
    }

    public void Dispose()
    {
      _form.Dispose();
      Directory.Delete(_dir, true);
    }

    /// <summary>
    /// Finds only instance non-public methods, so public or static names throw a null reference
    /// instead of being called.
    /// </summary>
    static void Call(object target, string method, params object[] args)
    {
      target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
    }

    static T Field<T>(object target, string field)
    {
      return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
    }

    Point At(int x, int y)
    {
      return new Plot(new Point(x, y)).GetLocation(_grid);
    }

    /// <summary>
    /// A mouse move with no buttons and no clicks.
    /// </summary>
    void Move(Point location)
    {
      Call(_grid, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, location.X, location.Y, 0));
    }

    /// <summary>
    /// Hovering first sets the grid's nearest intersection before the click handler runs.
    /// </summary>
    void Click(MouseButtons button, int x, int y)
    {
      Point location = At(x, y);
      Move(location);
      Call(_grid, "OnMouseClick", new MouseEventArgs(button, 1, location.X, location.Y, 0));
    }

    void PlotShape()
    {
      Click(MouseButtons.Left, 1, 1);
      Click(MouseButtons.Left, 4, 1);
      Click(MouseButtons.Left, 4, 5);
    }

    List<Point> Vertices()
    {
      return _grid.Shape.PlotList.Select(p => p.GridPoint).ToList();
    }

    List<ReferenceLine> RefLines()
    {
      return Field<List<ReferenceLine>>(_grid, "_refLineList");
    }

    string Code()
    {
      return _form.Controls["txtShapeCode"].Text;
    }

    //Each action answers the next dialog that the form opens, in turn
    Queue<Action<Form>> Answer(params Action<Form>[] actions)
    {
      Queue<Action<Form>> queue = new Queue<Action<Form>>(actions);
      Timer timer = new Timer { Interval = 200 };
      timer.Tick += (s, e) =>
      {
        Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != _form && f.Visible);
        if (dialog != null)
        {
          queue.Dequeue()(dialog);
          if (queue.Count == 0)
            timer.Stop();
        }
      };
      timer.Start();
      return queue;
    }

    /// <summary>
    /// Writes the path into the dialog's control at index 7 and clicks the button at index 2, so it
    /// depends on the dialog's control order.
    /// </summary>
    static Action<Form> FileName(string path)
    {
      return dialog =>
      {
        dialog.Controls[7].Text = path;
        ((Button)dialog.Controls[2]).PerformClick();
      };
    }
    #endregion

    [Fact]
    public void Start_OpensTitledFormAtSavedGridDimension()
    {
      Assert.Equal("Shape Mapper", _form.Text);
      Assert.Equal(Properties.Settings.Default.GridDim, _grid.GridDimension);
      Assert.Equal(_grid.GridDimension, (int)((NumericUpDown)_form.Controls["nudGridDim"]).Value);
    }

    [Fact]
    public void GridDimension_SetsGridAndClearsShape()
    {
      Click(MouseButtons.Left, 1, 1);
      ((NumericUpDown)_form.Controls["nudGridDim"]).Value = 7;
      Assert.Equal(7, _grid.GridDimension);
      Assert.Empty(Vertices());
      Assert.Equal(string.Empty, Code());
    }

    [Fact]
    public void GridDimension_IsRememberedBetweenRuns()
    {
      int saved = Properties.Settings.Default.GridDim;
      try
      {
        ((NumericUpDown)_form.Controls["nudGridDim"]).Value = 2;
        // Closing the form is expected to store the dimension, and Reload then reads back what was
        // stored.
        _form.Close();
        Properties.Settings.Default.Reload();
        using (MainForm next = new MainForm())
        {
          Assert.Equal(2, ((Grid)next.Controls["grid"]).GridDimension);
        }
      }
      finally
      {
        // Puts back the dimension that was saved before the test, so later runs start from the
        // same value.
        Properties.Settings.Default.GridDim = saved;
        Properties.Settings.Default.Save();
      }
    }

    [Fact]
    public void Hover_SnapsToNearestIntersection()
    {
      // Points a few pixels off an intersection must snap back to that intersection's pixel
      // location.
      Move(At(3, 4) + new Size(4, -3));
      Assert.Equal(At(3, 4), Field<Point>(_grid, "_nearestGridLock"));
      Move(At(7, 2) - new Size(3, 2));
      Assert.Equal(At(7, 2), Field<Point>(_grid, "_nearestGridLock"));
    }

    [Fact]
    public void LeftClicks_AddVerticesAndTakeBackTheLast()
    {
      PlotShape();
      Assert.Equal(new[] { new Point(1, 1), new Point(4, 1), new Point(4, 5) }, Vertices());
      // Clicking a vertex that is not the last one is expected to change nothing, while clicking
      // the last one removes it.
      Click(MouseButtons.Left, 1, 1);
      Assert.Equal(3, Vertices().Count);
      Click(MouseButtons.Left, 4, 5);
      Assert.Equal(new[] { new Point(1, 1), new Point(4, 1) }, Vertices());
    }

    [Fact]
    public void ShapeCode_ListsVerticesAsFractionsOfTheGrid()
    {
      ((NumericUpDown)_form.Controls["nudGridDim"]).Value = 10;
      //A locale with a decimal comma still gets C# numbers
      CultureInfo culture = CultureInfo.CurrentCulture;
      // Under German formatting 0.1 would print as "0,1", so the expected text checks that the
      // code stays culture-independent.
      CultureInfo.CurrentCulture = new CultureInfo("de-DE");
      try
      {
        PlotShape();
      }
      finally
      {
        CultureInfo.CurrentCulture = culture;
      }
      // With a dimension of 10, the vertex (4, 5) becomes 4 / 10 = 0.4 and 5 / 10 = 0.5. The last
      // entry has no trailing comma.
      Assert.Equal("PointF[] points = new PointF[]\r\n{\r\n"
        + "new PointF(rect.X + rect.Width * 0.1f, rect.Y + rect.Height * 0.1f), \r\n"
        + "new PointF(rect.X + rect.Width * 0.4f, rect.Y + rect.Height * 0.1f), \r\n"
        + "new PointF(rect.X + rect.Width * 0.4f, rect.Y + rect.Height * 0.5f)\r\n};", Code());
    }

    [Fact]
    public void RightClicks_DrawReferenceLinesThatDeleteRemoves()
    {
      // The clicks pair up into lines (1,1)-(4,5), (4,5)-(7,1) and (1,6)-(2,6). Right clicks add
      // no vertices.
      Click(MouseButtons.Right, 1, 1);
      Click(MouseButtons.Right, 4, 5);
      Click(MouseButtons.Right, 4, 5);
      Click(MouseButtons.Right, 7, 1);
      Click(MouseButtons.Right, 1, 6);
      Click(MouseButtons.Right, 2, 6);
      Assert.Equal(3, RefLines().Count);
      Assert.True(RefLines().All(l => l.Complete));
      Assert.Empty(Vertices());

      Move(At(4, 5));
      // Delete while hovering (4, 5) removes both lines that touch it, which leaves only the line
      // that starts at (1, 6).
      Call(_form, "OnKeyDown", new KeyEventArgs(Keys.Delete));
      Assert.Equal(new Point(1, 6), RefLines().Single().StartPlot.GridPoint);
    }

    [Fact]
    public void Clear_EmptiesShapeLinesAndCode()
    {
      PlotShape();
      Click(MouseButtons.Right, 1, 6);
      Click(MouseButtons.Right, 2, 6);
      ((Button)_form.Controls["btnClear"]).PerformClick();
      Assert.Empty(Vertices());
      Assert.Empty(RefLines());
      Assert.Equal(string.Empty, Code());

      // A left click after clearing starts a new shape with a single vertex.
      Click(MouseButtons.Left, 4, 5);
      Assert.Equal(new[] { new Point(4, 5) }, Vertices());
    }

    [Fact]
    public void LoadBackgroundImage_SetsImageOrShowsError()
    {
      string text = Path.Combine(_dir, "note.txt");
      File.WriteAllText(text, "no image");
      string message = null;
      Queue<Action<Form>> left = Answer(FileName(text), dialog => { message = Field<string>(dialog, "msgbox_text"); dialog.Close(); });
      ((Button)_form.Controls["btnSetBgImage"]).PerformClick();
      Assert.Empty(left);
      // The shown message must match the one Image.FromFile gives for the same file.
      Assert.Equal(Assert.ThrowsAny<Exception>(() => Image.FromFile(text)).Message, message);
      Assert.Null(_grid.BackgroundImage);

      string png = Path.Combine(_dir, "bg.png");
      using (Bitmap bmp = new Bitmap(4, 3))
      {
        bmp.Save(png, ImageFormat.Png);
      }
      Answer(FileName(png));
      ((Button)_form.Controls["btnSetBgImage"]).PerformClick();
      Assert.Equal(new Size(4, 3), _grid.BackgroundImage.Size);
    }

    [Fact]
    public void SaveShape_WritesThePlottedPoints()
    {
      PlotShape();
      string file = Path.Combine(_dir, "shape.shp");
      Answer(FileName(file));
      ((Button)_form.Controls["btnSaveShape"]).PerformClick();
      // Each line holds a vertex's pixel location as "x,y", not its grid coordinates.
      Assert.Equal(new[] { At(1, 1), At(4, 1), At(4, 5) }.Select(p => p.X + "," + p.Y), File.ReadAllLines(file));
    }
  }
}
