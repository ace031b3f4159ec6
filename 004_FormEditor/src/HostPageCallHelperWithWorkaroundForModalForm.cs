/*
 * Wraps the blocking host call for code that runs inside a modal dialog. When a Form.ShowDialog
 * frame is on the call stack, Execute first shows a script alert whose text is a new GUID. A
 * background task keeps scanning top-level windows until it finds that alert and clicks its
 * button, and only then is the base blocking call made. Without a modal dialog, the base call runs
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Interop;
using Common.Logging;

namespace FormEditor
{
    public class HostPageCallHelperWithWorkaroundForModalForm<TResult> : HostPageCallHelper<TResult> {
        private static readonly ILog Log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Holds every public ShowDialog overload of Form; HasModalForm compares stack frames
        /// against these.
        /// </summary>
        private static ICollection<MethodInfo> _formShowDialogMethods = InitFormShowDialogMethods();
        private static ICollection<MethodInfo> InitFormShowDialogMethods() {
            var f = typeof(Form).GetMethods().Where(x => x.Name == "ShowDialog").ToList();
            _formShowDialogMethods = f;
            return f;
        }
		public override TResult Execute(Action action) {

            // Only callers that are inside a ShowDialog call take the alert path.
            if (!HasModalForm()) {
				return base.Execute(action);
			}

            Log.Debug(CultureInfo.InvariantCulture, m => m("Application has a modal form."));

			var cts = new CancellationTokenSource();

			try {

				var randomId = Guid.NewGuid();

                // The polling task is started before the alert is shown because the alert call
                // blocks until its button is clicked.
                Task.Factory.StartNew(
                    () => CloseScriptAlert(cts.Token, randomId.ToString()),
                    cts.Token);

                // The GUID as alert text lets the scanner tell this alert apart from any other
                // dialog.
                BrowserInteropHelper.HostScript.alert(randomId.ToString());

                return base.Execute(action);

			} finally {
				// Cancelling stops the polling loop even if the alert was never found or
				// base.Execute threw.
				cts.Cancel();
			}
		}

        /// <summary>
        /// Walks the whole current stack without file information and returns true as soon as any
        /// frame's method is a ShowDialog overload.
        /// </summary>
        private static bool HasModalForm() {

            var stackTrace = new StackTrace(false);

            for (int i = 0; i < stackTrace.FrameCount; i++) {
                StackFrame frame = stackTrace.GetFrame(i);
                if (_formShowDialogMethods.Contains(frame.GetMethod())) {
                    return true;
                }
            }

            return false;
        }

		private static void CloseScriptAlert(CancellationToken token, string callId) {
			NativeMethods.EnumWindowProc ewp = null;

			var alertClosed = false;

			// Repeats full window scans with no delay until the alert is clicked or the token is
			// cancelled.
			while (!token.IsCancellationRequested) {

				if (ewp == null) {
					ewp = (hwnd, cv) => {
						// A window counts as the alert only if it has a Static child whose text is
						// the GUID; its first Button child then gets a BM_CLICK.
						var alert = NativeMethods.FindWindowEx(hwnd, IntPtr.Zero, "Static", callId);
						if (alert != IntPtr.Zero) {
							var button = NativeMethods.FindWindowEx(hwnd, IntPtr.Zero, "Button", null);
							if (button != IntPtr.Zero) {
								NativeMethods.SendMessage(button, NativeMethods.BM_CLICK, IntPtr.Zero, IntPtr.Zero);
								alertClosed = true;
								Log.Debug(CultureInfo.InvariantCulture, m => m("Button found on alert and clicked."));
								// Returning false stops EnumWindows after the click, and
								// alertClosed ends the outer loop.
								return false;
							}
						}
						return true;
					};
				}

				// The local keeps the delegate referenced while native EnumWindows calls back into
				// it.
				var proc = ewp;
				NativeMethods.EnumWindows(proc, 0);

				if (alertClosed) {
					break;
				}
			}

		}
    }
}
