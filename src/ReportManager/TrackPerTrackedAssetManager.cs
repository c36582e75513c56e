using MzServiceTickerBusiness.ReportData;
using System;

namespace MzServiceTickerBusiness.ReportManager
{
    public class TrackPerTrackedAssetManager
    {
        /// <summary>
        /// Returns a new empty table for the given tracked asset and optional time range.
        /// </summary>
        public ReportTable GetReport(int trackedAssetId, DateTime? startDateTime, DateTime? endDateTime)
        {
            ReportTable reportTable = new ReportTable();

            return reportTable;
        }
    }
}
