// Stand-in for the program's runtime library (namespace Dbasic): the handler delegates, the
// helpers in Other, and the stream reader that the program opens its data files with.
// Written from the callers in src/; it is not the original library.
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;

namespace Dbasic
{
    public delegate string del0();
    public delegate string del1(string a);
    public delegate string del2(string a, string b);
    public delegate string del3(string a, string b, string c);

    /// <summary>A stream the program keeps in htStreams and closes by key.</summary>
    public interface IStream
    {
        void Close();
    }

    public class CStreamReader : StreamReader, IStream
    {
        public CStreamReader(string path, Encoding encoding) : base(path, encoding) { }
    }

    /// <summary>Only the type of b4p.numbersCompare.</summary>
    public class CCompareNumbers { }

    public class Other
    {
        private b4p b;

        public Other(b4p b)
        {
            this.b = b;
        }

        /// <summary>The image embedded in the program under exactly this name.</summary>
        public Bitmap GetBitmapFromResource(string name)
        {
            return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream(name));
        }

        /// <summary>A Bitmap is returned as it is; a path is loaded from the program's folder.</summary>
        public Bitmap GetBitmapFromString(object x)
        {
            return x as Bitmap ?? new Bitmap(Path.Combine(b.b4pdir, ((string)x).Replace('\\', Path.DirectorySeparatorChar)));
        }

        public string SubString(string s, int start, int count)
        {
            return s.Substring(start, count);
        }
    }
}
