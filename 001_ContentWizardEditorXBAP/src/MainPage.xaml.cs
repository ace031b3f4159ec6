using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

using Microsoft.CSharp.RuntimeBinder;
using Common.Logging;
using ProductDefinitionEditorGui;
using ProductDefinitionObjectConverter;
using RepClientCB;
using System.Windows.Interop;
using System.Globalization;

namespace ContentWizardEditorXBAP
{
	public partial class MainPage : Page
	{
		private static readonly ILog Log = LogManager.GetCurrentClassLogger();
	    private Interface _comInterface;
        private XMLConverter _converter;

		public MainPage()
		{
			InitializeComponent();
		}
		private void Page_Loaded(object sender, RoutedEventArgs e)
		{
            var form = CreateForm();
            // No form means the editor could not open; the failure is already logged.
            if (form == null)
                return;
            // A form must be non-top-level before it can become the child of a WindowsFormsHost.
            form.TopLevel = false;
            form.WindowState = FormWindowState.Normal;
            form.FormBorderStyle = FormBorderStyle.None;
            form.FormClosed += CloseBrowserWindow;

            // The XBAP is added in "multi top-level" window mode. That means the main form of the Firefox window contains
            // the header as well and the XBAP window has no parent. When the application exits the XBAP window is closed as
            // well. But the main form still remains open for Firefox, so we had to register Application.Exit event
            // and close out form when that happens (browser is closed)
            System.Windows.Application.Current.Exit += (s, ea) => form.Close();
            FormHost.Child = form;
		}

        /// <summary>
        /// In case of abnormal exit (the user closed our form instead of using the closest on the browser window) the
        /// browser window should be closed as well, so that it does not remain open in a defunct state.
        /// </summary>
        private void CloseBrowserWindow(object sender, FormClosedEventArgs e)
        {
            var thisWindowHandle = new WindowInteropHelper(System.Windows.Application.Current.MainWindow); // Actually the Firefox Window
            // A zero handle means there is no native window to close, so nothing is posted.
            if (thisWindowHandle.Handle != IntPtr.Zero)
            {
                // Walk up to the root window and post WM_CLOSE to it there. PostMessage returns at
                // once, so the form's own close is not held up.
                var mainWindowHandleWithoutParent = NativeMethods.GetAncestor(thisWindowHandle.Handle, NativeMethods.GaFlags.Root);
                NativeMethods.PostMessage(mainWindowHandleWithoutParent, NativeMethods.WmClose, IntPtr.Zero, IntPtr.Zero);
            }
        }

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            // These fields stay null if CreateForm failed before assigning them.
            if (_converter != null)
            {
                // Destroys XML parsers
                _converter.Dispose();
            }

            if (_comInterface != null)
            {
                
                // Close communication channels
                _comInterface.Close();
            }
        }

        private MainProductDefinitionEditorForm CreateForm()
        {
            // These members are resolved at run time against the host page script. A missing
            // member throws instead of returning null.
            dynamic args = BrowserInteropHelper.HostScript.parent.cwe;
            dynamic formArgs = args.initArgs;

            var language = formArgs.language;
            var isReadonly = formArgs.@readonly;
            var cmpvers = formArgs.cmpvers;
            // The definition XML comes over as Base64, and invalid input makes FromBase64String
            // throw a FormatException.
            var pdi = new ProductDefinitionInfo(
                (uint)formArgs.productDefinition.id,
                (string)formArgs.productDefinition.name,
                (string)formArgs.productDefinition.revision,
                Convert.FromBase64String(formArgs.productDefinition.xml));

            _comInterface = CreateCommunicationInterface();

            // The converter takes the communication interface, so that interface must be created
            // first.
            _converter = CreateConverter(language, _comInterface);
            var factory = new EditorFormFactory();
            MainProductDefinitionEditorForm form = factory.CreateForm(_comInterface, _converter, pdi, cmpvers, language, isReadonly);
            if (form != null)
                form.Hide();

            return form;
        }

        private static Interface CreateCommunicationInterface()
        {
            // Used for sending async messages to parent page (and downTree more)
            dynamic page = BrowserInteropHelper.HostScript.parent;
            var comInterface = new HostPageCommunication(page);
            return comInterface;
        }

        private static XMLConverter CreateConverter(string language, Interface comInterface)
        {
            XMLConverter.LoggerDelegate converterLogger = XmlConverterLog;
            return new XMLConverter(language, converterLogger, comInterface);
        }

        private static void XmlConverterLog(string line)
        {
            // The callback form builds the message only when Info logging is enabled.
            Log.Info(CultureInfo.InvariantCulture, m => m("{0}", line));
        }
	}
}
