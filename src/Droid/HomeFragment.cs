using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace ZalnoMex.Droid
{
    /// <summary>
    /// Home page: the logo and the festival's name.
    /// </summary>
    public class HomeFragment : Fragment
    {
        /// <summary>
        /// Page name that showHome records as the current page.
        /// </summary>
        public static string Name = "Home";

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.layout_home, container, false);
            TextView tvLabel = view.FindViewById<TextView>(Resource.Id.tvLabel);
            tvLabel.Typeface = Fonts.getInstance().getBold(Activity);
            return view;
        }
    }
}
