namespace AutoMate.Plugins.Dialogs.FormDesigner.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using AutoMate.Plugins.Dialogs.FormDesigner.Core;
    using AutoMate.Resources.Plugins.Dialogs;

    /// <summary>
    /// A Button that starts its Task when it is clicked at run time.
    /// </summary>
    /// <seealso cref="T:System.Windows.Forms.Button" />
    /// <seealso cref="IAutomateCustomDialog" />
    public class Button : System.Windows.Forms.Button, IAutomateCustomDialog
    {
        /// <summary>
        /// Task
        /// </summary>
        /// <value>
        /// The task.
        /// </value>
        [Category("Custom")]
        [Description("Location of Task that will run when Button is clicked.")]
        [Editor(typeof(AmlFileNameEditor), typeof(UITypeEditor))]
        public string Task { get; set; } = "";
    }

    /// <summary>
    /// A TextBox whose text is checked on OK by its Validation and InputMask.
    /// </summary>
    /// <seealso cref="T:System.Windows.Forms.TextBox" />
    /// <seealso cref="IAutomateCustomDialog" />
    public class TextBox : System.Windows.Forms.TextBox, IAutomateCustomDialog
    {
        /// <summary>
        /// Gets or sets the validation.
        /// </summary>
        /// <value>
        /// The validation.
        /// </value>
        [Category("Custom")]
        [Description("Verifies the text value.")]
        public Validation Validation { get; set; } = Validation.None;

        /// <summary>
        /// Gets or sets the input mask.
        /// </summary>
        /// <value>
        /// The input mask.
        /// </value>
        [Category("Custom")]
        [Description("Input regular expression mask.")]
        public string InputMask { get; set; } = "";
    }

    /// <summary>
    /// A RichTextBox whose text is checked on OK by its Validation and InputMask.
    /// </summary>
    /// <seealso cref="T:System.Windows.Forms.RichTextBox" />
    /// <seealso cref="IAutomateCustomDialog" />
    public class RichTextBox : System.Windows.Forms.RichTextBox, IAutomateCustomDialog
    {
        /// <summary>
        /// Gets or sets the validation.
        /// </summary>
        /// <value>
        /// The validation.
        /// </value>
        [Category("Custom")]
        [Description("Verifies the text value.")]
        public Validation Validation { get; set; } = Validation.None;

        /// <summary>
        /// Gets or sets the input mask.
        /// </summary>
        /// <value>
        /// The input mask.
        /// </value>
        [Category("Custom")]
        [Description("Input regular expression mask.")]
        public string InputMask { get; set; } = "";
    }

    /// <summary>
    /// A ComboBox whose text is checked on OK by its Validation and InputMask.
    /// </summary>
    /// <seealso cref="T:System.Windows.Forms.ComboBox" />
    /// <seealso cref="IAutomateCustomDialog" />
    public class ComboBox : System.Windows.Forms.ComboBox, IAutomateCustomDialog
    {
        /// <summary>
        /// Gets or sets the validation.
        /// </summary>
        /// <value>
        /// The validation.
        /// </value>
        [Category("Custom")]
        [Description("Verifies the text value.")]
        public Validation Validation { get; set; } = Validation.None;

        /// <summary>
        /// Gets or sets the input mask.
        /// </summary>
        /// <value>
        /// The input mask.
        /// </value>
        [Category("Custom")]
        [Description("Input regular expression mask.")]
        public string InputMask { get; set; } = "";
    }

    /// <summary>
    /// A LinkLabel that opens its Hyper link when it is clicked.
    /// </summary>
    /// <seealso cref="T:System.Windows.Forms.LinkLabel" />
    /// <seealso cref="IAutomateCustomDialog" />
    public class LinkLabel : System.Windows.Forms.LinkLabel, IAutomateCustomDialog
    {
        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.LinkLabel.LinkClicked" /> event.
        /// </summary>
        /// <param name="e">The <see cref="T:System.Windows.Forms.LinkLabelLinkClickedEventArgs" /> value passed to the event handler.</param>
        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            // Null, empty or whitespace-only links do nothing at all, so a label with no link set
            // never opens a browser or shows an error.
            if (!string.IsNullOrWhiteSpace(HyperLink))
            {
                // Only an absolute URI whose scheme is http or https counts as complete. A bare
                // host such as "example.org" fails TryCreate as an absolute URI, and any other
                // scheme fails the scheme test.
                bool result = Uri.TryCreate(HyperLink, UriKind.Absolute, out Uri uriResult)
                              && (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps);

                if (!result)
                    HyperLink = "http://" + HyperLink;

                // Any failure to launch is caught here, so a bad link never propagates out of the
                // click handler. The user gets the error box instead.
                try
                {
                    // On .NET Framework, Process.Start with a single string uses the shell, so the
                    // prefixed URL opens in whatever handler the system associates with it.
                    System.Diagnostics.Process.Start(HyperLink);
                }
                catch (Exception)
                {
                    // The message and caption come from the localized resources, so their wording
                    // changes with the UI culture.
                    MessageBox.Show(R.ErrorDialogHyperLinkNotValid, R.DialogErrorCaption,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Gets or sets the hyper link.
        /// </summary>
        /// <value>
        /// The hyper link.
        /// </value>
        [Category("Custom")]
        [Description("Hyper link to navigate.")]
        [DisplayName("Hyper link")]
        public string HyperLink { get; set; } = string.Empty;
    }
}
