/*
 * Builds property code for the custom relations in which the given table is the parent, taken from
 * the storage schema held by the settings. Each matching relation adds a comment naming the child
 * table and one formatted property block, with blocks separated by a blank line. Relations with
 * weak relations use the weakProperty template and pass the weak table and first weak link's
 * fields; others use the plain template with those arguments empty.
 */
using System;
using Welvevio.DataLayerGenerator.BusinessLayer;
using Welvevio.DataLayerGenerator.DataLayer.Storages;

namespace Welvevio.DataLayerGenerator.CSharpWriterPlugin
{
	/// <summary>
	/// Creates the properties of the custom relations.
	/// </summary>
	internal class CustomRelationsCreator
	{
		private Template _template;
					
		private Table _table;
		private Settings _settings;
		public CustomRelationsCreator(Settings settings, Table table,Template template)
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
		/// Create Relation Properties.
		/// </summary>
		/// <returns></returns>
		public string CreateRelationProperties()
		{
			//Add the properties
			string properties = string.Empty;

            foreach (Relation relation in _settings.StorageSchema.CustomRelations)
			{
				// Only relations whose parent equals this table contribute; with none the method
				// returns an empty string.
				if(relation.ParentTable.Equals(_table))
				{
					// The separator goes before each block after the first, so the text has no
					// leading or trailing blank line.
					if(properties.Length > 0) properties += "\r\n\r\n";

					//Add the comments to field
					properties += string.Format(_template.GetValue("//Customrelations/CustomrelationComment"),relation.ChildTable.TableName);
					properties += "\r\n";
					
					// Only the first entry of Relations, and of WeakRelations, is read, so
					// Relations must hold at least one link and a multi-column link contributes
					// just its first field pair; arguments {4}, {7} and {8} are empty for a
					// relation without weak relations.
					properties += string.Format(
									_template.GetValue(relation.WeakRelations.Count > 0 ? "//Customrelations/weakProperty" : "//Customrelations/property"),
									_settings.GetCollectionName(relation.ChildTable.PersistentName),
									relation.ParentProperty,
									relation.ParentTable.PersistentName,
									relation.ChildTable.PersistentName,
                                    relation.WeakRelations.Count > 0 ? relation.WeakTable.PersistentName : string.Empty,
                                    relation.Relations[0].ParentField,
                                    relation.Relations[0].ChildField,
                                    relation.WeakRelations.Count > 0 ? relation.WeakRelations[0].ChildField.ToString() : string.Empty,
                                    relation.WeakRelations.Count > 0 ? relation.WeakRelations[0].ParentField.ToString() : string.Empty
                                    );
				}
			}

			return properties;
		}

	}
}
