using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZalnoMex
{
    /// <summary>
    /// Beacon-triggered message with the screen it relates to. major and minor identify the beacon.
    /// </summary>
    public class Notification
    {
        public string message;
        public string ViewControllerID;
        public int major;
        public int minor;
        public string icon;
        public Notification()
        {
        }

        /// <summary>
        /// Returns one fixed entry. Nothing is loaded from storage or the network.
        /// </summary>
        public static List<Notification> getAll(){
        	var all = new List<Notification>();

			var nyi = new Notification();
			nyi.message = "Bericht hier";
			nyi.major = 1;
			nyi.minor = 1;
			nyi.ViewControllerID =  "MapViewController";
			nyi.icon = "location";

            all.Add(nyi);

            return all;
        }
    }
}
