/*
 * Entry point that hands start-up to AppEntry.Main on a single-threaded apartment thread.
 */
using System;
using System.Windows.Forms;

static class Program
{
  [STAThread]
  static void Main()
  {
    AppEntry.Main();
  }
}
