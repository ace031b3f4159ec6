/*
 * Sets up logging at application startup, so the Log calls in the host page helpers write through
 * .NET tracing at every level.
 */
using System.Windows;

using Common.Logging;
using Common.Logging.Simple;

namespace ContentWizardEditorXBAP
{
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            LogManager.Adapter = new TraceLoggerFactoryAdapter(LogLevel.All, true, true, true, null, false);
        }
    }
}
