// Stand-in for the SqlConnection and SqlCommand of System.Data.SqlClient, whose Mono version would try to
// reach a SQL Server over TCP: the members that the SQL writer calls to create its stored procedures. The
// connection opens the catalog of the OLE DB stand-in (OleDb.cs), with its rules. A command parses its batch
// with ScriptDom and runs what SQL Server runs for the batches that the SQL writer sends:
// IF OBJECT_ID(N'[name]', N'P') IS NOT NULL DROP PROCEDURE [name], and CREATE PROCEDURE, which it describes in
// the catalog tables sysobjects and syscolumns; the OLE DB stand-in keeps them beside the catalog's script.
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
	public sealed class SqlConnection
	{
		private readonly OleDbConnection _catalog = new OleDbConnection();

		public SqlConnection(string connectionString)
		{
			_catalog.ConnectionString = connectionString;
		}

		public ConnectionState State { get { return _catalog.State; } }

		internal OleDbConnection Catalog { get { return _catalog; } }

		public void Open()
		{
			_catalog.Open();
		}

		public void Close()
		{
			_catalog.Close();
		}
	}

	public sealed class SqlCommand
	{
		private SqlConnection _connection;
		private string _commandText = string.Empty;

		public SqlConnection Connection
		{
			get { return _connection; }
			set { _connection = value; }
		}

		public string CommandText
		{
			get { return _commandText; }
			set { _commandText = value ?? string.Empty; }
		}

		public int ExecuteNonQuery()
		{
			IList<ParseError> errors;
			TSqlScript script = (TSqlScript)new TSql150Parser(true).Parse(new StringReader(_commandText), out errors);
			if (errors.Count > 0)
				throw new InvalidOperationException(string.Format("Line {0}: {1}", errors[0].Line, errors[0].Message));

			// All batches split by GO run here; SQL Server rejects GO in a command's text.
			foreach (TSqlBatch batch in script.Batches)
				foreach (TSqlStatement statement in batch.Statements)
					Execute(statement);
			_connection.Catalog.SaveProcedures();
			return -1;
		}

		private void Execute(TSqlStatement statement)
		{
			CreateProcedureStatement create = statement as CreateProcedureStatement;
			IfStatement test = statement as IfStatement;
			DropProcedureStatement drop = test == null ? null : test.ThenStatement as DropProcedureStatement;
			string tested = test == null ? null : ExistingObject(test.Predicate);

			if (create != null)
			{
				// Only the name and parameters are recorded; the body is neither checked nor kept.
				Create(create.ProcedureReference.Name.BaseIdentifier.Value, create.Parameters);
			}
			else if (drop != null && tested != null && test.ElseStatement == null)
			{
				// The type argument of OBJECT_ID is ignored here, so any object with that name
				// counts.
				if (Row("SELECT id FROM sysobjects WHERE name = @p0", tested) != null)
					foreach (SchemaObjectName name in drop.Objects)
						Drop(name.BaseIdentifier.Value);
			}
			else
			{
				throw new NotSupportedException("The SQL Server stand-in runs CREATE PROCEDURE and IF OBJECT_ID(...) IS NOT NULL DROP PROCEDURE only, not: "
					+ _commandText.Substring(statement.StartOffset, statement.FragmentLength));
			}
		}

		/// <summary>
		/// Gets the name that the predicate OBJECT_ID(N'name'[, N'P']) IS NOT NULL tests, or null for another predicate.
		/// </summary>
		private static string ExistingObject(BooleanExpression predicate)
		{
			BooleanIsNullExpression isNull = predicate as BooleanIsNullExpression;
			FunctionCall call = isNull == null ? null : isNull.Expression as FunctionCall;
			if (call == null || !isNull.IsNot || call.FunctionName.Value.ToUpper() != "OBJECT_ID" || !(call.Parameters[0] is StringLiteral))
				return null;
			return ((StringLiteral)call.Parameters[0]).Value.Trim().TrimStart('[').TrimEnd(']');
		}

		private void Create(string name, IList<ProcedureParameter> parameters)
		{
			if (Row("SELECT id FROM sysobjects WHERE name = @p0", name) != null)
				throw new InvalidOperationException(string.Format("There is already an object named '{0}' in the database.", name));

			List<object[]> columns = new List<object[]>();
			foreach (ProcedureParameter parameter in parameters)
			{
				string type = parameter.DataType.Name.BaseIdentifier.Value;
				object[] systype = Row("SELECT xtype, length, name, xusertype FROM systypes WHERE name = @p0 COLLATE NOCASE", type);
				if (systype == null)
					throw new InvalidOperationException(string.Format("Column, parameter, or variable #{0}: Cannot find data type {1}.", columns.Count + 1, type));

				ParameterizedDataTypeReference sized = parameter.DataType as ParameterizedDataTypeReference;
				int length = Length((string)systype[2], Convert.ToInt32(systype[1]), sized == null ? new List<Literal>() : sized.Parameters);
				columns.Add(new object[] { parameter.VariableName.Value, systype[0], systype[3], length, columns.Count + 1,
					parameter.Modifier == ParameterModifier.Output ? 1 : 0 });
			}

			long id = (long)Row("SELECT ifnull(max(id), 1000) + 1 FROM sysobjects")[0];
			Row("INSERT INTO sysobjects (id, name, xtype) VALUES (@p0, @p1, 'P')", id, name);
			foreach (object[] column in columns)
				Row("INSERT INTO syscolumns (id, name, xtype, xusertype, length, colid, isoutparam) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
					id, column[0], column[1], column[2], column[3], column[4], column[5]);
		}

		/// <summary>
		/// Gets the length that SQL Server gives a parameter of a type: twice the characters of a national
		/// character type, the bytes of the precision of a decimal, -1 for max and the type's own length without a size.
		/// </summary>
		private static int Length(string type, int typeLength, IList<Literal> size)
		{
			// A decimal without a size gets 17 here; SQL Server reads it as decimal(18,0), which
			// has length 9.
			if (size.Count == 0)
				return typeLength;
			if (size[0] is MaxLiteral)
				return -1;

			int value = int.Parse(size[0].Value);
			if (type == "decimal")
				return value <= 9 ? 5 : value <= 19 ? 9 : value <= 28 ? 13 : 17;
			return type.StartsWith("n") ? value * 2 : value;
		}

		private void Drop(string name)
		{
			object[] procedure = Row("SELECT id FROM sysobjects WHERE name = @p0 AND xtype = 'P'", name);
			if (procedure == null)
				throw new InvalidOperationException(string.Format("Cannot drop the procedure '{0}', because it does not exist or you do not have permission.", name));

			Row("DELETE FROM syscolumns WHERE id = @p0", procedure[0]);
			Row("DELETE FROM sysobjects WHERE id = @p0", procedure[0]);
		}

		/// <summary>
		/// Runs a statement on the catalog with the values @p0, @p1, ... and gets its first row, or null.
		/// </summary>
		private object[] Row(string sql, params object[] values)
		{
			using (SqliteCommand command = new SqliteCommand(sql, _connection.Catalog.Engine))
			{
				for (int i = 0; i < values.Length; i++)
					command.Parameters.AddWithValue("@p" + i, values[i]);
				using (SqliteDataReader reader = command.ExecuteReader())
				{
					if (!reader.Read())
						return null;
					object[] row = new object[reader.FieldCount];
					reader.GetValues(row);
					return row;
				}
			}
		}
	}
}
