/*
 * Checks that a UICommand bound to a toolbar button runs its action only when that button is
 * clicked, and that setting Checked presses a button only when that button has the toggle style.
 */
using System.Windows.Forms;
using AutoMate.Plugins.Dialogs.FormDesigner.Core;
using Xunit;

public class UICommandTests
{
    [Fact]
    public void OnlyItsOwnToolbarButtonRunsTheCommandAndCheckedPressesOnlyAToggle()
    {
        ToolBar toolbar = new ToolBar();
        ToolBarButton own = new ToolBarButton(), other = new ToolBarButton { Style = ToolBarButtonStyle.ToggleButton };
        toolbar.Buttons.AddRange(new[] { own, other });
        int runs = 0;
        UICommand command = new UICommand("KEY", null, own, c => runs++, null);
        UICommand toggle = new UICommand("TOGGLE", null, other, null, null);
        // The protected OnButtonClick is invoked by reflection, as a user's click on that button
        // would raise it.
        Ui.Call(toolbar, "OnButtonClick", new ToolBarButtonClickEventArgs(other));
        Assert.Equal(0, runs);
        Ui.Call(toolbar, "OnButtonClick", new ToolBarButtonClickEventArgs(own));
        Assert.Equal(1, runs);

        command.Checked = true;
        toggle.Checked = true;
        Assert.False(own.Pushed);
        Assert.True(other.Pushed);
    }
}
