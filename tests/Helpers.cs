/*
 * Shared test helpers drive the real main window without a person at the keyboard. Ui seeds the
 * saved settings before the form loads, finds controls by name, pumps window messages while serial
 * work runs, and dismisses modal message boxes. Chip starts the simulator on one fixed device path
 * and, on Dispose, closes every form before killing it. Tests run one at a time because they share
 * the static settings, Application.OpenForms and that one path.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using STC89C5xProgrammer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Ui
{
    // Sets the saved settings in memory and shows the main window, whose Load event reads them.
    public static Form1 Open(string comPort, string fileName, bool highSpeed = false)
    {
        STC89C5xProgrammer.Properties.Settings.Default.comPort = comPort;
        STC89C5xProgrammer.Properties.Settings.Default.fileName = fileName;
        STC89C5xProgrammer.Properties.Settings.Default.highSpeed = highSpeed;
        var form = new Form1();
        form.Show();
        return form;
    }

    public static void CloseAll()
    {
        // Copies the list first, because disposing a form removes it from Application.OpenForms
        // while it is being enumerated.
        foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
    }

    public static T Find<T>(Control parent, string name) where T : Control
    {
        // Searches all nested controls; Single throws unless exactly one control has that name.
        return (T)parent.Controls.Find(name, true).Single();
    }

    public static void PumpUntil(Func<bool> done, int seconds = 20)
    {
        DateTime until = DateTime.Now.AddSeconds(seconds);
        // Fails the test once the deadline passes. Meanwhile DoEvents runs the form's queued UI
        // work, without which done might never become true.
        while (!done())
        {
            Assert.True(DateTime.Now < until, "timed out");
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    // Runs action and closes the modal message box it opens; returns the box's text.
    public static string CloseMessageBox(Action action)
    {
        string text = null;
        // A Windows Forms timer ticks on the UI thread, and its ticks are still delivered while
        // action blocks inside the message box's modal loop.
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
            if (box == null) return;
            // Takes the box's text from a non-public field by reflection; if no box ever opens,
            // text stays null.
            text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            box.Close();
        };
        timer.Start();
        try { action(); }
        finally { timer.Dispose(); }
        return text;
    }
}

// Runs stubs/stc89_chip.py on a link of its own under /dev until disposed.
sealed class Chip : IDisposable
{
    public const string Port = "/dev/ttyUSB7";
    readonly Process process;

    public Chip(string arguments = "")
    {
        // Walks up from the output folder until it reaches the folder that holds stubs.
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "stubs"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
        process = Process.Start(new ProcessStartInfo("python3", Path.Combine(dir, "stubs", "stc89_chip.py") + " " + Port + " " + arguments)
        {
            UseShellExecute = false,
            RedirectStandardOutput = true
        });
        process.StandardOutput.ReadLine();   // the line is linked
    }

    public void Dispose()
    {
        Ui.CloseAll();
        process.Kill();
        process.WaitForExit();
        File.Delete(Port);   // killed, it leaves its link behind
    }
}
