/*
 * Sets up logging at application start, sending Common.Logging output at every level to .NET trace
 * listeners.
 */
using System.Windows;
using Common.Logging;
using Common.Logging.Simple;

namespace FormEditor
{
    /// <summary>
    /// Interaction logic for Application.xaml
    /// </summary>
    public partial class App : Application
    {
        private void Application_OnStartup(object sender, StartupEventArgs e)
        {
            LogManager.Adapter = new TraceLoggerFactoryAdapter(LogLevel.All, true, true, true, null, false);
        }
    }
}
