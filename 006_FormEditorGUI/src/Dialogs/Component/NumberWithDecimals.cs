using System.Windows.Forms;

namespace FormEditorGUI.Dialogs.Component
{
    /// <summary>
    /// The decimal editor of 010 (linked from its folder by the csproj), with the ReadOnly setter
    /// the form editor's dialogs use.
    /// </summary>
    public class NumberWithDecimals : ProductDefintionEditorGUI.Dialogs.Component.NumberWithDecimals
    {
        public bool ReadOnly
        {
            set
            {
                foreach (Control c in Controls)
                    if (c is TextBox) ((TextBox)c).ReadOnly = value;
            }
        }
    }
}
