using static System.Net.Mime.MediaTypeNames;

namespace DrawTools
{
}
