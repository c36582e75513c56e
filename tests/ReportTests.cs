using System.Linq;
using MzServiceTickerBusiness.ReportData;
using Xunit;

namespace MzServiceTickerBusiness.Tests
{
    public class ReportTests
    {
        [Fact]
        public void BuildHeaderMakesOneTextCellATitleInOrder()
        {
            ReportRow row = ReportTableHelper.BuildHeader(new[] { "First", "Second" });
            Assert.Equal(new object[] { "First", "Second" }, row.Cells.Select(c => c.CellValue));
            Assert.All(row.Cells, c => Assert.Equal("Text", c.CellType));
        }
    }
}
