/*
 * Holds the result of a schema read: tables, foreign-key relations and stored procedures, plus a
 * separate list of custom relations. The parameterless constructor starts with empty lists that
 * callers fill in place, as SQLSchemaHandler does. The other constructor rejects null lists and
 * keeps the instances it is given.
 */
using System;
using System.Collections.Generic;

namespace Welvevio.DataLayerGenerator.DataLayer.Storages
{
	public sealed class StorageSchema
	{
		private List<Table> _tables = new List<Table>();
		private List<Relation> _relations = new List<Relation>();
        private List<StoredProcedure> _procedures = new List<StoredProcedure>();
        /// <summary>
        /// Neither constructor sets custom relations; they start empty and change only through the
        /// setter, which accepts null.
        /// </summary>
        private List<Relation> _customRelations = new List<Relation>();

		public StorageSchema()
		{}

        public StorageSchema(List<Table> tables, List<Relation> relations, List<StoredProcedure> procedures)
		{
            if (tables == null)
                throw new ArgumentNullException("tables", "Tables is null.");

            if (relations == null)
                throw new ArgumentNullException("relations", "Relations is null.");

            if (procedures == null)
                throw new ArgumentNullException("procedures", "Procedures is null.");

			_tables = tables;
			_relations = relations;
			_procedures = procedures;
		}

        public List<Table> Tables
		{
			get { return _tables; }
		}

        public List<Relation> Relations
		{
			get { return _relations; }
		}

        public List<Relation> CustomRelations
        {
            get { return _customRelations; }
            set { _customRelations = value; }
        }

        public List<StoredProcedure> Procedures
        {
            get { return _procedures; }
        }
	}
}
