/*
 * Assembles the constructor region for a table's generated class. Each template node matched by
 * //constructors/constructor contributes its comment text followed by its declaration, with {0} in
 * the declaration replaced by the table's persistent name. The concatenation is then inserted as
 * {0} of the //constructorRegion template.
 */
using System;
using System.Xml;

using Welvevio.DataLayerGenerator.BusinessLayer;
using Welvevio.DataLayerGenerator.DataLayer.Storages;

namespace Welvevio.DataLayerGenerator.CSharpWriterPlugin
{
    public sealed class ConstructorsCreator
	{
		#region Private vars
		
        private Template _template;
		
        private Settings _settings;
		
        private Table _table;
		
        #endregion

		#region Class constructor
		
        public ConstructorsCreator(Settings settings, Table table, Template template)
		{
            if (template == null)
            {
                throw new ArgumentNullException("template", "Template is null.");
            }
            if (settings == null)
            {
                throw new ArgumentNullException("setting", "setting is null.");

            }
            if (table == null)
            {
                throw new ArgumentNullException("table", "Table is null.");
            }

            _template = template;
            _settings = settings;
            _table = table;
		}

		#endregion
		public string CreateConstructors()
		{

			string col = string.Empty;
			
            XmlNodeList ConstructorInfos = _template.GetList("//constructors/constructor");

			// With no matching nodes, the region is formatted with an empty string.
			for(int i = 0; i < ConstructorInfos.Count; i++)
			{
				// Format is called with no arguments yet still parses braces, so the comment text
				// must write literal braces as {{ and }}.
				col += string.Format(ConstructorInfos[i].SelectSingleNode("./comment").InnerText);
				col += string.Format(ConstructorInfos[i].SelectSingleNode("./declaration").InnerText, _table.PersistentName);
			}

			return string.Format(_template.GetValue("//constructorRegion"), col);
		}
	}
}
