/*
 * Tests what Photo01 does beyond stepping through pictures: the full-screen PicMax window, the
 * Set01 settings dialog, dropping a folder, copying to the clipboard, the Arc-dedicated mode, and
 * the window's own position and opacity. Modal dialogs are handled through Ui.Modal or Ui.Box, and
 * all assertions on a dialog run inside its callback while it is open. Settings written by the
 * form are read back from the Arc MainInfo.Afi with Ui.Afi.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static F916.Tests.Ui;

namespace F916.Tests
{
    // PicMax, Set01, drop, clipboard, Arc-dedicated mode and the window itself.
    public class WindowTests
    {
        [Fact]
        public void FullScreen_ShowsSameStateAndSendsCommands()
        {
            string dir = Pics("a.jpg", "b.jpg", "c.jpg");
            File.WriteAllText(dir + "txt/a.txt", "キャプション", System.Text.Encoding.GetEncoding(932));
            File.WriteAllText(dir + "a.mp3", "");
            using (Photo01 f = Listed(dir))
            {
                // Clicking labelMax opens PicMax as a modal window. It should show the same
                // position, caption, file date and full screen width as the main window.
                Modal(() => Call(f, "labelMax_Click", null, EventArgs.Empty), m =>
                {
                    Assert.IsType<PicMax>(m);
                    Assert.Equal("1/3", No(m));
                    Assert.True(Get<PictureBox>(m, "pictureBox1").Visible);
                    Assert.Equal("キャプション", Get<Label>(m, "labelMess").Text);
                    Assert.Equal(File.GetLastWriteTime(dir + "a.jpg").ToString("yyyy/MM/dd HH:mm"), Get<Label>(m, "labelDate").Text);
                    Assert.Equal(Screen.PrimaryScreen.Bounds.Width, m.Width);
                    // The test waits for the Mess entry in exchange slot 2 to be empty again,
                    // which means the play command has been taken. The MCI open of a.mp3 then
                    // shows on stderr.
                    string mci = Stderr(() =>
                    {
                        Call(m, "buttonVoicePlay_Click", null, EventArgs.Empty);
                        Pump(() => Get<Com1.zClasSc>(m, "sc").aSend_Get(2, "Mess") == "");
                    });
                    Assert.Contains("open \"" + dir + "a.mp3\"", mci);

                    // A step in PicMax moves both windows to 2/3. Pump waits for the change to
                    // arrive.
                    Call(m, "buttonRight_MouseDown", null, Mouse(MouseButtons.Left));
                    Pump(() => No(m) == "2/3");
                    Assert.Equal("2/3", No(f));
                    Assert.Equal("2/3", No(m));
                    // Checking Auto in PicMax is expected to check it on the main window as well.
                    Get<CheckBox>(m, "checkBoxAuto").Checked = true;
                    Pump(() => Get<CheckBox>(f, "checkBoxAuto").Checked);
                    Assert.True(Get<CheckBox>(f, "checkBoxAuto").Checked);

                    PictureBox p = Get<PictureBox>(m, "pictureBox1");
                    Rectangle fit = p.Bounds;
                    Call(m, "pictureBox1_MouseDown", p, Mouse(MouseButtons.Left));
                    Call(m, "pictureBox1_MouseUp", p, Mouse(MouseButtons.Left));
                    Assert.Equal("×120%", Get<Label>(m, "labelBairitu").Text);
                    // Clicking the zoom label after one zoom step returns the picture to its
                    // fitted bounds.
                    Call(m, "labelBairitu_Click", null, EventArgs.Empty);
                    Assert.Equal(fit, p.Bounds);
                    Call(m, "buttonTojiru_Click", null, EventArgs.Empty);
                });
                // Once PicMax is closed, timer2 of the main window stops and the slideshow that
                // PicMax started is switched off.
                Pump(() => !Get<Timer>(f, "timer2").Enabled);
                Assert.False(Get<Timer>(f, "timer2").Enabled);
                Assert.False(Get<CheckBox>(f, "checkBoxAuto").Checked);
            }
        }

        [Fact]
        public void Settings_SavedBySet01AreReadAgain()
        {
            string dir = Pics("a.jpg");
            using (Photo01 f = Start(dir))
            {
                // Set01 opens with the current folder, an AutoSec of 5 and TopMost checked.
                Modal(() => Get<Button>(f, "buttonSetumei").PerformClick(), s =>
                {
                    Assert.IsType<Set01>(s);
                    Assert.Equal(dir, Get<TextBox>(s, "textBoxFolder").Text);
                    Assert.Equal("5", Get<TextBox>(s, "textBoxAutoSec").Text);
                    Assert.True(Get<CheckBox>(s, "checkBoxTopMost").Checked);
                    // The folder is given without its trailing '/'. The form is expected to store
                    // it with the '/' restored.
                    Get<TextBox>(s, "textBoxFolder").Text = dir.TrimEnd('/');
                    Get<TextBox>(s, "textBoxAutoSec").Text = "7";
                    Get<TextBox>(s, "textBoxOpacity").Text = "10";
                    Get<CheckBox>(s, "checkBoxTopMost").Checked = false;
                    Get<Button>(s, "buttonOK").PerformClick();
                });
                Assert.Equal(7, Get<int>(f, "gAutoByouSu"));
                // The opacity of 10 entered above comes back as 20, so values below 20 are raised
                // to it.
                Assert.Equal(20, Get<int>(f, "gOpacitySet"));
                Assert.False(f.TopMost);
                Assert.Equal(dir, Get<string>(f, "gFolderName"));

                // Cancel discards the 9, and the earlier 7 stays.
                Modal(() => Get<Button>(f, "buttonSetumei").PerformClick(), s =>
                {
                    Get<TextBox>(s, "textBoxAutoSec").Text = "9";
                    Get<Button>(s, "buttonCancel").PerformClick();
                });
                Assert.Equal(7, Get<int>(f, "gAutoByouSu"));
            }
        }

        static DragEventArgs Drop(string path)
        {
            // File-drop data holding one path, with no key state and a drop at (0,0).
            return new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
        }

        [Fact]
        public void Drop_FolderIsSavedAndListedFileIsRefused()
        {
            string dir = Pics("a.jpg", "b.jpg");
            // The settings point at an empty folder and 表示 is never pressed, so the drop alone
            // loads the pictures.
            string arc = Settings(Pics());
            using (Photo01 f = Show())
            {
                // Dropping the folder without its trailing '/' lists it and saves it under Folder
                // with the '/' added.
                Call(f, "panFrame1_DragDrop", null, Drop(dir.TrimEnd('/')));
                Assert.Equal("1/2", No(f));
                Assert.Equal(dir, Afi(arc + "Info/F916/MainInfo.Afi", "Folder"));
                // Dropping a picture file instead of a folder is refused with a message box, and
                // the saved Folder does not change.
                string text = Box(() => Call(f, "panFrame1_DragDrop", null, Drop(dir + "a.jpg")));
                Assert.Contains("セットできません", text);
                Assert.Equal(dir, Afi(arc + "Info/F916/MainInfo.Afi", "Folder"));
            }
        }

        [Fact]
        public void Copy_PutsThePictureOnTheClipboard()
        {
            using (Photo01 f = Listed(Pics("a.jpg")))
            {
                // Mono's X11 clipboard carries no images, so what can be seen here is that the
                // copy replaced what the clipboard held.
                Clipboard.SetText("old");
                Call(f, "buttonCopy_MouseDown", null, Mouse(MouseButtons.Left));
                Assert.NotEqual("old", Clipboard.GetText());
            }
        }

        [Fact]
        public void ArcDedicated_DeletesAfterAskingAndSpreadsOverScreens()
        {
            string dir = Pics("a.jpg", "b.jpg");
            using (Photo01 f = Listed(dir))
            {
                Size before = f.Size;
                // Without ArcSenyou.Afi, the Delete key, a right click on the copy button and a
                // right click on the form all do nothing: the file stays and the size is
                // unchanged.
                Call(f, "buttonRight_KeyDown", null, new KeyEventArgs(Keys.Delete));
                Call(f, "buttonCopy_MouseDown", null, Mouse(MouseButtons.Right));
                Call(f, "Photo01_MouseDown", null, Mouse(MouseButtons.Right));
                Assert.True(File.Exists(dir + "a.jpg"));
                Assert.Equal(before, f.Size);
            }
            File.WriteAllText(dir + "a.jpg", "x");
            string arc = Settings(dir);
            // The presence of ArcSenyou.Afi in the Arc folder switches on the dedicated mode for
            // the form shown next.
            File.WriteAllText(arc + "ArcSenyou.Afi", "");
            using (Photo01 f = Show())
            {
                Get<Button>(f, "buttonHyouji").PerformClick();
                // In that mode a right click on the copy button asks before deleting, and
                // answering Yes removes the current file.
                Assert.Contains("削除", Box(() => Call(f, "buttonCopy_MouseDown", null, Mouse(MouseButtons.Right)), "Yes"));
                Assert.False(File.Exists(dir + "a.jpg"));
                Call(f, "buttonRight_MouseDown", null, Mouse(MouseButtons.Left));
                // The Delete key asks the same question. Answering No keeps b.jpg.
                Box(() => Call(f, "buttonRight_KeyDown", null, new KeyEventArgs(Keys.Delete)), "No");
                Assert.True(File.Exists(dir + "b.jpg"));

                Rectangle before = f.Bounds;
                // A right click on the form spreads it over the primary screen, and a second right
                // click restores the earlier bounds.
                Call(f, "Photo01_MouseDown", null, Mouse(MouseButtons.Right));
                Assert.Equal(Screen.PrimaryScreen.Bounds.Size, f.Size);
                Call(f, "Photo01_MouseDown", null, Mouse(MouseButtons.Right));
                Assert.Equal(before, f.Bounds);
            }
        }

        [Fact]
        public void Window_PositionKeptAndFadesWhenInactive()
        {
            // Opacity=40 is the level the window fades to when inactive.
            string arc = Settings(Pics(), "Opacity=40");
            string info = arc + "Info/F916/MainInfo.Afi";
            using (Photo01 f = Show())
            {
                f.Location = new Point(50, 60);
                // Closing the form saves its position to FormLeft and FormTop, and the next form
                // opens at that position.
                f.Close();
            }
            Assert.Equal("50", Afi(info, "FormLeft"));
            Assert.Equal("60", Afi(info, "FormTop"));
            using (Photo01 f = Show())
            {
                Assert.Equal(new Point(50, 60), f.Location);
                Call(f, "Photo01_Deactivate", null, EventArgs.Empty);
                // After deactivation, 25 ticks of timer3 are enough to fade down to 0.4.
                // Activation jumps straight back to 1.0 and stops the timer.
                for (int i = 0; i < 25; i++) Call(f, "timer3_Tick", null, EventArgs.Empty);
                Assert.Equal(0.4, f.Opacity, 2);
                Call(f, "Photo01_Activated", null, EventArgs.Empty);
                Assert.Equal(1.0, f.Opacity, 2);
                Assert.False(Get<Timer>(f, "timer3").Enabled);
            }
            Com1.zClasSc sc = new Com1.zClasSc();
            sc.aAfiSet2(info, 0);
            // A saved left of 9000 is pulled back to screen width minus 489, the same limit that
            // aForm_LeftCheck gives in Com1Tests (535 on a 1024 screen).
            sc.aAfiWriteN("FormLeft", 9000);
            using (Photo01 f = Show())
                Assert.Equal(Screen.PrimaryScreen.Bounds.Width - (500 - 11), f.Left);
        }
    }
}
