/*
 * Fetches the festival schedule from the web API, turns it into timeBlock sessions grouped into
 * one Stage per stage name, and caches the result as JSON in the app's local data folder.
 * getBlocks writes the cache through saveOnlineTegels and falls back to getSavedOnlineTegels when
 * the request or parse fails. GetBlock fills in one session's description and image from the parse
 * endpoint. Both network methods create the shared static client on first use. saved.json and
 * savedonline.json are separate caches, written by saveBlocks and saveOnlineTegels.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using MoreLinq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZalnoMex
{
	public class TegelAPI
	{
		public static string apiUrl = "http://www.city-events.example/login/api";
		public static string parseUrl = "http://www.city-events.example/login/parse/";
		/// <summary>
		/// Shared by GetBlock and getBlocks, and null until either one first runs.
		/// </summary>
		public static HttpClient client;

		public TegelAPI()
		{

		}
		/// <summary>
		/// Returns an empty list when saved.json is missing or cannot be read or parsed, because
		/// every exception is caught and logged.
		/// </summary>
		public static List<timeBlock> getSavedBlocks()
		{
			List<timeBlock> saved = new List<timeBlock>();

			try
			{
				string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
				string fullfilename = Path.Combine(folder, "saved.json");


				var text = File.ReadAllText(fullfilename);
				JsonSerializerSettings settings = new JsonSerializerSettings
				{
					NullValueHandling = NullValueHandling.Ignore,
					MissingMemberHandling = MissingMemberHandling.Ignore,
					Formatting = Formatting.Indented,
					DateFormatString = "yyyy-dd-MM HH:mm:ss"
				};
				saved = JsonConvert.DeserializeObject<List<timeBlock>>(text,settings);
			} catch(Exception e)
			{
				Console.WriteLine(e.Message);
			}
			return saved;
		}

		/// <summary>
		/// The offline source for getBlocks. It gives an empty list when savedonline.json is
		/// missing or unreadable.
		/// </summary>
		public static List<Stage> getSavedOnlineTegels()
		{
			List<Stage> saved = new List<Stage>();
			try
			{
				string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
				string fullfilename = Path.Combine(folder, "savedonline.json");

				var text = File.ReadAllText(fullfilename);
				JsonSerializerSettings settings = new JsonSerializerSettings
				{
					NullValueHandling = NullValueHandling.Ignore,
					MissingMemberHandling = MissingMemberHandling.Ignore,
					Formatting = Formatting.Indented,
					DateFormatString = "yyyy-dd-MM HH:mm:ss"
				};
				saved = JsonConvert.DeserializeObject<List<Stage>>(text, settings);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
			return saved;
		}

		/// <summary>
		/// Overwrites savedonline.json as a whole. Failures are only logged, so the caller is not
		/// told that the save failed.
		/// </summary>
		public static void saveOnlineTegels(List<Stage> tegels)
		{
			try
			{
				string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
				string savefile = Path.Combine(folder, "savedonline.json");

				// Stages are unique by name in the file. A repeated name keeps only its first
				// entry.
				var newlist = tegels.DistinctBy(x=>x.name);
				string output = JsonConvert.SerializeObject(newlist);
				File.WriteAllText(savefile, output);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}

		}


		public static void saveBlocks(List<timeBlock> blocks)
		{
			try
			{
				string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
				string savefile = Path.Combine(folder, "saved.json");

				// As in saveOnlineTegels, sessions with the same name collapse to the first one;
				// two "Keynote" entries at different times are saved as one.
				var newlist = blocks.DistinctBy(x=>x.name);
				string output = JsonConvert.SerializeObject(newlist);
				File.WriteAllText(savefile, output);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}

		}

		/// <summary>
		/// Returns the same block object with description and, when the response has one, imageUrl
		/// filled in. On any failure the block is returned as it came in.
		/// </summary>
		public static async Task<timeBlock> GetBlock(timeBlock block)
		{
			if (TegelAPI.client == null)
			{
				TegelAPI.client = new HttpClient();
				// Set once: HttpClient throws if it is changed after the first request.
				TegelAPI.client.Timeout = TimeSpan.FromSeconds(10);
			}


			try
			{
				// block.url is sent as one encoded parameter. A null url sends an empty parameter.
				HttpResponseMessage r = await client.GetAsync(new Uri(parseUrl + "?url=" + System.Net.WebUtility.UrlEncode(block.url)));
				var responseText = await r.Content.ReadAsStringAsync();
				var response = JToken.Parse(responseText);

				// A response without a content key makes ToString run on null, which throws and
				// lands in the catch.
				block.description = response["content"].ToString();
				// Removes only runs of exactly four tabs: eight tabs vanish, while five leave one.
				block.description = block.description.Replace("\t\t\t\t","");
				if (response["image"] != null)
				{
					block.imageUrl = response["image"].ToString() ;
				}

				Console.WriteLine(responseText);
				return block;

			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
				return block;
			}
		}


		/// <summary>
		/// The response is an array of moments. Each moment has a name and a data array of
		/// sessions.
		/// </summary>
		public static async Task<List<Stage>> getBlocks()
		{
			List<Stage> allStages = new List<Stage>();

			if (TegelAPI.client == null) {
				TegelAPI.client = new HttpClient();
				TegelAPI.client.Timeout = TimeSpan.FromSeconds(10);
			}

			try {
				HttpResponseMessage r = await client.GetAsync(new Uri(apiUrl));
				var responseText = await r.Content.ReadAsStringAsync();
				var response = JToken.Parse(responseText);

				Console.WriteLine(responseText);
				List<timeBlock> blocks = new List<timeBlock>();

				foreach (JToken b in response)
				{

					foreach (JToken block in b["data"])
					{
						try {
							// Sessions with start or eind at 00:00 are logged and skipped; for
							// example, start 10:00 with eind 00:00 is dropped.
							if (block["start"].ToString() != "00:00" && block["eind"].ToString() != "00:00")
							{
								// A session missing name, start, eind or stage, or with a time
								// that DateTime cannot parse, throws and is skipped on its own by
								// the inner catch.
								var tegel = new timeBlock(block["name"].ToString(), block["start"].ToString(), block["eind"].ToString());
								tegel.name = block["name"].ToString();
								tegel.stage = block["stage"].ToString();
								// The moment comes from the enclosing group b, not from the
								// session.
								tegel.moment = b["name"].ToString();
								if (block["link"] != null) {
									tegel.url = block["link"].ToString();
								}

								blocks.Add(tegel);
							}
							else
							{
								Console.WriteLine(block);
							}
						} catch (Exception e) {
							Console.WriteLine(e.Message);
						}
					}


				}
				// One Stage per stage name, holding its sessions from every moment.
				foreach (var firstBlock in blocks.DistinctBy(e => e.stage)){
					// For example, sessions on stages X, Y, X give a Stage X with two sessions and
					// a Stage Y with one, each in list order.
					var stageBlocks = blocks.Where(e => e.stage == firstBlock.stage).ToList();
					var stage = new Stage(firstBlock.stage,stageBlocks);
					allStages.Add(stage);
				}
				// Sorted by name before caching, so the saved order and the returned order match.
				allStages = allStages.OrderBy(x => x.name).ToList();
				saveOnlineTegels(allStages);

			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
				// A failure outside the per-session catch, such as a timeout or bad JSON, discards
				// any stages built so far and returns the last cached ones.
				allStages = getSavedOnlineTegels();
			}
			return allStages;
		}
	}
}
