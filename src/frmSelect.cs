/*
 * Borderless, always-on-top capture frame that records the screen area inside its coloured border
 * as a sequence of temporary bitmap files and then joins them into one animated GIF. A timer
 * drives everything: on each tick it polls hot keys and, while recording, recomputes the capture
 * rectangle from the window's screen position and writes the next numbered frame. StartRec and
 * StopRec switch the shared Rec flag, the frame Index and the RecTeller counter; StopRec asks for
 * a target file, builds the GIF from frames 1 to Index, and then deletes the temporary bitmaps.
 * The remaining handlers let the user move and resize the window by dragging its edges, title or
 * corner grip.
 */
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

#endregion

namespace KmgRecorder
{
    public partial class frmSelect : Form
    {
        /// <summary>
        /// Size restored by a title double-click; set at load and overwritten each time the window
        /// is maximised that way.
        /// </summary>
        public int OldWidth = 0;
        public int OldHeight = 0;

        /// <summary>
        /// Cursor offset inside the grabbed control, taken on mouse down and used by the move
        /// handler and the left and top resize handlers.
        /// </summary>
        private int StartMoveX;
        private int StartMoveY;

        /// <summary>
        /// Either cursor position minus current size (corner, right and bottom grips) or the fixed
        /// far window edge (left and top grips), depending on which mouse-down handler set it.
        /// </summary>
        private int StartSizeX;
        private int StartSizeY;

        /// <summary>
        /// Screen-coordinate capture area inside the border panels and above the bottom bar,
        /// refreshed by ShowCaption on every tick before a frame is saved.
        /// </summary>
        public Rectangle Rect = new Rectangle();

        /// <summary>
        /// Limits from load time; StartRec overwrites both with the current size and StopRec puts
        /// these back.
        /// </summary>
        private Size OldMinimumSize;
        private Size OldMaximumSize;

        /// <summary>
        /// When Index reaches this count, SaveFramesToDisk stops the recording.
        /// </summary>
        private int MaxAllowedFrames = 1000000;

        private Timer timer1;
        private Label lbAction;

        /// <summary>
        /// Temporary frames go here as SavePrefix followed by an eight-digit frame number and
        /// ".bmp"; DeleteTempFiles and SaveGifSequenceToDisk rebuild the same names.
        /// </summary>
        public string SavePath = System.IO.Path.GetTempPath() + @"\";
        public string SavePrefix = "_RecGif_";
        /// <summary>
        /// Count of frames written in the current recording; frame files are numbered Index + 1, so
        /// they run from 1 to Index.
        /// </summary>
        private int Index = 0;
        private Panel pnlAbsBottom;
        private Panel panel3;
        private Label lbHelp;

        /// <summary>
        /// Debounce counter for the CTRL hot key: 0 when idle, set to 1 by StartRec and raised once
        /// per tick up to 10 while recording; CTRL stops recording only at 10.
        /// </summary>
        public int RecTeller = 0;

        public bool Rec = false;

        /// <summary>
        /// Cleared by StopRec while its dialogs are open so that ticks in that time ignore keys.
        /// </summary>
        public bool HandleKeyboard = true;

        public frmSelect()
        {
            InitializeComponent();
        }


        ////////////////////////////////////////////////////////////////////////////////////

        private void frmSelect_Load(object sender, EventArgs e)
        {
            // Removes frames left in the temp folder so that the numbering and the later GIF only
            // see this session's files.
            this.DeleteTempFiles();


            System.Windows.Forms.ToolTip ToolTip1 = new ToolTip();
            ToolTip1.SetToolTip(this.lbAction, "start/stop recording");

            System.Windows.Forms.ToolTip ToolTip2 = new ToolTip();
            ToolTip2.SetToolTip(this.lbHelp, "recorder tips");




            this.Rec = false;
            this.Width = 328;
            this.Height = 260;
            this.OldWidth = this.Width;
            this.OldHeight = this.Height;

            this.OldMinimumSize = this.MinimumSize;
            this.OldMaximumSize = this.MaximumSize;

            // Widening the caption label to the maximum window width lets long captions show at
            // any window size.
            lbTop.Width = this.MaximumSize.Width;
        }


        ////////////////////////////////////////////////////////////////////////////////////


        private void timer1_Tick(object sender, EventArgs e)
        {
            // Runs on every timer1 tick, which the designer enables from the start; HandleKeyboard
            // is false only during StopRec's dialogs.
            if (this.HandleKeyboard)
                this.HandleKeyboardHotKeys();

            if (this.Rec)
            {
                
                // Recomputes Rect first so the frame saved next matches the window's current
                // position; the caption is left to SaveFramesToDisk's frame counter.
                this.ShowCaption(true);
                this.SaveFramesToDisk();
                this.TopMost = true;
            }
            else
            {
                this.ShowCaption(false);
            }
        }


        ////////////////////////////////////////////////////////////////////////////////////


        void SaveFramesToDisk()
        {
            // Example: with Index 0 the file is SavePath + "_RecGif_00000001.bmp".
            string file = this.SavePath + this.SavePrefix + (this.Index + 1).ToString("00000000") + ".bmp";
            ScreenGrabHelper.CaptureScreenToDisk(this.Rect.X,
                     this.Rect.Y,
                     this.Rect.Width,
                     this.Rect.Height,
                     file);

            this.lbTop.Text = "Recording frame " + (this.Index + 1).ToString();

            this.Index++;

            // Checked after incrementing, so exactly MaxAllowedFrames files exist when recording
            // stops here.
            if (this.Index == this.MaxAllowedFrames)
            {
                this.StopRec();
            }
        }

        ////////////////////////////////////////////////////////////////////////////////////

        private void ShowCaption(bool onlyCalculateRect)
        {
            // deltax is half the difference between window and client width, taken as the border
            // on each side; deltay is the distance from window top to client top. With the
            // designer's borderless style both come out 0.
            int deltax = (this.Width - this.ClientRectangle.Width) / 2;
            var b = this.RectangleToScreen(this.ClientRectangle);
            int deltay = b.Top - this.Top;

            // Example with the designer sizes and the window at Left 100, Top 50, 328 x 260: X =
            // 100 + 0 + 4 = 104, Y = 50 + 0 + 22 = 72, Width = 328 - 8 = 320, Height = (260 - 36)
            // - 22 - 4 = 198.
            this.Rect.X = this.Left + deltax + this.pnlLeft.Width;
            this.Rect.Y = this.Top + deltay + this.pnlTop.Height;
            this.Rect.Width = this.ClientRectangle.Width - (this.pnlLeft.Width + this.pnlRight.Width);
            this.Rect.Height = this.pnlAbsBottom.Top - this.pnlTop.Height - this.pnlBottom.Height;

            // Outside recording the caption shows the capture size instead of a frame count.
            if (!onlyCalculateRect)
            {
                var msg = "";
                msg += this.Rect.Width.ToString() + " x " + this.Rect.Height.ToString();
                msg += " - KickMyGraphics Animated Gif Recorder - © Alex Harmon, 2013.";
                this.lbTop.Text = msg;
            }
        }

        ////////////////////////////////////////////////////////////////////////////////////

        void SaveGifSequenceToDisk(string saveFileName)
        {

            // Each frame is re-encoded to GIF by GDI+ into ms; the output file is stitched from
            // slices of those encodings plus the two fixed blocks below.
            var ms = new System.IO.MemoryStream();
            byte[] GifData;
            byte[] NetscapeBlock = new byte[19];
            byte[] GCTpart = new byte[8];

            // Written once, directly after the leading bytes of the first frame.
            NetscapeBlock[0] = 0x21;
            NetscapeBlock[1] = 0xFF;
            NetscapeBlock[2] = 0x0B;
            NetscapeBlock[3] = 0x4E;
            NetscapeBlock[4] = 0x45;
            NetscapeBlock[5] = 0x54;
            NetscapeBlock[6] = 0x53;
            NetscapeBlock[7] = 0x43;
            NetscapeBlock[8] = 0x41;
            NetscapeBlock[9] = 0x50;
            NetscapeBlock[10] = 0x45;
            NetscapeBlock[11] = 0x32;
            NetscapeBlock[12] = 0x2E;
            NetscapeBlock[13] = 0x30;
            NetscapeBlock[14] = 0x03;
            NetscapeBlock[15] = 0x01;
            NetscapeBlock[16] = 0x00;
            NetscapeBlock[17] = 0x00;
            NetscapeBlock[18] = 0x00;

            // Written before every frame's data, the first frame included.
            GCTpart[0] = 0x21;
            GCTpart[1] = 0xF9;
            GCTpart[2] = 0x04;
            GCTpart[3] = 0x09;
            GCTpart[4] = 0x00;
            GCTpart[5] = 0x00;
            GCTpart[6] = 0xFF;
            GCTpart[7] = 0x00;

            // FileMode.Create truncates an existing file; with Index 0 the loop never runs and the
            // file is left empty.
            var fs = new System.IO.FileStream(saveFileName, FileMode.Create, FileAccess.Write);
            // DirectoryInfo.Name yields the last path component, the file name, for the progress
            // caption.
            String name = new System.IO.DirectoryInfo(saveFileName).Name;

            for (int i = 0; i < this.Index; i++)
            {
                // Frames are read back in the same numbering SaveFramesToDisk used, from 1 to
                // Index.
                System.Drawing.Bitmap b = new System.Drawing.Bitmap(this.SavePath + this.SavePrefix + (i + 1).ToString("00000000") + ".bmp");
                b.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
                b.Dispose();
                GifData = ms.ToArray();

                // Only the first frame contributes its first 781 bytes as the file's leading part;
                // every frame then contributes the bytes from offset 789 up to but excluding its
                // last byte.
                if (i == 0)
                {
                    fs.Write(GifData, 0, 781);
                    fs.Write(NetscapeBlock, 0, 19);
                }

                fs.Write(GCTpart, 0, 8);
                fs.Write(GifData, 789, GifData.Length - 790);

                // The last byte of each encoding is skipped above; after the last frame only, one
                // ';' byte is appended.
                if (i == this.Index - 1)
                {
                    fs.WriteByte(Convert.ToByte(';'));
                }

                // Empties the stream so the next frame's encoding starts at offset 0, which the
                // fixed offsets above depend on.
                ms.SetLength(0);

                this.lbTop.Text = name + ": Adding frame " + (i + 1).ToString() + "/" + this.Index.ToString();
                // Refresh forces a repaint now, since this loop runs on the UI thread and would
                // otherwise show no progress until it ends.
                this.lbTop.Refresh();
            }

            fs.Close();
            ms.Dispose();
        }

        ///////////////////////////////////////////////////////////////////////////////

        private void HandleKeyboardHotKeys()
        {
            // Trace: CTRL held at tick N starts recording and RecTeller becomes 2 in that same
            // tick; it reaches 10 at tick N + 8, so CTRL can stop recording at tick N + 9 at the
            // earliest, rather than the same held key stopping it on the next tick.
            if (KeyboardHelper.IsKeyPressed(KeyboardHelper.VirtualKeyStates.VK_CONTROL)) 
            {
                 if (RecTeller == 0 && !this.Rec) 
                 {
                     this.StartRec();
                 } 
                 else if (RecTeller == 10 && this.Rec) 
                 {
                     this.StopRec();
                 }
            
            }

            if ((RecTeller > 0 && RecTeller < 10 && this.Rec)) 
            {
               this.RecTeller++;
            }


            // The window moves only when ApiHelper.ApplicationIsActivated returns true; CTRL above
            // is handled regardless.
            if (ApiHelper.ApplicationIsActivated()) 
            {
                // Only the first pressed key in this chain acts each tick, moving the window 6
                // pixels: PageDown right and down, PageUp right and up, Home left and up, End left
                // and down.
                const int delta = 6;

                // The 20-pixel checks keep part of the window on the primary screen: moving left
                // or up stops once the right or bottom edge is within 20 pixels of 0, moving right
                // or down once the left or top edge is within 20 pixels of the screen width or
                // height.
                if (KeyboardHelper.IsKeyPressed(KeyboardHelper.VirtualKeyStates.VK_LEFT)) {
                  if (this.Left + this.Width > 20) this.Left -= delta;
                } else if (KeyboardHelper.IsKeyPressed(KeyboardHelper.VirtualKeyStates.VK_RIGHT)) {
                  if (this.Left < Screen.PrimaryScreen.Bounds.Width - 20) this.Left += delta;
                } else if (KeyboardHelper.IsKeyPressed(KeyboardHelper.VirtualKeyStates.VK_UP)) {
                  if (this.Top + this.Height > 20) this.Top -= delta;
                } else if (KeyboardHelper.IsKeyPressed(KeyboardHelper.VirtualKeyStates.VK_DOWN)) {
                  if (this.Top < Screen.PrimaryScreen.Bounds.Height - 20) this.Top += delta;
                } else if (KeyboardHelper.IsKeyPressed(KeyboardHelper.VirtualKeyStates.VK_NEXT)) {
                  if (this.Left < Screen.PrimaryScreen.Bounds.Width - 20) this.Left += delta;
                  if (this.Top < Screen.PrimaryScreen.Bounds.Height - 20) this.Top += delta;
                } else if (KeyboardHelper.IsKeyPressed(KeyboardHelper.VirtualKeyStates.VK_PRIOR)) {
                  if (this.Left < Screen.PrimaryScreen.Bounds.Width - 20) this.Left += delta;
                  if (this.Top + this.Height > 20) this.Top -= delta;
                } else if (KeyboardHelper.IsKeyPressed(KeyboardHelper.VirtualKeyStates.VK_HOME)) {
                  if (this.Left + this.Width > 20) this.Left -= delta;
                  if (this.Top + this.Height > 20) this.Top -= delta;
                } else if (KeyboardHelper.IsKeyPressed(KeyboardHelper.VirtualKeyStates.VK_END)) {
                  if (this.Left + this.Width > 20) this.Left -= delta;
                  if (this.Top < Screen.PrimaryScreen.Bounds.Height - 20) this.Top += delta;
                }

            }
        }


        ////////////////////////////////////////////////////////////////////////////////////


        private void StartRec()
        {
            // Setting both limits to the current size blocks every resize path while recording, so
            // all frames share one size; the window can still be moved.
            this.MaximumSize = this.MinimumSize = this.Size;

            lbAction.ForeColor = Color.Black;
            lbAction.Text = "";

            // Also set when recording is started by mouse, so the CTRL wait applies either way.
            this.RecTeller = 1;

            // Reset so the new recording numbers its frames from 1.
            this.Index = 0;
            this.Rec = true;
        }


        ////////////////////////////////////////////////////////////////////////////////////


        private void StopRec()
        {

            // Together with HandleKeyboard false, neither a click nor CTRL can start or stop
            // recording while the dialogs below are open.
            lbAction.Enabled = false;
            this.Rec = false;
            this.HandleKeyboard = false;
            lbAction.ForeColor = Color.FromArgb(224, 0, 0);
            lbAction.Text = "";

            this.RecTeller = 0;

            SaveFileDialog saveImage = new SaveFileDialog();
            saveImage.Filter = "Animated Gif images (*.gif)|*.gif";
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            saveImage.InitialDirectory = folder;
            saveImage.RestoreDirectory = true;

            saveImage.FileName = "";

            // On cancel nothing is saved, and the frames are still deleted below, so the recording
            // is discarded.
            if (saveImage.ShowDialog() == DialogResult.OK)
            {
                this.SaveGifSequenceToDisk(saveImage.FileName);

                string msg = " was saved succesfully.";

                // Scans running processes for one whose lowercase name contains the given text,
                // used only to extend the message.
                bool KickRunning = false;
                foreach (var p in System.Diagnostics.Process.GetProcesses())
                {
                    if (p.ProcessName.ToLower().Contains("kickmygraphics"))
                    {
                        KickRunning = true;
                        break;
                    }
                }

                if (KickRunning)
                {
                    msg += " If you close the recorder now, KickMyGraphics will instantly ask you to add this file to your (existing) animation.";
                }

                System.Windows.Forms.MessageBox.Show(this, 
                                                      new System.IO.DirectoryInfo(saveImage.FileName).Name + msg,
                                                      "Animated Gif saved",
                                                      MessageBoxButtons.OK,
                                                      MessageBoxIcon.Asterisk);

                // Called only after a save, so the .tmp file names the last GIF written by this
                // form.
                this.SaveTempFileInfo(saveImage.FileName);
      
            }

            // Runs after both OK and cancel, restoring hot keys, the action label and the size
            // limits saved at load.
            this.HandleKeyboard = true;
            this.DeleteTempFiles();
            lbAction.Enabled = true;

            this.MinimumSize = this.OldMinimumSize;
            this.MaximumSize = this.OldMaximumSize;
        }


        ////////////////////////////////////////////////////////////////////////////////////


        void SaveTempFileInfo(string fileName)
        {
            // The .tmp name does not match DeleteTempFiles' "*.bmp" pattern, so it survives
            // cleanup; each save overwrites it.
            System.IO.TextWriter tw = new StreamWriter(this.SavePath + this.SavePrefix + ".tmp");
            tw.WriteLine(fileName);
            tw.Close();
        }


        ////////////////////////////////////////////////////////////////////////////////////


        void DeleteTempFiles()
        {
            // delete pictures
            System.IO.FileInfo[] files = new System.IO.DirectoryInfo(this.SavePath).GetFiles(this.SavePrefix + "*.bmp");

            // A file that cannot be deleted produces one message box and the loop continues with
            // the rest.
            for (int i = 0; i < files.Length; i++)
            {
                System.IO.FileInfo file = files[i];
                try
                {
                    file.Delete();
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show(this,
                                                                file.FullName + " could not be deleted.",
                                                                "Message",
                                                                MessageBoxButtons.OK,
                                                                MessageBoxIcon.Exclamation);
                }

            }
         }

        ////////////////////////////////////////////////////////////////////////////////////


        private void lbAction_MouseDown(object sender, MouseEventArgs e)
        {
            // Same toggle as the CTRL hot key, but without RecTeller's wait.
            if (this.Rec)
                this.StopRec();
            else
                this.StartRec();
        }


        ////////////////////////////////////////////////////////////////////////////////////

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Also reached through Application.Exit from the close button, so temporary frames are
            // removed on exit.
            this.DeleteTempFiles();

            base.OnFormClosing(e);
        }


        ////////////////////////////////////////////////////////////////////////////////////

        private void frmSelect_Resize(object sender, EventArgs e)
        {
            // Keeps the close button 7 pixels from the right edge and the size grip at the
            // bottom-right corner after every resize.
            pbClose.Left = this.Width - pbClose.Width - 7;
            pbClose.Top = 3;

            pbSize.Left = this.Width - pbSize.Width;
            pbSize.Top = this.Height - pbSize.Height;
        }


        ////////////////////////////////////////////////////////////////////////////////////

        private void lbTop_MouseDown(object sender, MouseEventArgs e)
        {
            // Offset of the click inside the title label; MouseMove subtracts it from the cursor
            // position to place the form.
            StartMoveX = e.X;
            StartMoveY = e.Y;
        }


        ////////////////////////////////////////////////////////////////////////////////////

        private void lbTop_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves only while a button is held, so plain hovering does nothing.
            if (e.Button == MouseButtons.None) return;

            this.Left = Cursor.Position.X - StartMoveX;
            this.Top = Cursor.Position.Y - StartMoveY;
        }


        ////////////////////////////////////////////////////////////////////////////////////

        private void pbClose_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }


        ////////////////////////////////////////////////////////////////////////////////////

        private void StartSizeMe()
        {
            // Example: Width 328 with cursor X 600 gives StartSizeX 272; moving to X 650 then
            // gives Width 650 - 272 = 378.
            StartSizeX = Cursor.Position.X - this.Width;
            StartSizeY = Cursor.Position.Y - this.Height;
        }


        ////////////////////////////////////////////////////////////////////////////////////

        private void SizeMe(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.None) return;
            // The form's MinimumSize and MaximumSize bound the result, so during recording, when
            // both equal the current size, nothing changes.
            this.Width = Cursor.Position.X - StartSizeX;
            this.Height = Cursor.Position.Y - StartSizeY;
        }


        ////////////////////////////////////////////////////////////////////////////////////

        private void pbSize_MouseDown(object sender, MouseEventArgs e)
        {
            this.StartSizeMe();
        }

        private void pbSize_MouseMove(object sender, MouseEventArgs e)
        {
            this.SizeMe(e);
        }


        private void pnlRight_MouseDown(object sender, MouseEventArgs e)
        {
            this.StartSizeMe();
        }

        private void pnlRight_MouseMove(object sender, MouseEventArgs e)
        {
            this.SizeMe(e);
        }


        private void pnlBottom_MouseDown(object sender, MouseEventArgs e)
        {
            this.StartSizeMe();
        }

        private void pnlBottom_MouseMove(object sender, MouseEventArgs e)
        {
            this.SizeMe(e);
        }



        ////////////////////////////////////////////////////////////////////////////////////


        private void pnlLeft_MouseDown(object sender, MouseEventArgs e)
        {
            StartMoveX = e.X;
            // The right edge stays fixed: Width = right edge minus cursor X, e.g. right edge 500
            // and cursor 200 give Width 300.
            StartSizeX = this.Left + this.Width;
        }

        private void pnlLeft_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.None) return;

            // The left edge follows the cursor only while the width is at least MinimumSize plus
            // the grab offset, so at the minimum width the window stops instead of sliding.
            if (this.Size.Width >= this.MinimumSize.Width + StartMoveX)
                this.Left = Cursor.Position.X - StartMoveX;

            this.Width = StartSizeX - Cursor.Position.X;
        }



        ////////////////////////////////////////////////////////////////////////////////////

        private void pnlTop_MouseDown(object sender, MouseEventArgs e)
        {
            StartMoveY = e.Y;
            // Same scheme as the left border, vertically: the bottom edge stays fixed and Height =
            // bottom edge minus cursor Y.
            StartSizeY = this.Top + this.Height;
        }

        private void pnlTop_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.None) return;

            if (this.Size.Height >= this.MinimumSize.Height + StartMoveY)
                this.Top = Cursor.Position.Y - StartMoveY;

            this.Height = StartSizeY - Cursor.Position.Y;
        }

        ////////////////////////////////////////////////////////////////////////////////////

        private void lbTop_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Toggles between the maximum size (1032 x 828 from the designer) and the size saved
            // when it was last maximised this way, or the load-time size.
            if (this.Width == this.MaximumSize.Width && this.Height == this.MaximumSize.Height)
            {
                this.Width = this.OldWidth;
                this.Height = this.OldHeight;
            }
            else
            {
                if (!(this.Width == this.MaximumSize.Width && this.Height == this.MaximumSize.Height))
                {
                    this.OldWidth = this.Width;
                    this.OldHeight = this.Height;
                    this.Width = this.MaximumSize.Width;
                    this.Height = this.MaximumSize.Height;
                }                
            }

        }

        private void frmSelect_KeyDown(object sender, KeyEventArgs e)
        {
            
        }

        private void lbHelp_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show(
                        "You can also use the [CTRL] key to toggle start/stop recording.\n" +
                        "The keyboard arrow keys to can be used to move the recorder window.\n" +
                        "Double click the recorder title bar to toggle normal size/ maximum size.",
                        "KickMyGraphics Recorder Tips",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
        }

    }
}
