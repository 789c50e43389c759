using System;
using System.Windows;
using Point = System.Drawing.Point;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace DrawTools
{
    /// <summary>
    /// Saves a label bitmap to disk and converts images to 1 or 8 bits per pixel through GDI. The
    /// P/Invoke helpers are static; Salva is the only instance member.
    /// </summary>
    public class Salvataggio
    {
        /// <summary>
        /// Managed mirror of BITMAPINFOHEADER followed by its colour table. Field order and types
        /// must match the native layout. The table is always marshalled as 256 entries, which is
        /// enough for the 8bpp grey palette. A 1bpp bitmap uses only the first two, and biClrUsed
        /// tells GDI how many entries are valid.
        /// </summary>
        public struct BITMAPINFO
        {
            public uint biSize;
            public int biWidth;
            public int biHeight;
            public short biPlanes;
            public short biBitCount;
            public uint biCompression;
            public uint biSizeImage;
            public int biXPelsPerMeter;
            public int biYPelsPerMeter;
            public uint biClrUsed;
            public uint biClrImportant;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public uint[] cols;
        }

        static int SRCCOPY = 0xCC0020;

        [DllImportAttribute("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        [DllImport("user32.dll")]
        public static extern int InvalidateRect(IntPtr hwnd, IntPtr rect, int bErase);

        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hwnd);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

        [DllImportAttribute("user32.dll")]
        public static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);

        [DllImportAttribute("gdi32.dll")]
        public static extern int DeleteDC(IntPtr hdc);

        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

        [DllImport("gdi32.dll")]
        public static extern int BitBlt(IntPtr hdcDst, int xDst, int yDst, int w, int h, IntPtr hdcSrc, int xSrc, int ySrc, int rop);

        static uint BI_RGB = 0;
        static uint DIB_RGB_COLORS = 0;  /* color table in RGBs */

        [DllImport("gdi32.dll")]
        static extern IntPtr CreateDIBSection(
            IntPtr hdc,
            ref BITMAPINFO bmi, // Pointer to BITMAPINFO
            uint Usage,
            out IntPtr bits,
            IntPtr hSection,
            uint dwOffset);


        /// <summary>
        /// Converts bit to 1bpp and writes it as a BMP to nome, replacing any existing file. The
        /// caller keeps ownership of bit; only the converted copy is disposed here.
        /// </summary>
        public void Salva(Bitmap bit, string nome)
        {
            Console.WriteLine("Nome:; " + nome);
            DateTime d = System.DateTime.Now;

            Bitmap bit2 = CopyToBpp(bit, 1);

            Console.WriteLine("Nome Visualizzato: " + nome);

            if (System.IO.File.Exists(nome))
            {
                System.IO.File.Delete(nome);
            }

            bit2.Save(nome, System.Drawing.Imaging.ImageFormat.Bmp);

            // Libera la memoria
            bit2.Dispose();
        }

        /// <summary>
        /// Returns a new Bitmap owned by the caller and leaves the source unchanged. Throws
        /// ArgumentException for any bpp other than 1 or 8.
        /// </summary>
        static Bitmap CopyToBpp(Bitmap b, int bpp)
        {
            if (bpp != 1 && bpp != 8) throw new System.ArgumentException("1 or 8", "bpp");

            // Plan: build a complete BITMAPINFO with the palette in it
            // then call CreateDIBSection with that to get a bitmap that we can
            // BitBlt the source image into.


            int w = b.Width;
            int h = b.Height;
            // GetHbitmap creates a new GDI bitmap on every call, and it must be freed with
            // DeleteObject; the clean-up below does that.
            IntPtr hbm = b.GetHbitmap(); // this will be a handle to a device dependent bitmap


            // Build the BITMAPINFO
            BITMAPINFO bmi = new BITMAPINFO();
            bmi.biSize = 40; // the header size for the most common DIBs
            bmi.biWidth = w;
            // A positive height makes a bottom-up DIB, the usual GDI row order.
            bmi.biHeight = h;
            bmi.biPlanes = 1;
            bmi.biBitCount = (short)bpp;
            bmi.biCompression = BI_RGB;
            // Row width is rounded up to whole bytes at 1 bit per pixel, then multiplied by the
            // rows. Example: w = 100, h = 50 gives (107 & ~7) = 104, and 104 * 50 / 8 = 650 bytes.
            bmi.biSizeImage = (uint)(((w + 7) & 0xFFFFFFF8) * h / 8);
            bmi.biXPelsPerMeter = 1000000; // not really important
            bmi.biYPelsPerMeter = 1000000; // not really important
            // This gives 2 entries for 1bpp and 256 for 8bpp, which fills the whole cols array.
            uint ncols = (uint)1 << bpp;
            bmi.biClrUsed = ncols;
            bmi.biClrImportant = ncols;

            // Fill in the palette: black and white, or a grey scale
            bmi.cols = new uint[256];
            if (bpp == 1)
            {
                // Index 0 is black and index 1 is white. The blit matches each source pixel to the
                // nearer of these two colours.
                bmi.cols[0] = MAKERGB(0, 0, 0);
                bmi.cols[1] = MAKERGB(255, 255, 255);
            }
            else
            {
                // i runs from 0 to 255, so entry i is the grey with level i.
                for (int i = 0; i < ncols; i++)
                    bmi.cols[i] = MAKERGB(i, i, i);
            }

            // BitBlt
            IntPtr bits;
            // With DIB_RGB_COLORS the table holds literal RGB values, so no device context is
            // needed. The pixel memory returned in bits belongs to the section and is released
            // with DeleteObject(hbm2).
            IntPtr hbm2 = CreateDIBSection(IntPtr.Zero, ref bmi, DIB_RGB_COLORS, out bits,
            IntPtr.Zero, 0);
            // BitBlt copies between device contexts, so both bitmaps are selected into memory DCs
            // made compatible with the screen.
            IntPtr sdc = GetDC(IntPtr.Zero);       // get the desktop device context
            IntPtr hdc = CreateCompatibleDC(sdc);     // create a DD device context
            SelectObject(hdc, hbm);                 // select the bitmap
            IntPtr dgdc = CreateCompatibleDC(sdc);     // create a DD device context
            SelectObject(dgdc, hbm2);
            BitBlt(dgdc, 0, 0, w, h, hdc, 0, 0, SRCCOPY);
            // FromHbitmap copies the GDI bitmap into a GDI+ Bitmap, which is why hbm2 can be
            // deleted straight after.
            Bitmap bm2 = Bitmap.FromHbitmap(hbm2);


            // Clean up 
            DeleteDC(hdc);
            DeleteDC(dgdc);
            // A DC obtained from GetDC is returned with ReleaseDC, not DeleteDC.
            ReleaseDC(IntPtr.Zero, sdc);
            DeleteObject(hbm);
            DeleteObject(hbm2);


            return bm2;
        }
        /// <summary>
        /// Paints b straight onto the screen at screen coordinates (x, y), outside any window,
        /// using the same select-and-BitBlt steps. The temporary HBITMAP is freed afterwards.
        /// </summary>
        static void SplashImage(Bitmap b, int x, int y)
        {
            IntPtr hbm = b.GetHbitmap();
            // Get a device context for the desktop, and one for the bitmap we want to draw
            IntPtr sdc = GetDC(IntPtr.Zero);       // get the desktop device context
            IntPtr hdc = CreateCompatibleDC(sdc);     // create a DD device context
            SelectObject(hdc, hbm);                 // select the bitmap object
                                                    // draw to the dc using BitBlt by indirectly calling GDI
            BitBlt(sdc, x, y, b.Width, b.Height, hdc, 0, 0, SRCCOPY);
            // clean up
            DeleteDC(hdc);
            ReleaseDC(IntPtr.Zero, sdc);
            DeleteObject(hbm);
        }


        /// <summary>
        /// Packs one colour-table entry, with each value masked to 0..255. Every call passes equal
        /// r, g and b, so each entry is a grey. For example, MAKERGB(255, 255, 255) is 0x00FFFFFF.
        /// </summary>
        static uint MAKERGB(int r, int g, int b)
        {
            return (uint)((b & 255) | ((r & 255) << 8) | ((g & 255) << 16));
        }
        /// <summary>
        /// Converts to 1bpp by thresholding each pixel in managed code. A pixel becomes white when
        /// its brightness is above 0.5; otherwise it stays black. Returns a new bitmap.
        /// </summary>
        static Bitmap FaqCopyTo1bpp(Bitmap b)
        {
            int w = b.Width, h = b.Height;
            Rectangle r = new Rectangle(0, 0, w, h);



            // Make sure we're looking at a 32bpp ARGB bitmap.
            // It's the only pixel format the graphics library supports well.
            if (b.PixelFormat != PixelFormat.Format32bppPArgb)
            {
                // In premultiplied ARGB every pixel is 4 bytes, which the x * 4 offset below
                // relies on. Premultiplying also darkens transparent pixels, so they come out
                // black.
                Bitmap clone = new Bitmap(w, h, PixelFormat.Format32bppPArgb);
                Graphics gr = Graphics.FromImage(clone);
                gr.DrawImage(b, r, 0, 0, w, h, GraphicsUnit.Pixel);
                gr.Dispose();
                b = clone;
            }



            // Lock the bitmap's bits.  
            BitmapData bmpd = b.LockBits(r, ImageLockMode.ReadOnly, b.PixelFormat);
            // Create the new bitmap and get a pointer to its bits.
            Bitmap b2 = new Bitmap(w, h, PixelFormat.Format1bppIndexed);
            BitmapData b2d = b2.LockBits(r, ImageLockMode.ReadWrite, PixelFormat.Format1bppIndexed);



            // For each pixel of the source, set the matching bit of the
            // 1bpp bitmap when the pixel is bright enough.
            // The new bitmap is assumed to be already 0 filled.
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    // Get the color of the source pixel
                    int pos = (y * bmpd.Stride) + x * 4;
                    // In memory each pixel is stored as blue, green, red, alpha, so pos + 2 is red
                    // and pos + 0 is blue. Rows are stepped by Stride because it can include
                    // padding.
                    byte red = Marshal.ReadByte(bmpd.Scan0, pos + 2);
                    byte green = Marshal.ReadByte(bmpd.Scan0, pos + 1);
                    byte blue = Marshal.ReadByte(bmpd.Scan0, pos + 0);
                    // GetBrightness is (max + min) / 2 of the channels scaled to 0..1. For (200,
                    // 100, 0) that is 100 / 255 ≈ 0.39, so the pixel stays black.
                    Color bmpCol = Color.FromArgb(red, green, blue);
                    // if it is bright enough, set the bit we're mapping it onto
                    if (bmpCol.GetBrightness() > 0.5f)
                    {
                        // we can ignore alpha as a cleared pixel is black anyway
                        // calculate which byte to alter
                        int newPos = (y * b2d.Stride) + (x >> 3);  // x / 8
                        // Example: x = 10 reads byte 1 of the row and uses mask 0x80 >> 2 = 0x20,
                        // so the leftmost pixel is the highest bit. Reading the byte first keeps
                        // bits already set for the other seven pixels. A set bit is index 1, white
                        // in a new Format1bppIndexed palette.
                        byte destByte = Marshal.ReadByte(b2d.Scan0, newPos); // get existing
                                                                             // set the specific bit in that byte
                        byte newBits = (byte)(0x80 >> (x & 7));  // x % 8
                        Marshal.WriteByte(b2d.Scan0, newPos, (byte)(destByte | newBits));
                    }
                }
            }



            // Done!  Unlock the bits and release the Bitmap.
            b2.UnlockBits(b2d);
            b.UnlockBits(bmpd);
            return b2;
        }
    }

}
