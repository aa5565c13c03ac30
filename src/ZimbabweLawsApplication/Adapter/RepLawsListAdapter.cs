/*
 * Supplies a list of RepLaw entries to an Android list view, showing each entry's Title in the
 * same row layout and text view that the category list uses. It holds the caller's list by
 * reference, and GetItemId returns each law's stored Id, so an item-click handler receives the
 * database key rather than the row position.
 */
using Android.Content;
using Android.Widget;
using Android.Views;
using ZimbabweLawsApplication.Model;
using System.Collections.Generic;

namespace ZimbabweLawsApplication.Adapter
{
    public class RepLawsListAdapter : BaseAdapter<RepLaw>
    {
        private Context context;
        private List<RepLaw> items;

        public RepLawsListAdapter(Context contextToUse, List<RepLaw> itemsToUse)
        {
            context = contextToUse;
            items = itemsToUse;
        }


        public override RepLaw this[int position]
        {
            get { return items[position]; }
        }


        public override int Count
        {
            get { return items.Count; }
        }

        public override long GetItemId(int position)
        {
            return items[position].Id;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View row = convertView;

            // Only a null convertView needs a new inflated row; a recycled one already contains
            // the text view that is looked up below.
            if (convertView == null)
            {
                row = LayoutInflater.From(context).Inflate(Resource.Layout.AlternateLayoutRepLawListItem, null, false);
            }

            var nameText = row.FindViewById<TextView>(Resource.Id.AltReplawListItem_NameTextView);

            nameText.Text = items[position].Title;

            return row;
        }
    }
}
