// Stand-in for the outside servers that GalviVik calls, reached as an HTTP proxy (absolute-URI requests):
// - the label gallery: GetCategories.php, GetLabels.php (filter, sort and paging as Filter.cs sends them),
//   GetLicences.php, and the thumbnails and label files under uploads/, all read from the data folder;
// - the registration server's check.php, a licence server: it always refuses.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;

namespace GalleryServer
{
    public class GalleryServer
    {
        private readonly string dataFolder;
        private TcpListener listener;

        public GalleryServer(string dataFolder)
        {
            this.dataFolder = dataFolder;
        }

        /// <summary>Listens on 127.0.0.1; port 0 takes a free one. Returns the port.</summary>
        public int Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem(delegate { Serve(client); });
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                string[] head = ReadHead(stream).Split(new[] { "\r\n" }, StringSplitOptions.None);
                string[] requestLine = head[0].Split(' ');
                int length = 0;
                foreach (string h in head)
                {
                    if (h.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                        length = int.Parse(h.Substring(15).Trim());
                    if (h.StartsWith("Expect:", StringComparison.OrdinalIgnoreCase))
                        Write(stream, Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
                }
                byte[] content = new byte[length];
                for (int read = 0, n = 1; read < length && n > 0; read += n)
                    n = stream.Read(content, read, length - read);

                // Through a proxy the target is absolute (http://host/path?query), else it is the path.
                string target = requestLine.Length > 1 ? requestLine[1] : "/";
                Uri uri = new Uri(target.StartsWith("/") ? "http://localhost" + target : target);
                string status = "200 OK", type = "text/xml";
                byte[] body = Answer(uri.AbsolutePath, HttpUtility.ParseQueryString(uri.Query), ref type);
                if (body == null)
                {
                    status = "404 Not Found";
                    body = new byte[0];
                }
                Write(stream, Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: " + type +
                    "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
                Write(stream, body);
            }
        }

        private static string ReadHead(Stream stream)
        {
            StringBuilder head = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0)
            {
                head.Append((char)b);
                if (head.Length >= 4 && head.ToString(head.Length - 4, 4) == "\r\n\r\n")
                    break;
            }
            return head.ToString();
        }

        private static void Write(Stream stream, byte[] data)
        {
            stream.Write(data, 0, data.Length);
        }

        private byte[] Answer(string path, NameValueCollection query, ref string type)
        {
            int uploads = path.IndexOf("/uploads/", StringComparison.Ordinal);
            if (uploads >= 0)
            {
                string name = path.Substring(uploads + 9);
                string file = Path.Combine(Path.Combine(dataFolder, "uploads"), name);
                type = "application/octet-stream";
                if (name.Contains("/") || name.Contains("\\") || name.Contains("..") || !File.Exists(file))
                    return null;
                return File.ReadAllBytes(file);
            }
            switch (path.Substring(path.LastIndexOf('/') + 1))
            {
                case "GetCategories.php": return Xml(Table("categories.txt"), null);
                case "GetLicences.php": return Xml(Table("licences.txt"), null);
                case "GetLabels.php": return Labels(query);
                case "check.php":
                    // The registration server is a licence server: its stand-in refuses every request.
                    type = "text/plain";
                    return Encoding.ASCII.GetBytes("0");
            }
            return null;
        }

        /// <summary>Rows of a tab-separated file whose first line names the columns.</summary>
        private List<Dictionary<string, string>> Table(string fileName)
        {
            string[] lines = File.ReadAllLines(Path.Combine(dataFolder, fileName)).Where(l => l.Trim() != "").ToArray();
            string[] columns = lines[0].Split('\t');
            return lines.Skip(1).Select(l =>
            {
                string[] cells = l.Split('\t');
                Dictionary<string, string> row = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < columns.Length; i++)
                    row[columns[i]] = i < cells.Length ? cells[i] : "";
                return row;
            }).ToList();
        }

        private byte[] Labels(NameValueCollection query)
        {
            List<Dictionary<string, string>> categories = Table("categories.txt");
            List<Dictionary<string, string>> licences = Table("licences.txt");
            List<Dictionary<string, string>> labels = Table("labels.txt");
            foreach (Dictionary<string, string> label in labels)
            {
                Dictionary<string, string> category = categories.First(c => c["category_id"] == label["category_id"]);
                Dictionary<string, string> licence = licences.First(l => l["licence_id"] == label["licence_id"]);
                label["category_name"] = category["name"];
                label["parent_id"] = category["parent_id"];
                label["licence"] = licence["name"];
                label["licence_url"] = licence["url"];
            }

            IEnumerable<Dictionary<string, string>> found = labels;
            string categoryId = query["category_id"];
            if (categoryId != null)
                found = found.Where(l => l["category_id"] == categoryId || l["parent_id"] == categoryId);
            if (query["name"] != null)
                found = found.Where(l => Contains(l["name"], query["name"]));
            if (query["owner_name"] != null)
                found = found.Where(l => Contains(l["owner_name"], query["owner_name"]));
            if (query["date_year"] != null)
            {
                DateTime from = new DateTime(int.Parse(query["date_year"]), int.Parse(query["date_month"]), int.Parse(query["date_day"]));
                found = found.Where(l => DateTime.ParseExact(l["label_date"], "yyyy-MM-dd", CultureInfo.InvariantCulture) >= from);
            }
            string sortBy = query["sort_by"];
            if (sortBy != null)
            {
                Comparer<string> comparer = Comparer<string>.Create(CompareValues);
                found = query["sort_order"] == "DESC"
                    ? found.OrderByDescending(l => l[sortBy], comparer)
                    : found.OrderBy(l => l[sortBy], comparer);
            }
            List<Dictionary<string, string>> all = found.ToList();
            int start = query["limit_start"] != null ? int.Parse(query["limit_start"]) : 0;
            int limit = query["limit"] != null ? int.Parse(query["limit"]) : all.Count;
            return Xml(all.Skip(start).Take(limit).ToList(), all.Count.ToString());
        }

        private static bool Contains(string text, string part)
        {
            return text.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>Numbers (votes, rating) compare as numbers, the rest as text.</summary>
        private static int CompareValues(string a, string b)
        {
            double x, y;
            if (double.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out x) &&
                double.TryParse(b, NumberStyles.Float, CultureInfo.InvariantCulture, out y))
                return x.CompareTo(y);
            return string.Compare(a, b, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>&lt;data count="N"&gt;&lt;row&gt;&lt;column&gt;value&lt;/column&gt;...; values URL-encoded, as the readers decode them.</summary>
        private static byte[] Xml(List<Dictionary<string, string>> rows, string count)
        {
            StringBuilder xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<data");
            if (count != null)
                xml.Append(" count=\"" + count + "\"");
            xml.Append(">\n");
            foreach (Dictionary<string, string> row in rows)
            {
                xml.Append("<row>");
                foreach (KeyValuePair<string, string> cell in row)
                    xml.Append("<" + cell.Key + ">" + HttpUtility.UrlEncode(cell.Value) + "</" + cell.Key + ">");
                xml.Append("</row>\n");
            }
            xml.Append("</data>\n");
            return Encoding.UTF8.GetBytes(xml.ToString());
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
            string data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            port = new GalleryServer(data).Start(port);
            Console.WriteLine("Gallery stand-in on 127.0.0.1:" + port + ", data " + data);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
