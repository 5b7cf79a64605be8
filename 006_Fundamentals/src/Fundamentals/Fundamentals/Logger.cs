/*
 * Appends text to the file whose path is fixed at construction, opening and closing the file on
 * every write.
 */
using System;
using System.IO;
using System.Threading;

namespace Fundamentals
{
    //Purpose: teach writing to files
    public class Logger
    {
        private string _path;

        public Logger(string path)
        {
            // A null or empty path is rejected up front, so a constructed logger always holds a
            // path.
            if (string.IsNullOrEmpty(path))
                throw new Exception("path");

            _path = path;
        }

        public bool Write(string message)
        {
            // A null or empty message is not written, and the false return tells the caller
            // nothing was appended.
            if (string.IsNullOrEmpty(message))
                return false;

            StreamWriter stream = null;
            try
            {
                // The true argument appends to an existing file or creates it, and any open or
                // write exception reaches the caller because there is no catch.
                stream = new StreamWriter(_path, true);
                stream.Write(message);
            }
            finally
            {
                // Closing in finally releases the file even when the write throws.
                if (stream != null)
                    stream.Close();
            }
            return true;
        }

        public void WriteOutWorksofShakespeare()
        {
            // Blocks the calling thread for ten seconds and writes nothing.
            Thread.Sleep(10000);
        }
    }
}
