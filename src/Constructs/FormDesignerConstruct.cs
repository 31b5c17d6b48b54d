namespace AutoMate.Plugins.Dialogs.FormDesigner.Constructs
{
    using AutoMate.Plugins.Dialogs.FormDesigner.Core;

    /// <summary>
    /// Formdesigner construct.
    /// </summary>
    public class FormDesignerConstruct
    {
        /// <summary>
        /// Gets or sets the mode.
        /// </summary>
        /// <value>
        /// The mode.
        /// </value>
        public LayoutType Mode { get; set; }

        /// <summary>
        /// Gets or sets the layout.
        /// </summary>
        /// <value>
        /// The layout.
        /// </value>
        public string Layout { get; set; }

        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>
        /// The name of the file.
        /// </value>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [bring to front].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [bring to front]; otherwise, <c>false</c>.
        /// </value>
        public bool BringToFront { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="FormDesignerConstruct" /> is requiredpro.
        /// </summary>
        /// <value>
        ///   <c>true</c> if requiredpro; otherwise, <c>false</c>.
        /// </value>
        public bool RequiredproInfo { get; set; }

        /// <summary>
        /// Gets or sets the result structure.
        /// </summary>
        /// <value>
        /// The result structure.
        /// </value>
        public string ResultStructure { get; set; }

        /// <summary>
        /// Gets or sets the result structure all.
        /// </summary>
        /// <value>
        /// The result structure all.
        /// </value>
        public string ResultStructureAll { get; set; }

        /// <summary>
        /// Gets or sets the placement.
        /// </summary>
        /// <value>
        /// The placement.
        /// </value>
        public DialogPlacement Placement { get; set; }

        /// <summary>
        /// Gets or sets the custom position x.
        /// </summary>
        /// <value>
        /// The custom position x.
        /// </value>
        public string CustomPositionX { get; set; }

        /// <summary>
        /// Gets or sets the custom position y.
        /// </summary>
        /// <value>
        /// The custom position y.
        /// </value>
        public string CustomPositionY { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is design time.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is design time; otherwise, <c>false</c>.
        /// </value>
        public bool IsDesignTime { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormDesignerConstruct"/> class.
        /// </summary>
        public FormDesignerConstruct()
        {
            // The string settings start empty rather than null, so callers can read or compare
            // them without null checks. The enum settings keep their first members, Embedded and
            // Centered, and the flags start false.
            Layout = string.Empty;
            // The file name is empty by default and sits alongside the Layout text. The shown code
            // does not tie either one to a Mode value.
            FileName = string.Empty;
            // An empty title is the starting value until the designer sets one.
            Title = string.Empty;
            // ResultStructure starts empty. ResultStructureAll is not assigned here and keeps its
            // default.
            ResultStructure = string.Empty;
            // The custom coordinates are stored as text, not numbers, and start empty. Code that
            // reads them must handle an empty or non-numeric value.
            CustomPositionX = string.Empty;
            // The Y coordinate follows the same rule as X: it starts empty and any parsing happens
            // outside this class.
            CustomPositionY = string.Empty;
        }
    }
}
