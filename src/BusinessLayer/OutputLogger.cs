/*
 * Writes a plain-text log. The constructor recreates the file with a header, then each AddToLog
 * call reopens it in append mode and writes one timestamped entry, so no writer stays open between
 * calls.
 */
using System;
using System.IO;

namespace Welvevio.DataLayerGenerator.BusinessLayer
{
	public sealed class OutputLogger
	{
		private string _path;
		public OutputLogger(string path)
		{
			if(path == null) 
			{
				throw new ArgumentNullException("path", "Path is null.");
			}
			_path = path;
			this.WriteHeader();
        }

		private void WriteHeader()
		{
			// File.CreateText overwrites any existing file, so constructing a logger discards
			// earlier content at that path.
			using (TextWriter tw = File.CreateText(_path)) 
            {
				tw.WriteLine(@"Log file");
				tw.WriteLine(@"Generated {0}", DateTime.Now.ToString());
				tw.WriteLine("\r\n");
            }
        }

		public void AddToLog(string message)
		{
            using (TextWriter tw = File.AppendText(_path)) 
            {
				tw.WriteLine(@"[{0}] {1}", DateTime.Now.ToString(), message);
			}
		}

		public void AddToLog(string message, Exception exception)
		{
            using (TextWriter tw = File.AppendText(_path))
            {
				tw.WriteLine();
				tw.WriteLine(@"[{0}] {1}", DateTime.Now.ToString(), message);
				tw.WriteLine(@"  -> {0}", exception.Message);
				tw.WriteLine(@"  -> {0}", exception.StackTrace);
				tw.WriteLine();
            }
        }
    }
}
