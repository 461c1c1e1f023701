/*
 * Hosts every page in one container and swaps pages through showFragment as the bottom buttons are
 * tapped, while also scanning for Bluetooth LE beacons when the activity is on screen. OnCreate
 * records the static instance, shows the home page and wires the buttons. OnStart makes a fresh
 * Detected list and starts the scan with the shared scanner, and OnStop stops that scan and clears
 * the list. beaconFound takes a found beacon, checks it against Detected and the stored file, and
 * posts a notification. The static CurrentFragmentInstance tracks the page last shown, so
 * OnBackPressed can decide whether to pop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;

namespace ZalnoMex.Droid
{
    [Activity(Label = "City Events", MainLauncher = true, Icon = "@mipmap/icon",ScreenOrientation=ScreenOrientation.Portrait)]

    public class MainActivity : Activity
    {

        /// <summary>
        /// Static, so every instance shares it; in this code only showHome writes it.
        /// </summary>
        static string CurrentFragment = "";
        /// <summary>
        /// showFragment sets this before committing. OnBackPressed calls GetType on it, and
        /// OnCreate sets it through showHome before any back press can arrive.
        /// </summary>
        public static Fragment CurrentFragmentInstance;
        public static bool startNoti = false;
        /// <summary>
        /// Holds the beacons seen since the last OnStart, and is null between OnStop and the next
        /// OnStart.
        /// </summary>
        public List<Beacon> Detected;
        /// <summary>
        /// The same object goes to StartScan and StopScan, so the scan stopped in OnStop is the one
        /// started in OnStart.
        /// </summary>
        BeaconScanner scanner = new BeaconScanner();
        static MainActivity instance;


        protected override void OnNewIntent(Intent intent)
        {
			base.OnNewIntent(intent);
			

            // An intent with no Web extra, or an empty one, leaves the shown page as it is.
            string url = intent.GetStringExtra("Web");
			if (url != null && url != "")
			{
				var my = new WebFragment();
				my.url = url;
				showFragment(my);
			}
        }

        /// <summary>
        /// Returns the activity recorded by OnCreate. Before any OnCreate has run, it constructs a
        /// new MainActivity object instead.
        /// </summary>
        public static MainActivity getInstance()
        {
            if (instance != null)
            return instance;
            return (new MainActivity());
        }

        /// <summary>
        /// Back is swallowed on the five top-level pages. Only pages opened from them, such as web
        /// or session detail, pop the back stack, and the page shown after it becomes current.
        /// </summary>
        public override void OnBackPressed()
        {
            if (
                CurrentFragmentInstance.GetType() != typeof(ContactFragment) &&
                CurrentFragmentInstance.GetType() != typeof(PlannerFragment) &&
                CurrentFragmentInstance.GetType() != typeof(ConclusionFragment) &&
                CurrentFragmentInstance.GetType() != typeof(MapFragment) &&
                CurrentFragmentInstance.GetType() != typeof(HomeFragment)
            ) {
                base.OnBackPressed();
                // After the pop the container holds the earlier page, so it is read back from
                // flContainer to keep CurrentFragmentInstance in step.
                CurrentFragmentInstance = FragmentManager.FindFragmentById(Resource.Id.flContainer);
            }
        
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            instance = this;
            SetContentView(Resource.Layout.Main);

			// Needs flContainer, which SetContentView has just created, and sets
			// CurrentFragmentInstance before any button can be tapped.
			showHome();

			ImageButton Home = FindViewById<ImageButton>(Resource.Id.imageButton1);
			ImageButton calendar = FindViewById<ImageButton>(Resource.Id.calendarBtn); 
			ImageButton map = FindViewById<ImageButton>(Resource.Id.mapBtn); 
			ImageButton ticketBtn = FindViewById<ImageButton>(Resource.Id.ticketBtn);
			ImageButton contact = FindViewById<ImageButton>(Resource.Id.contactBtn); 
			ImageButton info = FindViewById<ImageButton>(Resource.Id.infoBtn); 


			// Home passes null, so setSelectedIcon turns every menu icon white and highlights
			// none.
			Home.Click += (object a, EventArgs e) => {  setSelectedIcon(null);showFragment(new HomeFragment()); };
			calendar.Click += (object a, EventArgs e) => {  setSelectedIcon(calendar);showFragment(new PlannerFragment()); };
			map.Click += (object a, EventArgs e) => {  setSelectedIcon(map);showFragment(new MapFragment()); };
			// Opens the site in another app through an ACTION_VIEW intent, and leaves the icon
			// colours and the shown page unchanged.
			ticketBtn.Click += (object a, EventArgs e) =>
			{
                var uri = Android.Net.Uri.Parse("http://www.city-events.example");
                var ticketsIntent = new Intent(Intent.ActionView, uri);
                StartActivity(ticketsIntent);
			};
			info.Click += (object a, EventArgs e) => {  setSelectedIcon(info);showFragment(new ConclusionFragment()); };
			contact.Click += (object a, EventArgs e) => {  setSelectedIcon(contact);showFragment(new ContactFragment()); };
        }

        protected override void OnStart()
        {
            base.OnStart();
			// Made anew each time the activity comes back to the screen; beacons are scanned
			// while it is there.
			Detected = new List<Beacon>();
			// When Bluetooth is off, the adapter gives no LE scanner, and the ?. then skips the
			// call.
			BluetoothAdapter.DefaultAdapter.BluetoothLeScanner?.StartScan(scanner);
        }

        protected override void OnStop()
        {
            base.OnStop();
			BluetoothAdapter.DefaultAdapter.BluetoothLeScanner?.StopScan(scanner);
			Detected = null;
        }

		protected override void OnDestroy()
		{
			base.OnDestroy();
			Detected = null;
		}



        /// <summary>
        /// A beacon is handled once while on screen. One not stored as seen yet is marked seen,
        /// counted first when it is a book beacon (minor 6 to 8), stored and posted.
        /// </summary>
        public async void beaconFound(Beacon beacon)
        {
            if (Detected.Any(x => x.instanceId == beacon.instanceId))
                return;
            Detected.Add(beacon);
            var stored = Beacon.getSavedContent();
            // For example, a beacon whose id is new to Detected but already listed in stored.json
            // is remembered for this session and returns here, so no notification is sent.
            if (stored.Any(x => x.instanceId == beacon.instanceId))
                return;
            beacon.seen = true;
            // On success countBook stores the server's number in bookNumber before the beacon is
            // added and saved, so the saved record carries it. Its return value is not used here.
            if (beacon.minor >= 6 && beacon.minor <= 8)
                await beacon.countBook();
            stored.Add(beacon);
            // Rewrites stored.json with the whole list: the old entries plus this one.
            Beacon.saveContent(stored);
            sendNotification(beacon.message);
        }

        public void sendNotification(string message)
        {
            NotificationManager notificationManager = (NotificationManager)GetSystemService(NotificationService);
            NotificationCompat.BigTextStyle bigTextStyle = new NotificationCompat.BigTextStyle();
			bigTextStyle.BigText(message);

			var n = new NotificationCompat.Builder(this);
			n.SetSmallIcon(Resource.Mipmap.Icon)
                .SetContentTitle("ZalnoMex")
                .SetContentText(message)
                .SetStyle(bigTextStyle)
                .SetWhen(Java.Lang.JavaSystem.CurrentTimeMillis())
                .SetAutoCancel(true);
			// All defaults adds the device's default sound, vibration and lights.
			n.SetDefaults((int)NotificationDefaults.All);
			n.SetVisibility((int)NotificationVisibility.Public);
			n.SetPriority(NotificationCompat.PriorityHigh);
                  
            Android.App.Notification notification = n.Build();

            // The id is fixed at 1, so each new notification replaces the one before it instead of
            // stacking.
            notificationManager.Notify(1, notification);
        }

		public void setSelectedIcon(ImageButton redbutton)
		{
			ImageButton calendar = FindViewById<ImageButton>(Resource.Id.calendarBtn);
			ImageButton map = FindViewById<ImageButton>(Resource.Id.mapBtn);
			ImageButton ticketBtn = FindViewById<ImageButton>(Resource.Id.ticketBtn);
			ImageButton contact = FindViewById<ImageButton>(Resource.Id.contactBtn);
			ImageButton info = FindViewById<ImageButton>(Resource.Id.infoBtn);

			// ticketBtn is reset to white as well, although no click handler here passes it as the
			// highlighted button.
			var list = new List<ImageButton>(){calendar,map,contact,ticketBtn,info};

			foreach (var view in list)
			{
				view.SetColorFilter(Android.Graphics.Color.White);
			}

			if (redbutton != null)
			{
				// Tints the chosen button with the triple from Helpers.Red (214, 0, 87).
				redbutton.SetColorFilter(AndroidHelpers.AndroidColor(Helpers.Red()));
			}

		}

		public void showFragment(Fragment Fragment)
        {
			// Skips the transaction only when Equals matches the fragment already recorded as
			// current.
			if (CurrentFragmentInstance != null && CurrentFragmentInstance.Equals(Fragment))
            {
				return;
            }
			// Recorded before the commit, which the FragmentManager runs later, so until then the
			// field is ahead of the container.
			CurrentFragmentInstance = Fragment;
            var transaction = FragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.flContainer, Fragment);

			// Every shown page, the home page included, gets a back stack entry named by its Java
			// class. OnBackPressed pops entries only from pages that are not top level.
			transaction.AddToBackStack(Fragment.Class.Name);
            transaction.Commit();
        }

        public void showHome()
        {
			CurrentFragment = HomeFragment.Name;
			showFragment(new HomeFragment());
        }

    }
}
