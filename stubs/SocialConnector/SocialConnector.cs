// Stand-in for the SocialConnector share plug-in (not its code). No share sheet here: it prints
// the text, the URL and the image file with its size.
using System;
using System.IO;

namespace SocialConnector
{
    public class SocialConnector
    {
        public static void Share(string text, string url, string textureUrl)
        {
            long size = File.Exists(textureUrl) ? new FileInfo(textureUrl).Length : 0;
            Console.WriteLine("(share: text \"" + text + "\", url \"" + url + "\", image " + textureUrl + ", " + size + " bytes)");
        }
    }
}
