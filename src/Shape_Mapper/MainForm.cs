/*
 * Hosts the grid and shows each shape change as a C# PointF array scaled to a rectangle. It also
 * saves the shape's pixel points to a file, loads a background image, and keeps the grid dimension
 * in user settings between runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace Shape_Mapper
{
  public partial class MainForm : Form
  {
    public MainForm()
    {
      InitializeComponent();
      // Assigning the value fires nudGridDim_ValueChanged, which passes the stored dimension on to
      // the grid.
      nudGridDim.Value = Properties.Settings.Default.GridDim;
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      Properties.Settings.Default.GridDim = grid.GridDimension;
      Properties.Settings.Default.Save();
      base.OnClosing(e);
    }
    protected override void OnKeyDown(KeyEventArgs e)
    {
      base.OnKeyDown(e);
      //Delete key has been pressed
      if (e.KeyCode == Keys.Delete)
      {
        // KeyPreview is on, so Delete reaches the form even while the grid has focus.
        grid.DeleteNearestRefLine();
      }
    }

    private void nudGridDim_ValueChanged(object sender, EventArgs e)
    {
      grid.GridDimension = (int)nudGridDim.Value;
    }

    /// <summary>
    /// Each point becomes a fraction of the grid's Width and Height rounded to two places, in the
    /// invariant culture so the decimal point is '.'; (250,200) on a 500x400 grid gives rect.Width
    /// * 0.5f and rect.Height * 0.5f.
    /// </summary>
    string ShapeToDefiningCode(Point[] shape)
    {
      if (shape.Length == 0)
        return string.Empty;

      StringBuilder str = new StringBuilder();
      str.Append("PointF[] points = new PointF[]\r\n{\r\n");

      for (int i = 0; i < shape.Length; ++i)
      {
        Point pt = shape[i];
        float x = (float)Math.Round((double)pt.X / grid.Width, 2);
        float y = (float)Math.Round((double)pt.Y / grid.Height, 2);
        string xStr = "rect.X + rect.Width * " + x.ToString(CultureInfo.InvariantCulture) + "f";
        string yStr = "rect.Y + rect.Height * " + y.ToString(CultureInfo.InvariantCulture) + "f";
        str.Append(string.Format("new PointF({0}, {1}), ", xStr, yStr) + "\r\n");
      }

      // Each entry ends with ", \r\n", so removing 2 characters from 4 before the end drops the
      // last ", " and keeps the line break before "};".
      str.Remove(str.Length - 4, 2);
      str.Append("};");
      return str.ToString();
    }

    private void grid_ShapeChanged(object sender, EventArgs e)
    {

      txtShapeCode.Text = ShapeToDefiningCode(grid.Shape.GetPlotPoints(grid));
    }

    private void btnClear_Click(object sender, EventArgs e)
    {
      grid.Clear();
    }

    private void btnSetBgImage_Click(object sender, EventArgs e)
    {
      using (OpenFileDialog dlgLoad = new OpenFileDialog())
      {
        dlgLoad.Filter = "All Files|*.*";
        if (dlgLoad.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
          try
          {
            grid.BackgroundImage = Image.FromFile(dlgLoad.FileName);
          }
          catch (Exception ex)
          {
            MessageBox.Show(ex.Message);
          }
        }
      }
    }

    private void btnSaveShape_Click(object sender, EventArgs e)
    {
      using (SaveFileDialog dlgSave = new SaveFileDialog())
      {
        dlgSave.Filter = "Shape File|.shp";
        if (dlgSave.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
          
          StringBuilder sb = new StringBuilder();

          foreach (Point pt in grid.Shape.GetPlotPoints(grid))
          {
            // Writes raw pixel coordinates at the current grid size, one "x,y" per line, unlike
            // the fractions in the code text.
            sb.AppendLine(pt.X + "," + pt.Y);
          }
          File.WriteAllText(dlgSave.FileName, sb.ToString());
        }
      }
    }
  }
}
