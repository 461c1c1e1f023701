/*
 * Shows a remote map picture. It inflates the map layout and sets the bold font on its label.
 * Glide then loads a fixed image address into a PhotoView, which lets the user pinch-zoom and pan
 * the picture.
 */
using Newtonsoft.Json;
using ZalnoMex.Droid;

using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.App;
using Android.Webkit;
using Android.Graphics;


using Com.Bumptech.Glide;
using ImageViews.Photo;

namespace ZalnoMex.Droid
{
    public class MapFragment : Fragment
    {

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.layout_map, container, false);
            TextView tvLabel = view.FindViewById<TextView>(Resource.Id.tvLabel);
            tvLabel.Typeface = Fonts.getInstance().getBold(Activity);
            PhotoView photoView = view.FindViewById<PhotoView>(Resource.Id.photoView);

            string imageUrl = "http://www.festival.example/files/cache/plattegrond-1140-9999-70-0-1667.png";
            // The load finishes asynchronously after the view is returned, so until then the
            // PhotoView shows only what the layout gives it.
            Glide.With(Activity).Load(imageUrl).Into(photoView);
            return view;
        }
    }
}
