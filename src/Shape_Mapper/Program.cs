/*
 * Starts the application with visual styles and runs MainForm until it closes.
 */
using System;
using System.Windows.Forms;

namespace Shape_Mapper
{
  static class Program
  {
    [STAThread]
    static void Main()
    {
     
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new MainForm());
    }
  }
}
