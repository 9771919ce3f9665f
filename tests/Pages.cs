using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Reflection;
using System.Windows.Forms;
using Welvevio.DataLayerGenerator.BusinessLayer;
using Welvevio.DataLayerGenerator.DataLayer.Storages;
using Welvevio.DataLayerGenerator.UI;

namespace Welvevio.DataLayerGenerator.Tests
{
	/// <summary>
	/// Reaches the state that the program's pages share, and their controls.
	/// </summary>
	public class Pages : FormBase
	{
		public static StorageSchema Schema { get { return _StorageSchema; } }

		/// <summary>
		/// A new Settings on every call keeps one test's options out of the next.
		/// </summary>
		public static void Use(OleDbConnection connection, StorageSchema schema)
		{
			_connection = connection;
			_StorageSchema = schema;
			_settings = new Settings();
		}

		public static T Control<T>(Form form, string name)
		{
			// Controls are private fields read by name; a renamed control makes GetField return
			// null and this throws.
			return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		public static void Close(Form form)
		{
			form.Hide();
			form.Dispose();
		}
	}

	/// <summary>
	/// Answers each message box that the program shows, and keeps its text.
	/// </summary>
	public sealed class MessageBoxes : IDisposable
	{
		public readonly List<string> Shown = new List<string>();
		private readonly Timer _timer = new Timer();

		public MessageBoxes()
		{
			// This timer ticks on the message loop, which a modal box keeps pumping, so it still
			// fires while the box waits.
			_timer.Interval = 50;
			_timer.Tick += delegate
			{
				// Copied first, because closing a form changes OpenForms.
				List<Form> forms = new List<Form>();
				foreach (Form form in Application.OpenForms)
					forms.Add(form);
				foreach (Form form in forms)
				{
					// The message box form type is not public, so it is matched by name and its
					// text read from a private field.
					if (form.GetType().Name == "MessageBoxForm")
					{
						Shown.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
						form.Close();
					}
				}
			};
			_timer.Start();
		}

		public void Dispose()
		{
			_timer.Dispose();
		}
	}

	/// <summary>
	/// Closes the first dialog of type T that the program shows, and keeps it.
	/// </summary>
	public sealed class Dialogs<T> : IDisposable where T : Form
	{
		public T Shown;
		private readonly Timer _timer = new Timer();

		public Dialogs()
		{
			_timer.Interval = 50;
			_timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					// Only the first visible form of type T is kept; later ones stay open.
					if (Shown == null && form is T && form.Visible)
					{
						Shown = (T)form;
						form.Close();
						// Leaves the loop at once, as Close changes OpenForms.
						return;
					}
				}
			};
			_timer.Start();
		}

		public void Dispose()
		{
			_timer.Dispose();
		}
	}
}
