/*
 * Opens the names list and checks that it holds 99 rows in order, then opens the first and last
 * names and shares one; each detail page shows its own Arabic name, transliteration and meaning.
 */
using System.Linq;
using Xunit;

namespace HalalCheck.Tests
{
	public class AllahNamesTests
	{
		[Fact]
		public void ListOpensEachNameWithItsOwnText()
		{
			var app = new Boot();
			var list = app.Open("99 names of Allah");
			var rows = list.Split('\n').Where(l => l.Contains("row: ")).ToList();
			Assert.Equal(99, rows.Count);
			Assert.EndsWith("1. Ar-Rahman", rows[0]);
			Assert.EndsWith("99. As-Sabur", rows[98]);

			Assert.Contains("الرحمن / Ar-Rahman / The Most Merciful", app.Tap("1. Ar-Rahman"));
			app.Tap("sharedark.png");
			Assert.Contains("share: 99 names of Allah: الرحمن / Ar-Rahman / The Most Merciful", app.Output.ToString());
			app.Do("back");
			Assert.Contains("الصبور / As-Sabur / The Patient", app.Tap("99. As-Sabur"));
		}
	}
}
