using System.IO;

namespace ValleRo
{
    public class DL_PagoFacil
    {
        /// <summary>
        /// Caller owns the returned reader and must dispose it to release the file.
        /// </summary>
        public static StreamReader ReadFile(string Path)
        {
            return new StreamReader(Path);
        }

        public static string ReadLine(StreamReader oSR)
        {
            // At end of file ReadLine returns null, which the caller gets back.
            return oSR.ReadLine();
        }
    }
}
