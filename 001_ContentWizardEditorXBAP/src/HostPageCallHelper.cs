/*
 * Turns a host page call that answers through a later callback into a blocking call. Execute
 * stores a fresh pending task source and starts the call. Invoke is called by the page; it takes
 * that source, clears the field and completes it with a result or an error. Execute then returns
 * that result or throws that error.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;

using Common.Logging;

namespace ContentWizardEditorXBAP
{
    public class HostPageCallHelper<TResult>
    {
        private static readonly ILog Log = LogManager.GetCurrentClassLogger();

        private TaskCompletionSource<TResult> _tcs;

        public virtual TResult Execute(Action action)
        {
            TaskCompletionSource<TResult> tcs = _tcs = new TaskCompletionSource<TResult>();
            action();
            // Blocks until Invoke completes the source; a failure comes out of Result as an
            // AggregateException.
            return tcs.Task.Result;
        }

        public virtual void Invoke(bool isError, Func<TResult> createResult)
        {
            // Expects a preceding Execute to have set the source; clearing it means a second
            // Invoke for the same call finds nothing pending.
            TaskCompletionSource<TResult> tcs = _tcs;
            _tcs = null;

            if (isError)
            {
                var error = new InvalidOperationException();
                Log.Debug(CultureInfo.InvariantCulture, m => m("Executing SetException: {0}", error));
                tcs.SetException(error);
                Log.Info(CultureInfo.InvariantCulture, m => m("SetException: {0}", error));
            }
            else
            {
                TResult xml;
                try
                {
                    xml = createResult();
                }
                catch (Exception ex)
                {
                    Log.Info(CultureInfo.InvariantCulture, m => m("SetException: {0}", ex));
                    tcs.SetException(ex);
                    throw;
                }
                Log.Debug(CultureInfo.InvariantCulture, m => m("Executing SetResult([{0}])", xml));
                tcs.SetResult(xml);
                Log.Info(CultureInfo.InvariantCulture, m => m("SetResult([{0}])", xml));
            }
        }
    }
}
