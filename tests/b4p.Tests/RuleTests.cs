/*
 * Each test builds its own App, calls the program's subs by name with string arguments, and checks
 * the strings they return or the text they leave on a form. Dispose releases the App after each
 * test.
 */
using System;
using Xunit;

namespace b4p.Tests
{
    /// <summary>The rules the breed screens rest on, through the program's own table of subs.</summary>
    public class RuleTests : IDisposable
    {
        private readonly App app = new App();

        private string Sub(string name, params string[] args)
        {
            // Looks the name up in htSubs, invokes the stored delegate through app.Get with the
            // strings as its arguments, and casts the result to string.
            return app.Get(() => (string)((Delegate)app.Program.htSubs[name]).DynamicInvoke(args));
        }

        public void Dispose()
        {
            app.Dispose();
        }

        [Fact]
        public void GetPartReturnsTheNthFieldOrEmpty()
        {
            Assert.Equal("12", Sub("__main_get_part", "Akita~12~L", "2", "~"));
            Assert.Equal("Akita", Sub("__main_get_part", "Akita~12~L", "1", "~"));
            Assert.Equal("", Sub("__main_get_part", "Akita~12~L", "4", "~"));
            // Fields are counted by separators, so the empty field between two adjacent separators
            // is field 2 and comes back empty.
            Assert.Equal("", Sub("__main_get_part", "a;;c", "2", ";"));
            Assert.Equal("c", Sub("__main_get_part", "a;;c", "3", ";"));
            Assert.Equal("", Sub("__main_get_part", "", "1", ";"));
        }

        [Fact]
        public void MyRoundKeepsTheWholePartWithoutSign()
        {
            Assert.Equal("2", Sub("__main_myround", "2.333"));
            // Drops the fraction and the sign: -1.5 gives 1.
            Assert.Equal("1", Sub("__main_myround", "-1.5"));
            Assert.Equal("12", Sub("__main_myround", "12"));
        }

        [Fact]
        public void PagesAreRowsOverSixRoundedUp()
        {
            Sub("__main_show_breed", "9");
            // Form text is the name, then (page/pages). Breed code 9 gives no name and 0 pages.
            Assert.Equal(" (1/0)", app.Text("__main_form5"));
            Sub("__main_show_size", "3");
            Assert.Equal("Large (1/1)", app.Text("__main_form5"));
            Sub("__main_show_size", "1");
            Assert.Equal("Small (1/2)", app.Text("__main_form5"));
        }

        [Fact]
        public void UnknownGroupAndSizeCodesGiveEmptyNames()
        {
            Assert.Equal("Non Sport.", Sub("__main_add_cat", "6"));
            Assert.Equal("", Sub("__main_add_cat", "9"));
            Assert.Equal("", Sub("__main_add_cat", ""));
            Assert.Equal("L", Sub("__main_add_size", "3"));
            Assert.Equal("", Sub("__main_add_size", "4"));
            Assert.Equal("", Sub("__main_add_size", ""));
        }
    }
}
