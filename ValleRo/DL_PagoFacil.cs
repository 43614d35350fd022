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
        System.IO.StreamReader oSR = new System.IO.StreamReader(Path);
        return oSR;
    }

    public static string ReadLine(StreamReader oSR)
    {
            // At end of file ReadLine returns null, which the caller gets back.
            string l = oSR.ReadLine();
              return l ;
    } 


    



          }
}
