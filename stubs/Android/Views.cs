// Stand-in for Android's views, inflater, WebView, graphics, Bluetooth LE, Glide and PhotoView:
// only the members that the app calls and a few that the phone (stubs/Phone) uses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Webkit;
using Android.Widget;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public class View
    {
        public View(Context context) { Context = context; }

        public Context Context { get; }
        public int Id { get; set; }
        public ViewStates Visibility { get; set; }
        public event EventHandler Click;

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        public virtual T FindViewById<T>(int id) where T : View => Id == id ? (T)this : null;
    }

    public class ViewGroup : View
    {
        public ViewGroup(Context context) : base(context) { }

        public List<View> Children { get; } = new List<View>();
        public void AddView(View child) => Children.Add(child);
        public void RemoveAllViews() => Children.Clear();

        public override T FindViewById<T>(int id) =>
            base.FindViewById<T>(id) ?? Children.Select(c => c.FindViewById<T>(id)).FirstOrDefault(v => v != null);
    }

    /// <summary>Makes views from the app's layout XML in Resources/layout, one per element by tag name.</summary>
    public class LayoutInflater
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        static readonly string resources = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
        readonly Context context;

        public LayoutInflater(Context context) { this.context = context; }

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            string name = ResourceIdManager.Name("Layout", resource) ?? throw new KeyNotFoundException($"the app has no layout {resource}");
            var view = Make(XElement.Load(System.IO.Path.Combine(resources, "layout", name + ".xml")));
            if (attachToRoot)
                root.AddView(view);
            // The inflated view is returned even when attachToRoot is true; Android returns root
            // in that case.
            return view;
        }

        View Make(XElement element)
        {
            string tag = element.Name.LocalName.Split('.').Last();
            var type = typeof(View).Assembly.GetTypes().FirstOrDefault(t => t.Name == tag && typeof(View).IsAssignableFrom(t))
                ?? throw new KeyNotFoundException($"no view {element.Name}");
            var view = (View)Activator.CreateInstance(type, context);
            // Only id, text, src and visibility are applied, and every other attribute, such as
            // sizes or text style, is ignored, unlike Android.
            foreach (var attribute in element.Attributes().Where(a => a.Name.Namespace == android))
            {
                string value = attribute.Value;
                switch (attribute.Name.LocalName)
                {
                    case "id": view.Id = ResourceIdManager.Value("Id", value.Substring(value.IndexOf('/') + 1)); break;
                    case "text": ((TextView)view).Text = Resolve(value); break;
                    case "src": ((ImageView)view).Source = Resolve(value); break;
                    case "visibility": view.Visibility = Enum.Parse<ViewStates>(value, true); break;
                }
            }
            foreach (var child in element.Elements())
                ((ViewGroup)view).AddView(Make(child));
            return view;
        }

        // "@string/x" gives the string's text; any other "@kind/x" must be a resource of the app.
        static string Resolve(string value)
        {
            if (!value.StartsWith("@"))
                return value;
            string kind = value.Substring(1, value.IndexOf('/') - 1), name = value.Substring(value.IndexOf('/') + 1);
            if (kind == "string")
                return XElement.Load(System.IO.Path.Combine(resources, "values", "strings.xml")).Elements("string")
                    .FirstOrDefault(s => (string)s.Attribute("name") == name)?.Value ?? throw new KeyNotFoundException($"the app has no string {name}");
            ResourceIdManager.Value(char.ToUpper(kind[0]) + kind.Substring(1), name);
            return value;
        }
    }
}

namespace Android.Widget
{
    using Android.Views;

    public class LinearLayout : ViewGroup { public LinearLayout(Context context) : base(context) { } }
    public class FrameLayout : ViewGroup { public FrameLayout(Context context) : base(context) { } }
    public class ScrollView : ViewGroup { public ScrollView(Context context) : base(context) { } }

    public class TextView : View
    {
        public TextView(Context context) : base(context) { }
        public string Text { get; set; }
        public Typeface Typeface { get; set; }
        public float TextSize { get; set; }
    }

    public class Button : TextView { public Button(Context context) : base(context) { } }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        /// <summary>The drawable that the layout names, or the address that Glide loaded.</summary>
        public string Source { get; set; }
        public Color? ColorFilter { get; private set; }
        public void SetColorFilter(Color color) => ColorFilter = color;
    }

    public class ImageButton : ImageView { public ImageButton(Context context) : base(context) { } }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
        public int Progress { get; set; }
    }
}

namespace Android.Webkit
{
    using Android.Views;

    public class WebSettings { public bool JavaScriptEnabled { get; set; } }

    public class WebViewClient
    {
        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon) { }
        public virtual void OnPageFinished(WebView view, string url) { }
    }

    public class WebChromeClient
    {
        public virtual void OnProgressChanged(WebView view, int newProgress) { }
    }

    public class WebView : View
    {
        WebViewClient client = new WebViewClient();
        WebChromeClient chromeClient = new WebChromeClient();

        public WebView(Context context) : base(context) { }
        public WebSettings Settings { get; } = new WebSettings();
        public string Url { get; private set; }
        public string Data { get; private set; }
        public void SetWebViewClient(WebViewClient client) => this.client = client;
        public void SetWebChromeClient(WebChromeClient client) => chromeClient = client;

        /// <summary>
        /// Nothing is fetched. The client hears start and finish, and the chrome client hears 100
        /// percent, all at once inside this call, whereas Android loads in the background and
        /// reports progress as it goes.
        /// </summary>
        public void LoadUrl(string url)
        {
            Url = url;
            client.OnPageStarted(this, url, null);
            chromeClient.OnProgressChanged(this, 100);
            client.OnPageFinished(this, url);
        }

        public void LoadData(string data, string mimeType, string encoding) => Data = data;
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        public byte R, G, B;
        public Color(int r, int g, int b)
        {
            R = (byte)r;
            G = (byte)g;
            B = (byte)b;
        }
        public static Color White => new Color(255, 255, 255);
        public override string ToString() => $"#{R:X2}{G:X2}{B:X2}";
    }

    public enum TypefaceStyle { Normal, Bold }

    public class Typeface
    {
        public string FamilyName { get; private set; }
        public TypefaceStyle Style { get; private set; }
        public static Typeface Create(string familyName, TypefaceStyle style) => new Typeface { FamilyName = familyName, Style = style };
    }

    public class Bitmap { }
}

namespace Android.Bluetooth
{
    using Android.Bluetooth.LE;

    public class BluetoothAdapter
    {
        /// <summary>
        /// This is never null here, whereas on Android DefaultAdapter is null on a device without
        /// Bluetooth.
        /// </summary>
        public static BluetoothAdapter DefaultAdapter { get; } = new BluetoothAdapter();
        public BluetoothLeScanner BluetoothLeScanner { get; } = new BluetoothLeScanner();
    }
}

namespace Android.Bluetooth.LE
{
    public enum ScanCallbackType { AllMatches = 1 }

    public abstract class ScanCallback
    {
        public virtual void OnScanResult(ScanCallbackType callbackType, ScanResult result) { }
    }

    public class BluetoothLeScanner
    {
        readonly List<ScanCallback> running = new List<ScanCallback>();
        /// <summary>
        /// This only registers the callback, so results come solely from Deliver, not from a radio
        /// scan as on Android.
        /// </summary>
        public void StartScan(ScanCallback callback) => running.Add(callback);
        public void StopScan(ScanCallback callback) => running.Remove(callback);

        /// <summary>Hands a result to every running scan, for the phone.</summary>
        public void Deliver(ScanResult result)
        {
            foreach (var callback in running.ToList())
                callback.OnScanResult(ScanCallbackType.AllMatches, result);
        }
    }

    public class ScanResult
    {
        public ScanResult(ScanRecord scanRecord) { ScanRecord = scanRecord; }
        public ScanRecord ScanRecord { get; }
    }

    public class ScanRecord
    {
        readonly Dictionary<ParcelUuid, byte[]> serviceData;
        public ScanRecord(Dictionary<ParcelUuid, byte[]> serviceData) { this.serviceData = serviceData; }
        public byte[] GetServiceData(ParcelUuid serviceDataUuid) => serviceData.GetValueOrDefault(serviceDataUuid);
    }
}

namespace Com.Bumptech.Glide
{
    /// <summary>Records the address on the image view; nothing is downloaded.</summary>
    public class Glide
    {
        public static RequestManager With(Context context) => new RequestManager();
    }

    public class RequestManager
    {
        public RequestBuilder Load(string url) => new RequestBuilder(url);
    }

    public class RequestBuilder
    {
        readonly string url;
        public RequestBuilder(string url) { this.url = url; }
        public void Into(ImageView view) => view.Source = url;
    }
}

namespace ImageViews.Photo
{
    public class PhotoView : ImageView { public PhotoView(Context context) : base(context) { } }
}
