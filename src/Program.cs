using System;
using System.Windows.Forms;
using Welvevio.DataLayerGenerator.UI;

namespace Welvevio.DataLayerGenerator
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new PickDatabase());
		}
	}
}
