using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace torvavan.Tests
{
	/// <summary>
	/// Reaches the forms' private members the way their events do, and acts on a form once it
	/// shows, from a timer on the thread whose message loop shows it.
	/// </summary>
	static class Ui
	{
		const BindingFlags ANY = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		public static T Field<T>(object o, string strName)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo fi = t.GetField(strName, ANY);
				if (fi != null)
				{
					return (T)fi.GetValue(o);
				}
			}
			throw new MissingFieldException(strName);
		}

		public static object Call(object o, string strName, params object[] args)
		{
			for (Type t = o as Type ?? o.GetType(); t != null; t = t.BaseType)
			{
				foreach (MethodInfo mi in t.GetMethods(ANY))
				{
					if (mi.Name == strName && mi.GetParameters().Length == args.Length)
					{
						try { return mi.Invoke(o is Type ? null : o, args); }
						catch (TargetInvocationException e) { throw e.InnerException; }
					}
				}
			}
			throw new MissingMethodException(strName);
		}

		/// <summary>
		/// The first shown form that match accepts gets act, once; a form open before the call
		/// is passed over.
		/// </summary>
		public static void OnForm(Func<Form, bool> match, Action<Form> act)
		{
			var before = new System.Collections.ArrayList(Application.OpenForms);
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
				{
					if (!before.Contains(f) && f.Visible && match(f))
					{
						timer.Stop();
						act(f);
						return;
					}
				}
			};
			timer.Start();
		}

		public static void OnForm<T>(Action<T> act) where T : Form
		{
			OnForm(f => f is T, f => act((T)f));
		}

		/// <summary>
		/// Answers the next message box with its button strButton; returns a holder of its text.
		/// </summary>
		public static string[] Answer(string strButton)
		{
			string[] text = new string[1];
			OnForm(f => f.GetType().Name == "MessageBoxForm", f =>
			{
				text[0] = Field<string>(f, "msgbox_text");
				foreach (Button b in Field<Button[]>(f, "buttons"))
				{
					if (b != null && b.Text == strButton)
					{
						b.PerformClick();
					}
				}
			});
			return text;
		}

		/// <summary>
		/// Clicks Close on the next work dialog once its work is over; returns its status line
		/// and its figures.
		/// </summary>
		public static string[] CloseWhenDone()
		{
			string[] text = new string[2];
			OnForm(f => f is BusyDialog && Field<Button>(f, "btnCancel").Text == "Close", f =>
			{
				text[0] = Field<Label>(f, "progressText").Text;
				text[1] = Field<Label>(f, "detailText").Text;
				Field<Button>(f, "btnCancel").PerformClick();
			});
			return text;
		}

		/// <summary>
		/// A main window as Main makes it, shown, with the stored options removed first.
		/// </summary>
		public static DupeDetective MainWindow()
		{
			Registry.CurrentUser.DeleteSubKeyTree(DupeDetective.REGISTRYKEY, false);
			DupeDetective form = new DupeDetective(string.Empty);
			form.Show();
			return form;
		}

		public static TreeView Tree(DupeDetective form)
		{
			return Field<TreeView>(form, "tvDuplicates");
		}

		/// <summary>
		/// Scans dir through the main window and closes the work dialog when it is done.
		/// </summary>
		public static string Scan(DupeDetective form, string strDir)
		{
			string[] status = CloseWhenDone();
			Call(form, "ScanDirectory", strDir);
			return status[0];
		}

		/// <summary>
		/// A new folder: a1.txt, a2.txt and sub/a3.txt alike; b1.txt and "with space/b 2.txt"
		/// alike; near.txt as long as a1.txt with other content; u.txt; two empty files.
		/// </summary>
		public static string Folder()
		{
			string strDir = Path.Combine(Path.GetTempPath(), "dd-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(strDir, "sub"));
			Directory.CreateDirectory(Path.Combine(strDir, "with space"));
			File.WriteAllText(Path.Combine(strDir, "a1.txt"), "alpha content");
			File.WriteAllText(Path.Combine(strDir, "a2.txt"), "alpha content");
			File.WriteAllText(Path.Combine(strDir, "sub/a3.txt"), "alpha content");
			File.WriteAllText(Path.Combine(strDir, "near.txt"), "alpha contenT");
			File.WriteAllText(Path.Combine(strDir, "b1.txt"), "beta");
			File.WriteAllText(Path.Combine(strDir, "with space/b 2.txt"), "beta");
			File.WriteAllText(Path.Combine(strDir, "u.txt"), "unique");
			File.WriteAllText(Path.Combine(strDir, "empty1"), "");
			File.WriteAllText(Path.Combine(strDir, "empty2"), "");
			return strDir;
		}
	}
}
