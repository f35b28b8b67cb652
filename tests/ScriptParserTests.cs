/*
 * Runs whole expressions through XmlFormYaccClass.Parse without a form and checks type and value:
 * numbers as decimal, comparisons and logic as bool, strings, dates shifted by unit suffixes, and
 * null. Every syntax or evaluation error surfaces as an exception whose message carries 语法分析出错.
 */
using System;
using System.Globalization;
using PelreRen.XmlForm;
using Xunit;

namespace Tests
{
    // The script language end to end: lexer tables, LALR tables, parser engine and the actions of XmlFormYaccClass.
    public class ScriptParserTests
    {
        [Theory]
        [InlineData("1+2*3", 7)]
        [InlineData("(1+2)*3", 9)]
        [InlineData("-2+5", 3)]
        [InlineData("10 % 4", 2)]
        [InlineData("10-2-3", 5)]
        [InlineData("2-3*4", -10)]
        [InlineData("-2*-3", 6)]
        [InlineData("8/2/2", 2)]
        [InlineData("NULL + 3", 3)]
        [InlineData("1;2+3", 5)]
        [InlineData("=2*3 // six", 6)]
        [InlineData("1 + /* two */ 2", 3)]
        [InlineData("1 /* a */ + /* b */ 2 // c", 3)]
        [InlineData("2024-5", 2019)]
        [InlineData("1.5*2", 3)]
        [InlineData("5", 5)]
        [InlineData("1+1;7", 7)]
        public void Numbers(string expr, int expected)
        {
            // The result must be a decimal. The second run under German culture, where the comma
            // is the decimal separator, checks that 1.5 still reads as one and a half.
            Assert.Equal((decimal)expected, Assert.IsType<decimal>(XmlFormYaccClass.Parse(expr)));
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE"); // comma decimals: script numbers keep their point
            try { Assert.Equal((decimal)expected, XmlFormYaccClass.Parse(expr)); }
            finally { CultureInfo.CurrentCulture = culture; }
        }

        [Theory]
        [InlineData("1<2 and not 3=4", true)]
        [InlineData("TRUE OR FALSE", true)]
        [InlineData("NOT true", false)]
        [InlineData("not 1=1 or 1=1", true)]
        [InlineData("false and true or true", true)]
        [InlineData("false and (true or true)", false)]
        [InlineData("1+1 >= 2 And 2 != 3", true)]
        [InlineData("\"a\" = \"a\"", true)]
        [InlineData("\"a\" < \"b\"", true)]
        [InlineData("2024-05-01 > 2024/4/30", true)]
        [InlineData("true = true", true)]
        [InlineData("(1=1) != true", false)]
        public void Booleans(string expr, bool expected)
        {
            // not binds tighter than or, and so does and: not 1=1 or 1=1 is (not 1=1) or 1=1,
            // which is true. A date with three dashed parts compares as a date, while 2024-5 in
            // Numbers is a subtraction.
            Assert.Equal(expected, Assert.IsType<bool>(XmlFormYaccClass.Parse(expr)));
        }

        [Theory]
        [InlineData("\"ab\"+\"cd\"", "abcd")]
        [InlineData("'x'", "x")]
        [InlineData("'a b' + \"c\"", "a bc")]
        public void Strings(string expr, string expected)
        {
            // Single and double quotes both delimit strings, and + joins them.
            Assert.Equal(expected, XmlFormYaccClass.Parse(expr));
        }

        [Theory]
        [InlineData("2024-05-01 + 3D", "2024-05-04 00:00:00")]
        [InlineData("2024/5/1 - 1Y", "2023-05-01 00:00:00")]
        [InlineData("2024-01-31 + 1M", "2024-02-29 00:00:00")]
        [InlineData("2024-01-01 + 90m", "2024-01-01 01:30:00")]
        [InlineData("2024-05-01 10:30 + 2h", "2024-05-01 12:30:00")]
        [InlineData("2024-05-01 10:30:15 + 45s", "2024-05-01 10:31:00")]
        [InlineData("2D + 2024-05-01", "2024-05-03 00:00:00")]
        public void Dates(string expr, string expected)
        {
            // Uppercase M adds months and lowercase m adds minutes: 2024-01-31 + 1M clamps to
            // 2024-02-29, and 2024-01-01 + 90m gives 01:30. Expected values are parsed with the
            // invariant culture.
            Assert.Equal(DateTime.Parse(expected, CultureInfo.InvariantCulture), Assert.IsType<DateTime>(XmlFormYaccClass.Parse(expr)));
        }

        [Theory]
        [InlineData("null")]
        [InlineData("Null")]
        public void Null(string expr)
        {
            // Both spellings give null, so the keyword is matched without regard to case.
            Assert.Null(XmlFormYaccClass.Parse(expr));
        }

        [Theory]
        [InlineData("1+*2")]
        [InlineData("1<2<3")]
        [InlineData("(1+2")]
        [InlineData("1 2")]
        [InlineData("1/0")]
        [InlineData("\"a\" - 1")]
        [InlineData("x")]
        [InlineData("1;x")]
        public void Errors(string expr)
        {
            // ThrowsAny accepts any exception type; division by zero, a string minus a number and
            // the unknown name x fail in the same way as bad syntax.
            Exception e = Assert.ThrowsAny<Exception>(() => XmlFormYaccClass.Parse(expr));
            Assert.Contains("语法分析出错", e.Message);
        }
    }
}
