// Stand-in for the SQL Server instance list of System.Data.SqlClient, which Mono does not implement
// (SqlDataSourceEnumerator.GetDataSources throws): registered for the invariant name System.Data.SqlClient
// in App.config, it lists this machine as server "localhost" with its default instance.
using System.Data;
using System.Data.Common;

namespace Welvevio.DataLayerGenerator.Stubs
{
	public sealed class LocalSqlClientFactory : DbProviderFactory
	{
		public static readonly LocalSqlClientFactory Instance = new LocalSqlClientFactory();

		public override bool CanCreateDataSourceEnumerator { get { return true; } }

		public override DbDataSourceEnumerator CreateDataSourceEnumerator()
		{
			return new LocalDataSourceEnumerator();
		}

		private sealed class LocalDataSourceEnumerator : DbDataSourceEnumerator
		{
			public override DataTable GetDataSources()
			{
				DataTable table = new DataTable("SqlDataSources");
				table.Columns.Add("ServerName");
				table.Columns.Add("InstanceName");
				table.Columns.Add("IsClustered");
				table.Columns.Add("Version");
				table.Rows.Add("localhost", string.Empty, "No", string.Empty);
				return table;
			}
		}
	}
}
