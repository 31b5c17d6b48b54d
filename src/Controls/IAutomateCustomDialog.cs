namespace AutoMate.Plugins.Dialogs.FormDesigner.Controls
{
    /// <summary>
    /// Marks the toolbox's own controls, which take their toolbox bitmap from their base type.
    /// </summary>
    public interface IAutomateCustomDialog
    {
    }
}
