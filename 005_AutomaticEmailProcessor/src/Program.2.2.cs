/*
 * Marks the UI thread as single-threaded apartment and hands all startup to ProgramStartup.Main.
 */
using System;
using System.Windows.Forms;
using CysaVik;

static class Program {
    [STAThread]
    static void Main() {
        ProgramStartup.Main();
    }
}
