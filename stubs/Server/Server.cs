// Stand-in for the festival's web services: the programme, the parse service, the info tabs and
// the book counter, on the real services' paths, answering from the files in data/.
using System.Collections.Concurrent;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace ZalnoMex.Stubs
{
    public static class Server
    {
        static string Data(string name) => File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", name));

        public static WebApplication Create(string[] args)
        {
            var app = WebApplication.Create(args);
            var counts = new ConcurrentDictionary<string, int>();
            app.MapGet("/login/api", () => Results.Text(Data("programme.json"), "application/json"));
            app.MapGet("/infopagina-tbv-app.php", () => Results.Text(Data("tabs.json"), "application/json"));
            // The page whose address is the whole of url: its text, and its first image's address.
            app.MapGet("/login/parse/", (string url) =>
            {
                var pages = JsonSerializer.Deserialize<Dictionary<string, string>>(Data("pages.json"));
                if (url == null || !pages.TryGetValue(url, out var html))
                    return Results.NotFound();
                var answer = new Dictionary<string, string> { ["content"] = Regex.Replace(html, "<[^>]*>", "") };
                var image = Regex.Match(html, "<img[^>]*src=\"([^\"]*)\"");
                if (image.Success)
                    answer["image"] = image.Groups[1].Value;
                return Results.Json(answer);
            });
            // Counts the finds per beacon and answers the count as a bare integer.
            app.MapGet("/kennis.php", (string beacon) => counts.AddOrUpdate(beacon, 1, (_, n) => n + 1).ToString());
            return app;
        }

        public static void Main(string[] args) => Create(args).Run();
    }
}
