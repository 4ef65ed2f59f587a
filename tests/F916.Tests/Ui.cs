/*
 * Shared helpers for the UI tests, which all run on Mono WinForms on X11. NewArc points
 * XDG_CONFIG_HOME at a fresh temporary folder, so each test sees its own Arc settings tree. Pics
 * and Settings then fill that tree and a picture folder before Start/Show creates the form.
 * Private fields and handlers are reached by reflection through Get and Call. Modal, Box, Stderr
 * and EndDrag get past calls that would otherwise block the test thread or write to the native
 * side. These helpers change process-wide state (an environment variable, fd 2, the clipboard), so
 * the assembly turns test parallelization off.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace F916.Tests
{
    // Helpers: a fresh Arc folder, picture folders, and the forms' own handlers by name.
    static class Ui
    {
        // A new empty folder, ending with '/'.
        public static string NewDir()
        {
            // A GUID subfolder under the system temp folder, so runs never collide. The trailing
            // '/' lets callers add file names directly.
            string dir = Path.Combine(Path.GetTempPath(), "f916t", Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string NewArc()
        {
            // The code under test is expected to find its Arc folder under XDG_CONFIG_HOME, so
            // setting it here gives an empty Arc tree. The returned Arc/ folder is not created
            // here.
            string home = NewDir();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            return home + "Arc/";
        }

        public static string Pics(params string[] names)
        {
            // A txt subfolder is always made, so Pics() with no names gives a folder with no
            // pictures that is not otherwise empty.
            string dir = NewDir();
            Directory.CreateDirectory(dir + "txt");
            foreach (string n in names)
            {
                // Picture extensions are matched without regard to case and saved as blank 320x240
                // images. Any other name gets a one-character text file.
                string ext = Path.GetExtension(n).ToLower();
                if (ext == ".jpg" || ext == ".bmp" || ext == ".jpeg")
                    using (Bitmap b = new Bitmap(320, 240))
                        b.Save(dir + n, ext == ".bmp" ? ImageFormat.Bmp : ImageFormat.Jpeg);
                else
                    File.WriteAllText(dir + n, "x");
            }
            return dir;
        }

        // Settings as Set01 leaves them, then the window as Main shows it.
        public static Photo01 Start(string folder, params string[] settings)
        {
            Settings(folder, settings);
            return Show();
        }

        // A fresh Arc folder with F916's MainInfo.Afi; returns the Arc folder.
        public static string Settings(string folder, params string[] settings)
        {
            // Settings lines are written first, and the Folder line is appended last. A caller's
            // own Folder setting would therefore come before this one.
            string arc = NewArc();
            Directory.CreateDirectory(arc + "Info/F916/");
            File.WriteAllLines(arc + "Info/F916/MainInfo.Afi", settings);
            File.AppendAllText(arc + "Info/F916/MainInfo.Afi", "Folder=" + folder + "\n");
            return arc;
        }

        public static string Afi(string file, string key)
        {
            Com1.zClasSc sc = new Com1.zClasSc();
            // Opens the given file path directly rather than by folder and name as aAfiSet does. A
            // missing key gives "".
            sc.aAfiSet2(file, 0);
            return sc.aAfiReadM(key, "", 0);
        }

        // Started, then 表示 pressed.
        public static Photo01 Listed(string folder, params string[] settings)
        {
            Photo01 f = Start(folder, settings);
            Get<Button>(f, "buttonHyouji").PerformClick();
            return f;
        }

        public static string No(Form f) { return Get<Label>(f, "labelPhotoNo").Text; }

        public static Photo01 Show()
        {
            Photo01 f = new Photo01();
            f.Show();
            // Lets Load and Shown run before the caller starts asserting.
            Application.DoEvents();
            return f;
        }

        public static object Call(object o, string name, params object[] args)
        {
            try
            {
                // Handlers are found by name in both private and public scope, and the arguments
                // must match their signature. Unwrapping TargetInvocationException lets xUnit
                // report the handler's own exception.
                return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
            }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        public static T Get<T>(object o, string name)
        {
            // Only non-public instance fields are searched, which is where designer controls and
            // form state live. A wrong name fails with a NullReferenceException.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        public static MouseEventArgs Mouse(MouseButtons b, int x = 5, int y = 5)
        {
            // One click at (5,5) unless a point is given, with no wheel delta.
            return new MouseEventArgs(b, 1, x, y, 0);
        }

        // Lets the forms' timers run until 'done', for five seconds at most.
        public static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(5);
            // Reaching the five-second limit does not fail the test by itself. Callers assert on
            // the state afterwards.
            while (!done() && DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        }

        // Runs a call that opens a modal window, and 'inside' once that window is up; the
        // window that 'inside' leaves open is closed. Returns that window.
        public static Form Modal(Action call, Action<Form> inside, string button = null)
        {
            Form seen = null;
            Exception err = null;
            // This WinForms timer ticks on the UI thread inside the modal loop that call() enters.
            // That is the only way to act on the window while call() has not yet returned.
            Timer t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    // seen skips a dialog that has already been handled but is still closing.
                    // Stopping the timer means 'inside' runs just once.
                    if (!f.Modal || f == seen) continue;
                    t.Stop();
                    seen = f;
                    // An exception thrown inside a tick would be raised in the message loop, not
                    // in the test. It is kept here and rethrown after call() returns.
                    try { inside(f); }
                    catch (Exception ex) { err = ex; }
                    if (button != null)
                        foreach (Control c in f.Controls)
                            if (c is Button && c.Text.Replace("&", "") == button) ((Button)c).PerformClick();
                    // Closing the window ends the modal loop, which lets call() return.
                    if (f.Visible) f.Close();
                    return;
                }
            };
            t.Start();
            call();
            t.Stop();
            if (err != null) throw err;
            Assert.NotNull(seen);
            return seen;
        }

        // The text of the message box that 'call' shows, answered with 'button'.
        public static string Box(Action call, string button = "OK")
        {
            string text = null;
            // The text is read from the message box form's private msgbox_text field, which Mono's
            // MessageBox form has.
            Modal(call, f => text = (string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f), button);
            return text;
        }

        [DllImport("libc")] static extern int dup(int fd);
        [DllImport("libc")] static extern int dup2(int fd, int to);
        [DllImport("libc")] static extern int open(string path, int flags, int mode);
        [DllImport("libc")] static extern int close(int fd);

        // What the native side (the MCI stand-in) writes to standard error during 'call'.
        public static string Stderr(Action call)
        {
            string file = Path.GetTempFileName();
            // fd 2 is saved so that it can be restored in finally even if call() throws.
            int saved = dup(2);
            // The temp file is opened with libc, then put in place of fd 2 with dup2. Its own
            // descriptor is closed because fd 2 now refers to the same file.
            int fd = open(file, 0x241, 0x1b6);
            dup2(fd, 2);
            close(fd);
            try { call(); }
            finally { dup2(saved, 2); close(saved); }
            // The file is read only after fd 2 has been restored, so every write is in it.
            return File.ReadAllText(file);
        }

        // Runs 'call', and posts Esc to 'c' until the drag that it starts (the loop of Mono's
        // DoDragDrop) ends.
        public static void EndDrag(Control c, Action call)
        {
            // Msg and XplatUI are internal to Mono's System.Windows.Forms, so they are reached by
            // reflection.
            Type msg = typeof(Form).Assembly.GetType("System.Windows.Forms.Msg");
            MethodInfo post = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage",
                BindingFlags.Static | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
            // The handle is read here, on the UI thread, before the posting thread starts.
            IntPtr h = c.Handle;
            bool done = false;
            // call() blocks the UI thread inside the drag loop, so the Esc messages have to come
            // from another thread. They repeat every 100 ms until the drag ends.
            System.Threading.Thread t = new System.Threading.Thread(() =>
            {
                while (!done)
                {
                    System.Threading.Thread.Sleep(100);
                    post.Invoke(null, new object[] { h, Enum.ToObject(msg, 0x100), (IntPtr)27, IntPtr.Zero });
                }
            });
            t.Start();
            try { call(); }
            finally { done = true; t.Join(); }
        }
    }
}
