/*
 * Builds a contact screen. It inflates the contact layout and gives the labels and the parking
 * button the bold font from the shared Fonts helper. Glide loads a static map picture into an
 * image view. Tapping the picture opens a map place link through a view intent, and tapping the
 * button shows or hides the parking text.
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


using Com.Bumptech.Glide;

namespace ZalnoMex.Droid
{
    public class ContactFragment : Fragment
    {
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Use this to return your custom view for this Fragment
            View view = inflater.Inflate(Resource.Layout.layout_contact, container, false);
            // Each bold font is fetched with the hosting Activity as context, so this has to run
            // while the fragment is attached.
            TextView dag = view.FindViewById<TextView>(Resource.Id.tvLabel);
            dag.Typeface = Fonts.getInstance().getBold(Activity);

            TextView naam = view.FindViewById<TextView>(Resource.Id.tvNaam);
            naam.Typeface = Fonts.getInstance().getBold(Activity);

            TextView adres = view.FindViewById<TextView>(Resource.Id.tvAdres);
            adres.Typeface = Fonts.getInstance().getBold(Activity);

            // The parking text keeps its layout font and starting visibility; only the button
            // handler changes it.
            TextView parkingInfo = view.FindViewById<TextView>(Resource.Id.tvParkingInfo);


            Button btnParkingInfo = view.FindViewById<Button>(Resource.Id.btnParkeerInfo);
            btnParkingInfo.Typeface = Fonts.getInstance().getBold(Activity);
            // Set through this property, the size is in scaled pixels, the TextView default unit.
            btnParkingInfo.TextSize = 20;


            ImageView routeImg = view.FindViewById<ImageView>(Resource.Id.imgviewMapRoute);

            string query = "http://maps.googleapis.com/maps/api/staticmap?center=52.386676,6.413054&zoom=11&scale=false&size=600x1000&maptype=roadmap&format=png&visual_refresh=true&markers=size:small%7Clabel:1%7C52.386676,6.413054";
            // Glide loads asynchronously and ties the request to the Activity's lifecycle; the
            // result is a fixed picture, not an interactive map.
            Glide.With(Activity).Load(query).Into(routeImg);


            routeImg.Click += (object a, EventArgs e) =>
            {
                string routeUrl = "https://www.google.com/maps/place/voorbeeldweg%201%20voorbeeldstad";
                var uri = Android.Net.Uri.Parse(routeUrl);
                var intent = new Intent(Intent.ActionView, uri);
                StartActivity(intent);
            };

            btnParkingInfo.Click += (object a, EventArgs e) =>
            {
                // Gone becomes Visible, while Visible or Invisible becomes Gone, so a view left
                // Invisible takes two taps to show.
                if (parkingInfo.Visibility == ViewStates.Gone)
                    parkingInfo.Visibility = ViewStates.Visible;
                else
                    parkingInfo.Visibility = ViewStates.Gone;
            };

            return view;


        }
    }
}
