/*
 * Describes a beacon by its minor number, instance id and message, and keeps the beacons already
 * seen in stored.json in the app's local data folder. beacons lists the fixed set: minors 1 to 5
 * carry session messages and minors 6 to 8 carry book prizes. getSavedContent and saveContent read
 * and rewrite the whole stored list. countBook asks a counter service for a number and keeps it in
 * bookNumber.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace ZalnoMex
{
	public class Beacon
	{
		/// <summary>
		/// Every beacon built here has major 1, since the constructor does not set it.
		/// </summary>
		public int major = 1;
		public int minor;
		/// <summary>
		/// MainActivity.beaconFound compares this id to tell beacons apart, both in Detected and in
		/// the stored list.
		/// </summary>
		public string instanceId;
	    public string message;
	    public bool seen;
		public string beaconNamespace = "f7826da6bc5b71e0893e";
	    public int bookNumber;
		public static string counterUrl = "http://counter.example/kennis.php";
        /// <summary>
        /// seen starts false and bookNumber starts at 0.
        /// </summary>
        public Beacon(int minor, string id, string message)
        {
			this.minor = minor;
			this.instanceId = id;
			this.message = message;
        }

		/// <summary>
		/// Builds a new list on each call, so changes to the returned beacons are not shared
		/// between calls.
		/// </summary>
		public static List<Beacon> beacons(){
			var beacons = new List<Beacon>();
            var one = new Beacon(1,"65386f6e6655","Welkom op het Zalnomex! Begin deze inspirerende festival dag met een brunch @Partner Mainstage met muziek van Sanne Voorbeeld!");
            var two = new Beacon(2, "4379354e7278", "Dare to Disrupt! Hoe? Pieter Voorbeeld geeft u praktische tips @Partner Mainstage om 14.30 uur");
            var three = new Beacon(3, "627454656241", "Laat u verrassen! Door de muzikale creativiteit van TRIO VOORBEELD @Partner Muziek Container om 17.15 uur");
            var four = new Beacon(4, "366673566a30", "Creatief leren denken? Kom naar de workshop @Partner Innovatie Container om 18.30 uur");
            var five = new Beacon(5, "794472363944", "Een kijkje in de digitale toekomst? Stel uw vraag @Partner Waarzeggerstent en Pieter Voorbeeld geeft antwoord. Laatste ronde start om 19.30 uur");

			var book1 = new Beacon(6, "67653839546d", "gefeliciteerd, uw heeft de beacon gevonden. Haal boek Musk Mania op bij de boekenstand");
            var book2 = new Beacon(7, "6b4441384e38", "gefeliciteerd, uw heeft de beacon gevonden. Haal boek Verdraaide Organisaties op bij de boekenstand");
            var book3 = new Beacon(8, "4b7230565563", "gefeliciteerd, uw heeft de beacon gevonden. Haal boek Duurzaam presteren op bij de boekenstand");

            beacons.Add(one);
            beacons.Add(two);
            beacons.Add(three);
            beacons.Add(four);
            beacons.Add(five);

			beacons.Add(book1);
			beacons.Add(book2);
			beacons.Add(book3);
			return beacons;
		}


        /// <summary>
        /// Returns an empty list when stored.json does not exist. Read and parse errors are not
        /// caught here, so they reach the caller.
        /// </summary>
        public static List<Beacon> getSavedContent()
        {
            List<Beacon> contentBeacons;
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string fullfilename = Path.Combine(folder, "stored.json");

			if (File.Exists(fullfilename))
			{

				var text = File.ReadAllText(fullfilename);
				JsonSerializerSettings settings = new JsonSerializerSettings
				{
					NullValueHandling = NullValueHandling.Ignore,
					MissingMemberHandling = MissingMemberHandling.Ignore,
					Formatting = Formatting.Indented
				};
				contentBeacons = JsonConvert.DeserializeObject<List<Beacon>>(text, settings);
			}
			else
			{
				contentBeacons = new List<Beacon>();
			}
				
            return contentBeacons;
        }

        /// <summary>
        /// Replaces the file with the given list and returns that same list. An empty list writes
        /// [], and a failed write throws to the caller.
        /// </summary>
        public static List<Beacon> saveContent(List<Beacon> beaconsSeen)
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string fullfilename = Path.Combine(folder, "stored.json");

			var output = JsonConvert.SerializeObject(beaconsSeen);
			File.WriteAllText(fullfilename, output);
            return beaconsSeen;
        }

		public async System.Threading.Tasks.Task<int> countBook()
		{
            // A new client per call, so setting Timeout here is always allowed. It is disposed,
            // with its response and connections, when the call ends.
            using (var client = new HttpClient())
            {
			client.Timeout = TimeSpan.FromSeconds(10);
			try
                    {

			// The minor goes in as the beacon query value; minor 7, for example, requests
			// counterUrl with ?beacon=7.
			using (HttpResponseMessage r = await client.GetAsync(new Uri(counterUrl + "?beacon=" + this.minor)))
			{
                var responseText = await r.Content.ReadAsStringAsync();
                // The body must be an integer as text. Anything else throws into the catch, which
                // returns 0 and leaves bookNumber unchanged.
                this.bookNumber = Convert.ToInt32(responseText);
                return this.bookNumber;
			}
            }
            catch (Exception e)
            {
				Console.WriteLine(e.Message);
                return 0;
            }
            }
		}


	}

}
