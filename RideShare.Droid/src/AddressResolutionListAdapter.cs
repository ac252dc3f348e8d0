/*
 * Feeds the address resolution ListView one flat list of rows. The rows are a header, the first
 * list's entries, a second header, then the second list's entries. Every row, header or entry, is
 * drawn with the platform's single-line text layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using static LanreLix.Core.LanreLixSDK;
using Java.Lang;
using RideShare.Core;
using RideShare.Core.Geocoding;
using RideShare.Core.Models;

namespace RideShare.Droid
{
	public class AddressResolutionListAdapter<T> : BaseAdapter<T> where T : GooglePlaceSearch, new()
	{
		private Activity activity;
		private List<object> mixedList;
		/// <summary>
		/// With 2 autocomplete and 3 place entries, Count is 7. Positions 0 and 3 are headers, 1–2
		/// are addresses and 4–6 are places.
		/// </summary>
		public AddressResolutionListAdapter(Activity activity, List<T> autocomplete, List<T> places)
		{
			this.activity = activity;

			mixedList = new List<object>();
			mixedList.Add(new SeparatorListItem("ADDRESSES"));
			mixedList.AddRange(autocomplete);
			mixedList.Add(new SeparatorListItem("PLACES"));
			mixedList.AddRange(places);
		}



		#region implemented abstract members of BaseAdapter

		public override Java.Lang.Object GetItem (int position)
		{
			return null;
		}

		/// <summary>
		/// The row id is simply its position in the mixed list.
		/// </summary>
		public override long GetItemId (int position)
		{
			return position;
		}

		public override Android.Views.View GetView (int position, Android.Views.View convertView, ViewGroup parent)
		{ 
			ViewHolder viewHolder;
			// Rows are recycled: a new view gets a ViewHolder stored in its Tag, and a reused view
			// reads it back, which avoids repeated FindViewById calls.
			if (convertView == null)
			{ // otherwise create a new one!
				convertView = activity.LayoutInflater.Inflate (Android.Resource.Layout.SimpleListItem1, null);
				viewHolder = new ViewHolder();
				viewHolder.Description = convertView.FindViewById<TextView> (Android.Resource.Id.Text1);
				convertView.Tag = viewHolder;
			}
			else
			{
				viewHolder = (ViewHolder) convertView.Tag;
			}

			var w = mixedList[position];

			if (w.GetType() == typeof(SeparatorListItem))
			{
				viewHolder.Description.Text = (w as SeparatorListItem).Name;

			}

			else
			{
				viewHolder.Description.Text = (w as GooglePlaceSearch).Name;

			}



			return convertView;
		}

		public override int Count {
			get {
				return mixedList.Count();
			}
		}

		#endregion

		public override T this[int position] {
			get {
				return (T) mixedList [position];
			}
		}

		/// <summary>
		/// Returns the raw row, header or entry; the activity's click handler reads rows through
		/// this.
		/// </summary>
		public object GetItemXamarin (int position)
		{
			return mixedList [position];
		}

		private class ViewHolder : Java.Lang.Object
		{
			public TextView Description;
		}
	}
}
