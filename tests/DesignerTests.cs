/*
 * Drives the dialog designer IDE through the Ui helpers to check placing, saving, reopening,
 * closing, the View toggles, run mode, Help and property editing. Each test hands a construct to
 * Ui.Design: a file-backed one from Ui.Construct or an embedded one from Ui.Embedded, both with
 * true as their last argument. Ui.Design's callback gets the IDE, the dialog and the designer
 * surface, and Ui.Design returns the IDE. Saves made in the callback are checked afterwards,
 * either by reading the file or by passing ide.GetLayoutXml() into a fresh embedded construct.
 * LayoutRuleTests adds round-trip checks for the dialog's own size and position, and for the exact
 * text an embedded layout needs in order to load.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AutoMate.Plugins.Dialogs.FormDesigner.Controls;
using AutoMate.Resources.Plugins.Dialogs;
using Viklele.Win.Designer;
using Xunit;

public class DesignerTests
{
    [Fact]
    public void PlacedControlsAreSavedToTheFileAndReopen()
    {
        // Ui.TempFile gives a path that does not exist yet, as the closing test asserts; the first
        // Save creates the file and the second Ui.Design call opens it again.
        string file = Ui.TempFile();
        Ui.Design(Ui.Construct(file, true), (ide, dialog, designer) =>
        {
            Control box = ide.Place("TextBox", 40, 30);
            Assert.IsType<AutoMate.Plugins.Dialogs.FormDesigner.Controls.TextBox>(box);
            // Placing selects the new control: the property grid shows it, and the caption carries
            // the generated name textBox1.
            Assert.Equal("Properties - textBox1", ide.PropertyGridCaption);
            Assert.Same(box, ide.PropertyGrid.SelectedObject);
            Assert.Equal(new Point(40, 30), box.Location);
            ide.Menu("mnuFileSave");
        });
        Assert.StartsWith("<AutoMateDialogDesigner>", File.ReadAllText(file));
        Ui.Design(Ui.Construct(file, true), (ide, dialog, designer) =>
        {
            // Reopening restores the one saved control by its name and starts with nothing dirty.
            Assert.Equal("textBox1", designer.Controls.Cast<Control>().Single().Name);
            Assert.False(designer.Dirty);
        });
    }

    [Fact]
    public void AControlPlacedInAGroupBoxStaysInItThroughSaveAndLoad()
    {
        Point placed = Point.Empty;
        var construct = Ui.Embedded("", true);
        var ide = Ui.Design(construct, (i, dialog, designer) =>
        {
            // The radio button is dropped at designer point (60,60), inside the group box's bounds
            // of (20,20) to (220,140), so it becomes the group's child; its Location is then
            // relative to the group, which the screen-point comparison checks.
            Control group = i.Place("GroupBox", 20, 20);
            group.Size = new Size(200, 120);
            Control radio = i.Place("RadioButton", 60, 60);
            Assert.Same(group, radio.Parent);
            Assert.Equal(designer.PointToScreen(new Point(60, 60)), group.PointToScreen(radio.Location));
            placed = radio.Location;
            i.Menu("mnuFileSave");
        });
        // The saved embedded layout is read back with GetLayoutXml and opened in a new session;
        // Assert.Single checks that the radio button did not also land at the top level.
        Ui.Design(Ui.Embedded(ide.GetLayoutXml(), true), (i, dialog, designer) =>
        {
            Assert.Equal(placed, designer.Controls["groupBox1"].Controls["radioButton1"].Location);
            Assert.Single(designer.Controls);
        });
    }

    [Fact]
    public void AnEmbeddedLayoutIsSavedIntoTheConstructAndReopens()
    {
        var construct = Ui.Embedded("", true);
        var ide = Ui.Design(construct, (i, dialog, designer) =>
        {
            i.Place("CheckBox", 20, 20).Text = "Agree";
            i.Menu("mnuFileSave");
        });
        string saved = ide.GetLayoutXml();
        Assert.StartsWith("<AutoMateDialogDesigner>", saved);
        var reopened = Ui.Design(Ui.Embedded(saved, true), (i, dialog, designer) =>
            Assert.Equal("Agree", designer.Controls["checkBox1"].Text));
        // The reopened session's layout text equals what was saved, character for character.
        Assert.Equal(saved, reopened.GetLayoutXml());
    }

    [Fact]
    public void AFailedSaveLeavesTheDesignerDirty()
    {
        // Because Ui.TempFile's path does not exist, this path has no folder, so both the menu
        // save and SaveAs fail.
        string file = Path.Combine(Ui.TempFile(), "missing.xml");
        Ui.Design(Ui.Construct(file, true), (ide, dialog, designer) =>
        {
            ide.Place("Label", 10, 10);
            // As these tests use it, Ui.Answer returns the list of message texts shown after the
            // call and replies with the named button; each failed save is expected to show exactly
            // one message and to leave Dirty set.
            var seen = Ui.Answer("OK");
            ide.Menu("mnuFileSave");
            Assert.Single(seen);
            Assert.True(designer.Dirty);
            seen = Ui.Answer("OK");
            dialog.SaveAs(file);
            Assert.Single(seen);
            Assert.True(designer.Dirty);
        });
    }

    [Fact]
    public void ClosingWithUnsavedChangesAsksAndYesSavesCancelStays()
    {
        string file = Ui.TempFile();
        Ui.Design(Ui.Construct(file, true), (ide, dialog, designer) =>
        {
            ide.Place("Label", 10, 10);
            // Cancel on the save prompt keeps the IDE open and writes no file.
            var asked = Ui.Answer("Cancel");
            ide.Menu("mnuFileExit");
            Assert.Equal(new[] { string.Format(R.SaveChanges, dialog.Name) }, asked);
            Assert.True(ide.Visible);
            Assert.False(File.Exists(file));
            // Yes saves before closing, which creates the file.
            Ui.Answer("Yes");
            ide.Menu("mnuFileExit");
            Assert.True(File.Exists(file));
        });
        var closed = Ui.Design(Ui.Construct(file, true), (ide, dialog, designer) =>
        {
            ide.Place("Label", 50, 50);
            // No closes without saving, so the second label never reaches the file.
            Ui.Answer("No");
            ide.Menu("mnuFileExit");
        });
        Assert.DoesNotContain("label2", File.ReadAllText(file));
        // After Dispose, raising Application.Idle is expected to leave this menu item as it is set
        // here.
        closed.Dispose();
        Ui.Field<MenuItem>(closed, "mnuViewToolbox").Enabled = false;
        Application.RaiseIdle(System.EventArgs.Empty);
        Assert.False(Ui.Field<MenuItem>(closed, "mnuViewToolbox").Enabled);
    }

    [Fact]
    public void ViewShowsAndHidesTheBarsAndPanels()
    {
        Ui.Design(Ui.Construct(Ui.TempFile(), true), (ide, dialog, designer) =>
        {
            // Ui.Field reads the IDE's private fields by these exact names, so renaming them
            // breaks these tests; Updated gives the menu item whose Checked and Enabled the
            // asserts read.
            ide.Menu("mnuViewStatubar");
            ide.Menu("mnuViewToolbar");
            Assert.False(Ui.Field<StatusBar>(ide, "m_statubar").Visible);
            Assert.False(Ui.Field<ToolBar>(ide, "m_toolbar").Visible);
            Assert.False(ide.Updated("mnuViewToolbar").Checked);
            // Unchecking the panel check boxes hides the toolbox and property panels; the View
            // menu commands then show them again and check the boxes once more.
            Ui.Field<CheckBox>(ide, "m_chkToolbox").Checked = false;
            Ui.Field<CheckBox>(ide, "m_chkPropertyWindow").Checked = false;
            Assert.False(Ui.Field<Panel>(ide, "m_toolBoxBg").Visible);
            Assert.False(Ui.Field<Panel>(ide, "m_PropertyWindowBg").Visible);
            ide.Menu("mnuViewToolbox");
            ide.Menu("mnuViewPropertiesWindow");
            Assert.True(Ui.Field<Panel>(ide, "m_toolBoxBg").Visible);
            Assert.True(Ui.Field<CheckBox>(ide, "m_chkPropertyWindow").Checked);
        });
    }

    [Fact]
    public void RunModeTriesTheDialogAndDesignModeComesBack()
    {
        Ui.Design(Ui.Construct(Ui.TempFile(), true), (ide, dialog, designer) =>
        {
            Control box = ide.Place("TextBox", 10, 10);
            // Run mode hides the design panels, clears the selection and disables editing commands
            // such as Cut.
            ide.Menu("mnuModeRun");
            Assert.Equal(ModeOption.RunTime, designer.Mode);
            Assert.False(Ui.Field<Panel>(ide, "m_toolBoxBg").Visible);
            Assert.Equal(0, designer.SelectionCount);
            Assert.False(ide.Updated("mnuEditCut").Enabled);
            // In run mode the designer's message filter returns false for this key message, so it
            // reaches the text box; back in design mode the same message, sent to the rebuilt box,
            // is filtered (true).
            Message key = Message.Create(box.Handle, 0x102, (System.IntPtr)'a', System.IntPtr.Zero);
            Assert.False(designer.PreFilterMessage(ref key));
            box.Text = "typed";
            ide.Menu("mnuModeDesign");
            Assert.True(Ui.Field<Panel>(ide, "m_PropertyWindowBg").Visible);
            // Going back to design mode rebuilds the controls from the layout: the box has to be
            // looked up again by name, it comes back selected, and the text typed at run time is
            // gone.
            box = designer.Controls["textBox1"];
            Assert.Same(box, designer.PrimarySelection);
            Assert.Equal("", box.Text);
            key.HWnd = box.Handle;
            Assert.True(designer.PreFilterMessage(ref key));
        });
    }

    [Fact]
    public void AnOpenedLayoutKeepsItsControlsShownThroughRunAndUndo()
    {
        string file = Ui.TempFile();
        // Ui.Layout and Ui.Obj build the layout text from a type, a name and Name=Value settings;
        // only the check box is saved hidden.
        File.WriteAllText(file, Ui.Layout(Ui.Obj("Label", "label1"), Ui.Obj("TextBox", "textBox1"), Ui.Obj("Button", "button1"), Ui.Obj("CheckBox", "checkBox1", "Visible=False")));
        Ui.Design(Ui.Construct(file, true), (ide, dialog, designer) =>
        {
            ide.Menu("mnuModeRun");
            ide.Menu("mnuModeDesign");
            // Switching to run mode and back must keep the hidden flag and show every other
            // control.
            Assert.Equal(new[] { true, true, true, false }, new[] { "label1", "textBox1", "button1", "checkBox1" }.Select(n => designer.Controls[n].Visible));
            ide.Place("Label", 200, 150);
            ide.Menu("mnuEditUndo");
            Assert.True(designer.Controls["button1"].Visible);
            ide.Menu("mnuFileSave");
        });
        // Exactly one saved property reads Visible False, so neither the run nor the undo saved
        // the other controls as hidden.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(file), "\"Visible\">False"));
    }

    [Fact]
    public void HelpAboutShowsTheCopyright()
    {
        Ui.Design(Ui.Construct(Ui.TempFile(), true), (ide, dialog, designer) =>
        {
            var seen = Ui.Answer("OK");
            ide.Menu("mnuHelpAbout");
            Assert.Equal(new[] { R.SolnoMexCopyRight }, seen);
        });
    }

    [Fact]
    public void ThePropertyGridEditsTheSelectionAndMarksItDirty()
    {
        Ui.Design(Ui.Construct(Ui.TempFile(), true), (ide, dialog, designer) =>
        {
            Control button = ide.Place("Button", 10, 10);
            // Dirty is cleared first, so that its true value after the grid's value-changed event
            // shows that this event set it.
            designer.Dirty = false;
            PropertyDescriptor text = TypeDescriptor.GetProperties(button)["Text"];
            text.SetValue(button, "Go");
            Ui.Call(ide.PropertyGrid, "OnPropertyValueChanged", new PropertyValueChangedEventArgs(null, "button1"));
            Assert.True(designer.Dirty);
            // The Task property uses AmlFileNameEditor, whose file dialog filter offers .aml
            // files.
            var editor = TypeDescriptor.GetProperties(button)["Task"].GetEditor(typeof(UITypeEditor));
            Assert.IsType<AmlFileNameEditor>(editor);
            var picker = new OpenFileDialog();
            Ui.Call(editor, "InitializeDialog", picker);
            Assert.Contains("*.aml", picker.Filter);
            // EditValue opens a modal file dialog; this timer closes the last open form after 100
            // ms, and the cancelled dialog hands back the old value unchanged.
            var close = new Timer { Interval = 100 };
            close.Tick += (s, e) =>
            {
                close.Stop();
                Application.OpenForms.Cast<Form>().Last().Close();
            };
            close.Start();
            Assert.Equal("old.aml", ((UITypeEditor)editor).EditValue(null, null, "old.aml"));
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
            dialog.Size = new Size(560, 420);
            dialog.Location = new Point(30, 20);
            // Dirty is set by hand before the save, because only the dialog changed here and no
            // control did.
            designer.Dirty = true;
            ide.Menu("mnuFileSave");
        });
        Ui.Design(Ui.Construct(file, true), (ide, dialog, designer) =>
        {
            Assert.Equal(new Size(560, 420), dialog.Size);
            Assert.Equal(new Point(30, 20), dialog.Location);
        });
    }

    [Fact]
    public void ALayoutWithoutTheShortWrapperIsNotLoaded()
    {
        string layout = Ui.Layout(Ui.Obj("Label", "label1"));
        // The same layout with one trailing space loads no controls, so an embedded layout must
        // match its wrapper text exactly to be read.
        Ui.Design(Ui.Embedded(layout + " ", true), (ide, dialog, designer) => Assert.Empty(designer.Controls));
        Ui.Design(Ui.Embedded(layout, true), (ide, dialog, designer) => Assert.Single(designer.Controls));
    }
}
