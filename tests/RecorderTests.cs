/*
 * Exercises frmSelect with xUnit by calling its private handlers and timer tick through
 * reflection, against a fresh temporary folder per test. Open points SavePath at that folder and
 * leaves the timer off unless asked, so each Tick call is one deterministic step of recording.
 * Frames are found by Frame's eight-digit naming pattern, and Dispose closes the form and removes
 * the folder. Keyboard tests hold real keys on the X server through xdotool, and WaitFor pumps
 * messages until IsKeyPressed or the form reaches the expected state.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace KmgRecorder.Tests
{
    public class RecorderTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder and never
        /// sees another test's frames.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "kmg-" + Guid.NewGuid().ToString("N"));
        private frmSelect form;

        public RecorderTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            if (form != null && !form.IsDisposed)
                form.Close();
            // Recursive, so leftover frames and output files go with the folder.
            Directory.Delete(dir, true);
        }

        // Creates and shows the form as Program does; with runTimer false its ticks are left to the test.
        private void Open(bool runTimer = false)
        {
            form = new frmSelect();
            // Given with a trailing separator so the form's files land in dir, where Frame and the
            // tmp-file assertions look for them.
            form.SavePath = dir + Path.DirectorySeparatorChar;
            ((System.Windows.Forms.Timer)Member("timer1")).Enabled = runTimer;
            form.Show();
            // Lets the form handle its load and show messages before the test inspects it.
            Application.DoEvents();
        }

        private object Member(string name)
        {
            // A misspelled name makes GetField return null, so the call throws instead of reading
            // a wrong member.
            return typeof(frmSelect).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private object Call(string name, params object[] args)
        {
            // Arguments are passed in order to the private handler, so they must match its
            // parameter list.
            return typeof(frmSelect).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
        }

        private void Tick()
        {
            // Calls the timer handler directly, so one call is exactly one tick whatever the
            // interval.
            Call("timer1_Tick", form, EventArgs.Empty);
        }

        private string Frame(int number)
        {
            // Eight digits, zero-padded: 2 gives _RecGif_00000002.bmp, so an ordinal sort follows
            // frame order.
            return Path.Combine(dir, "_RecGif_" + number.ToString("00000000") + ".bmp");
        }

        private static void WaitFor(Func<bool> condition)
        {
            // Up to 250 polls of 20 ms, about five seconds, pumping messages between checks; the
            // final assert fails the test if the condition never held.
            for (int i = 0; i < 250 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        // Holds a key on the X server through xdotool until the returned process is killed.
        private static Process HoldKey(string key, KeyboardHelper.VirtualKeyStates code)
        {
            // xdotool keeps the key down for 30 seconds unless Release ends it sooner.
            Process p = Process.Start(new ProcessStartInfo("xdotool", "keydown " + key + " sleep 30 keyup " + key) { UseShellExecute = false });
            WaitFor(() => KeyboardHelper.IsKeyPressed(code));
            return p;
        }

        private static void Release(Process p, string key)
        {
            // Killing the process skips its keyup, so a separate keyup is sent to leave the key
            // released for later tests.
            p.Kill();
            p.WaitForExit();
            Process.Start("xdotool", "keyup " + key).WaitForExit();
        }

        [Fact]
        public void Start_DeletesLeftFramesKeepsOtherFilesAndCaptionShowsCaptureSize()
        {
            // A stale frame, the tmp file and an unrelated bitmap; only the frame should be gone
            // after start.
            File.WriteAllText(Frame(1), "");
            File.WriteAllText(Path.Combine(dir, "_RecGif_.tmp"), "");
            File.WriteAllText(Path.Combine(dir, "other.bmp"), "");

            Open(runTimer: true);

            // Sorted ordinally because GetFiles gives no fixed order.
            Assert.Equal(new[] { "_RecGif_.tmp", "other.bmp" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
            Label caption = (Label)Member("lbTop");
            // The caption only shows the size after the running timer has updated it, so it is
            // polled.
            WaitFor(() => caption.Text.Contains(" x "));
            Rectangle rect = form.Rect;
            Assert.StartsWith(rect.Width + " x " + rect.Height + " - ", caption.Text);
            Assert.True(rect.Width > 0 && rect.Height > 0);
        }

        [Fact]
        public void Record_ClickAndTicksWriteNumberedFramesOfRectSizeAndLockTheSize()
        {
            Open();

            Call("lbAction_MouseDown", form, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
            // Each tick captures one frame, so two ticks give frames 1 and 2 and the caption
            // counter 2.
            Tick();
            Tick();

            Assert.Equal("Recording frame 2", ((Label)Member("lbTop")).Text);
            Assert.Equal(new[] { Frame(1), Frame(2) }, Directory.GetFiles(dir).OrderBy(n => n, StringComparer.Ordinal));
            Rectangle rect = form.Rect;
            // Disposed at once so the frame file is unlocked when Dispose deletes the folder.
            using (Bitmap frame = new Bitmap(Frame(2)))
                Assert.Equal(rect.Size, frame.Size);
            // Minimum and maximum equal to the current size stop any resize while recording.
            Assert.Equal(form.Size, form.MinimumSize);
            Assert.Equal(form.Size, form.MaximumSize);
        }

        [Fact]
        public void Save_JoinsFramesIntoOneAnimatedGif()
        {
            Open();
            // Fixed seed keeps the pixel data, and so the expected bytes, the same on every run.
            Random random = new Random(1);
            byte[][] gifs = new byte[3][];
            for (int n = 0; n < 3; n++)
            {
                using (Bitmap b = new Bitmap(40, 30))
                using (MemoryStream ms = new MemoryStream())
                {
                    for (int x = 0; x < b.Width; x++)
                        for (int y = 0; y < b.Height; y++)
                            b.SetPixel(x, y, Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
                    // Each frame is saved both as the BMP the form will read and as a GIF encoded
                    // by the same library, whose bytes build the expected output.
                    b.Save(Frame(n + 1), ImageFormat.Bmp);
                    b.Save(ms, ImageFormat.Gif);
                    gifs[n] = ms.ToArray();
                }
            }
            // Tells the form three frames exist, as a recording of three ticks would.
            typeof(frmSelect).GetField("Index", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, 3);
            string gif = Path.Combine(dir, "out.gif");

            Call("SaveGifSequenceToDisk", gif);

            byte[] netscape = { 0x21, 0xFF, 0x0B, 0x4E, 0x45, 0x54, 0x53, 0x43, 0x41, 0x50, 0x45, 0x32, 0x2E, 0x30, 0x03, 0x01, 0x00, 0x00, 0x00 };
            byte[] control = { 0x21, 0xF9, 0x04, 0x09, 0x00, 0x00, 0xFF, 0x00 };
            // Expected output: the first GIF's leading bytes and a fixed block, then per frame a
            // control block and that GIF's bytes from a fixed offset up to but not including its
            // final byte, then a closing ';'.
            var expected = gifs[0].Take(781).Concat(netscape);
            foreach (byte[] g in gifs)
                expected = expected.Concat(control).Concat(g.Skip(789).Take(g.Length - 790));
            Assert.Equal(expected.Concat(new[] { (byte)';' }).ToArray(), File.ReadAllBytes(gif));
        }

        [Fact]
        public void Save_WithNoFramesLeavesAnEmptyFile()
        {
            Open();
            string gif = Path.Combine(dir, "empty.gif");

            Call("SaveGifSequenceToDisk", gif);

            // With no frames recorded the file is still created but stays empty.
            Assert.Equal(0, new FileInfo(gif).Length);
        }

        [Fact]
        public void Save_PathGoesToTmpFileWhichOutlivesTheFramesDeletion()
        {
            Open();
            // A frame is present so the deletion has something to remove.
            File.WriteAllText(Frame(1), "");

            // The path need not exist; only its text is stored in the tmp file.
            Call("SaveTempFileInfo", "/home/me/anim.gif");
            Call("DeleteTempFiles");

            // The frame is deleted while the tmp file with the saved path is kept.
            Assert.Equal(new[] { Path.Combine(dir, "_RecGif_.tmp") }, Directory.GetFiles(dir));
            Assert.Equal("/home/me/anim.gif", File.ReadAllLines(Path.Combine(dir, "_RecGif_.tmp")).Single());
        }

        [Fact]
        public void Keyboard_HeldCtrlStartsRecordingAndCountsTicksToTen()
        {
            Open();
            // Holding Ctrl alone makes the next tick start recording.
            Process ctrl = HoldKey("Control_L", KeyboardHelper.VirtualKeyStates.VK_CONTROL);
            try
            {
                // The tick that starts recording counts once too; the tenth tick would stop it.
                for (int tick = 1; tick <= 9; tick++)
                {
                    Tick();
                    Assert.True(form.Rec);
                    Assert.Equal(tick + 1, form.RecTeller);
                }
            }
            finally
            {
                Release(ctrl, "Control_L");
            }
            // One frame per tick, so nine ticks leave frame 9 on disk.
            Assert.True(File.Exists(Frame(9)));
        }

        [Fact]
        public void Keyboard_HeldArrowMovesTheActiveRecorderSixPixelsATick()
        {
            Open();
            form.Activate();
            // The arrow test needs the recorder active, so it waits until Form.ActiveForm is this
            // form.
            WaitFor(() => Form.ActiveForm == form);
            int left = form.Left;
            int top = form.Top;

            Process key = HoldKey("Left", KeyboardHelper.VirtualKeyStates.VK_LEFT);
            try
            {
                Tick();
                Tick();
            }
            finally
            {
                Release(key, "Left");
            }

            // Two ticks of six pixels: left minus 12, top unchanged, and arrows alone never start
            // recording.
            Assert.Equal(new Point(left - 12, top), form.Location);
            Assert.False(form.Rec);
        }

        [Fact]
        public void MouseResize_DoubleClickOnCaptionTogglesMaximumSizeAndKeepsButtonsInPlace()
        {
            Open();
            Size before = form.Size;
            // Clicks set to 2 at (10, 5) on the caption label, as a real double-click would
            // deliver.
            MouseEventArgs doubleClick = new MouseEventArgs(MouseButtons.Left, 2, 10, 5, 0);

            Call("lbTop_MouseDoubleClick", form, doubleClick);

            Assert.Equal(form.MaximumSize, form.Size);
            PictureBox close = (PictureBox)Member("pbClose");
            PictureBox grip = (PictureBox)Member("pbSize");
            // The close button sits 7 pixels in from the right edge at top 3, and the grip fills
            // the bottom-right corner.
            Assert.Equal(new Point(form.Width - close.Width - 7, 3), close.Location);
            Assert.Equal(new Point(form.Width - grip.Width, form.Height - grip.Height), grip.Location);

            // A second double-click restores the size the form had before.
            Call("lbTop_MouseDoubleClick", form, doubleClick);

            Assert.Equal(before, form.Size);
            Assert.Equal(new Point(form.Width - grip.Width, form.Height - grip.Height), grip.Location);
        }

        [Fact]
        public void Close_DeletesTheFrames()
        {
            Open();
            Call("lbAction_MouseDown", form, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
            Tick();
            Assert.True(File.Exists(Frame(1)));

            // Closing the form deletes the frame recorded above.
            form.Close();

            Assert.Empty(Directory.GetFiles(dir));
        }
    }
}
