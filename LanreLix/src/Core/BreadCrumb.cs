namespace LanreLix.Core
{
	/// <summary>
	/// Has no members beyond a constructor; LanreLixSDK holds one shared instance.
	/// </summary>
	public class BreadCrumb
	{
		public BreadCrumb()
		{
		}
	}
}
