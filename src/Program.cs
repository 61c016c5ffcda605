/*
 * Entry point: reads the session from session.json in the current directory, or builds a new
 * bytbil session with default settings when that file is absent, and runs the main window on it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Obsalin;

public static class Program
{
    // The session file, in the current directory.
    public const string SessionFile = "session.json";

    public static AppSession LoadSession() => File.Exists(SessionFile)
        ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(SessionFile))
        : new AppSession("bytbil", "bytbil.com", new AppSettings());

    [STAThread]
    static void Main()
    {
        Application.EnableVisualStyles();
        Application.Run(new FrmBytbilCom(LoadSession()));
    }
}
