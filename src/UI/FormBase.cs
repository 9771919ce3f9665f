using System.Windows.Forms;
using Welvevio.DataLayerGenerator.BusinessLayer;
using Welvevio.DataLayerGenerator.DataLayer.Storages;
using System.Data.OleDb;

namespace Welvevio.DataLayerGenerator.UI
{
	public class FormBase : Form
	{
		#region Fields (4)

		/// <summary>
		/// Static, so every page shares these.
		/// </summary>
		protected static Settings _settings = new Settings();
		protected static StoragesManager _manager;
		protected static OleDbConnection _connection;
		protected static StorageSchema _StorageSchema;

		#endregion Fields

		#region Methods (3)

		/// <summary>
		/// Shows another page of the program in place of this one.
		/// </summary>
		protected void ShowPage(Form page)
		{
			page.Show();
			this.Hide();
		}

		/// <summary>
		/// Ends the program when the user closes a page and confirms, as the connection page's Exit does.
		/// </summary>
		protected void ExitOnClosing(FormClosingEventArgs e)
		{
			// Application.Exit raises FormClosing on every open form, so hidden pages return here
			// and only the visible page asks.
			if (!this.Visible)
				return;

			if (MessageBox.Show("Are you sure you want to exit", Application.ProductName,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				e.Cancel = true;
				return;
			}
			// Hiding first makes this form skip the question when Application.Exit closes it.
			this.Hide();
			Application.Exit();
		}

		/// <summary>
		/// The connection page, which stays open while the program runs.
		/// </summary>
		protected static Form ConnectionPage
		{
			get
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form is PickDatabase)
						return form;
				}
				// With no PickDatabase open, a new one is made but not shown.
				return new PickDatabase();
			}
		}

		#endregion Methods
	}
}
