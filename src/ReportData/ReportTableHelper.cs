/*
 * Defines report cells and rows, and a helper that turns an array of titles into one header row of
 * Text cells kept in the same order.
 */
using System.Collections.Generic;

namespace MzServiceTickerBusiness.ReportData
{
    public static class ReportTableHelper
    {
        /// <summary>
        /// An empty array yields a row with no cells; a null array throws when the loop starts.
        /// </summary>
        public static ReportRow BuildHeader(string[] titles)
        {
            ReportRow row = new ReportRow();

            ReportCell cell;
            foreach (string title in titles)
            {
                cell = new ReportCell();
                cell.CellType = "Text";
                cell.CellValue = title;
                row.Cells.Add(cell);
            }

            return row;
        }
    }

    public class ReportCell
    {
        public string CellType { get; set; }
        public object CellValue { get; set; }
    }

    public class ReportRow
    {
        public List<ReportCell> Cells { get; set; }

        public ReportRow()
        {
            Cells = new List<ReportCell>();
        }
    }
}
