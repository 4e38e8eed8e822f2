/*
 * Returns a whole text file as one string.
 */
using System.IO;

namespace XML_Orders_Submitter.Classes
{
    public class TextHelper
    {
        public static string GetTextFromTextFile(string fileName)
        {
            return File.ReadAllText(fileName);
        }
    }
}
