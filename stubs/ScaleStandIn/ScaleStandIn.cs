// Stand-in for the shop scale, a device that can't be had here. It listens on this machine, takes
// one label the way Tcp1.tcp sends it (per row: byte 4, a five-digit row number, 48 bytes of
// 1-bit pixels, '\n'), answers every row so the sender goes on, and writes the rows it received
// as a 384-pixel-wide image (set bit = black).
// Usage: mono ScaleStandIn.exe [output.png] [port]   (listens on 127.0.0.1, port 1234 by default)
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace ScaleStandIn
{
    public static class Scale
    {
        public const int RowBytes = 48;

        public static void Main(string[] args)
        {
            string output = args.Length > 0 ? args[0] : "etichetta.png";
            int port = args.Length > 1 ? int.Parse(args[1]) : 1234;
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Bilancia in ascolto su 127.0.0.1:" + port);
            while (true)
            {
                using (Bitmap label = Receive(listener))
                    label.Save(output, ImageFormat.Png);
                Console.WriteLine("Etichetta ricevuta: " + output);
            }
        }

        /// <summary>Accepts one connection and returns the label it carried.</summary>
        public static Bitmap Receive(TcpListener listener)
        {
            List<byte[]> rows = new List<byte[]>();
            using (TcpClient client = listener.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            {
                byte[] row = new byte[1 + 5 + RowBytes + 1];
                byte[] ok = Encoding.ASCII.GetBytes("OK");
                while (ReadFully(stream, row))
                {
                    if (row[0] != 4 || row[row.Length - 1] != '\n')
                        throw new InvalidDataException("Riga " + rows.Count + " non valida");
                    byte[] pixels = new byte[RowBytes];
                    Array.Copy(row, 6, pixels, 0, RowBytes);
                    rows.Add(pixels);
                    stream.Write(ok, 0, ok.Length);
                }
            }
            Bitmap bmp = new Bitmap(RowBytes * 8, Math.Max(rows.Count, 1));
            for (int y = 0; y < rows.Count; y++)
                for (int x = 0; x < RowBytes * 8; x++)
                    bmp.SetPixel(x, y, (rows[y][x / 8] & (0x80 >> (x % 8))) != 0 ? Color.Black : Color.White);
            return bmp;
        }

        private static bool ReadFully(Stream stream, byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = stream.Read(buffer, read, buffer.Length - read);
                if (n == 0)
                {
                    if (read == 0)
                        return false;
                    throw new EndOfStreamException();
                }
                read += n;
            }
            return true;
        }
    }
}
