// Stand-in for the phone: the host's part of Android and no more. It finds the app's MainLauncher
// activity, runs its lifecycle on one UI thread (Android.OS.Looper), delivers the commands typed
// one a line and prints the screen after each. The app's own log goes to standard error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Bluetooth;
using Android.Bluetooth.LE;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace ZalnoMex.Stubs
{
    public class Phone
    {
        readonly Activity app;

        /// <summary>Starts the app; server, when given, is where all four of its services are.</summary>
        public Phone(string server)
        {
            if (server != null)
                UseServer(server);
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            var launcher = typeof(ZalnoMex.Droid.Resource).Assembly.GetTypes()
                .First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            app = (Activity)Activator.CreateInstance(launcher);
            // Android would also call OnResume after OnStart; this phone stops at OnStart.
            Looper.Run(() =>
            {
                app.PerformCreate();
                app.PerformStart();
            });
        }

        /// <summary>Points the app's four service settings at server.</summary>
        public static void UseServer(string server)
        {
            TegelAPI.apiUrl = server + "/login/api";
            TegelAPI.parseUrl = server + "/login/parse/";
            TabRepository.url = server + "/infopagina-tbv-app.php";
            Beacon.counterUrl = server + "/kennis.php";
        }

        /// <summary>Carries out one command and returns the screen after it.</summary>
        public string Do(string line)
        {
            var words = line.Trim().Split(' ', 2);
            string argument = words.Length > 1 ? words[1] : "";
            string[] arguments = argument.Split(' ', 2);
            string said = null;
            Looper.Run(() =>
            {
                switch (words[0])
                {
                    case "tap":
                        var view = Find(argument);
                        if (view == null)
                            said = "no view to tap: " + argument;
                        else
                            view.PerformClick();
                        break;
                    case "back": app.OnBackPressed(); break;
                    case "intent": app.PerformNewIntent(new Intent().PutExtra(arguments[0], arguments.Length > 1 ? arguments[1] : "")); break;
                    // Only OnStop or OnStart is called, whereas on Android OnPause comes before
                    // OnStop and OnResume comes after OnStart.
                    case "stop": app.PerformStop(); break;
                    case "start": app.PerformStart(); break;
                    case "beacon": BluetoothAdapter.DefaultAdapter.BluetoothLeScanner.Deliver(Eddystone(arguments[0], arguments[1])); break;
                    default: said = "commands: tap X, back, intent Web URL, stop, start, beacon NAMESPACE INSTANCE, quit"; break;
                }
            });
            return (said == null ? "" : said + "\n") + Screen();
        }

        // An Eddystone-UID frame: type 0x00, tx power, the 10-byte namespace, the 6-byte instance.
        static ScanResult Eddystone(string beaconNamespace, string instance)
        {
            var frame = new byte[20];
            frame[1] = 0xEE;
            Convert.FromHexString(beaconNamespace).CopyTo(frame, 2);
            Convert.FromHexString(instance).CopyTo(frame, 12);
            var serviceData = new Dictionary<ParcelUuid, byte[]> { [ParcelUuid.FromString("0000feaa-0000-1000-8000-00805f9b34fb")] = frame };
            return new ScanResult(new ScanRecord(serviceData));
        }

        // The view whose id name is text, else the first shown view whose text contains it.
        View Find(string text) =>
            Walk(app.ContentView, 0, true).Select(v => v.view).FirstOrDefault(v => v.Id != 0 && ResourceIdManager.Name("Id", v.Id) == text)
            ?? Walk(app.ContentView, 0, true).Where(v => v.shown).Select(v => v.view).FirstOrDefault(v => (v as TextView)?.Text?.Contains(text) == true);

        static IEnumerable<(View view, int depth, bool shown)> Walk(View view, int depth, bool shown)
        {
            shown &= view.Visibility == ViewStates.Visible;
            yield return (view, depth, shown);
            foreach (var child in (view as ViewGroup)?.Children ?? new List<View>())
                foreach (var below in Walk(child, depth + 1, shown))
                    yield return below;
        }

        /// <summary>One line per view, then the addresses opened outside the app and the notifications posted since the last screen.</summary>
        public string Screen()
        {
            var screen = new StringBuilder();
            foreach (var (view, depth, _) in Walk(app.ContentView, 0, true))
            {
                screen.Append(' ', depth * 2).Append(view.GetType().Name);
                if (view.Id != 0)
                    screen.Append(" #" + ResourceIdManager.Name("Id", view.Id));
                if (view is TextView text && text.Text != null)
                    screen.Append($" \"{text.Text}\"" + (text.Typeface?.Style == Android.Graphics.TypefaceStyle.Bold ? " bold" : ""));
                if (view is ImageView image)
                    screen.Append((image.Source != null ? " " + image.Source : "") + (image.ColorFilter != null ? " tint " + image.ColorFilter : ""));
                if (view is WebView web)
                    screen.Append((web.Url != null ? " url " + web.Url : "") + (web.Data != null ? " data " + web.Data : ""));
                if (view is ProgressBar progress)
                    screen.Append(" progress " + progress.Progress);
                if (view.Visibility != ViewStates.Visible)
                    screen.Append(" " + view.Visibility.ToString().ToLower());
                screen.AppendLine();
            }
            foreach (var intent in app.Started)
                screen.AppendLine("opened outside the app: " + intent.Data);
            app.Started.Clear();
            var posted = ((NotificationManager)app.GetSystemService(Context.NotificationService)).Posted;
            foreach (var (id, notification) in posted)
                screen.AppendLine($"notification {id}: {notification.Extras["title"]}: {notification.Extras["text"]}");
            // Printed notifications are dropped from the list, whereas on Android a posted
            // notification stays until it is dismissed or cancelled.
            posted.Clear();
            if (app.IsFinishing)
                screen.AppendLine("the app has closed");
            return screen.ToString();
        }

        public static void Main(string[] args)
        {
            var output = Console.Out;
            Console.SetOut(Console.Error);
            int server = Array.IndexOf(args, "--server");
            var phone = new Phone(server >= 0 ? args[server + 1] : null);
            output.WriteLine(phone.Screen());
            for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
                if (line.Trim() != "")
                    output.WriteLine(phone.Do(line));
        }
    }
}
