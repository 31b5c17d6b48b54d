namespace AutoMate.Plugins.Dialogs.FormDesigner.Core
{
    /// <summary>
    /// Layout
    /// </summary>
    public enum LayoutType
    {
        /// <summary>
        /// The embedded
        /// </summary>
        Embedded,

        /// <summary>
        /// The external
        /// </summary>
        External,
    }

    /// <summary>
    /// Dialog placement
    /// </summary>
    public enum DialogPlacement
    {
        /// <summary>
        /// The centered
        /// </summary>
        Centered,

        /// <summary>
        /// The upper left
        /// </summary>
        UpperLeft,

        /// <summary>
        /// The upper right
        /// </summary>
        UpperRight,

        /// <summary>
        /// The lower right
        /// </summary>
        LowerRight,

        /// <summary>
        /// The lower left
        /// </summary>
        LowerLeft,

        /// <summary>
        /// The customized
        /// </summary>
        Customized,
    }

    /// <summary>
    /// Validation
    /// </summary>
    public enum Validation
    {
        /// <summary>
        /// The none
        /// </summary>
        None,

        /// <summary>
        /// The not blank
        /// </summary>
        NotBlank,

        /// <summary>
        /// The only number
        /// </summary>
        OnlyNumbers,

        /// <summary>
        /// Regular expression
        /// </summary>
        Regex,
    }
}
