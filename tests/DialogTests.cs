/*
 * Runs finished dialogs through Ui.Run and checks what a user sees and what the dialog hands back.
 * This covers the title, the placement on the screen, task buttons, the result structures built on
 * Ok, field validation and hyperlinks. Each test builds a construct with false as its last
 * argument, where the designer tests pass true, sets its options, and then acts on the shown
 * dialog in the callback. Ui.Run collects the names of started tasks and the handed structures
 * into the lists passed to it. It also returns the dialog, so that DialogResult can be checked
 * afterwards.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AutoMate.Plugins.Dialogs.FormDesigner.Core;
using AutoMate.Resources.Plugins.Dialogs;
using Xunit;

public class DialogTests
{
    [Fact]
    public void RunShowsTheSavedLayoutWithItsTitleAtItsPlace()
    {
        var construct = Ui.Construct(Ui.TempFile(), false);
        System.IO.File.WriteAllText(construct.FileName, Ui.Layout(Ui.Obj("Label", "label1", "Text=Hello")));
        construct.Title = "Greeting";
        construct.Placement = DialogPlacement.UpperLeft;
        Ui.Run(construct, dialog =>
        {
            Assert.True(dialog.Visible);
            Assert.Equal("Greeting", dialog.Text);
            Assert.Equal("Hello", dialog.Find("label1").Text);
            // UpperLeft puts the dialog at the top-left corner of its screen's bounds.
            Assert.Equal(Screen.FromControl(dialog).Bounds.Location, dialog.Location);
        });
    }

    /// <summary>
    /// Customized reads CustomPositionX and CustomPositionY as text: 30 and 40 place the dialog at
    /// (30,40), while a blank x together with a non-numeric y falls back to the top-left corner.
    /// </summary>
    [Theory]
    [InlineData(DialogPlacement.Centered, "", "", "center", "center")]
    [InlineData(DialogPlacement.UpperRight, "", "", "right", "top")]
    [InlineData(DialogPlacement.LowerRight, "", "", "right", "bottom")]
    [InlineData(DialogPlacement.LowerLeft, "", "", "left", "bottom")]
    [InlineData(DialogPlacement.Customized, "30", "40", "30", "40")]
    [InlineData(DialogPlacement.Customized, "", "x", "left", "top")]
    public void PlacementPutsTheDialogOnTheScreen(DialogPlacement placement, string x, string y, string left, string top)
    {
        var construct = Ui.Embedded(Ui.Layout(), false);
        construct.Placement = placement;
        construct.CustomPositionX = x;
        construct.CustomPositionY = y;
        Ui.Run(construct, dialog =>
        {
            Rectangle screen = Screen.FromControl(dialog).Bounds;
            // The candidates for each axis are near edge, centre and far edge; on a 1920-wide
            // screen with a 300-wide dialog the centre x is (1920-300)/2 = 810 and the right x is
            // 1620.
            int[] xs = { screen.Left, (screen.Width - dialog.Width) / 2, screen.Width - dialog.Width };
            int[] ys = { screen.Top, (screen.Height - dialog.Height) / 2, screen.Height - dialog.Height };
            Assert.Equal(left == "left" ? xs[0] : left == "center" ? xs[1] : left == "right" ? xs[2] : int.Parse(left), dialog.Left);
            Assert.Equal(top == "top" ? ys[0] : top == "center" ? ys[1] : top == "bottom" ? ys[2] : int.Parse(top), dialog.Top);
        });
    }

    [Fact]
    public void ATaskButtonStartsItsTaskOnceAtAnyDepthAndAPlainButtonNothing()
    {
        var tasks = new List<string>();
        // Tasks are set through the buttons' Task property, two of the buttons nested in a group
        // box and a panel, and button2 has none; the test expects each task name once, in click
        // order, and nothing from button2.
        Ui.Run(Ui.Embedded(Ui.Layout(Ui.Obj("Button", "button1", "Task=run.aml"), Ui.Obj("Button", "button2"),
            Ui.Obj("GroupBox", "groupBox1", "Controls=" + Ui.Obj("Button", "button3", "Task=group.aml")),
            Ui.Obj("Panel", "panel1", "Controls=" + Ui.Obj("Button", "button4", "Task=panel.aml"))), false), dialog =>
        {
            dialog.Find("button1").Invoke(new MethodInvoker(((Button)dialog.Find("button1")).PerformClick));
            foreach (string name in new[] { "button2", "button3", "button4" })
                ((Button)dialog.Find(name)).PerformClick();
        }, tasks: tasks);
        Assert.Equal(new[] { "run.aml", "group.aml", "panel.aml" }, tasks);
    }

    [Fact]
    public void OkHandsTheShortResultAndWithResultStructureAllASecondOne()
    {
        // Ui.Run adds each structure the dialog hands back to this list.
        var structures = new List<AutoMateType>();
        // radioButton2 sits 30 pixels below radioButton1 in the group, and the list box and combo
        // box items are separated by a bar.
        var construct = Ui.Embedded(Ui.Layout(
            Ui.Obj("Label", "label1", "Text=Name"),
            Ui.Obj("TextBox", "textBox1"),
            Ui.Obj("CheckBox", "checkBox1"),
            Ui.Obj("GroupBox", "groupBox1", "Controls=" + Ui.Obj("RadioButton", "radioButton1") + Ui.Obj("RadioButton", "radioButton2", "Location=0, 30")),
            Ui.Obj("ListBox", "listBox1", "Items=a|b"),
            Ui.Obj("ComboBox", "comboBox1", "Items=x|y"),
            Ui.Obj("DateTimePicker", "dateTimePicker1"),
            Ui.Obj("TrackBar", "trackBar1")), false);
        // A non-empty ResultStructureAll asks for a second structure, named after this value, that
        // also holds properties such as Enabled.
        construct.ResultStructureAll = "All";
        Ui.Run(construct, dialog =>
        {
            dialog.Find("textBox1").Text = "Ann";
            ((CheckBox)dialog.Find("checkBox1")).Checked = true;
            ((RadioButton)dialog.Find("radioButton2")).Checked = true;
            ((ListBox)dialog.Find("listBox1")).SelectedIndex = 1;
            ((TrackBar)dialog.Find("trackBar1")).Value = 3;
            ((ComboBox)dialog.Find("comboBox1")).SelectedIndex = 0;
            ((DateTimePicker)dialog.Find("dateTimePicker1")).Value = new System.DateTime(2026, 12, 14);
            dialog.Ok();
        }, structures);

        Assert.Equal(2, structures.Count);
        // Properties are named Result.<control>.<property>, with values as strings: check states
        // as True or False, the track bar as 3, and the list box and combo box by their selected
        // item text.
        var result = structures[0].Properties.ToDictionary(p => p.Name, p => p.Value);
        Assert.Equal("Test", result["Result.Text"]);
        Assert.Equal("Name", result["Result.label1.Text"]);
        Assert.Equal("Ann", result["Result.textBox1.Text"]);
        Assert.Equal("True", result["Result.checkBox1.Checked"]);
        Assert.Equal("False", result["Result.radioButton1.Checked"]);
        Assert.Equal("True", result["Result.radioButton2.Checked"]);
        Assert.Equal("b", result["Result.listBox1.SelectedItem"]);
        Assert.Equal("3", result["Result.trackBar1.Value"]);
        Assert.Equal("x", result["Result.comboBox1.SelectedItem"]);
        // The date is compared through ToString, so the expected text follows the culture of the
        // machine running the test.
        Assert.Equal(new System.DateTime(2026, 12, 14).ToString(), result["Result.dateTimePicker1.Value"]);
        Assert.DoesNotContain("Result.textBox1.Enabled", result.Keys);
        // The result also carries a generated type, TempResult, with one property per control;
        // each such property's type exposes the control's values as getters.
        Assert.Equal("TempResult", structures[0].DerivedType.Name);
        Assert.NotNull(structures[0].DerivedType.GetProperty("textBox1"));
        Assert.Equal("get_radioButton2", structures[0].DerivedType.GetProperty("radioButton2").GetGetMethod().Name);
        Assert.Equal("get_Checked", structures[0].DerivedType.GetProperty("checkBox1").PropertyType.GetProperty("Checked").GetGetMethod().Name);

        var all = structures[1].Properties.ToDictionary(p => p.Name, p => p.Value);
        Assert.Equal("All", structures[1].StructureName);
        Assert.Equal("Ann", all["All.textBox1.Text"]);
        Assert.Equal("True", all["All.textBox1.Enabled"]);
    }

    [Fact]
    public void CancelHandsNoResult()
    {
        var structures = new List<AutoMateType>();
        // The callback presses nothing, so Ok never runs and the test expects no structure.
        Ui.Run(Ui.Embedded(Ui.Layout(Ui.Obj("TextBox", "textBox1")), false), dialog => { }, structures);
        Assert.Empty(structures);
    }

    /// <summary>
    /// Each row gives the field type, its Validation and InputMask, the typed text and the R
    /// resource name of the expected message, or null when Ok should pass. OnlyNumbers rejects 4.2
    /// and accepts 42, an empty OnlyNumbers field reports SpecifyText, and a Regex with an empty
    /// mask accepts anything.
    /// </summary>
    [Theory]
    [InlineData("TextBox", "NotBlank", "", "", "SpecifyText")]
    [InlineData("TextBox", "None", "", "", null)]
    [InlineData("TextBox", "OnlyNumbers", "", "4.2", "SpecifyNumber")]
    [InlineData("TextBox", "OnlyNumbers", "", "42", null)]
    [InlineData("RichTextBox", "OnlyNumbers", "", "", "SpecifyText")]
    [InlineData("RichTextBox", "Regex", "^[a-z]+$", "abc1", "SpecifyProperValue")]
    [InlineData("ComboBox", "Regex", "^[a-z]+$", "abc", null)]
    [InlineData("ComboBox", "Regex", "", "anything", null)]
    [InlineData("ComboBox", "NotBlank", "", "", "SpecifyText")]
    public void OkChecksAFieldByItsValidation(string type, string validation, string mask, string text, string message)
    {
        var seen = new List<string>();
        var dialog = Ui.Run(Ui.Embedded(Ui.Layout(Ui.Obj(type, "field1", "Validation=" + validation, "InputMask=" + mask)), false), shown =>
        {
            Control field = shown.Find("field1");
            field.Text = text;
            seen = Ui.Answer("OK");
            shown.Ok();
            // On a failed check the focus moves to the failing field and the dialog ends with
            // DialogResult Cancel.
            if (message != null)
                Assert.Same(field, shown.ActiveControl);
        });
        Assert.Equal(message == null ? DialogResult.OK : DialogResult.Cancel, dialog.DialogResult);
        // The message is the named resource formatted with the field name as {0} and the mask as
        // {1}.
        string expected = message == null ? null : string.Format((string)typeof(R).GetProperty(message).GetValue(null), "field1", mask);
        Assert.Equal(expected, seen.SingleOrDefault());
    }

    [Fact]
    public void FieldsAreCheckedInTabOrderInsideContainersToo()
    {
        var seen = new List<string>();
        // Tab order decides the order of checks: panel1 (TabIndex 1) comes before second (TabIndex
        // 2), so its child first is checked first and only its message appears.
        Ui.Run(Ui.Embedded(Ui.Layout(
            Ui.Obj("TextBox", "second", "Validation=NotBlank", "TabIndex=2"),
            Ui.Obj("Panel", "panel1", "TabIndex=1", "Controls=" + Ui.Obj("TextBox", "first", "Validation=NotBlank"))), false), dialog =>
        {
            seen = Ui.Answer("OK");
            dialog.Ok();
        });
        Assert.Equal(new[] { string.Format(R.SpecifyText, "first") }, seen);
    }

    [Theory]
    [InlineData("example.org", "http://example.org")]
    [InlineData("https://example.org", "https://example.org")]
    [InlineData("", "")]
    public void ALinkOpensItsHyperLinkAndShowsTheErrorWhenItCannot(string link, string opened)
    {
        var seen = new List<string>();
        Ui.Run(Ui.Embedded(Ui.Layout(Ui.Obj("LinkLabel", "linkLabel1", "HyperLink=" + link)), false), dialog =>
        {
            var label = (AutoMate.Plugins.Dialogs.FormDesigner.Controls.LinkLabel)dialog.Find("linkLabel1");
            seen = Ui.Answer("OK");
            Ui.Call(label, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
            Assert.Equal(opened, label.HyperLink);
        });
        // This machine has no program that opens links, so each try ends in the error message.
        Assert.Equal(link == "" ? new string[0] : new[] { R.ErrorDialogHyperLinkNotValid }, seen);
    }
}
