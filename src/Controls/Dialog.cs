/*
 * Hosts a form-layout designer in a window that either edits a dialog layout at design time or
 * shows it as a working modal dialog at run time. Layouts come from the construct's embedded text
 * or from a file. Load and LoadRunTime swap the stored short root tags for the designer's full XML
 * wrapper before parsing, and SaveLayout swaps them back. At run time, a button with a Task raises
 * DesignerStartTask when clicked. Closing with OK validates text boxes, rich text boxes and combo
 * boxes in tab order. When a handler is attached, it then builds one or two structures, each a
 * list of "Structure.Control.Property" value strings plus a type emitted with Reflection.Emit, and
 * raises DesignerCreateStructure for each.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Xml;
using Viklele.Win.Designer;
using AutoMate.Plugins.Dialogs.FormDesigner.Constructs;
using AutoMate.Plugins.Dialogs.FormDesigner.Core;
using System.Text.RegularExpressions;
using AutoMate.Resources.Plugins.Dialogs;
using System.Globalization;
using System.Reflection;
using System.Reflection.Emit;
using System.Threading;

namespace AutoMate.Plugins.Dialogs.FormDesigner.Controls
{
  /// <summary>
  /// Simple Form with a DockStyle.Fill DesignerControl
  /// </summary>
  public class Dialog : Form
  {
    #region Members

    /// <summary>
    /// Supplies the title, layout text or file name, mode, placement and result structure names.
    /// Only the second constructor sets it. The loaders, InitLocation, the closing and
    /// component-added handlers, the validation messages and IsValidProperty all read it.
    /// </summary>
    private FormDesignerConstruct DesignerConstruct;
    /// <summary>
    /// Target path for Save. Load and LoadRunTime set it from the construct when the layout comes
    /// from a file, and a successful SaveAs replaces it. Embedded loading does not set it.
    /// </summary>
    private string m_filename;
    private int m_newIndex;
    private Viklele.Win.Designer.FormDesigner m_FormDesigner;
    private Panel pBottom;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private Panel pFill;

    /// <summary>
    /// Window location read from the layout by the deserialize handler. Load reapplies it after
    /// Show, and OnCreateControl reapplies it for an MDI child. It stays at 0,0 when no layout
    /// supplied one.
    /// </summary>
    private System.Drawing.Point m_designTimeLocation;

    #endregion

    #region Support

    /// <summary>
    /// Each Get...Property method returns a new array of the property names kept for one control
    /// class when only required properties are collected. This one covers the dialog window itself,
    /// so the first structure holds only the window's Text.
    /// </summary>
    private static string[] GetFormProperty()
    {
      return new string[]
             {
                "Text"
             };
    }

    private static string[] GetLabelProperty()
    {
      return new string[]
             {
                "Text"
             };
    }

    private static string[] GetTextBoxProperty()
    {
      return new string[]
             {
                "Text"
             };
    }

    private static string[] GetButtonProperty()
    {
      return new string[]
             {
                "Text"
             };
    }

    private static string[] GetCheckBoxProperty()
    {
      return new string[]
             {
                "Text", "Checked"
             };
    }

    private static string[] GetRadioButtonProperty()
    {
      return new string[]
             {
                "Text", "Checked"
             };
    }

    private static string[] GetGroupBoxProperty()
    {
      return new string[]
             {
                "Text"
             };
    }

    private static string[] GetListBoxProperty()
    {
      // Values are turned into text, so a list box reports the chosen item's ToString text and its
      // index, for example "Blue" and "2". With nothing selected, the null item gives an empty
      // string.
      return new string[]
             {
                "SelectedItem", "SelectedIndex"
             };
    }

    private static string[] GetComboBoxProperty()
    {
      return new string[]
             {
                "SelectedItem", "SelectedIndex"
             };
    }

    private static string[] GetTreeViewProperty()
    {
      return new string[]
             {
                "TopNode", "SelectedNode"
             };
    }

    private static string[] GetMonthCalendarProperty()
    {
      // Each of these is stored through ToString, so the range appears as one text while its start
      // and end also appear as separate dates.
      return new string[]
             {
                "TodayDate", "SelectionRange", "SelectionStart", "SelectionEnd"
             };
    }

    private static string[] GetTrackBarProperty()
    {
      // Besides the current Value, the tick spacing and step size are reported, each as decimal
      // text.
      return new string[]
             {
                "Value", "TickFrequency", "SmallChange"
             };
    }

    private static string[] GetRichTextBoxProperty()
    {
      return new string[]
             {
                "Text", "SelectedText"
             };
    }

    private static string[] GetCheckedListBoxProperty()
    {
      return new string[]
             {
                "SelectedItem", "SelectedIndex"
             };
    }

    private static string[] GetDateTimePickerProperty()
    {
      return new string[]
             {
                "Value"
             };
    }

    #endregion

    #region Properties

    /// <summary>
    /// Raised with a button's Task text when such a button is clicked at run time.
    /// </summary>
    public event DialogDesignerStartTask DesignerStartTask;

    /// <summary>
    /// Raised once for each result structure, after the dialog closes with OK and passes
    /// validation.
    /// </summary>
    public event DialogDesignerCreateStructure DesignerCreateStructure;

    public string Filename
    {
      get { return m_filename; }
    }

    public Viklele.Win.Designer.FormDesigner Designer
    {
      get { return m_FormDesigner; }
    }

    /// <summary>
    /// The enclosing IDE's shared property grid. It is null when the window is not an MDI child of
    /// a DesignerIDE.
    /// </summary>
    public PropertyGrid PropertyGrid
    {
      get
      {
        DesignerIDE ide = MdiParent as DesignerIDE;
        if (ide != null)
          return ide.PropertyGrid;
        else
          return null;
      }
    }

    /// <summary>
    /// Mirrors the designer's own dirty flag. SaveLayout clears it, and a failed Save or SaveAs
    /// sets it again.
    /// </summary>
    public bool IsDirty
    {
      get { return m_FormDesigner.Dirty; }
    }

    /// <summary>
    /// Switches the designer between editing its controls and running them. Load and LoadRunTime
    /// set the mode themselves.
    /// </summary>
    public bool Designing
    {
      get { return m_FormDesigner.Mode == ModeOption.DesignTime; }
      set
      {
        if (value)
          m_FormDesigner.Mode = ModeOption.DesignTime;
        else
          m_FormDesigner.Mode = ModeOption.RunTime;
      }
    }

    #endregion

    /// <summary>
    /// Leaves DesignerConstruct null. The loaders and the closing handler read it, so they rely on
    /// the other constructor.
    /// </summary>
    public Dialog()
    {
      //Initialize XP Visual Styles
      System.Windows.Forms.Application.EnableVisualStyles();

      //Initialize form with FormDesigner
      InitializeComponent();

      // Double buffering keeps the designer surface from flickering while it repaints.
      DoubleBuffered = true;
    }

    public Dialog(FormDesignerConstruct frmDesignerConstruct)
    {
      DesignerConstruct = frmDesignerConstruct;

      //Initialize XP Visual Styles
      System.Windows.Forms.Application.EnableVisualStyles();

      //Initialize form with FormDesigner
      InitializeComponent();

      DoubleBuffered = true;
    }

    /// <summary>
    /// The designer's own root and first Object element, including the exact assembly-qualified
    /// type name and a two-space indent. Conversion uses literal Replace, so a layout matches only
    /// when every character, including the line break, agrees.
    /// </summary>
    string LayoutStart = "<Viklele.FormDesigner Version=\"1.1\">\r\n" +
                         "  <Object type=\"Viklele.Win.Designer.FormDesigner, Viklele.Win.FormDesigner, Version=2.2.5078.36615, Culture=neutral, PublicKeyToken=77e8bf69d2939464\" name=\"m_FormDesigner\">";

    /// <summary>
    /// Short root tag that stored layouts use in place of both LayoutStart lines.
    /// </summary>
    string LayoutStartNew = "<AutoMateDialogDesigner>";

    string LayoutEnd = "  </Object>\r\n" +
                       "</Viklele.FormDesigner>";

    string LayoutEndNew = "</AutoMateDialogDesigner>";

    /// <summary>
    /// Set by the closing handler together with the construct's RequiredproInfo: true while the
    /// first structure is built, false for the second.
    /// </summary>
    public bool isRequiredPropInfo = false;

    #region Core

    /// <summary>
    /// Opens the layout for editing in a non-modal window. When the construct has neither layout
    /// text nor a file name, the window opens with an empty design surface.
    /// </summary>
    public void Load()
    {
      Text = DesignerConstruct.Title;
      m_FormDesigner.Mode = ModeOption.DesignTime;

      if (string.IsNullOrEmpty(DesignerConstruct.Layout) && string.IsNullOrEmpty(DesignerConstruct.FileName))
      {
        Show();
        return;
      }

      // Embedded means the layout text lives in the construct. Any other mode reads the named
      // file, and a missing file, or one without the short tags, leaves the designer empty.
      if (DesignerConstruct.Mode == LayoutType.Embedded)
      {
        if (DesignerConstruct.Layout.StartsWith(LayoutStartNew) && DesignerConstruct.Layout.EndsWith(LayoutEndNew))
        {
          // The stored layout uses a short custom root, but LoadLayout expects the designer's own
          // XML wrapper, so the short opening and closing tags are swapped for the full ones
          // before parsing. A layout that lacks either short tag is never loaded, and the designer
          // stays empty. The construct keeps the host's text until a save writes a new one.
          string layoutData = DesignerConstruct.Layout.Replace(LayoutStartNew, LayoutStart);
          layoutData = layoutData.Replace(LayoutEndNew, LayoutEnd);

          // LoadXml throws on malformed text, and nothing here catches it, so the exception
          // reaches the caller.
          XmlDocument xmlDocument = new XmlDocument();
          xmlDocument.LoadXml(layoutData);

          m_FormDesigner.LoadLayout(xmlDocument);
        }
      }
      else
      {
        // The path is kept even if the file does not exist yet, so a later Save writes the file
        // there.
        m_filename = DesignerConstruct.FileName;
        if (File.Exists(DesignerConstruct.FileName))
        {
          string layoutData = File.ReadAllText(DesignerConstruct.FileName);

          // The same short-tag check and swap as for embedded text.
          if (layoutData.StartsWith(LayoutStartNew) && layoutData.EndsWith(LayoutEndNew))
          {
            layoutData = layoutData.Replace(LayoutStartNew, LayoutStart);
            layoutData = layoutData.Replace(LayoutEndNew, LayoutEnd);

            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(layoutData);

            m_FormDesigner.LoadLayout(xmlDocument);
          }
        }
      }

      Show();
      // Set after Show, so the position read from the layout replaces whatever position Show
      // chose.
      Location = m_designTimeLocation;
    
    }

    /// <summary>
    /// Opens the layout as a working modal dialog: run-time mode, placed by the construct's
    /// Placement, task buttons wired, then it blocks in ShowDialog until the dialog closes. With
    /// neither layout nor file name, it shows the empty window without blocking.
    /// </summary>
    public void LoadRunTime()
    {
      Text = DesignerConstruct.Title;
      m_FormDesigner.Mode = ModeOption.RunTime;

      if (string.IsNullOrEmpty(DesignerConstruct.Layout) && string.IsNullOrEmpty(DesignerConstruct.FileName))
      {
        Show();
        return;
      }

      if (DesignerConstruct.Mode == LayoutType.Embedded)
      {
        if (DesignerConstruct.Layout.StartsWith(LayoutStartNew) && DesignerConstruct.Layout.EndsWith(LayoutEndNew))
        {
          DesignerConstruct.Layout = DesignerConstruct.Layout.Replace(LayoutStartNew, LayoutStart);
          DesignerConstruct.Layout = DesignerConstruct.Layout.Replace(LayoutEndNew, LayoutEnd);

          XmlDocument xmlDocument = new XmlDocument();
          xmlDocument.LoadXml(DesignerConstruct.Layout);

          m_FormDesigner.LoadLayout(xmlDocument);
        }
      }
      else
      {
        m_filename = DesignerConstruct.FileName; 
        if (File.Exists(DesignerConstruct.FileName))
        {
          string layoutData = File.ReadAllText(DesignerConstruct.FileName);

          if (layoutData.StartsWith(LayoutStartNew) && layoutData.EndsWith(LayoutEndNew))
          {
            layoutData = layoutData.Replace(LayoutStartNew, LayoutStart);
            layoutData = layoutData.Replace(LayoutEndNew, LayoutEnd);
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(layoutData);

            m_FormDesigner.LoadLayout(xmlDocument);
          }
        }
      }

      // Placement comes after loading because the loaded layout can change the window's size, and
      // the corner and centre formulas use Width and Height.
      InitLocation();

      if (DesignerConstruct.BringToFront)
        Activate();

      // Task buttons at any depth are wired here, inside containers too. Wiring happens before
      // ShowDialog, because ShowDialog blocks until the dialog closes.
      WireTaskButtons(m_FormDesigner);

      ShowDialog();
    }

    /// <summary>
    /// Walks the whole control tree depth first and attaches OnControlClick to every Button whose
    /// Task is non-empty.
    /// </summary>
    void WireTaskButtons(Control parentControl)
    {
      foreach (Control cntrl in parentControl.Controls)
      {
        var btn = cntrl as Button;
        if (btn != null && !string.IsNullOrEmpty(btn.Task))
        {
          cntrl.Click += OnControlClick;
        }
        // Recursing into every child, button or not, reaches buttons nested in group boxes and
        // panels.
        WireTaskButtons(cntrl);
      }
    }

    /// <summary>
    /// The layout keeps sizes and positions in pixels: neither this window's auto scaling nor its
    /// host's, by the font that the machine has, changes them.
    /// </summary>
    protected override void ScaleCore(float x, float y)
    {
    }

    /// <summary>
    /// Mono places an MDI child when its window is made, so the design-time position read from the
    /// layout is given back afterwards.
    /// </summary>
    protected override void OnCreateControl()
    {
      base.OnCreateControl();
      if (IsMdiChild)
        Location = m_designTimeLocation;
    }

    /// <summary>
    /// Sets Left and Top from DesignerConstruct.Placement. A placement that none of the branches
    /// names keeps the centred default computed first.
    /// </summary>
    void InitLocation()
    {
      // Positions come from the bounds of the screen the dialog is on, its origin included. For a
      // 1920x1080 screen at 0,0 and a 500x400 dialog, centring gives Left 710 and Top 340.
      Rectangle bounds = Screen.FromControl(this).Bounds;
      // Manual, or ShowDialog places the window by its own rule instead.
      StartPosition = FormStartPosition.Manual;

      /* Default is centered */
      Left = bounds.Left + (bounds.Width - Width) / 2;
      Top = bounds.Top + (bounds.Height - Height) / 2;

      if (DesignerConstruct.Placement == DialogPlacement.UpperLeft)
      {
        Left = bounds.Left;
        Top = bounds.Top;
      }
      else if (DesignerConstruct.Placement == DialogPlacement.UpperRight)
      {
        Left = bounds.Right - Width;
        Top = bounds.Top;
      }
      else if (DesignerConstruct.Placement == DialogPlacement.LowerRight)
      {
        // With the same 1920x1080 screen at 0,0 and a 500x400 dialog, LowerRight gives Left 1420
        // and Top 680.
        Left = bounds.Right - Width;
        Top = bounds.Bottom - Height;
      }
      else if (DesignerConstruct.Placement == DialogPlacement.LowerLeft)
      {
        Left = bounds.Left;
        Top = bounds.Bottom - Height;
      }
      else if (DesignerConstruct.Placement == DialogPlacement.Centered)
      {
        Left = bounds.Left + (bounds.Width - Width) / 2;
        Top = bounds.Top + (bounds.Height - Height) / 2;
      }
      else if (DesignerConstruct.Placement == DialogPlacement.Customized)
      {
        int xCustom;
        // Custom coordinates are absolute screen positions, not offsets from this screen's origin.
        // Text that does not parse as an integer, such as "abc" or an empty string, falls back to
        // the screen's left or top edge.
        Left = int.TryParse(DesignerConstruct.CustomPositionX, out xCustom) ? xCustom : bounds.Left;
        int yCustom;
        Top = int.TryParse(DesignerConstruct.CustomPositionY, out yCustom) ? yCustom : bounds.Top;
      }
    }

    /// <summary>
    /// Overwrites the file at m_filename and keeps that path.
    /// </summary>
    public void Save()
    {
      try
      {
        // Errors are only shown to the user and are not rethrown. Callers cannot tell whether the
        // save succeeded, but a failed write leaves the designer dirty.
        File.WriteAllText(m_filename, SaveLayout());
      }
      catch (Exception ex)
      {
        m_FormDesigner.Dirty = true;
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Writes to a new path and adopts it as m_filename only if the write succeeds.
    /// </summary>
    public void SaveAs(string filename)
    {
      try
      {
        File.WriteAllText(filename, SaveLayout());
        m_filename = filename;
        m_FormDesigner.Dirty = false;
      }
      catch (Exception ex)
      {
        m_FormDesigner.Dirty = true;
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Takes the designer's layout as XML, writes it as indented text, and swaps the full wrapper
    /// for the short root tags. The result is the form that Load and LoadRunTime accept back.
    /// </summary>
    public string SaveLayout()
    {
      string layoutData = string.Empty;

      XmlDocument xml = m_FormDesigner.SaveLayout();

      // Windows line ends, so that the saved text meets the wrapper on any platform.
      StringWriter writer = new StringWriter();
      writer.NewLine = "\r\n";
      XmlTextWriter xmltextWriter = new XmlTextWriter(writer);
      // Indented output starts the Object lines with two spaces, matching LayoutStart and
      // LayoutEnd. Without that indent, Replace would find nothing, the text would keep the full
      // wrapper, and the loaders would then refuse it.
      xmltextWriter.Formatting = Formatting.Indented;
      xml.WriteTo(xmltextWriter);

      layoutData = writer.ToString();
      writer.Close();

      // Saving the layout clears the dirty flag before the caller writes the file. If that write
      // then fails, Save and SaveAs set it again.
      m_FormDesigner.Dirty = false;

      layoutData = layoutData.Replace(LayoutStart, LayoutStartNew);
      layoutData = layoutData.Replace(LayoutEnd, LayoutEndNew);

      return layoutData;
    }

    /// <summary>
    /// Checks the run-time values and stops at the first failing control. By then that control has
    /// been focused and reported in a message box.
    /// </summary>
    public bool Validate()
    {
      if (!ValidateControls(m_FormDesigner))
        return false;

      return true;
    }

    /// <summary>
    /// Children are sorted by tab order first, so the reported field is the first invalid one in
    /// tab order. A control with children is recursed into instead of being checked itself. A
    /// control without children goes to ValidateControl.
    /// </summary>
    bool ValidateControls(Control parentControl)
    {
      List<Control> sortedControls = new List<Control>();
      foreach (Control currentControl in parentControl.Controls)
      {
        sortedControls.Add(currentControl);
      }
      sortedControls.Sort(new TabOrderSorter());
      foreach (Control currentControl in sortedControls)
      {
        if (currentControl.Controls.Count > 0)
        {
          if (!ValidateControls(currentControl))
            return false;
        }
        else
        {
          if (!ValidateControl(currentControl))
            return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Only controls whose exact type is TextBox, RichTextBox or ComboBox are checked; GetType
    /// equality excludes subclasses, and every other control passes. All three branches follow the
    /// same rules: None passes, and each other mode first rejects empty text.
    /// </summary>
    private bool ValidateControl(Control control)
    {
      /* if TextBox */
      if (control.GetType() == typeof (TextBox))
      {
        var txtBox = control as TextBox;
        if (txtBox.Validation == AutoMate.Plugins.Dialogs.FormDesigner.Core.Validation.None)
          return true;
        if (txtBox.Validation == AutoMate.Plugins.Dialogs.FormDesigner.Core.Validation.NotBlank)
        {
          if (string.IsNullOrEmpty(txtBox.Text))
          {
            txtBox.Focus();
            MessageBox.Show(string.Format(R.SpecifyText, txtBox.Name), DesignerConstruct.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
          }
        }
        else if (txtBox.Validation == AutoMate.Plugins.Dialogs.FormDesigner.Core.Validation.OnlyNumbers)
        {
          if (string.IsNullOrEmpty(txtBox.Text))
          {
            txtBox.Focus();
            MessageBox.Show(string.Format(R.SpecifyText, txtBox.Name), DesignerConstruct.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
          }
          // Digits only, with no sign, decimal point or spaces: "123" passes, while "-5" and "1.5"
          // fail. In .NET, \d also matches decimal digits of other scripts.
          Regex rgx = new Regex("^\\d+$");
          if (!rgx.IsMatch(txtBox.Text))
          {
            txtBox.Focus();
            MessageBox.Show(string.Format(R.SpecifyNumber, txtBox.Name), DesignerConstruct.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
          }
        }
        else if (txtBox.Validation == AutoMate.Plugins.Dialogs.FormDesigner.Core.Validation.Regex)
        {
          if (string.IsNullOrEmpty(txtBox.Text))
          {
            txtBox.Focus();
            MessageBox.Show(string.Format(R.SpecifyText, txtBox.Name), DesignerConstruct.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
          }
          // An empty mask accepts any non-empty text. IsMatch succeeds if the mask matches
          // anywhere, so a mask \d{3} accepts "ab123" unless the mask carries its own ^ and $.
          if (!string.IsNullOrEmpty(txtBox.InputMask))
          {
            // A mask that is not a valid pattern makes the Regex constructor throw.
            Regex rgx = new Regex(txtBox.InputMask);
            if (!rgx.IsMatch(txtBox.Text))
            {
              txtBox.Focus();
              MessageBox.Show(string.Format(R.SpecifyProperValue, txtBox.Name, txtBox.InputMask), DesignerConstruct.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
              return false;
            }
          }
        }
      }
      /* if RichTextcontrol */
      else if (control.GetType() == typeof (RichTextBox))
      {
        // The same three rules as for a text box, applied to the rich text.
        var richControl = control as RichTextBox;
        if (richControl.Validation == AutoMate.Plugins.Dialogs.FormDesigner.Core.Validation.None)
          return true;
        if (richControl.Validation == AutoMate.Plugins.Dialogs.FormDesigner.Core.Validation.NotBlank)
        {
          if (string.IsNullOrEmpty(richControl.Text))
          {
            richControl.Focus();
            MessageBox.Show(string.Format(R.SpecifyText, richControl.Name), DesignerConstruct.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
          }
        }
        else if (richControl.Validation == AutoMate.Plugins.Dialogs.FormDesigner.Core.Validation.OnlyNumbers)
        {
          if (string.IsNullOrEmpty(richControl.Text))
          {
            richControl.Focus();
            MessageBox.Show(string.Format(R.SpecifyText, richControl.Name), DesignerConstruct.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
          }
          Regex rgx = new Regex("^\\d+$");
          if (!rgx.IsMatch(richControl.Text))
          {
            richControl.Focus();
            MessageBox.Show(string.Format(R.SpecifyNumber, richControl.Name), DesignerConstruct.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
          }
        }
        else if (richControl.Validation == AutoMate.Plugins.Dialogs.FormDesigner.Core.Validation.Regex)
        {
          if (string.IsNullOrEmpty(richControl.Text))
          {
            richControl.Focus();
            MessageBox.Show(string.Format(R.SpecifyText, richControl.Name), DesignerConstruct.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
          }
          if (!string.IsNullOrEmpty(richControl.InputMask))
          {
            Regex rgx = new Regex(richControl.InputMask);
            if (!rgx.IsMatch(richControl.Text))
            {
              richControl.Focus();
              MessageBox.Show(string.Format(R.SpecifyProperValue, richControl.Name, richControl.InputMask), DesignerConstruct.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
              return false;
            }
          }
        }
      }
      /* if Combo Box */
      else if (control.GetType() == typeof (ComboBox))
      {
        // A combo box is checked on its Text, with the same rules as a text box.
        var combo = control as ComboBox;
        if (combo.Validation == AutoMate.Plugins.Dialogs.FormDesigner.Core.Validation.None)
          return true;
        if (combo.Validation == AutoMate.Plugins.Dialogs.FormDesigner.Core.Validation.NotBlank)
        {
          if (string.IsNullOrEmpty(combo.Text))
          {
            combo.Focus();
            MessageBox.Show(string.Format(R.SpecifyText, combo.Name), DesignerConstruct.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
          }
        }
        else if (combo.Validation == AutoMate.Plugins.Dialogs.FormDesigner.Core.Validation.OnlyNumbers)
        {
          if (string.IsNullOrEmpty(combo.Text))
          {
            combo.Focus();
            MessageBox.Show(string.Format(R.SpecifyText, combo.Name), DesignerConstruct.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
          }
          Regex rgx = new Regex("^\\d+$");
          if (!rgx.IsMatch(combo.Text))
          {
            combo.Focus();
            MessageBox.Show(string.Format(R.SpecifyNumber, combo.Name), DesignerConstruct.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
          }
        }
        else if (combo.Validation == AutoMate.Plugins.Dialogs.FormDesigner.Core.Validation.Regex)
        {
          if (string.IsNullOrEmpty(combo.Text))
          {
            combo.Focus();
            MessageBox.Show(string.Format(R.SpecifyText, combo.Name), DesignerConstruct.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
          }
          if (!string.IsNullOrEmpty(combo.InputMask))
          {
            Regex rgx = new Regex(combo.InputMask);
            if (!rgx.IsMatch(combo.Text))
            {
              combo.Focus();
              MessageBox.Show(string.Format(R.SpecifyProperValue, combo.Name, combo.InputMask), DesignerConstruct.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
              return false;
            }
          }
        }
      }

      // Controls of unchecked types, and Validation values that no branch names, end here as
      // valid.
      return true;
    }

    #endregion

    #region Event Handler

    /// <summary>
    /// Updates the IDE's property-grid caption. With exactly one component selected, it names that
    /// component's site, for example "Properties - textBox1". With none or several selected, it
    /// shows only "Properties".
    /// </summary>
    private void m_FormDesigner_SelectionChanged(object sender, SelectionEventArgs e)
    {
      DesignerIDE ide = MdiParent as DesignerIDE;
      if (ide != null)
      {
        if (m_FormDesigner.SelectionCount == 0)
        {
          ide.PropertyGridCaption = "Properties";
        }
        else
        {
          if (m_FormDesigner.SelectionCount == 1)
            ide.PropertyGridCaption = "Properties - " + m_FormDesigner.PrimarySelection.Site.Name;
          else
            ide.PropertyGridCaption = "Properties";
        }
      }
    }

    private void m_FormDesigner_ComponentAdded(object sender, System.ComponentModel.Design.ComponentEventArgs e)
    {
      // In the IDE, each added component clears the toolbox selection.
      DesignerIDE ide = MdiParent as DesignerIDE;
      if (ide != null)
      {
        ide.ClearToolboxSelection();
      }

      // A button added at run time with its Task already set receives the click handler here. The
      // designer raises this event before a loaded control's properties are set, so LoadRunTime
      // wires the loaded layout's buttons. In design mode, buttons never start tasks.
      if (!DesignerConstruct.IsDesignTime)
      {
        var control = e.Component as Control;
        if (control != null)
        {
          var btn = control as Button;
          if (btn != null && !string.IsNullOrEmpty(btn.Task))
          {
            control.Click += OnControlClick;
          }
        }
      }
    }

    private void m_FormDesigner_SerializeForm(object sender, SerializeComponentEventArgs e)
    {
      // Stores this host window's size and location in the layout beside the controls. The third
      // argument is the default value given to the designer.
      e.WriteProperty("HostFormSize", Size, new Size(300, 200));
      e.WriteProperty("HostFormLocation", Location, new Point(50, 50));
    }

    private void m_FormDesigner_DeserializeForm(object sender, DeserializeComponentEventArgs e)
    {
      object HostFormSize = e.ReadProperty("HostFormSize", new Size(300, 200));
      if (HostFormSize != null)
      {
        SizeConverter converter = new SizeConverter();
        // The invariant culture makes the stored value convert the same way whatever the machine's
        // locale.
        Size = (Size)converter.ConvertFrom(null, CultureInfo.InvariantCulture, HostFormSize);
      }

      object HostFormLocation = e.ReadProperty("HostFormLocation", new Point(50, 50));
      if (HostFormLocation != null)
      {
        PointConverter converter = new PointConverter();
        Location = (System.Drawing.Point)converter.ConvertFrom(null, CultureInfo.InvariantCulture, HostFormLocation);
        // Kept so that Load and OnCreateControl can restore the position after Show or window
        // creation moves the form.
        m_designTimeLocation = Location;
      }
    }

    /// <summary>
    /// Attaches the designer to the IDE's shared property grid only when this window is an MDI
    /// child of a DesignerIDE, and detaches it otherwise.
    /// </summary>
    private void m_FormDesigner_ParentChanged(object sender, EventArgs e)
    {
      if (MdiParent is DesignerIDE)
      {
        m_FormDesigner.PropertyGrid = PropertyGrid;
      }
      else
      {
        m_FormDesigner.PropertyGrid = null;
      }
    }

    /// <summary>
    /// Starts the button's task by raising DesignerStartTask. A click with no subscriber does
    /// nothing.
    /// </summary>
    void OnControlClick(object sender, EventArgs e)
    {
      Button btn = sender as Button;
      if (btn != null)
      {
        if (!string.IsNullOrEmpty(btn.Task))
        {
          if (DesignerStartTask != null)
          {
            DesignerStartTask(btn.Task);
          }
        }
      }
    }

    /// <summary>
    /// At design time every close request is cancelled. At run time only an OK close is checked:
    /// failed validation cancels it so the user can correct the field, and a passing one builds the
    /// result structures before the window goes. A Cancel close builds no structures.
    /// </summary>
    private void frmDesigner_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (DesignerConstruct.IsDesignTime)
      {
        e.Cancel = true;
        return;
      }

      if (DialogResult == DialogResult.OK)
      {
        if (Validate())
        {
          if (DesignerCreateStructure != null)
          {
            AutoMateType amType = new AutoMateType();
            amType.StructureName = DesignerConstruct.ResultStructure;
            // First structure: RequiredproInfo true limits collection to the names listed by the
            // Get...Property methods.
            isRequiredPropInfo = true;
            DesignerConstruct.RequiredproInfo = true;
            amType.Properties = new List<Core.Property>();
            BuildCustomType(amType);
            DesignerCreateStructure(amType);

            if (!string.IsNullOrEmpty(DesignerConstruct.ResultStructureAll))
            {
              // A new structure, so the one already passed to the first DesignerCreateStructure
              // call keeps its own name and list.
              amType = new AutoMateType();
              amType.StructureName = DesignerConstruct.ResultStructureAll;
              // Second structure: RequiredproInfo false collects every public property of the
              // window and of each leaf control.
              isRequiredPropInfo = false;
              DesignerConstruct.RequiredproInfo = false;
              amType.Properties = new List<Core.Property>();
              BuildCustomType(amType);
              DesignerCreateStructure(amType);
            }
          }
        }
        else
        {
          e.Cancel = true;
        }
      }
    }

    /// <summary>
    /// Clears the shared grid's selection and detaches it, so the grid no longer holds components
    /// of the closed dialog.
    /// </summary>
    private void frmDesigner_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
    {
      if (m_FormDesigner.PropertyGrid != null)
      {
        m_FormDesigner.PropertyGrid.SelectedObjects = null;
        m_FormDesigner.PropertyGrid.SelectedObject = null;
        m_FormDesigner.PropertyGrid = null;
      }
    }

    #endregion

    #region Custom Type

    /// <summary>
    /// Fills amType.Properties with values and sets amType.DerivedType to a matching emitted type.
    /// Names are joined with dots: for structure "Result", the window's Text becomes "Result.Text",
    /// and text box txtName's Text becomes "Result.txtName.Text", even inside a group box, because
    /// containers add no level.
    /// </summary>
    private void BuildCustomType(AutoMateType amType)
    {
      Guid guid = Guid.NewGuid();
      AssemblyName aName = new AssemblyName();
      aName.Name = guid.ToString();
      // Each call gets its own dynamic assembly named by a new GUID, so the two builds done on one
      // close never clash. ReflectionOnly types can be inspected but not instantiated or run.
      AssemblyBuilder aBuilder = Thread.GetDomain().DefineDynamicAssembly(aName, AssemblyBuilderAccess.ReflectionOnly);
      ModuleBuilder mBuild = aBuilder.DefineDynamicModule("TempModule");
      TypeBuilder tBuild = mBuild.DefineType("Temp" + amType.StructureName, TypeAttributes.Public);

      // Reflects over this Dialog's public properties, including those inherited from Form. In
      // required mode only Text is kept.
      PropertyInfo[] pInfos = this.GetType().GetProperties();
      foreach (PropertyInfo pI in pInfos)
      {
        string pPropertyName = pI.Name;
        string pPropertyValue = string.Empty;
        if ((Array.IndexOf(GetFormProperty(), pPropertyName) != -1) || !DesignerConstruct.RequiredproInfo)
        {
          object value = pI.GetValue(this, null);
          // A null value is stored as an empty string.
          if (value != null)
            pPropertyValue = value.ToString();

          Core.Property amProperty = new Core.Property();
          amProperty.Name = string.Format("{0}.{1}", amType.StructureName, pPropertyName);
          amProperty.Value = pPropertyValue;
          amType.Properties.Add(amProperty);

          AddProperty(tBuild, pPropertyName, typeof(string));
        }
      }

      BuildControlsType(m_FormDesigner, mBuild, tBuild, amType, amType.StructureName);
      // CreateType comes last because a finished type accepts no more members, so every
      // AddProperty for this type must run before it.
      amType.DerivedType = tBuild.CreateType();
    }

    /// <summary>
    /// Adds a public get/set property backed by a private field named with a leading underscore.
    /// The getter loads the field, and the setter stores its argument into it.
    /// </summary>
    private static void AddProperty(TypeBuilder typeBuilder, string propName, Type propertyType)
    {
      FieldBuilder fieldBuilder = typeBuilder.DefineField("_" + propName, propertyType, FieldAttributes.Private);

      PropertyBuilder propertyBuilder = typeBuilder.DefineProperty(propName,
        System.Reflection.PropertyAttributes.None,
        propertyType,
        new[] { propertyType });
      const MethodAttributes getSetAttr =
          MethodAttributes.Public | MethodAttributes.HideBySig;

      MethodBuilder getMethodBuilder = typeBuilder.DefineMethod("get_" + propName, getSetAttr,
        propertyType, Type.EmptyTypes);
      ILGenerator getIl = getMethodBuilder.GetILGenerator();
      getIl.Emit(OpCodes.Ldarg_0);
      getIl.Emit(OpCodes.Ldfld, fieldBuilder);
      getIl.Emit(OpCodes.Ret);


      MethodBuilder setMethodBuilder = typeBuilder.DefineMethod("set_" + propName, getSetAttr,
        null, new[] { propertyType });
      ILGenerator setIl = setMethodBuilder.GetILGenerator();
      setIl.Emit(OpCodes.Ldarg_0);
      setIl.Emit(OpCodes.Ldarg_1);
      setIl.Emit(OpCodes.Stfld, fieldBuilder);
      setIl.Emit(OpCodes.Ret);

      propertyBuilder.SetGetMethod(getMethodBuilder);
      propertyBuilder.SetSetMethod(setMethodBuilder);
    }

    /// <summary>
    /// Flattens the control tree. Containers only lead to their children, and each leaf control
    /// adds one property to the parent type, named after the control and typed by the control's
    /// emitted type.
    /// </summary>
    private void BuildControlsType(Control parentControl, ModuleBuilder modBuild, TypeBuilder typeBuilder, AutoMateType amType, string structureName)
    {
      foreach (Control cntrl in parentControl.Controls)
      {
        if (cntrl.Controls.Count > 0)
        {
          BuildControlsType(cntrl, modBuild, typeBuilder, amType, structureName);
        }
        else
        {
          string pChildStructureName = string.Format("{0}.{1}", structureName, cntrl.Name);
          Type tControl = BuildControlType(cntrl, modBuild, amType, pChildStructureName);
          AddProperty(typeBuilder, cntrl.Name, tControl);
        }
      }
    }

    /// <summary>
    /// Returns the emitted type for this control's class, named "Temp" plus the class name. Either
    /// way, it adds the control's values to amType.Properties.
    /// </summary>
    private Type BuildControlType(Control currentcontrol, ModuleBuilder modBuild, AutoMateType amType, string structureName)
    {
      Type tCurrentControl = null;
      string strObjName = currentcontrol.GetType().Name;
      string strObjTypeName = "Temp" + currentcontrol.GetType().Name;

      // The first control of a class defines the type from its own properties. Later controls of
      // that class in the same build reuse the type and only add values, because a module cannot
      // define two types with the same name.
      tCurrentControl = modBuild.GetType(strObjTypeName);
      if (tCurrentControl == null)
      {
        TypeBuilder tbControl = modBuild.DefineType(strObjTypeName,
                      TypeAttributes.Public);

        PropertyInfo[] pInfos = currentcontrol.GetType().GetProperties();
        foreach (PropertyInfo pI in pInfos)
        {
          string pPropertyName = pI.Name;
          string pPropertyValue = string.Empty;
          if (IsValidProperty(strObjName, pPropertyName))
          {
            object value = pI.GetValue(currentcontrol, null);
            if (value != null)
              pPropertyValue = value.ToString();

            Core.Property amProperty = new Core.Property();
            amProperty.Name = string.Format("{0}.{1}", structureName, pPropertyName);
            amProperty.Value = pPropertyValue;
            amType.Properties.Add(amProperty);
            AddProperty(tbControl, pPropertyName, typeof(string));
          }
        }

        tCurrentControl = tbControl.CreateType();
      }
      else
      {
        PropertyInfo[] pInfos = currentcontrol.GetType().GetProperties();
        foreach (PropertyInfo pI in pInfos)
        {
          string pPropertyName = pI.Name;
          string pPropertyValue = string.Empty;
          if (IsValidProperty(strObjName, pPropertyName))
          {
            object value = pI.GetValue(currentcontrol, null);
            if (value != null)
              pPropertyValue = value.ToString();

            Core.Property amProperty = new Core.Property();
            amProperty.Name = string.Format("{0}.{1}", structureName, pPropertyName);
            amProperty.Value = pPropertyValue;
            amType.Properties.Add(amProperty);
          }
        }
      }

      return tCurrentControl;
    }

    /// <summary>
    /// Decides whether a property of a control class, given by the class's simple name, is
    /// collected. In required mode only listed names pass: ("CheckBox", "Checked") is true, while
    /// ("CheckBox", "Font") and any property of an unlisted class are false.
    /// </summary>
    public bool IsValidProperty(string key, string pName)
    {
      var result = false;

      if (key.Equals("Label"))
      {
        if (Array.IndexOf(GetLabelProperty(), pName) != -1)
        {
          result = true;
        }
      }
      if (key.Equals("TextBox"))
      {
        if (Array.IndexOf(GetTextBoxProperty(), pName) != -1)
        {
          result = true;
        }
      }
      if (key.Equals("Button"))
      {
        if (Array.IndexOf(GetButtonProperty(), pName) != -1)
        {
          result = true;
        }
      }
      if (key.Equals("CheckBox"))
      {
        if (Array.IndexOf(GetCheckBoxProperty(), pName) != -1)
        {
          result = true;
        }
      }
      if (key.Equals("RadioButton"))
      {
        if (Array.IndexOf(GetRadioButtonProperty(), pName) != -1)
        {
          result = true;
        }
      }
      if (key.Equals("GroupBox"))
      {
        if (Array.IndexOf(GetGroupBoxProperty(), pName) != -1)
        {
          result = true;
        }
      }
      if (key.Equals("ListBox"))
      {
        if (Array.IndexOf(GetListBoxProperty(), pName) != -1)
        {
          result = true;
        }
      }
      if (key.Equals("ComboBox"))
      {
        if (Array.IndexOf(GetComboBoxProperty(), pName) != -1)
        {
          result = true;
        }
      }
      if (key.Equals("TreeView"))
      {
        if (Array.IndexOf(GetTreeViewProperty(), pName) != -1)
        {
          result = true;
        }
      }
      if (key.Equals("MonthCalendar"))
      {
        if (Array.IndexOf(GetMonthCalendarProperty(), pName) != -1)
        {
          result = true;
        }
      }
      if (key.Equals("TrackBar"))
      {
        if (Array.IndexOf(GetTrackBarProperty(), pName) != -1)
        {
          result = true;
        }
      }
      if (key.Equals("RichTextBox"))
      {
        if (Array.IndexOf(GetRichTextBoxProperty(), pName) != -1)
        {
          result = true;
        }
      }
      if (key.Equals("DateTimePicker"))
      {
        if (Array.IndexOf(GetDateTimePickerProperty(), pName) != -1)
        {
          result = true;
        }
      }
      if (key.Equals("CheckedListBox"))
      {
        if (Array.IndexOf(GetCheckedListBoxProperty(), pName) != -1)
        {
          result = true;
        }
      }

      // Applied after all class checks, so with RequiredproInfo off, every property passes, even
      // for classes that have no list.
      if (!DesignerConstruct.RequiredproInfo)
      {
        result = true;
      }

      return result;
    }

    #endregion

    #region Dispose

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    /// <summary>
    /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #endregion

    #region Auto Generated Code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dialog));
      this.m_FormDesigner = new Viklele.Win.Designer.FormDesigner();
      this.pBottom = new System.Windows.Forms.Panel();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.pFill = new System.Windows.Forms.Panel();
      this.pBottom.SuspendLayout();
      this.pFill.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_FormDesigner
      // 
      this.m_FormDesigner.AutoAlignAid = Viklele.Win.Designer.AlignmentAid.None;
      this.m_FormDesigner.BackColor = System.Drawing.SystemColors.Window;
      this.m_FormDesigner.DesignerContextMenu = false;
      this.m_FormDesigner.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_FormDesigner.Location = new System.Drawing.Point(0, 0);
      this.m_FormDesigner.Name = "m_FormDesigner";
      this.m_FormDesigner.Size = new System.Drawing.Size(484, 327);
      this.m_FormDesigner.TabIndex = 2;
      this.m_FormDesigner.SelectionChanged += new Viklele.Win.Designer.SelectionEventHandler(this.m_FormDesigner_SelectionChanged);
      this.m_FormDesigner.ComponentAdded += new System.ComponentModel.Design.ComponentEventHandler(this.m_FormDesigner_ComponentAdded);
      this.m_FormDesigner.SerializeForm += new Viklele.Win.Designer.SerializeComponentEventHandler(this.m_FormDesigner_SerializeForm);
      this.m_FormDesigner.DeserializeForm += new Viklele.Win.Designer.DeserializeComponentEventHandler(this.m_FormDesigner_DeserializeForm);
      this.m_FormDesigner.ParentChanged += new System.EventHandler(this.m_FormDesigner_ParentChanged);
      // 
      // pBottom
      // 
      this.pBottom.Controls.Add(this.btnOK);
      this.pBottom.Controls.Add(this.btnCancel);
      this.pBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pBottom.Location = new System.Drawing.Point(0, 327);
      this.pBottom.Name = "pBottom";
      this.pBottom.Size = new System.Drawing.Size(484, 35);
      this.pBottom.TabIndex = 2;
      // 
      // btnOK
      // 
      this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
      | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Location = new System.Drawing.Point(324, 6);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 0;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
      | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(403, 6);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 1;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // pFill
      // 
      this.pFill.Controls.Add(this.m_FormDesigner);
      this.pFill.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pFill.Location = new System.Drawing.Point(0, 0);
      this.pFill.Name = "pFill";
      this.pFill.Size = new System.Drawing.Size(484, 327);
      this.pFill.TabIndex = 4;
      // 
      // Dialog
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(484, 362);
      this.Controls.Add(this.pFill);
      this.Controls.Add(this.pBottom);
      this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(500, 400);
      this.Name = "Dialog";
      this.Text = "Dialog";
      this.Closing += new System.ComponentModel.CancelEventHandler(this.frmDesigner_Closing);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDesigner_FormClosed);
      this.pBottom.ResumeLayout(false);
      this.pFill.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
    #region Events

    /// <summary>
    /// Receives a finished result structure from the closing handler.
    /// </summary>
    public delegate void DialogDesignerCreateStructure(AutoMateType amType);

    /// <summary>
    /// Receives the Task text of a clicked button, passed on unchanged.
    /// </summary>
    public delegate void DialogDesignerStartTask(string taskFile);

    #endregion
  }
}
