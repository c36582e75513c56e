using MzDataAccess;
using MzServiceTickerBusiness.ReportData;
using MzServiceTickerModel;
using System;

namespace MzServiceTickerBusiness.ReportManager
{
    public class TrackPerRfidTagManager
    {
        /// <summary>
        /// Returns a new empty table for the given tag serial and optional start and end times.
        /// </summary>
        public ReportTable GetReport(string rfidTagSerial, DateTime? startDateTime, DateTime? endDateTime)
        {
            ReportTable reportTable = new ReportTable();

            return reportTable;
        }
    }
}
