/*
 * Turns a callback-based host call into a blocking call. Execute creates a pending task, starts
 * the action and waits for its result; a later Invoke completes that task with a result or an
 * exception. Only one call can be pending at a time, because both methods share a single
 * completion source.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Common.Logging;

namespace FormEditor
{
    public class HostPageCallHelper<TResult>
    {
		private static readonly ILog Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Set by Execute and cleared by Invoke, so Invoke completes only the call that is pending.
        /// </summary>
        private TaskCompletionSource<TResult> _tcs;

        public virtual TResult Execute(Action action) {
            var tcs = _tcs = new TaskCompletionSource<TResult>();
            action.Invoke();
            // Blocks the calling thread until Invoke completes the task; an exception set there
            // comes out of Result wrapped in an AggregateException.
            return tcs.Task.Result;
        }

		public virtual void Invoke(bool isError, Func<TResult> createResult) {
			// The field is cleared before completing, so a second Invoke for the same call finds
			// null.
			var tcs = _tcs;
            _tcs = null;

			if (isError) {
                var exception = new InvalidOperationException();
                Log.Debug(CultureInfo.InvariantCulture, m => m("Executing SetException: {0}", exception));
				tcs.SetException(exception);
                Log.Info(CultureInfo.InvariantCulture, m => m("SetException: {0}", exception));
			} else {
                TResult result;
                try {
                    result = createResult();
                } catch (Exception exception) {
                    tcs.SetException(exception);
                    // The decode failure both faults the waiting Execute and is rethrown to
                    // whoever called Invoke.
                    throw;
                }
				Log.Debug(CultureInfo.InvariantCulture, m => m("Executing SetResult([{0}])", result));
				tcs.SetResult(result);
                Log.Info(CultureInfo.InvariantCulture, m => m("SetResult([{0}])", result));
			}
		}
	}
}
