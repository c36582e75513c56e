using MzServiceTickerBusiness.ReportData;
using System;

namespace MzServiceTickerBusiness.ReportManager
{
    public class TrackPerRfidCollPointManager
    {
        /// <summary>
        /// Returns a new empty table for the given collection point and optional time range.
        /// </summary>
        public ReportTable GetReport(int rfidCollPointId, DateTime? startDateTime, DateTime? endDateTime)
        {
            ReportTable reportTable = new ReportTable();

            return reportTable;
        }
    }
}
