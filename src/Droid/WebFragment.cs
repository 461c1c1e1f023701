/*
 * Shows a web page in an in-app WebView with JavaScript on and a progress bar. The caller must set
 * the public url field before the view is created, because OnCreateView loads it there. Two nested
 * clients drive the static progress bar. The page client shows the bar when a page starts and
 * hides it when the page finishes, and the chrome client feeds it the load percentage.
 */
using System;


using Newtonsoft.Json;
using ZalnoMex.Droid;

using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.App;
using Android.Webkit;
using Android.Graphics;


namespace ZalnoMex.Droid
{
    public class WebFragment : Fragment
    {
        public string url;
        /// <summary>
        /// Static so the nested client classes can reach it. Every WebFragment view overwrites it,
        /// so it points at the bar of the most recently created view.
        /// </summary>
        protected static ProgressBar pbWebProgress;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.layout_web, container, false);
            pbWebProgress = view.FindViewById<ProgressBar>(Resource.Id.pbWebProgress);
            // Stays hidden until OnPageStarted fires for the first load.
            pbWebProgress.Visibility = ViewStates.Gone;
            WebView webView = view.FindViewById<WebView>(Resource.Id.webView);
            webView.Settings.JavaScriptEnabled = true;
            webView.SetWebChromeClient(new LocalChromeClient());
            webView.SetWebViewClient(new LocalClient());
            webView.LoadUrl(url);

            return view;
        }

        private class LocalChromeClient: WebChromeClient
        {
            public override void OnProgressChanged(WebView view, int newProgress)
            {
                // Guards callbacks that arrive before any view has set the bar; newProgress runs
                // from 0 to 100.
                if (pbWebProgress != null)
                {
                    pbWebProgress.Progress = newProgress;
                }
            }
        }

        private class LocalClient : WebViewClient
        {
            public override void OnPageStarted(WebView view, string url, Bitmap favicon)
            {
                if (pbWebProgress != null)
                {
                    pbWebProgress.Visibility = ViewStates.Visible;
                }
            }
            public override void OnPageFinished(WebView view, string url)
            {
                if (pbWebProgress != null)
                {
                    pbWebProgress.Visibility = ViewStates.Gone;
                }
            }
        }
    }
}
