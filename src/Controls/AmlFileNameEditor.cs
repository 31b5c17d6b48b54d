namespace AutoMate.Plugins.Dialogs.FormDesigner.Controls
{
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    /// <summary>
    /// Picks the task file of a Button in the property grid.
    /// </summary>
    public class AmlFileNameEditor : FileNameEditor
    {
        protected override void InitializeDialog(OpenFileDialog openFileDialog)
        {
            openFileDialog.Filter = "Task files (*.aml)|*.aml|All files (*.*)|*.*";
        }
    }
}
