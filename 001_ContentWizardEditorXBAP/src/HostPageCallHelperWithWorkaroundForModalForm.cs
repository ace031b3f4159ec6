/*
 * Runs host page calls while a Windows Forms modal dialog is on the call stack. When ShowDialog is
 * found on the stack, Execute starts a background poller. It then has the host script show a
 * confirm box whose text is a fresh GUID. The poller finds that box by its text and clicks its
 * button, and the call then goes through the base helper. Leaving Execute cancels the token and
 * stops the poller.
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

namespace ContentWizardEditorXBAP
{
    public class HostPageCallHelperWithWorkaroundForModalForm<TResult> : HostPageCallHelper<TResult>
    {
        private static readonly ILog Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Holds every public ShowDialog overload of Form, which HasModalForm compares against each
        /// stack frame.
        /// </summary>
        static ICollection<MethodInfo> _formShowDialogMethods = InitFormShowDialogMethods();

        static ICollection<MethodInfo> InitFormShowDialogMethods()
        {
            List<MethodInfo> formShowDialogMethods = typeof (Form).GetMethods().Where(x => x.Name == "ShowDialog").ToList();
            _formShowDialogMethods = formShowDialogMethods;
            return formShowDialogMethods;
        }

        public override TResult Execute(Action action)
        {
            if (!HasModalForm())
            {
                return base.Execute(action);
            }

            Log.Debug(CultureInfo.InvariantCulture, m => m("Application has a modal form."));
            var cts = new CancellationTokenSource();
            try
            {
                Guid randomId = Guid.NewGuid();
                // The poller starts before confirm because confirm waits until its box is closed;
                // the GUID lets the poller pick out this box only.
                Task.Factory.StartNew(() => CloseScriptAlert(cts.Token, randomId.ToString()), cts.Token);

                dynamic script = BrowserInteropHelper.HostScript;
                script.confirm(randomId.ToString());
                return base.Execute(action);
            }
            finally
            {
                // Stops the poller if it never found the box, for example when confirm or the call
                // throws.
                cts.Cancel();
            }
        }

        private static bool HasModalForm()
        {
            var st = new StackTrace(false);
            // A match at any depth counts, so ShowDialog several calls up still marks a modal form
            // as open.
            for (int i = 0; i < st.FrameCount; i++)
            {
                StackFrame sf = st.GetFrame(i);
                if (_formShowDialogMethods.Contains(sf.GetMethod()))
                    return true;
            }

            return false;
        }

        private static void CloseScriptAlert(CancellationToken token, string callId)
        {
            bool alertClosed = false;
            NativeMethods.EnumWindowProc wnd = null;

            // Polls with no delay until the box is clicked or Execute cancels the token.
            while (!token.IsCancellationRequested)
            {
                if (wnd == null)
                {
                    // The delegate is built once and kept in a local, so every EnumWindows pass
                    // uses the same one. Returning false ends the current enumeration once the
                    // button has been clicked.
                    wnd = (hwnd, p) =>
                          {
                              IntPtr result = NativeMethods.FindWindowEx(hwnd, IntPtr.Zero, "Static", callId);
                              if (result != IntPtr.Zero)
                              {
                                  var result2 = NativeMethods.FindWindowEx(hwnd, IntPtr.Zero, "Button", null);
                                  if (result2 != IntPtr.Zero)
                                  {
                                      NativeMethods.SendMessage(result2, NativeMethods.BM_CLICK, IntPtr.Zero, IntPtr.Zero);
                                      alertClosed = true;
                                      Log.Debug(CultureInfo.InvariantCulture, m => m("Button found on alert and clicked."));
                                      return false;
                                  }
                              }

                              return true;
                          };
                }

                NativeMethods.EnumWindows(wnd, 0);
                if (alertClosed)
                    break;
            }
        }
    }
}
