/*
 * Loads an XML document from a path or a stream, with the resolver set to null, and answers XPath
 * queries against it. GetValue demands exactly one match and returns its text, while GetList
 * returns every match.
 */
using System;
using System.Xml;
using System.IO;

namespace Welvevio.DataLayerGenerator.BusinessLayer
{
	public sealed class Template
	{
		private XmlDocument _xml;
		public Template(string path)
		{
			if (path == null) 
			{
				throw new ArgumentNullException("path", "Path is null.");
			}

			if (!File.Exists(path))
			{
				throw new FileNotFoundException("File for the template does not exist.");
			}

			_xml = new XmlDocument();
			_xml.XmlResolver = null;
			_xml.Load(path);
		}

		public Template(Stream s)
		{
			if (s == null)
			{
				throw new ArgumentNullException("Stream", "Stream is null.");
			}

			StreamReader sr = new StreamReader(s);
			_xml = new XmlDocument();
			_xml.XmlResolver = null;
			_xml.LoadXml(sr.ReadToEnd());
			// Closing the reader also closes the caller's stream.
			sr.Close();
		}

		public string GetValue(string xpath)
		{
			XmlNodeList list = _xml.SelectNodes(xpath);
			if (list.Count == 0)
			{
				throw new InvalidOperationException(string.Format("Node '{0}' not found.", xpath));
			}
			// Two or more matches are rejected instead of picking the first.
			if (list.Count > 1)
			{
				throw new InvalidOperationException("More then one node found.");
			}

			return list[0].InnerText;
		}

		public XmlNodeList GetList(string xpath)
		{
			return _xml.SelectNodes(xpath);
		}

        public XmlDocument Document
		{
			get
			{
				return _xml;
			}
        }

    }
}
