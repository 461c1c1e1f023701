/*
 * Loads info pages from a web endpoint as Tab pairs of a button label and HTML content, strips img
 * tags from the HTML, and caches the tabs in savedtabs.json. getTabs saves each successful result
 * through saveTabs and falls back to getSaved on any failure, so an offline start shows the last
 * cached tabs, or none at all. The static client is created on the first getTabs call and shared
 * by every TabRepository.
 */
using System;
using System.Collections.Generic;
using MoreLinq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.IO;
using System.Threading.Tasks;
using System.Text.RegularExpressions;

namespace ZalnoMex
{
	public class Tab
	{
        public string button;
        public string content;
        public Tab()
        {
        }
	}

	public class TabRepository
	{
		public static string url = "https://www.festival-info.example/infopagina-tbv-app.php";

		public static HttpClient client;

		public TabRepository()
		{
		}
		public async Task<List<Tab>> getTabs()
		{
			if (TabRepository.client == null)
			{
				TabRepository.client = new HttpClient();
				// Set once: changing Timeout after the client's first request throws.
				client.Timeout = TimeSpan.FromSeconds(10);
			}
			List<Tab> tabs = new List<Tab>();
			try
			{
				HttpResponseMessage r = await client.GetAsync(new Uri(url));
				var responseText = await r.Content.ReadAsStringAsync();

				var response = JObject.Parse(responseText);
				// The response is a JSON object in which each property value is one tab, taken in
				// object order; the property names are not used.
				foreach (var b in response)
				{
					var tab = new Tab();
					var j = b.Value;
					tab.button = j["button"].ToString();
					tab.content = j["content"].ToString();
					// The lazy match removes each img tag up to its own closing >, so "a<img
					// src=x>b<img>c" becomes "abc".
					tab.content = Regex.Replace(tab.content, "<img(.*?)>", "");

					tabs.Add(tab);
				}

				TabRepository.saveTabs(tabs);

			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
				// Any failure, including a tab without button or content, discards the tabs built
				// so far and returns the cached ones.
				tabs = TabRepository.getSaved();
			}
			return tabs;
		}

		public static List<Tab> getSaved()
		{
			List<Tab> saved = new List<Tab>();

			try
			{
				string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
				string fullfilename = Path.Combine(folder, "savedtabs.json");


				var text = File.ReadAllText(fullfilename);
				JsonSerializerSettings settings = new JsonSerializerSettings
				{
					NullValueHandling = NullValueHandling.Ignore,
					MissingMemberHandling = MissingMemberHandling.Ignore,
					Formatting = Formatting.Indented,
					DateFormatString = "yyyy-dd-MM HH:mm:ss"
				};
				saved = JsonConvert.DeserializeObject<List<Tab>>(text, settings);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
			return saved;
		}

		public static void saveTabs(List<Tab> tabs)
		{
			try
			{
				string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
				string savefile = Path.Combine(folder, "savedtabs.json");

				// Tabs with a repeated button label are saved as the first one only.
				var newlist = tabs.DistinctBy(x => x.button);
				string output = JsonConvert.SerializeObject(newlist);
				File.WriteAllText(savefile, output);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}

		}
	}
}
