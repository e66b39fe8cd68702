using System;
using System.Reflection;
using System.Windows.Forms;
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
			return (T)o.GetType().GetField(strName, ANY).GetValue(o);
		}

		public static object Call(object o, string strName, params object[] args)
		{
			Type t = o as Type ?? o.GetType();
			for (; t != null; t = t.BaseType)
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
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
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
	}
}
