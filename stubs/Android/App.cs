// Stand-in for the Android host: activities, fragments, intents, notifications and the main
// thread, with only the members that the app calls and a few that the phone (stubs/Phone) uses.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label;
        public bool MainLauncher;
        public string Icon;
        public Android.Content.PM.ScreenOrientation ScreenOrientation;
    }

    public class Activity : Context
    {
        public Activity()
        {
            Android.Runtime.ResourceIdManager.Resource = GetType().Assembly.GetTypes().First(t => t.Name == "Resource" && !t.IsNested);
            FragmentManager = new FragmentManager(this);
            LayoutInflater = new LayoutInflater(this);
        }

        public FragmentManager FragmentManager { get; }
        public LayoutInflater LayoutInflater { get; }
        /// <summary>The inflated content view, for the phone.</summary>
        public View ContentView { get; private set; }
        /// <summary>Intents handed to StartActivity: addresses opened outside the app.</summary>
        public List<Intent> Started { get; } = new List<Intent>();
        public bool IsFinishing { get; private set; }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnNewIntent(Intent intent) { }

        public virtual void OnBackPressed()
        {
            if (!FragmentManager.PopBackStackImmediate())
                Finish();
        }

        /// <summary>
        /// This only sets the flag; on Android, finishing an activity also leads to its OnStop and
        /// OnDestroy, which are never called here.
        /// </summary>
        public void Finish() => IsFinishing = true;
        public void SetContentView(int layoutResID) => ContentView = LayoutInflater.Inflate(layoutResID, null, false);
        public T FindViewById<T>(int id) where T : View => ContentView.FindViewById<T>(id);
        /// <summary>
        /// This only records the intent for the phone to print, whereas Android would start the
        /// activity that handles it, such as a browser for an ActionView address.
        /// </summary>
        public void StartActivity(Intent intent) => Started.Add(intent);

        // Called by the phone, as Android calls the lifecycle.
        public void PerformCreate() => OnCreate(null);
        public void PerformStart() => OnStart();
        public void PerformStop() => OnStop();
        public void PerformNewIntent(Intent intent) => OnNewIntent(intent);
    }

    public class Fragment
    {
        public Activity Activity { get; internal set; }
        public Java.Lang.Class Class => new Java.Lang.Class(GetType());
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public void StartActivity(Intent intent) => Activity.StartActivity(intent);
    }

    public class FragmentManager
    {
        readonly Activity activity;
        readonly Dictionary<int, Fragment> shown = new Dictionary<int, Fragment>();
        readonly Stack<(int container, Fragment before)> backStack = new Stack<(int, Fragment)>();

        public FragmentManager(Activity activity) { this.activity = activity; }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
        public Fragment FindFragmentById(int id) => shown.GetValueOrDefault(id);

        public bool PopBackStackImmediate()
        {
            if (backStack.Count == 0)
                return false;
            var (container, before) = backStack.Pop();
            Show(container, before);
            return true;
        }

        internal void Commit(int container, Fragment fragment, bool addToBackStack)
        {
            if (addToBackStack)
                backStack.Push((container, FindFragmentById(container)));
            Show(container, fragment);
        }

        // A fragment is created once; its view is made anew each time it is shown, as on Android.
        void Show(int container, Fragment fragment)
        {
            var group = activity.FindViewById<ViewGroup>(container);
            group.RemoveAllViews();
            shown[container] = fragment;
            if (fragment == null)
                return;
            if (fragment.Activity == null)
            {
                fragment.Activity = activity;
                fragment.OnCreate(null);
            }
            group.AddView(fragment.OnCreateView(activity.LayoutInflater, group, null));
        }
    }

    public class FragmentTransaction
    {
        readonly FragmentManager manager;
        int container;
        Fragment fragment;
        bool addToBackStack;

        public FragmentTransaction(FragmentManager manager) { this.manager = manager; }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            container = containerViewId;
            this.fragment = fragment;
            return this;
        }

        public FragmentTransaction AddToBackStack(string name)
        {
            addToBackStack = true;
            return this;
        }

        /// <summary>
        /// The transaction is carried out at once and 0 is returned. On Android, Commit is only
        /// scheduled on the main thread for later, and it returns the back stack entry id when
        /// AddToBackStack was called, otherwise a negative number.
        /// </summary>
        public int Commit()
        {
            manager.Commit(container, fragment, addToBackStack);
            return 0;
        }
    }

    public enum NotificationDefaults { All = -1 }
    public enum NotificationVisibility { Public = 1 }

    /// <summary>What its builder collected, by name.</summary>
    public class Notification
    {
        public Dictionary<string, object> Extras { get; } = new Dictionary<string, object>();
    }

    public class NotificationManager
    {
        /// <summary>Posted notifications by id, for the phone.</summary>
        public Dictionary<int, Notification> Posted { get; } = new Dictionary<int, Notification>();
        /// <summary>
        /// This only stores the notification for the phone to print, replacing any with the same
        /// id; unlike Android, nothing is shown.
        /// </summary>
        public void Notify(int id, Notification notification) => Posted[id] = notification;
    }
}

namespace Android.Content
{
    public class Context
    {
        public const string NotificationService = "notification";
        static readonly Android.App.NotificationManager notificationManager = new Android.App.NotificationManager();

        /// <summary>
        /// Only the notification service is known here, and any other name gives null, where
        /// Android returns the matching system service.
        /// </summary>
        public object GetSystemService(string name) => name == NotificationService ? notificationManager : null;
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";
        readonly Dictionary<string, string> extras = new Dictionary<string, string>();

        public Intent() { }
        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public string Action { get; }
        public Android.Net.Uri Data { get; }

        public Intent PutExtra(string name, string value)
        {
            extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name) => extras.GetValueOrDefault(name);
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation { Portrait = 1 }
}

namespace Android.Net
{
    public class Uri
    {
        readonly string uri;
        Uri(string uri) { this.uri = uri; }
        public static Uri Parse(string uriString) => new Uri(uriString);
        public override string ToString() => uri;
    }
}

namespace Android.OS
{
    public class Bundle { }

    public record ParcelUuid(Guid Uuid)
    {
        public static ParcelUuid FromString(string uuid) => new ParcelUuid(Guid.Parse(uuid));
    }

    /// <summary>
    /// The main thread: runs the phone's work and then every continuation the app posts back to
    /// it, until the app's async work (async void methods) has finished.
    /// </summary>
    public class Looper : SynchronizationContext
    {
        static readonly Looper main = new Looper();
        readonly BlockingCollection<(SendOrPostCallback, object)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
        int pending;

        public override void Post(SendOrPostCallback d, object state) => queue.Add((d, state));
        public override void OperationStarted() => Interlocked.Increment(ref pending);
        public override void OperationCompleted() => Interlocked.Decrement(ref pending);

        public static void Run(Action work)
        {
            var before = Current;
            SetSynchronizationContext(main);
            try
            {
                work();
                while (main.pending > 0 || main.queue.Count > 0)
                {
                    var (callback, state) = main.queue.Take();
                    callback(state);
                }
            }
            finally
            {
                SetSynchronizationContext(before);
            }
        }
    }
}

namespace Android.Runtime
{
    /// <summary>Finds the app's Resource names and values, for inflating and for the phone.</summary>
    public static class ResourceIdManager
    {
        public static Type Resource;

        public static void UpdateIdValues() { }

        public static int Value(string kind, string name) =>
            (int)(Resource.GetNestedType(kind)?.GetField(name) ?? throw new KeyNotFoundException($"the app has no resource {kind}.{name}")).GetValue(null);

        public static string Name(string kind, int value) =>
            Resource.GetNestedType(kind).GetFields().FirstOrDefault(f => f.FieldType == typeof(int) && (int)f.GetValue(null) == value)?.Name;
    }
}

namespace Android.Support.V4.App
{
    public class NotificationCompat
    {
        public const int PriorityHigh = 1;

        public class Style { }

        public class BigTextStyle : Style
        {
            public string Text;
            public BigTextStyle BigText(string cs)
            {
                Text = cs;
                return this;
            }
        }

        public class Builder
        {
            readonly Android.App.Notification notification = new Android.App.Notification();

            public Builder(Context context) { }

            Builder Set(string name, object value)
            {
                notification.Extras[name] = value;
                return this;
            }

            public Builder SetSmallIcon(int icon) => Set("icon", icon);
            public Builder SetContentTitle(string title) => Set("title", title);
            public Builder SetContentText(string text) => Set("text", text);
            public Builder SetStyle(Style style) => Set("style", style);
            public Builder SetWhen(long when) => Set("when", when);
            public Builder SetAutoCancel(bool autoCancel) => Set("autoCancel", autoCancel);
            public Builder SetDefaults(int defaults) => Set("defaults", defaults);
            public Builder SetVisibility(int visibility) => Set("visibility", visibility);
            public Builder SetPriority(int pri) => Set("priority", pri);
            public Android.App.Notification Build() => notification;
        }
    }
}

namespace Java.Lang
{
    public class JavaSystem
    {
        public static long CurrentTimeMillis() => DateTimeOffset.Now.ToUnixTimeMilliseconds();
    }

    public class Class
    {
        public Class(Type type) { Name = type.FullName; }
        public string Name { get; }
    }
}
