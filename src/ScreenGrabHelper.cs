using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace KmgRecorder
{
    public static class ScreenGrabHelper
    {
        ////////////////////////////////////////////////////////////////////////////////////

        // Copies the screen rectangle into a bitmap of the same size and saves it as a BMP file.
        public static void CaptureScreenToDisk(int x, int y, int width, int height, string file)
        {
            using (Bitmap bmp = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.CopyFromScreen(x, y, 0, 0, bmp.Size);
                }

                // Written through a FileStream, so the path is resolved as DeleteTempFiles resolves it.
                using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write))
                {
                    bmp.Save(fs, ImageFormat.Bmp);
                }
            }
        }
    }
}
