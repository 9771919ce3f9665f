using System.Windows.Forms;
using Welvevio.DataLayerGenerator.BusinessLayer;
using Welvevio.DataLayerGenerator.DataLayer.Storages;
using System.Data.OleDb;

namespace Welvevio.DataLayerGenerator.UI
{
	public class FormBase : Form
	{
		#region Fields (4)

		protected static Settings _settings = new Settings();
		protected static StoragesManager _manager;
		protected static OleDbConnection _connection;
		protected static StorageSchema _StorageSchema;

		#endregion Fields
	}
}
