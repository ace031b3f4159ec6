using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Web.Script.Serialization;

using FormEditorGUI;

namespace FormEditor
{
    /// <summary>
    /// The XBAP's page: reads the host script's fe.initArgs, builds the editor through
    /// EditorFormFactory and hosts its window borderless.
    /// </summary>
    public partial class MainPage : Page
    {
        private HostPageCommunication _comInterface;

        public MainPage()
        {
            InitializeComponent();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            var form = CreateForm();
            // CreateForm has already logged the failure and closed the connector.
            if (form == null)
                return;
            // A form must be non-top-level before it can become the child of a WindowsFormsHost.
            form.TopLevel = false;
            form.WindowState = FormWindowState.Normal;
            form.FormBorderStyle = FormBorderStyle.None;
            form.FormClosed += CloseBrowserWindow;
            // Closing the browser exits the application; the form is closed with it.
            System.Windows.Application.Current.Exit += (s, ea) => form.Close();
            FormHost.Child = form;
        }

        /// <summary>
        /// When the user closes the editor itself, the browser window is closed as well, so that
        /// it does not remain open in a defunct state.
        /// </summary>
        private void CloseBrowserWindow(object sender, FormClosedEventArgs e)
        {
            var thisWindowHandle = new WindowInteropHelper(System.Windows.Application.Current.MainWindow);
            if (thisWindowHandle.Handle != IntPtr.Zero)
            {
                var root = NativeMethods.GetAncestor(thisWindowHandle.Handle, NativeMethods.GaFlags.Root);
                NativeMethods.PostMessage(root, NativeMethods.WmClose, IntPtr.Zero, IntPtr.Zero);
            }
        }

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            if (_comInterface != null)
                _comInterface.Close();
        }

        private MainEditorForm CreateForm()
        {
            // fe.initArgs is the host page's script object: language, readonly, isQForm, the form
            // (id, name, revision, Base64 XML) and the field sets and views as JSON arrays.
            dynamic page = BrowserInteropHelper.HostScript.parent;
            dynamic formArgs = page.fe.initArgs;
            var info = new FormInfo(
                (uint)formArgs.form.id,
                Convert.FromBase64String((string)formArgs.form.xml),
                (string)formArgs.form.name,
                (string)formArgs.form.revision);
            var json = new JavaScriptSerializer();
            var fieldSets = json.Deserialize<FieldSet[]>((string)formArgs.fieldSets);
            var views = json.Deserialize<View[]>((string)formArgs.views);

            _comInterface = new HostPageCommunication(page);
            var form = new EditorFormFactory().CreateForm(_comInterface, info, (string)formArgs.language,
                (bool)formArgs.@readonly, (bool)formArgs.isQForm, fieldSets, views);
            if (form != null)
                form.Hide();
            return form;
        }
    }
}
