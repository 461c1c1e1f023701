/*
 * Lists either the whole programme, stage by stage from TegelAPI.getBlocks, or the saved own
 * planning from TegelAPI.getSavedBlocks. The ownPlanning button flips showOwnPlanning and calls
 * showList, which empties timeTable and rebuilds it. addCells writes one line per block in
 * start-time order, and tapping a line opens a TegelInfoFragment for that block through
 * MainActivity.showFragment.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace ZalnoMex.Droid
{
    /// <summary>
    /// Programme page: each stage with its sessions by start time, or the own planning. Tapping a
    /// session opens its detail page.
    /// </summary>
    public class PlannerFragment : Fragment
    {
        LinearLayout timeTable;
        Button ownPlanning;
        bool showOwnPlanning;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.layout_planner, container, false);
            timeTable = view.FindViewById<LinearLayout>(Resource.Id.timeTable);
            ownPlanning = view.FindViewById<Button>(Resource.Id.ownPlanning);
            ownPlanning.Typeface = Fonts.getInstance().getBold(Activity);
            ownPlanning.Click += (object a, System.EventArgs e) => { showOwnPlanning = !showOwnPlanning; showList(); };
            showList();
            return view;
        }

        async void showList()
        {
            // Emptying first keeps a rebuild from adding to the old lines. The button text then
            // names the other view.
            timeTable.RemoveAllViews();
            if (showOwnPlanning)
            {
                ownPlanning.Text = "Programma";
                addCells(TegelAPI.getSavedBlocks());
                return;
            }
            ownPlanning.Text = "Eigen planning";
            foreach (var stage in await TegelAPI.getBlocks())
            {
                var header = new TextView(Activity);
                header.Text = stage.name;
                header.Typeface = Fonts.getInstance().getBold(Activity);
                timeTable.AddView(header);
                addCells(stage.timeblocks);
            }
        }

        void addCells(List<timeBlock> blocks)
        {
            // The sort is stable: blocks starting at 14:00 and 10:30 show 10:30 first, and blocks
            // with equal start times keep their list order.
            foreach (var block in blocks.OrderBy(x => x.startTime))
            {
                var cell = new TextView(Activity);
                // For example, a block from 10:30 to 11:15 named Opening reads "10:30 - 11:15
                // Opening", on the 24-hour clock.
                cell.Text = block.startTime.ToString("HH:mm") + " - " + block.stopTime.ToString("HH:mm") + " " + block.name;
                cell.Click += (object a, System.EventArgs e) =>
                {
                    var info = new TegelInfoFragment();
                    // This is set before showFragment, since TegelInfoFragment reads timeBlock
                    // when its view is created.
                    info.timeBlock = block;
                    MainActivity.getInstance().showFragment(info);
                };
                timeTable.AddView(cell);
            }
        }
    }
}
