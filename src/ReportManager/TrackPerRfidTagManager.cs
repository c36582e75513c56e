using MzDataAccess;
using MzServiceTickerBusiness.ReportData;
using MzServiceTickerModel;
using System;

namespace MzServiceTickerBusiness.ReportManager
{
    public class TrackPerRfidTagManager
    {
        /// <summary>
        /// Lists the readings of the RFID tag between the optional start and end times, in time
        /// order: date and time, collection point, tracked asset.
        /// </summary>
        public ReportTable GetReport(string rfidTagSerial, DateTime? startDateTime, DateTime? endDateTime)
        {
            return TrackReport.GetReport("Track per RFID tag", "RfidTagSerial", rfidTagSerial,
                startDateTime, endDateTime, "TrackDateTime", "RfidCollPointId", "TrackedAssetId");
        }
    }
}
