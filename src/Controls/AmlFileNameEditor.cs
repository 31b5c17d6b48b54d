/*
 * Property-grid editor for a Button's task file: it opens a file dialog filtered to .aml files
 * with the current path filled in, and returns the chosen path, or the old value when the dialog
 * is not confirmed.
 */
namespace AutoMate.Plugins.Dialogs.FormDesigner.Controls
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    /// <summary>
    /// Picks the task file of a Button in the property grid.
    /// </summary>
    public class AmlFileNameEditor : FileNameEditor
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                InitializeDialog(openFileDialog);
                openFileDialog.FileName = value as string;
                // A cancelled dialog hands back the incoming value, so the property stays as it
                // was.
                return openFileDialog.ShowDialog() == DialogResult.OK ? openFileDialog.FileName : value;
            }
        }

        protected override void InitializeDialog(OpenFileDialog openFileDialog)
        {
            openFileDialog.Filter = "Task files (*.aml)|*.aml|All files (*.*)|*.*";
        }
    }
}
