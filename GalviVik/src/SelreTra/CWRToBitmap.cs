/*
 * Turns a drawing file into a Bitmap by first rebuilding its GraphicsList and then painting that
 * list onto a new image. Files are read either by binary deserialization or, failing that, by a
 * native call that is expected to write an .xml copy, which GraphicsList.LoadFromFile then reads.
 * The two GetGraphicsListFromFile overloads try these two routes in opposite order.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using DrawTools;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace GalviVik.SelreTra
{
    public class CWRToBitmap
    {

        /// <summary>
        /// The name goes by ref and its length goes separately. The callers then look for a file
        /// named like the input but ending in .xml.
        /// </summary>
        [DllImport("ConvertOldFormat.dll", SetLastError = true, CharSet = CharSet.Ansi,
 ExactSpelling = false, CallingConvention = CallingConvention.StdCall)]
        private static extern bool ConvertToXML(ref string fileName, int length);

        // ---------------- Construct

        public CWRToBitmap()
        {

        }

        /// <summary>
        /// File 을 읽어서 Bitmap 으로 리턴한다.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static Bitmap GetBitmapFromCWRFile(string fileName)
        {
            GraphicsList gList = null;

            // CWR File 을 열어서 GraphicsList 를 얻는다.
            using (Stream fStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read)) //2010.11.25 마소 추천 보안 버그 수정
            {
                // The stream is opened here, but the overload below reads it and falls back to the
                // path itself if deserialization fails.
                IFormatter formatter = new BinaryFormatter();
                formatter.Binder = new GraphicsList.DrawingBinder();
                gList = GetGraphicsListFromFile(fileName, fStream, formatter);
            }

            if (gList != null)
            {

                // One unit of the format rectangle becomes 100 pixels, so a width of 8.5 gives 850
                // pixels.
                int BitmapWidth = Convert.ToInt32((double)(gList.Format.Rect.Width * 100));
                int BitmapHeight = Convert.ToInt32((double)(gList.Format.Rect.Height * 100));
                // A Bitmap cannot be zero pixels wide or high, so a size that rounds to 0 becomes
                // 1.
                if (BitmapWidth == 0) BitmapWidth = 1;
                if (BitmapHeight == 0) BitmapHeight = 1;
                Bitmap bmap = new Bitmap(BitmapWidth, BitmapHeight);
                Graphics g = Graphics.FromImage(bmap);
                g.FillRectangle(new SolidBrush(Color.Empty), 0, 0, BitmapWidth, BitmapHeight);
                // The list is disposed once it is drawn, and the caller owns the returned bitmap.
                gList.Draw(g);
                gList.Dispose();

                return bmap;
            }
            // Null means neither reading route produced a GraphicsList.
            return null;
        }

        /// <summary>
        /// Tries binary deserialization from the given stream first. Only if that throws does it
        /// convert the file at path to XML.
        /// </summary>
        public static GraphicsList GetGraphicsListFromFile(String path, Stream stream, IFormatter formatter)
        {
            GraphicsList gList = null;
            try
            {
                gList = (GraphicsList)formatter.Deserialize(stream);
            }
            catch (Exception e)
            {
                // The conversion works on a copy in the temp folder, so the .xml is first written
                // there.
                string savePath = System.IO.Path.GetTempPath() + System.IO.Path.GetFileName(path);
                // The exception message goes to Logg.txt beside the executable. StreamWriter
                // replaces the file, so only the latest message is kept.
                using (StreamWriter w = new StreamWriter(Application.StartupPath + "\\Logg.txt"))

                {
                    w.Write(e.Message);
                }
                try
                {
                    int lengthS = path.Length;

                // Convert bin to xml
                    
                    File.Copy(path, System.IO.Path.GetTempPath() + System.IO.Path.GetFileName(path), true);
                    ConvertToXML(ref savePath, savePath.Length);
                    File.Delete(System.IO.Path.GetTempPath() + System.IO.Path.GetFileName(path));
                    // The temp .xml is moved next to the source file, and the XML load below reads
                    // it from there.
                    File.Copy(System.IO.Path.GetTempPath() + System.IO.Path.ChangeExtension(System.IO.Path.GetFileName(path), ".xml"), System.IO.Path.ChangeExtension(path, ".xml"), true);
                    File.Delete(System.IO.Path.GetTempPath() + System.IO.Path.ChangeExtension(System.IO.Path.GetFileName(path), ".xml"));
                    gList = new GraphicsList();
                    // The resolution is set before loading, so LoadFromFile runs with 600 already
                    // in place.
                    gList.Resolution = 600;
                    String newPath = System.IO.Path.ChangeExtension(path, ".xml");
                    Stream Filestream = new FileStream(newPath, FileMode.Open, FileAccess.Read, FileShare.Read); //2010.11.25 마소 추천 보안 버그 수정
                    gList.LoadFromFile(newPath, Filestream);
                    Filestream.Close();
                }
                catch
                {
                    // On any failure in the conversion, only the temp copy is removed. gList keeps
                    // whatever was assigned before the error.
                    File.Delete(savePath);
                }
            }
            return gList;
        }

        /// <summary>
        /// Tries the XML conversion first and falls back to binary deserialization, the reverse of
        /// the stream overload.
        /// </summary>
        public static GraphicsList GetGraphicsListFromFile(String path)
        {
            GraphicsList gList = null;
            try
            {
                // Convert bin to xml
                int lengthS = path.Length;
                // The conversion runs directly on the file at path, so its .xml lands beside the
                // source rather than in the temp folder.
                ConvertToXML(ref path, path.Length);
                gList = new GraphicsList();
                gList.Resolution = 600;

                String newPath = System.IO.Path.ChangeExtension(path, ".xml");
                Stream Filestream = new FileStream(newPath, FileMode.Open, FileAccess.Read, FileShare.Read); //2010.11.25 마소 추천 보안 버그 수정
                gList.LoadFromFile(newPath, Filestream);
                Filestream.Close();
                
            }
            catch
            {
                // The binder matches the one in GetBitmapFromCWRFile, so both binary routes
                // resolve types the same way. Errors here are ignored.
                try
                {
                    Stream Filestream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read); //2010.11.25 마소 추천 보안 버그 수정
                    IFormatter formatter = new BinaryFormatter();
                    formatter.Binder = new GraphicsList.DrawingBinder();
                    gList = (GraphicsList)formatter.Deserialize(Filestream);
                    Filestream.Close();
                }
                catch { }
            }

            return gList;
        }

    }
}
