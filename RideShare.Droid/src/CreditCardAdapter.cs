/*
 * Lists credit cards by creating a plain TextView for each row that shows the card number. The
 * adapter keeps a reference to the list it was given rather than a copy, so later changes to that
 * list are reflected in Count.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using RideShare.Core.Models;

namespace RideShare.Droid
{
    class CreditCardAdapter : BaseAdapter
    {
        private List<CreditCard> items;
        private Context _context;

        public CreditCardAdapter(Context context, int textViewResourceId, List<CreditCard> itemList)
            : base()
        {
            items = itemList;
            _context = context;
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }
        public override long GetItemId(int position)
        {
            return 0;
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            TextView textView = new TextView(_context);

            var item = items[position];
            // CardNumber is shown through ToString, with no masking or formatting applied here.
            textView.Text = item.CardNumber.ToString();
            return textView;
        }
    }
}
