/*
 * State report pairing a GPS fix with a signed RSSI reading.
 */
namespace DorraRo
{
    public class GspDataAndRssiReport : StateBase
    {
        public GPSData _gpsData;

        public short _rssi = 0;
    }
}
