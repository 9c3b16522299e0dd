using System.Collections.Generic;
using System.IO;
using DALDAREL.Core.Base.Csv;
using Xunit;

namespace DALDAREL.Core.Base.Tests
{
    public class CsvTests
    {
        [Fact]
        public void ReadsRowsOfAFile()
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, "a;b\nc;\"d;e\"\n");
            using (var reader = new CsvFileReader(path, EmptyLineBehaviorEnum.Ignore))
            {
                reader.Delimiter = ';';
                var row = new List<string>();
                Assert.True(reader.ReadRow(row));
                Assert.Equal(new[] { "a", "b" }, row);
                Assert.True(reader.ReadRow(row));
                Assert.Equal(new[] { "c", "d;e" }, row);
            }
        }
    }
}
