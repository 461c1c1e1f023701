using System;
using System.Linq;
using Android.Bluetooth.LE;
using Android.OS;

namespace ZalnoMex.Droid
{
    /// <summary>
    /// Reads the Eddystone-UID frame of each Bluetooth LE scan result and hands a known beacon to
    /// MainActivity. Other frames and unknown beacons are ignored.
    /// </summary>
    public class BeaconScanner : ScanCallback
    {
        static readonly ParcelUuid eddystone = ParcelUuid.FromString("0000feaa-0000-1000-8000-00805f9b34fb");

        public override void OnScanResult(ScanCallbackType callbackType, ScanResult result)
        {
            // Frame type 0x00 (UID), tx power, a 10-byte namespace, then a 6-byte instance.
            byte[] frame = result.ScanRecord?.GetServiceData(eddystone);
            if (frame == null || frame.Length < 18 || frame[0] != 0x00)
                return;
            string beaconNamespace = BitConverter.ToString(frame, 2, 10).Replace("-", "").ToLower();
            string instanceId = BitConverter.ToString(frame, 12, 6).Replace("-", "").ToLower();
            var beacon = Beacon.beacons().FirstOrDefault(b => b.beaconNamespace == beaconNamespace && b.instanceId == instanceId);
            if (beacon != null)
                MainActivity.getInstance().beaconFound(beacon);
        }
    }
}
