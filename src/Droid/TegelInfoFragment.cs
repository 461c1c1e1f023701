/*
 * Fills a session's detail page from timeBlock. The name, times and stage are shown at once, then
 * the description and, when there is one, the image after TegelAPI.GetBlock completes. The
 * planning button shows whether the saved list holds a block of the same name, and tapping it
 * toggles that block in the list and saves the whole list back through TegelAPI.saveBlocks.
 */
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;

namespace ZalnoMex.Droid
{
    /// <summary>
    /// Session detail page: name, time and stage, then the description and image from the parse
    /// service, and a button that adds the session to the own planning or removes it.
    /// </summary>
    public class TegelInfoFragment : Fragment
    {
        /// <summary>
        /// Must be set before the view is created.
        /// </summary>
        public timeBlock timeBlock;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.layout_tegelinfo, container, false);
            TextView tvLabel = view.FindViewById<TextView>(Resource.Id.tvLabel);
            tvLabel.Typeface = Fonts.getInstance().getBold(Activity);
            tvLabel.Text = timeBlock.name;
            view.FindViewById<TextView>(Resource.Id.textView1).Text = timeBlock.startTime.ToString("HH:mm") + " - " + timeBlock.stopTime.ToString("HH:mm");
            view.FindViewById<TextView>(Resource.Id.textView2).Text = timeBlock.stage;

            Button planning = view.FindViewById<Button>(Resource.Id.button1);
            planning.Typeface = Fonts.getInstance().getBold(Activity);
            // A session counts as planned when any saved block has its name; no other field is
            // compared.
            setPlanningText(planning, TegelAPI.getSavedBlocks().Any(x => x.name == timeBlock.name));
            planning.Click += (object a, System.EventArgs e) =>
            {
                var saved = TegelAPI.getSavedBlocks();
                // RemoveAll returns how many blocks it removed. 0 means the session was not saved,
                // so it is added and the button turns to removal; otherwise every block of that
                // name is gone.
                bool planned = saved.RemoveAll(x => x.name == timeBlock.name) == 0;
                if (planned)
                    saved.Add(timeBlock);
                TegelAPI.saveBlocks(saved);
                setPlanningText(planning, planned);
            };

            showDetails(view.FindViewById<TextView>(Resource.Id.textView3), view.FindViewById<ImageView>(Resource.Id.imageView));
            return view;
        }

        void setPlanningText(Button planning, bool planned)
        {
            planning.Text = planned ? "Verwijder uit eigen planning" : "Voeg toe aan eigen planning";
        }

        async void showDetails(TextView description, ImageView image)
        {
            // description and imageUrl are read only after GetBlock, which is given this same
            // object, has completed.
            await TegelAPI.GetBlock(timeBlock);
            description.Text = timeBlock.description;
            if (timeBlock.imageUrl != null)
                Glide.With(Activity).Load(timeBlock.imageUrl).Into(image);
        }
    }
}
