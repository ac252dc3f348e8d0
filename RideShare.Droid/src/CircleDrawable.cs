using Android.Graphics;
using Android.Graphics.Drawables;

namespace RideShare.Droid
{
	/// <summary>
	/// A profile picture shown in a circle.
	/// </summary>
	public class CircleDrawable : Drawable
	{
		public CircleDrawable (Bitmap bitmap)
		{
			Bitmap = bitmap;
		}

		public Bitmap Bitmap { get; private set; }
	}
}
