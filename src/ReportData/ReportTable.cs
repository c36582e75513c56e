/*
 * Holds a titled report as header, body and footer lists of ReportRow, each created empty by the
 * constructor so callers can add rows without null checks.
 */
using System.Collections.Generic;

namespace MzServiceTickerBusiness.ReportData
{
    public class ReportTable
    {
        public string Title { get; set; }
        public List<ReportRow> THead { get; set; }
        public List<ReportRow> TBody { get; set; }
        public List<ReportRow> TFoot { get; set; }

        public ReportTable()
        {
            THead = new List<ReportRow>();
            TBody = new List<ReportRow>();
            TFoot = new List<ReportRow>();
        }
    }
}
