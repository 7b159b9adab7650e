/*
 * Checks three parts of the builder with xUnit: the about box text and its Escape handling, the
 * order and contents of the DbInit dialect presets, and how Storage lists model folders. The
 * storage test builds a throwaway folder tree under the temp path and deletes it in finally, even
 * when an assertion fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Korzh.EasyQueryBuilder;
using Xunit;

namespace Tests
{
    public class BuilderTests
    {
        [Fact]
        public void AboutBoxShowsVersionAndCopyrightAndClosesOnEscape()
        {
            using (AboutBox box = new AboutBox())
            {
                Version v = typeof(AboutBox).Assembly.GetName().Version;
                Assert.Equal("Version: " + v.Major + "." + v.Minor + "." + v.Build, box.Controls["labelVersion"].Text);
                Assert.Contains("2011-" + DateTime.UtcNow.Year + " ", box.Controls["linkCopyright"].Text);

                bool closed = false;
                box.FormClosed += delegate { closed = true; };
                // The form is shown first so that closing it raises FormClosed.
                box.Show();
                // OnKeyDown is protected, so reflection invokes it directly instead of sending a
                // real key press.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(box, new object[] { new KeyEventArgs(Keys.Escape) });
                Assert.True(closed);
            }
        }

        [Fact]
        public void DbInitGivesFivePresetsInOrder()
        {
            Assert.Equal(new[] { "ANSI SQL", "MS SQL", "Access", "Oracle", "MySQL" },
                DbInit.SqlDialects.Select(d => d.Name));

            var ms = DbInit.SqlDialects[1];
            Assert.Equal("1", ms.TrueValue);
            Assert.Equal("0", ms.FalseValue);

            var access = DbInit.SqlDialects[2];
            Assert.Equal('[', access.SqlQuote1);
            Assert.Equal(']', access.SqlQuote2);
            Assert.False(access.QuoteColumnAlias);
            Assert.Equal("", access.EscapeSymbol);
            Assert.Equal("#yyyy-MM-dd#", access.DateFormat);

            var oracle = DbInit.SqlDialects[3];
            Assert.Equal(Korzh.EasyQuery.SqlSyntax.Oracle, oracle.SqlSyntax);
            Assert.False(oracle.QuoteTime);

            var mySql = DbInit.SqlDialects[4];
            Assert.Equal("true", mySql.TrueValue);
            Assert.Equal("false", mySql.FalseValue);
            Assert.True(mySql.QuoteColumnAlias);
        }

        [Fact]
        public void StorageListsConnectionFoldersAndTheirQueries()
        {
            string models = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(models, "Sales"));
            Directory.CreateDirectory(Path.Combine(models, "Staff"));
            File.WriteAllText(Path.Combine(models, "Sales", "Orders.xml"), "");
            File.WriteAllText(Path.Combine(models, "Sales", "Totals.xml"), "");
            // A file with the __$$ prefix must be left out of the query list, so only Orders and
            // Totals are expected.
            File.WriteAllText(Path.Combine(models, "Sales", "__$$Orders.xml"), "");
            try
            {
                // Results are sorted before comparing, so the test does not depend on the order in
                // which they are listed.
                Assert.Equal(new[] { "Sales", "Staff" }, Storage.GetConnectionList(models).OrderBy(n => n));
                Assert.Equal(new[] { "Orders", "Totals" }, Storage.GetQueryList(models, "Sales").OrderBy(n => n));
                // Missing folders must give empty results rather than throw.
                Assert.Empty(Storage.GetQueryList(models, "Missing"));
                Assert.Empty(Storage.GetConnectionList(Path.Combine(models, "Missing")));
            }
            finally
            {
                Directory.Delete(models, true);
            }
        }
    }
}
