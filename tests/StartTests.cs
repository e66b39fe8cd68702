using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace torvavan.Tests
{
	public class StartTests
	{
		[Fact]
		public void MainShowsMenusAndTreeAndExitEndsIt()
		{
			string[] menus = null;
			bool bTreeShown = false;
			Ui.OnForm<DupeDetective>(f =>
			{
				menus = f.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray();
				bTreeShown = Ui.Field<TreeView>(f, "tvDuplicates").Visible;
				Ui.Call(f, "menuExit_Click", null, EventArgs.Empty);
			});

			Ui.Call(typeof(DupeDetective), "Main", new object[] {new string[0]});

			Assert.Equal(new[] {"&File", "&Tools", "&Help"}, menus);
			Assert.True(bTreeShown);
		}
	}
}
