/*
 * Builds the info page from the tabs that TabRepository.getTabs returns. showTabs adds one bold
 * button per tab to the button row, and each button loads its tab's HTML into the one shared web
 * view. The first tab is loaded up front.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace ZalnoMex.Droid
{
    /// <summary>
    /// Info page: one button per info tab, in order. The first tab's content shows below them, and
    /// a tab's content when its button is tapped.
    /// </summary>
    public class ConclusionFragment : Fragment
    {
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.layout_conclusion, container, false);
            showTabs(view.FindViewById<LinearLayout>(Resource.Id.btnLayout), view.FindViewById<WebView>(Resource.Id.webView));
            return view;
        }

        /// <summary>
        /// This is async void, so OnCreateView returns the view while the button row is still
        /// empty, and the buttons appear once getTabs completes.
        /// </summary>
        async void showTabs(LinearLayout btnLayout, WebView webView)
        {
            var tabs = await new TabRepository().getTabs();
            foreach (var tab in tabs)
            {
                var button = new Button(Activity);
                button.Text = tab.button;
                button.Typeface = Fonts.getInstance().getBold(Activity);
                button.Click += (object a, System.EventArgs e) => webView.LoadData(tab.content, "text/html", "UTF-8");
                btnLayout.AddView(button);
            }
            // With no tabs the web view stays empty and tabs[0] is never read.
            if (tabs.Count > 0)
                webView.LoadData(tabs[0].content, "text/html", "UTF-8");
        }
    }
}
