/*
 * Produces the field declarations and the property code for the relations in which the given table
 * is the parent, read from the storage schema held by the settings. Both methods walk the same
 * relations in the same order, so the nth field matches the nth property. Each relation is named
 * after its child table's collection name, with a lower-case first letter for the backing field.
 */
using System;
using Welvevio.DataLayerGenerator.BusinessLayer;
using Welvevio.DataLayerGenerator.DataLayer.Storages;

namespace Welvevio.DataLayerGenerator.CSharpWriterPlugin
{
	/// <summary>
	/// Creates the fields and properties of the relations.
	/// </summary>
	public sealed class RelationsCreator
	{
		private Template _template;
					
		private Table _table;
		private Settings _settings;
		public RelationsCreator(Settings settings, Table table,Template template)
		{
			if(template == null)
			{
				throw new ArgumentNullException("template","Template is null.");
			}

			if(table == null)
			{
				throw new ArgumentNullException("table","Table is null.");
			}
			if(settings == null)
			{
				throw new ArgumentNullException("settings","settings is null.");
			}

			_template = template;
			_table = table;
			_settings = settings;
		}

		/// <summary>
		/// Create Relation Fields.
		/// </summary>
		/// <returns></returns>
		public string CreateRelationFields()
		{
			//Add the fields
			string properties = string.Empty;

            foreach (Relation relation in _settings.StorageSchema.Relations)
			{
				if(relation.ParentTable.Equals(_table))
				{
					// Fields are separated by a single line break, properties by a blank line.
					if(properties.Length > 0) properties += "\r\n";

					string collectionName = "";
					string modifiedCollectionName = "";
					
					collectionName = _settings.GetCollectionName( relation.ChildTable.PersistentName );
					// Lowers only the first character, so Orders becomes orders; an empty
					// collection name throws IndexOutOfRangeException here.
					modifiedCollectionName = char.ToLower(collectionName[0]) + collectionName.Substring(1);
					// The prefix is requested with no field, so every relation field gets the same
					// prefix.
					string fieldPrefix = _settings.GetFieldPrefix(Properties.Resources.LanguageName, null);

					properties += string.Format(_template.GetValue("//relations/field"),
											collectionName,
											fieldPrefix,
											modifiedCollectionName
											);
				}
			}

			return properties;
		}
		/// <summary>
		/// Create Relation Properties.
		/// </summary>
		/// <returns></returns>
		public string CreateRelationProperties()
		{
			//Add the properties
			string properties = string.Empty;

            foreach (Relation relation in _settings.StorageSchema.Relations)
			{
				if(relation.ParentTable.Equals(_table))
				{
					if(properties.Length > 0) properties += "\r\n\r\n";

					//Add the comments to field
					properties += string.Format(_template.GetValue("//relations/relationComment"),relation.ChildTable.TableName);
					properties += "\r\n";
					
					string collectionName = "";
					string modifiedCollectionName = "";
					
					collectionName = _settings.GetCollectionName( relation.ChildTable.PersistentName );
					modifiedCollectionName = char.ToLower(collectionName[0]) + collectionName.Substring(1);
					string fieldPrefix = _settings.GetFieldPrefix(Properties.Resources.LanguageName, null);

					// Placeholders are replaced as plain text instead of with string.Format, so
					// other braces in the property template, such as code block braces, pass
					// through unchanged; {0}, {2} and {7} all receive the same collection name.
					properties += _template.GetValue("//relations/property").Replace("{0}",collectionName).Replace("{1}",fieldPrefix).Replace("{2}",collectionName).Replace("{3}", modifiedCollectionName).Replace("{4}",relation.ChildProperty).Replace("{5}",relation.ParentProperty).Replace("{6}",relation.ChildTable.PersistentName).Replace("{7}",_settings.GetCollectionName(relation.ChildTable.PersistentName));
				}
			}

			return properties;
		}

	}
}
