/*
 * Exercises the designer's editing commands from the IDE menu. These are clipboard and undo, tab
 * order, alignment, sizing, spacing, z-order, snapping, renaming, the toolbox, and when each
 * command is enabled. The Three helper places three labels and selects them by clicks, keeping the
 * first as the primary selection, and most alignment, sizing and spacing rows are worked out from
 * its figures. Grid results follow an 8-pixel grid rounded to the nearest line, with halves
 * rounding up: 103 becomes 104, 25 becomes 24 and 220 becomes 224.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Viklele.Win.Designer;
using Xunit;

public class EditingTests
{
    /// <summary>Three labels of different sizes at different spots; the first is the primary selection.</summary>
    static Control[] Three(AutoMate.Plugins.Dialogs.FormDesigner.Controls.DesignerIDE ide, FormDesigner designer)
    {
        Control a = ide.Place("Label", 100, 40), b = ide.Place("Label", 20, 100), c = ide.Place("Label", 220, 160);
        // After these sizes, a is 60x20 at (100,40), b is 40x30 at (20,100) and c is 80x24 at
        // (220,160), the figures behind every expected value below.
        a.Size = new Size(60, 20);
        b.Size = new Size(40, 30);
        c.Size = new Size(80, 24);
        // Each click lands one pixel inside a label; the control-clicks add b and c to the
        // selection while a stays primary.
        designer.ClickAt(101, 41);
        designer.ClickAt(21, 101, control: true);
        designer.ClickAt(221, 161, control: true);
        return new[] { a, b, c };
    }

    [Fact]
    public void EditCopiesPastesUndoesRedoesCutsAndDeletes()
    {
        Ui.Design(Ui.Construct(Ui.TempFile(), true), (ide, dialog, designer) =>
        {
            Control label = ide.Place("Label", 16, 16);
            ide.Menu("mnuEditCopy");
            Assert.True(ide.Updated("mnuEditPaste").Enabled);
            // The pasted copy is moved by 8 pixels, from (16,16) to (24,24), and gets the next
            // free name.
            ide.Menu("mnuEditPaste");
            Control copy = (Control)designer.PrimarySelection;
            Assert.Equal("label2", copy.Name);
            Assert.Equal(new Point(24, 24), copy.Location);
            ide.Menu("mnuEditUndo");
            Assert.Equal(new[] { "label1" }, designer.Controls.Cast<Control>().Select(c => c.Name));
            ide.Menu("mnuEditRedo");
            Assert.Equal(2, designer.Controls.Count);
            ide.Menu("mnuEditSelectAll");
            Assert.Equal(2, designer.SelectionCount);
            ide.Menu("mnuEditCut");
            Assert.Empty(designer.Controls);
            // After Cut empties the surface, Paste brings back both labels under their old names.
            ide.Menu("mnuEditPaste");
            Assert.Equal(new[] { "label1", "label2" }, designer.Controls.Cast<Control>().Select(c => c.Name).OrderBy(n => n));
            ide.Menu("mnuEditDelete");
            Assert.Empty(designer.Controls);
            Assert.True(designer.Dirty);

            // Plain text on the clipboard is not a layout, so pasting shows one message and adds
            // nothing.
            Clipboard.SetText("plain text");
            var seen = Ui.Answer("OK");
            ide.Menu("mnuEditPaste");
            Assert.Single(seen);
            Assert.Empty(designer.Controls);
        });
    }

    [Fact]
    public void TabOrderNumbersTheClickedControlsInTurn()
    {
        Ui.Design(Ui.Construct(Ui.TempFile(), true), (ide, dialog, designer) =>
        {
            Control first = ide.Place("TextBox", 10, 10), second = ide.Place("TextBox", 10, 60);
            // In tab-order mode each click hands out the next TabIndex from 0; leaving the mode
            // through the same menu item makes clicks select again without renumbering.
            ide.Menu("mnuEditTabOrder");
            designer.ClickAt(12, 62);
            designer.ClickAt(12, 12);
            ide.Menu("mnuEditTabOrder");
            Assert.Equal(0, second.TabIndex);
            Assert.Equal(1, first.TabIndex);
            designer.ClickAt(12, 62);
            Assert.Equal(0, second.TabIndex);
            Assert.Same(second, designer.PrimarySelection);
        });
    }

    /// <summary>
    /// With a as primary: its right edge 160 puts b at 160-40=120 and c at 80, and its bottom 60
    /// puts b at 30 and c at 36. Its centre x of 130 gives b 110 and c 90, and its centre y of 50
    /// gives b 35 and c 38. For the grid row, a and b are first moved to 103 and 25, which snap to
    /// 104 and 24, while c's left 220 snaps to 224 and b's top 100 snaps to 104.
    /// </summary>
    [Theory]
    [InlineData("mnuAlignLeft", 100, 100, 100, 40, 100, 160)]
    [InlineData("mnuAlignTop", 100, 20, 220, 40, 40, 40)]
    [InlineData("mnuAlignRight", 100, 120, 80, 40, 100, 160)]
    [InlineData("mnuAlignBottom", 100, 20, 220, 40, 30, 36)]
    [InlineData("mnuAlignVertCenters", 100, 110, 90, 40, 100, 160)]
    [InlineData("mnuAlignHorzCenters", 100, 20, 220, 40, 35, 38)]
    [InlineData("mnuAlignToGrid", 104, 24, 224, 40, 104, 160)]
    public void AlignMovesTheSelectionToThePrimary(string command, int ax, int bx, int cx, int ay, int by, int cy)
    {
        Ui.Design(Ui.Construct(Ui.TempFile(), true), (ide, dialog, designer) =>
        {
            var three = Three(ide, designer);
            three[0].Left = 100 + (command == "mnuAlignToGrid" ? 3 : 0);
            three[1].Left = 20 + (command == "mnuAlignToGrid" ? 5 : 0);
            ide.Menu(command);
            Assert.Equal(new[] { new Point(ax, ay), new Point(bx, by), new Point(cx, cy) }, three.Select(c => c.Location));
        });
    }

    [Fact]
    public void CenterInFormCentresTheSelectionAsOneGroup()
    {
        Ui.Design(Ui.Construct(Ui.TempFile(), true), (ide, dialog, designer) =>
        {
            var three = Three(ide, designer);
            ide.Menu("mnuCenterHorz");
            ide.Menu("mnuCenterVert");
            Rectangle group = three.Select(c => c.Bounds).Aggregate(Rectangle.Union);
            Assert.InRange(group.Left - (designer.ClientSize.Width - group.Right), -1, 1);
            Assert.InRange(group.Top - (designer.ClientSize.Height - group.Bottom), -1, 1);
            // The selection moves as one group, so b and c keep their 200-pixel distance.
            Assert.Equal(200, three[2].Left - three[1].Left);
        });
    }

    /// <summary>
    /// Sizes follow the primary a (60x20); ToGrid instead rounds each control's own size to the
    /// grid, so b's height of 30 becomes 32 and c's 80x24 stays.
    /// </summary>
    [Theory]
    [InlineData("mnuEqSizeBoth", 60, 20, 60, 20)]
    [InlineData("mnuEqSizeWidth", 60, 30, 60, 24)]
    [InlineData("mnuEqSizeHeight", 40, 20, 80, 20)]
    [InlineData("mnuEqSizeToGrid", 40, 32, 80, 24)]
    public void MakeSameSizeSizesTheSelectionAfterThePrimary(string command, int bw, int bh, int cw, int ch)
    {
        Ui.Design(Ui.Construct(Ui.TempFile(), true), (ide, dialog, designer) =>
        {
            var three = Three(ide, designer);
            ide.Menu(command);
            Assert.Equal(new Size(bw, bh), three[1].Size);
            Assert.Equal(new Size(cw, ch), three[2].Size);
        });
    }

    /// <summary>
    /// Ordered by Left, the labels run b, a, c, and b never moves. Concatenate closes the gaps (a
    /// 60, c 120), while Increase and Decrease change each gap by 8, so c moves twice as far as a.
    /// MakeEqual splits the 100 free pixels between 20 and 300 into two gaps of 50 (a 110, c 220).
    /// </summary>
    [Theory]
    [InlineData("mnuHorzSpaceConcatenate", 20, 60, 120)]
    [InlineData("mnuHorzSpaceIncrease", 20, 108, 236)]
    [InlineData("mnuHorzSpaceDecrease", 20, 92, 204)]
    [InlineData("mnuHorzSpaceMakeEqual", 20, 110, 220)]
    public void HorizontalSpacingWorksOnTheGapsInOrder(string command, int bx, int ax, int cx)
    {
        Ui.Design(Ui.Construct(Ui.TempFile(), true), (ide, dialog, designer) =>
        {
            var three = Three(ide, designer);
            ide.Menu(command);
            Assert.Equal(new[] { ax, bx, cx }, three.Select(c => c.Left));
        });
    }

    [Fact]
    public void VerticalSpacingWorksTheSameWayDown()
    {
        Ui.Design(Ui.Construct(Ui.TempFile(), true), (ide, dialog, designer) =>
        {
            var three = Three(ide, designer);
            ide.Menu("mnuVertSpaceConcatenate");
            // Ordered by Top (a 40, b 100, c 160), closing the gaps puts b at 40+20=60 and c at
            // 60+30=90.
            Assert.Equal(new[] { 40, 60, 90 }, three.Select(c => c.Top));
        });
    }

    [Fact]
    public void OrderBringsToFrontAndSendsToBack()
    {
        Ui.Design(Ui.Construct(Ui.TempFile(), true), (ide, dialog, designer) =>
        {
            Control a = ide.Place("Label", 10, 10), b = ide.Place("Label", 20, 20);
            designer.ClickAt(11, 11);
            ide.Menu("mnuOrderBringToFront");
            // Index 0 in Controls is the front of the z-order, and with two controls the back is
            // index 1.
            Assert.Equal(0, designer.Controls.GetChildIndex(a));
            ide.Menu("mnuOrderSendToBack");
            Assert.Equal(1, designer.Controls.GetChildIndex(a));
        });
    }

    [Fact]
    public void ToolsSnapPlacedAndMovedControlsAndRenamingCanBeTurnedOff()
    {
        Ui.Design(Ui.Construct(Ui.TempFile(), true), (ide, dialog, designer) =>
        {
            ide.Menu("mnuUseSnapToGrid");
            // With snap to grid on, (13,21) rounds to (16,24); once it is off again, (13,61) stays
            // where it is.
            Assert.Equal(new Point(16, 24), ide.Place("Label", 13, 21).Location);
            ide.Menu("mnuUseSnapToGrid");
            Assert.Equal(new Point(13, 61), ide.Place("Label", 13, 61).Location);
            ide.Menu("mnuUseSnapLines");
            Control other = ide.Place("Label", 150, 100);
            Assert.Equal(new Point(150, 100), other.Location);
            // Dragging by (-135,+40) would put the label at (15,140); with snap lines on, its left
            // edge lines up with the first label's at 16. With snap lines off, a one-pixel drag
            // from there leaves it at 15.
            designer.ClickAt(160, 110, toX: 25, toY: 150);
            Assert.Equal(new Point(16, 140), other.Location);
            ide.Menu("mnuUseSnapLines");
            Assert.False(ide.Updated("mnuUseSnapLines").Checked);
            designer.ClickAt(20, 145, toX: 19, toY: 145);
            Assert.Equal(new Point(15, 140), other.Location);

            PropertyDescriptor name = TypeDescriptor.GetProperties(other)["Name"];
            name.SetValue(other, "caption");
            Assert.Equal("caption", other.Name);
            // With renaming turned off, setting Name through its descriptor leaves the name
            // unchanged.
            ide.Menu("mnuAllowRenaming");
            Assert.False(ide.Updated("mnuAllowRenaming").Checked);
            name.SetValue(other, "title");
            Assert.Equal("caption", other.Name);
        });
    }

    [Fact]
    public void TheToolboxAddsADoubleClickedOrDroppedType()
    {
        Ui.Design(Ui.Construct(Ui.TempFile(), true), (ide, dialog, designer) =>
        {
            ListView toolbox = Ui.Field<ListView>(ide, "m_toolBox");
            // As the asserts show, item 3 is the Button tool and item 5 the CheckBox tool. A
            // double click adds the tool's control and the toolbox then goes back to item 0, so
            // the later click at (300,40) adds nothing.
            toolbox.Items[3].Selected = true;
            Rectangle item = toolbox.Items[3].Bounds;
            Ui.Call(ide, "m_toolBox_MouseDown", toolbox, new MouseEventArgs(MouseButtons.Left, 2, item.X + 2, item.Y + 2, 0));
            Application.DoEvents();
            Control button = designer.Controls.Cast<Control>().Single();
            Assert.IsType<AutoMate.Plugins.Dialogs.FormDesigner.Controls.Button>(button);
            Assert.True(toolbox.Items[0].Selected);

            Rectangle checkBox = toolbox.Items[5].Bounds;
            // A dropped tool places its control where the mouse is released, in designer
            // coordinates.
            Ui.Drag(toolbox.PointToScreen(new Point(checkBox.X + 8, checkBox.Y + 4)), designer.PointToScreen(new Point(200, 120)));
            Assert.Equal(new Point(200, 120), designer.Controls["checkBox1"].Location);
            Application.DoEvents();
            Assert.True(toolbox.Items[0].Selected);
            designer.ClickAt(300, 40);
            Assert.Equal(2, designer.Controls.Count);
        });
    }

    [Fact]
    public void CommandsAreEnabledOnlyWhenTheyApply()
    {
        Ui.Design(Ui.Construct(Ui.TempFile(), true), (ide, dialog, designer) =>
        {
            // An empty, unchanged layout has nothing to select, order or save. Delete and align to
            // grid need one selected control, align left and a spacing increase need two, and
            // equal spacing needs three; Save becomes enabled once controls have been placed.
            Assert.False(ide.Updated("mnuEditSelectAll").Enabled);
            Assert.False(ide.Updated("mnuEditTabOrder").Enabled);
            Assert.False(ide.Updated("mnuFileSave").Enabled);
            var three = Three(ide, designer);
            designer.ClickAt(400, 200);
            designer.ClickAt(101, 41);
            Assert.True(ide.Updated("mnuEditDelete").Enabled);
            Assert.True(ide.Updated("mnuAlignToGrid").Enabled);
            Assert.False(ide.Updated("mnuAlignLeft").Enabled);
            Assert.True(ide.Updated("mnuFileSave").Enabled);
            designer.ClickAt(21, 101, control: true);
            Assert.True(ide.Updated("mnuAlignLeft").Enabled);
            Assert.True(ide.Updated("mnuHorzSpaceIncrease").Enabled);
            Assert.False(ide.Updated("mnuHorzSpaceMakeEqual").Enabled);
            designer.ClickAt(221, 161, control: true);
            Assert.True(ide.Updated("mnuHorzSpaceMakeEqual").Enabled);
            designer.ClickAt(400, 200);
            Assert.Equal(0, designer.SelectionCount);
            Assert.False(ide.Updated("mnuEditCopy").Enabled);
            Assert.False(ide.Updated("mnuOrderBringToFront").Enabled);
            Assert.True(ide.Updated("mnuEditSelectAll").Enabled);
        });
    }
}
