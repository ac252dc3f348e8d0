/*
 * Holds one name string, set at construction and changeable later through Name.
 */
using System;

namespace RideShare.Droid
{
	public class SeparatorListItem
	{
		private String name;
		public SeparatorListItem (string name)
		{
			this.name = name;
		}

		public string Name {
			get{ return name; }
			set{ name = value; }
		}
	}
}
