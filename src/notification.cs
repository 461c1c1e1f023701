/*
 * Holds one notification record: a message, a target view controller id, a beacon major and minor,
 * and an icon name. getAll returns a new one-item list built from fixed values on each call.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZalnoMex
{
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

        public static List<Notification> getAll(){
        	var all = new List<Notification>();

			var placeholder = new Notification();
			placeholder.message = "Bericht hier";
			placeholder.major = 1;
			placeholder.minor = 1;
			placeholder.ViewControllerID =  "MapViewController";
			placeholder.icon = "location";

            all.Add(placeholder);

            return all;
        }
    }
}
