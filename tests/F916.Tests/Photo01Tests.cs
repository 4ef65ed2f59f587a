/*
 * Drives the main window Photo01 the way a user would. Ui builds a picture folder and a fresh Arc
 * settings file, shows the form, and presses 表示. The tests then invoke the form's private handlers
 * by name and read the "n/m" position label through No. Each form sits in a using block so that it
 * is disposed before the next one is opened.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static F916.Tests.Ui;

namespace F916.Tests
{
    public class Photo01Tests
    {
        [Fact]
        public void Start_ShowsFirstPictureOfTheFolder()
        {
            using (Photo01 f = Listed(Pics("p1.jpg", "p2.jpg")))
            {
                Assert.Equal("デジタル写真オートビューア  F916", f.Text);
                Assert.True(Get<PictureBox>(f, "pictureBoxPic").Visible);
                // The loaded image keeps the 320 px width of the file. Fitting to the frame is
                // done through the box bounds, which the next test checks.
                Assert.Equal(320, Get<PictureBox>(f, "pictureBoxPic").Image.Width);
                Assert.Equal("1/2", No(f));
                // The round window: every control lies in the button strip and the round shape.
                int strip = Get<Panel>(f, "panel2").Width;
                foreach (string n in new[] { "buttonSetumei", "buttonCopy", "checkBoxEndless" })
                    Assert.True(Get<Control>(f, n).Right <= strip, n);
                foreach (string n in new[] { "labelTojiru", "labelMax" })
                    Assert.True(Get<Control>(f, n).Right <= 479, n);
            }
        }

        [Fact]
        public void List_PicturesInNameOrderFittedOrError()
        {
            // The folder mixes case and extensions. Only a.JPG, b.jpg and c.bmp are expected in
            // the list, so the .jpg check ignores case, while d.jpeg and notes.txt are left out.
            string dir = Pics("b.jpg", "a.JPG", "c.bmp", "d.jpeg", "notes.txt");
            using (Photo01 f = Listed(dir))
            {
                Assert.Equal(new[] { "a.JPG", "b.jpg", "c.bmp" }, Get<string[]>(f, "gFileD"));
                Assert.Equal("1/3", No(f));
                PictureBox p = Get<PictureBox>(f, "pictureBoxPic");
                Panel frame = Get<Panel>(f, "panFrame1");
                Assert.True(p.Visible);
                // The box must lie within the frame, with 2 px of leeway on the left.
                Assert.True(p.Left >= -2 && p.Right <= frame.Width && p.Bottom <= frame.Height);
                // The 320x240 source is 4:3, so the fitted box height scaled back to a 320 width
                // should be about 240. The range allows for rounding.
                Assert.InRange(p.Height * 320 / p.Width, 238, 242);
            }
            // Two bad folders are tried: one that does not exist, and one that holds only its txt
            // subfolder. Each shows a message box naming the folder, sets the label to "Error",
            // and hides the picture.
            foreach (string bad in new[] { dir + "none/", Pics() })
                using (Photo01 f = Start(bad))
                {
                    string text = Box(() => Get<Button>(f, "buttonHyouji").PerformClick());
                    Assert.Contains(bad, text);
                    Assert.Equal("Error", No(f));
                    Assert.False(Get<PictureBox>(f, "pictureBoxPic").Visible);
                }
        }

        [Fact]
        public void Navigate_ButtonsAndNumberKeys()
        {
            using (Photo01 f = Listed(Pics("1.jpg", "2.jpg", "3.jpg", "4.jpg", "5.jpg", "6.jpg", "7.jpg")))
            {
                // Each helper presses the right or left button with the given mouse button, then
                // checks the label.
                Action<string, string> right = (b, want) => { Call(f, "buttonRight_MouseDown", null, Mouse((MouseButtons)Enum.Parse(typeof(MouseButtons), b))); Assert.Equal(want, No(f)); };
                Action<string, string> left = (b, want) => { Call(f, "buttonLeft_MouseDown", null, Mouse((MouseButtons)Enum.Parse(typeof(MouseButtons), b))); Assert.Equal(want, No(f)); };
                // Expected steps: Left moves one, Right moves five, Middle jumps to the end. None
                // of them wraps. For example, 7 pressed back with Right gives 2, and 2 pressed
                // back with Right is held at 1.
                left("Left", "1/7");
                right("Left", "2/7");
                right("Right", "7/7");
                right("Left", "7/7");
                left("Right", "2/7");
                left("Right", "1/7");
                right("Middle", "7/7");
                left("Middle", "1/7");
                // The keys follow a numeric keypad, and digits and NumPad keys act alike: 1/3 step
                // back or forward one, 4/6 step five, 7/9 go to the first or last. Traced from 1:
                // 3→2, 6→7, 1→6, 4→1, 9→7, 7→1.
                string[][] keys = { new[] { "D3", "2/7" }, new[] { "NumPad6", "7/7" }, new[] { "D1", "6/7" }, new[] { "D4", "1/7" }, new[] { "D9", "7/7" }, new[] { "NumPad7", "1/7" } };
                foreach (string[] k in keys)
                {
                    Call(f, "buttonRight_KeyDown", null, new KeyEventArgs((Keys)Enum.Parse(typeof(Keys), k[0])));
                    Assert.Equal(k[1], No(f));
                }
            }
        }

        [Fact]
        public void Jump_ClampedAndWrittenBack()
        {
            using (Photo01 f = Listed(Pics("1.jpg", "2.jpg", "3.jpg")))
            {
                TextBox box = Get<TextBox>(f, "textBoxJyanpu");
                box.Text = "2";
                Get<Button>(f, "buttonJyanpu").PerformClick();
                Assert.Equal("2/3", No(f));
                // Enter in the box jumps the same way the button does. 99 is held at the last
                // number, 3, and that number is written back to the box.
                box.Text = "99";
                Call(f, "textBoxJyanpu_KeyDown", box, new KeyEventArgs(Keys.Enter));
                Assert.Equal("3/3", No(f));
                Assert.Equal("3", box.Text);
                // Text that is not a number jumps to 1, and the box then shows "1".
                box.Text = "x";
                Get<Button>(f, "buttonJyanpu").PerformClick();
                Assert.Equal("1/3", No(f));
                Assert.Equal("1", box.Text);
            }
        }

        [Fact]
        public void Slideshow_AdvancesEndsOrStartsAgain()
        {
            // AutoSec=2 is written into the settings before the form starts.
            using (Photo01 f = Listed(Pics("1.jpg", "2.jpg"), "AutoSec=2"))
            {
                CheckBox au = Get<CheckBox>(f, "checkBoxAuto");
                Timer t1 = Get<Timer>(f, "timer1");
                au.Checked = true;
                Assert.True(t1.Enabled);
                // With AutoSec=2, the first tick leaves picture 1 showing and the second tick
                // moves to 2.
                Call(f, "timer1_Tick", null, EventArgs.Empty);
                Assert.Equal("1/2", No(f));
                Call(f, "timer1_Tick", null, EventArgs.Empty);
                Assert.Equal("2/2", No(f));
                // With Endless on, two more ticks wrap from the last picture back to the first.
                Get<CheckBox>(f, "checkBoxEndless").Checked = true;
                Call(f, "timer1_Tick", null, EventArgs.Empty);
                Call(f, "timer1_Tick", null, EventArgs.Empty);
                Assert.Equal("1/2", No(f));
                Get<CheckBox>(f, "checkBoxEndless").Checked = false;
                // With Endless off, four ticks reach the last picture and stop the show. The Auto
                // box is unchecked, timer1 is disabled, and "AutoEnd" is left under GFname in
                // exchange slot 2.
                for (int i = 0; i < 4; i++) Call(f, "timer1_Tick", null, EventArgs.Empty);
                Assert.False(au.Checked);
                Assert.False(t1.Enabled);
                Assert.Equal("2/2", No(f));
                Com1.zClasSc sc = new Com1.zClasSc();
                sc.aSend_Set_ArcTemp(2, "F916", "");
                Assert.Equal("AutoEnd", sc.aSend_Get(2, "GFname"));
            }
            // With no pictures, checking Auto is undone at once and the timer never starts.
            using (Photo01 f = Start(Pics()))
            {
                Get<CheckBox>(f, "checkBoxAuto").Checked = true;
                Assert.False(Get<CheckBox>(f, "checkBoxAuto").Checked);
                Assert.False(Get<Timer>(f, "timer1").Enabled);
            }
        }

        [Fact]
        public void Zoom_StepsToTheLimitBackAndPan()
        {
            // Kakudai%=200 sets the top zoom step.
            using (Photo01 f = Listed(Pics("a.jpg"), "Kakudai%=200"))
            {
                PictureBox p = Get<PictureBox>(f, "pictureBoxPic");
                Panel frame = Get<Panel>(f, "panFrame1");
                Rectangle fitted = p.Bounds;
                Action<MouseButtons> click = b => { Call(f, "pictureBoxPic_MouseDown", p, Mouse(b)); Call(f, "pictureBoxPic_MouseUp", p, Mouse(b)); };
                // Each left click zooms one step: 120, 150, 200. Once the 200% cap is reached, a
                // further click stays there.
                foreach (string want in new[] { "×120%", "×150%", "×200%", "×200%" })
                {
                    click(MouseButtons.Left);
                    Assert.Equal(want, Get<Label>(f, "labelBairitu").Text);
                }
                Assert.Equal(fitted.Width * 2, p.Width);
                // Dragging from (10,10) to (2000,2000) pans the picture down and right. The
                // expected result is the top-left corner held at the middle of the frame.
                Call(f, "pictureBoxPic_MouseDown", p, Mouse(MouseButtons.Left, 10, 10));
                Call(f, "pictureBoxPic_MouseUp", p, Mouse(MouseButtons.Left, 2000, 2000));
                Assert.Equal(frame.Width / 2, p.Left);
                Assert.Equal(frame.Height / 2, p.Top);
                // Three right clicks step back through 150 and 120 to the fitted bounds, and the
                // zoom label is hidden again.
                for (int i = 0; i < 3; i++) click(MouseButtons.Right);
                Assert.Equal(fitted, p.Bounds);
                Assert.False(Get<Label>(f, "labelBairitu").Visible);
            }
        }

        [Fact]
        public void Captions_ShownEditedCutSavedAndDeleted()
        {
            string dir = Pics("a.jpg", "b.jpg");
            // The caption file is written in code page 932. Only its first line is expected in the
            // caption box.
            File.WriteAllText(dir + "txt/a.txt", "海の写真\r\n2行目", System.Text.Encoding.GetEncoding(932));
            using (Photo01 f = Listed(dir))
            {
                TextBox mess = Get<TextBox>(f, "textBoxMess");
                Assert.Equal("海の写真", mess.Text);
                Assert.True(mess.Visible);
            }
            using (Photo01 f = Listed(dir, "MessEdit=On"))
            {
                TextBox mess = Get<TextBox>(f, "textBoxMess");
                // Modified is set so that the handler treats the 30 characters as a user edit. The
                // handler cuts them to 25.
                mess.Text = new string('山', 30);
                mess.Modified = true;
                Call(f, "textBoxMess_TextChanged", mess, EventArgs.Empty);
                Assert.Equal(new string('山', 25), mess.Text);
                // Moving to the next picture saves the edited caption to txt/a.txt in code page
                // 932.
                Call(f, "buttonRight_MouseDown", null, Mouse(MouseButtons.Left));
                Assert.Equal(new string('山', 25), File.ReadAllText(dir + "txt/a.txt", System.Text.Encoding.GetEncoding(932)));
                Call(f, "buttonLeft_MouseDown", null, Mouse(MouseButtons.Left));
                // A caption of only a space, left by moving away, deletes the caption file.
                mess.Text = " ";
                Call(f, "buttonRight_MouseDown", null, Mouse(MouseButtons.Left));
                Assert.False(File.Exists(dir + "txt/a.txt"));
            }
        }

        [Fact]
        public void Voice_Mp3BeforeWavPlayedByButtonOrOnShowing()
        {
            string dir = Pics("a.jpg", "b.jpg");
            // Picture a has both a .wav and an .mp3, while picture b has only a .wav. The files
            // are empty because only the MCI command text is checked.
            File.WriteAllText(dir + "a.wav", "");
            File.WriteAllText(dir + "a.mp3", "");
            File.WriteAllText(dir + "b.wav", "");
            using (Photo01 f = Listed(dir))
            {
                Button play = Get<Button>(f, "buttonVoicePlay");
                Assert.True(play.Enabled);
                // Playing a picture that has both files opens its .mp3.
                string mci = Stderr(() => play.PerformClick());
                Assert.Contains("open \"" + dir + "a.mp3\"", mci);
                Assert.Contains("play ", mci);
            }
            // With AutoVoice=On, showing a picture plays its voice without any button: first
            // a.mp3, then b.wav after stepping right.
            using (Photo01 f = Start(dir, "AutoVoice=On"))
            {
                string mci = Stderr(() => Get<Button>(f, "buttonHyouji").PerformClick());
                Assert.Contains("a.mp3", mci);
                mci = Stderr(() => Call(f, "buttonRight_MouseDown", null, Mouse(MouseButtons.Left)));
                Assert.Contains("open \"" + dir + "b.wav\"", mci);
            }
        }

        [Fact]
        public void Bookmarks_EnterToggleSaveAndMove()
        {
            string dir = Pics("1.jpg", "2.jpg", "3.jpg", "4.jpg");
            using (Photo01 f = Listed(dir))
            {
                Label no = Get<Label>(f, "labelPhotoNo");
                // A mouse-down on the number label starts a drag, so every press is wrapped in
                // EndDrag to break out of the drag loop.
                Action<MouseButtons> press = b => EndDrag(no, () => Call(f, "labelPhotoNo_MouseDown", no, Mouse(b)));
                // Middle after only two Right presses is expected not to enter bookmark mode.
                // After three Right presses, Middle does (flag 1, yellow label).
                press(MouseButtons.Right); press(MouseButtons.Right); press(MouseButtons.Middle);
                Assert.Equal(0, Get<int>(f, "gBookMarkFL"));
                for (int i = 0; i < 3; i++) press(MouseButtons.Right);
                press(MouseButtons.Middle);
                Assert.Equal(1, Get<int>(f, "gBookMarkFL"));
                Assert.Equal(Color.Yellow, no.ForeColor);
                // In bookmark mode, Middle toggles a mark on the current picture: 1 is marked,
                // then 4 after a jump to the end. The list is saved as "1,4" under PageNo in
                // MainInfo.Afi inside the picture folder.
                press(MouseButtons.Middle);
                Call(f, "buttonRight_MouseDown", null, Mouse(MouseButtons.Middle));
                press(MouseButtons.Middle);
                Com1.zClasSc sc = new Com1.zClasSc();
                sc.aAfiSet(dir, "MainInfo.Afi", 0);
                Assert.Equal("1,4", sc.aAfiReadM("PageNo", "", 0));
                // Left and Right on the label move between the marks, 4→1 and then 1→4. Middle on
                // 4 then removes that mark, leaving "1".
                press(MouseButtons.Left);
                Assert.Equal("1/4", no.Text);
                press(MouseButtons.Right);
                Assert.Equal("4/4", no.Text);
                press(MouseButtons.Middle);
                Assert.Equal("1", sc.aAfiReadM("PageNo", "", 0));
            }
            // A new form on the same folder reads the saved PageNo. After bookmark mode is
            // entered, the label reads "1" and GazNo starts with picture 1.
            using (Photo01 f = Listed(dir))
            {
                Label no = Get<Label>(f, "labelPhotoNo");
                foreach (MouseButtons b in new[] { MouseButtons.Right, MouseButtons.Right, MouseButtons.Right, MouseButtons.Middle })
                    EndDrag(no, () => Call(f, "labelPhotoNo_MouseDown", no, Mouse(b)));
                Assert.Equal("1", no.Text);
                Assert.Equal(1, Get<int[]>(f, "GazNo")[0]);
            }
        }
    }
}
