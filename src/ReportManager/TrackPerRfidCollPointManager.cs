using MzServiceTickerBusiness.ReportData;
using System;

namespace MzServiceTickerBusiness.ReportManager
{
    public class TrackPerRfidCollPointManager
    {
        /// <summary>
        /// Lists the readings at the collection point between the optional start and end times, in
        /// time order: date and time, RFID tag, tracked asset.
        /// </summary>
        public ReportTable GetReport(int rfidCollPointId, DateTime? startDateTime, DateTime? endDateTime)
        {
            return TrackReport.GetReport("Track per collection point", "RfidCollPointId", rfidCollPointId,
                startDateTime, endDateTime, "TrackDateTime", "RfidTagSerial", "TrackedAssetId");
        }
    }
}
