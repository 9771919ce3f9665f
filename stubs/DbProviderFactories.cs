// Stand-in for System.Data.Common.DbProviderFactories: Mono's own puts its built-in SqlClient factory
// back over the one that App.config registers, so the program looks the factory up in its config here.
using System.Configuration;

namespace System.Data.Common
{
	public static class DbProviderFactories
	{
		public static DbProviderFactory GetFactory(string providerInvariantName)
		{
			DataSet section = (DataSet)ConfigurationManager.GetSection("system.data");
			foreach (DataRow row in section.Tables["DbProviderFactories"].Rows)
			{
				if ((string)row["InvariantName"] == providerInvariantName)
				{
					Type type = Type.GetType((string)row["AssemblyQualifiedName"], true);
					return (DbProviderFactory)type.GetField("Instance").GetValue(null);
				}
			}
			throw new ArgumentException("Unable to find the requested .Net Framework Data Provider.");
		}
	}
}
