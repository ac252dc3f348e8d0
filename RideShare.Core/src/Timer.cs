/*
 * Runs a callback repeatedly on the thread pool after an initial delay, stopping once its own
 * token is cancelled, which Dispose does.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace RideShare.Core
{
    public sealed class Timer : CancellationTokenSource, IDisposable
    {
        public Timer(TimerCallback callback, object state, int dueTime, int period)
        {
            // NotOnCanceled skips the loop entirely if cancellation happens during the initial
            // delay.
            Task.Delay(dueTime, Token).ContinueWith(async (t, s) =>
            {
                var tuple = (Tuple<TimerCallback, object>)s;

                while (!IsCancellationRequested)
                {
                    // Not awaited, so the period counts from each launch and slow callbacks can
                    // overlap.
                    Task.Run(() => tuple.Item1(tuple.Item2));
                    await Task.Delay(period);
                }
            }, Tuple.Create(callback, state), CancellationToken.None, TaskContinuationOptions.NotOnCanceled | TaskContinuationOptions.ExecuteSynchronously | TaskContinuationOptions.NotOnFaulted, TaskScheduler.Default);
        }

		public void Dispose()
		{
			this.Cancel ();
		}
	}
}
