using MzServiceTickerBusiness.ReportData;
using System;

namespace MzServiceTickerBusiness.ReportManager
{
    public class TrackPerTrackedAssetManager
    {
        /// <summary>
        /// Lists the readings of the tracked asset between the optional start and end times, in time
        /// order: date and time, collection point, RFID tag.
        /// </summary>
        public ReportTable GetReport(int trackedAssetId, DateTime? startDateTime, DateTime? endDateTime)
        {
            return TrackReport.GetReport("Track per tracked asset", "TrackedAssetId", trackedAssetId,
                startDateTime, endDateTime, "TrackDateTime", "RfidCollPointId", "RfidTagSerial");
        }
    }
}
