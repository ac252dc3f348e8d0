/*
 * Sink receiving log and session models of any type from the SDK.
 */
namespace LanreLix.Core
{
	public interface IDispatcher
	{
		void Dispatch<T>(T model);
	}
}
