/*
 * Supplies a list of RepLawCategories to an Android list view, one row per category showing its
 * Name. The adapter keeps the caller's list itself, not a copy, so Count and the indexer always
 * read its current contents. GetItemId returns each category's stored Id. GetView reuses a
 * recycled row when it is given one, otherwise inflates the shared list-item layout, and then sets
 * the text.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ZimbabweLawsApplication.Model;

namespace ZimbabweLawsApplication.Adapter
{
    public class CatergoriesAdapter : BaseAdapter<RepLawCategories>
    {
        private Context context;
        private List<RepLawCategories> items;

        public CatergoriesAdapter(Context contextToUse, List<RepLawCategories> itemsToUse)
        {
            context = contextToUse;
            items = itemsToUse;
        }


        public override RepLawCategories this[int position]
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

            // A non-null convertView is an earlier row of the same layout handed back for reuse,
            // so only a null one needs inflating; Inflate gets no parent and does not attach the
            // view.
            if (convertView == null)
            {
                row = LayoutInflater.From(context).Inflate(Resource.Layout.AlternateLayoutRepLawListItem, null, false);
            }

            var nameText = row.FindViewById<TextView>(Resource.Id.AltReplawListItem_NameTextView);

            nameText.Text = items[position].Name;

            return row;
        }
    }
}
