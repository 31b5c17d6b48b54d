using System.IO;
using System.Linq;
using System.Windows.Forms;
using AutoMate.Plugins.Dialogs.FormDesigner.Controls;
using Xunit;

public class DesignerTests
{
    [Fact]
    public void PlacedControlsAreSavedToTheFileAndReopen()
    {
        string file = Ui.TempFile();
        Ui.Design(Ui.Construct(file, true), (ide, dialog, designer) =>
        {
            Control box = ide.Place("TextBox", 40, 30);
            Assert.IsType<AutoMate.Plugins.Dialogs.FormDesigner.Controls.TextBox>(box);
            Assert.Equal("Properties - textBox1", ide.PropertyGridCaption);
            Assert.Same(box, ide.PropertyGrid.SelectedObject);
            Assert.True(ide.Updated("mnuEditCut").Enabled);
            ide.Menu("mnuFileSave");
        });
        Assert.StartsWith("<AutoMateDialogDesigner>", File.ReadAllText(file));
        Ui.Design(Ui.Construct(file, true), (ide, dialog, designer) =>
        {
            Assert.Equal("textBox1", designer.Controls.Cast<Control>().Single().Name);
        });
    }
}

public class LayoutRuleTests
{
    [Fact]
    public void TheDialogKeepsItsSizeAndLocationThroughSaveAndLoad()
    {
        string file = Ui.TempFile();
        Ui.Design(Ui.Construct(file, true), (ide, dialog, designer) =>
        {
            dialog.Size = new System.Drawing.Size(560, 420);
            dialog.Location = new System.Drawing.Point(30, 20);
            designer.Dirty = true;
            ide.Menu("mnuFileSave");
        });
        Ui.Design(Ui.Construct(file, true), (ide, dialog, designer) =>
        {
            Assert.Equal(new System.Drawing.Size(560, 420), dialog.Size);
            Assert.Equal(new System.Drawing.Point(30, 20), dialog.Location);
        });
    }
}
