using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorreLix.Tests
{
	/// <summary>
	/// What the tests do as a person would: open a screen from the main window's menu, fill its
	/// controls, press its buttons, answer the dialogs it shows and read what it shows.
	/// </summary>
	static class Ui
	{
		static MainForm main;

		/// <summary>The main window, started once as the program starts it.</summary>
		public static MainForm Main
		{
			get
			{
				if (main == null || main.IsDisposed)
				{
					Program.Connect();
					main = new MainForm();
					main.Show();
				}
				return main;
			}
		}

		/// <summary>Clicks the menu item with that text and gives back the screen it opened.</summary>
		public static T Open<T>(string menuText) where T : Form
		{
			foreach (Form f in Main.MdiChildren) f.Close();
			Menu(Main.MainMenuStrip.Items, menuText).PerformClick();
			return Main.MdiChildren.OfType<T>().Last();
		}

		static ToolStripMenuItem Menu(ToolStripItemCollection items, string text)
		{
			foreach (ToolStripItem i in items)
			{
				ToolStripMenuItem m = i as ToolStripMenuItem;
				if (m == null) continue;
				if (m.Text.Replace("&", "") == text) return m;
				ToolStripMenuItem sub = Menu(m.DropDownItems, text);
				if (sub != null) return sub;
			}
			return null;
		}

		public static T Get<T>(object o, string field)
		{
			return (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
		}

		public static void Click(object form, string button)
		{
			Get<Button>(form, button).PerformClick();
		}

		/// <summary>
		/// Runs act while answering every message box with reply and handing any other modal
		/// dialog to fill; gives back the texts of the message boxes shown.
		/// </summary>
		public static List<string> Answer(Action act, DialogResult reply = DialogResult.OK, Action<Form> fill = null)
		{
			List<string> shown = new List<string>();
			Timer t = new Timer();
			t.Interval = 50;
			t.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
				{
					if (!f.Modal) continue;
					if (f.GetType().Name == "MessageBoxForm")
					{
						shown.Add(Get<string>(f, "msgbox_text"));
						f.DialogResult = reply;
					}
					else if (fill != null)
						fill(f);
				}
			};
			t.Start();
			try { act(); }
			finally { t.Stop(); t.Dispose(); }
			return shown;
		}

		/// <summary>The viewer's plain text of the report it was given.</summary>
		public static string Shown(CrystalDecisions.Windows.Forms.CrystalReportViewer viewer)
		{
			Application.DoEvents();
			return viewer.Text;
		}

		/// <summary>The text of the newest report window (Form1).</summary>
		public static string LastReport()
		{
			Form1 f = Application.OpenForms.OfType<Form1>().Last();
			return Shown(f.CRViewer1);
		}
	}

	/// <summary>Test data, written straight to the database.</summary>
	static class Db
	{
		/// <summary>Empties every table of the program's schema.</summary>
		public static void Reset()
		{
			if (FrontClass.dbConnection == null) { Ui.Main.ToString(); }
			string tables = Connection.executeScalarQuery("select string_agg('dbo.' || table_name, ',') from information_schema.tables where table_schema = 'dbo' and table_type = 'BASE TABLE'");
			Connection.executeNonQuery("truncate " + tables + " restart identity");
		}

		public static void Exec(string sql)
		{
			Connection.executeNonQuery(sql);
		}

		public static string Scalar(string sql)
		{
			return Connection.executeScalarQuery(sql);
		}
	}
}
