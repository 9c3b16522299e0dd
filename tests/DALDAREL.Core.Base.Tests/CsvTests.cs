using System.Collections.Generic;
using System.IO;
using System.Linq;
using DALDAREL.Core.Base.Csv;
using Xunit;

namespace DALDAREL.Core.Base.Tests
{
    public class CsvTests
    {
        static string ReadAll(string content, EmptyLineBehaviorEnum behavior)
        {
            // The temp file is written fresh for each call and removed only after the reader is
            // disposed.
            var path = Path.GetTempFileName();
            File.WriteAllText(path, content);
            var rows = new List<string>();
            using (var reader = new CsvFileReader(path, behavior))
            {
                reader.Delimiter = ';';
                // The same list is passed to every ReadRow call, so ReadRow must replace its
                // contents; the counts in the expected strings depend on that.
                for (var row = new List<string>(); reader.ReadRow(row);)
                    rows.Add(row.Count + ":" + string.Join("|", row));
            }
            File.Delete(path);
            return string.Join(" ", rows);
        }

        /// <summary>
        /// Each row reads as "count:cells" and rows are joined by spaces. The quoted "d;e" stays
        /// one cell, and EndOfFile stops at the blank line.
        /// </summary>
        [Theory]
        [InlineData(EmptyLineBehaviorEnum.NoColumns, "2:a|b 0: 2:c|d;e")]
        [InlineData(EmptyLineBehaviorEnum.EmptyColumn, "2:a|b 1: 2:c|d;e")]
        [InlineData(EmptyLineBehaviorEnum.Ignore, "2:a|b 2:c|d;e")]
        [InlineData(EmptyLineBehaviorEnum.EndOfFile, "2:a|b")]
        public void ReadsRowsWithEachEmptyLineBehavior(EmptyLineBehaviorEnum behavior, string expected)
        {
            Assert.Equal(expected, ReadAll("a;b\n\nc;\"d;e\"\n", behavior));
        }

        [Theory]
        [InlineData("x;\"say \"\"hi\"\"\"", "2:x|say \"hi\"")]
        [InlineData("\"two\nlines\";y", "2:two\nlines|y")]
        [InlineData("\"open;quote", "1:open;quote")]
        public void ReadsQuotedAndBadLines(string content, string expected)
        {
            // A line break inside quotes comes back as Environment.NewLine, so the expected text
            // is converted first. An unclosed quote keeps the rest of the line as one cell.
            Assert.Equal(expected.Replace("\n", System.Environment.NewLine), ReadAll(content, EmptyLineBehaviorEnum.Ignore));
        }
    }
}
