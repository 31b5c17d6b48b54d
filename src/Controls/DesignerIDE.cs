/*
 * Hosts a form-design IDE window: an MDI container with a toolbox, a property grid, menus and a
 * toolbar around a Dialog child whose designer does the editing. At construction, menu items and
 * toolbar buttons are bound into named UICommand objects held in a hashtable, each pairing an
 * execute handler with an update handler. Every Application.Idle pass asks each command to process
 * its updates, so Enabled and Checked follow the active designer's mode and selection. Show
 * creates the Dialog from the construct passed to the constructor, parents it to this form, loads
 * it and runs the IDE modally. In embedded mode, saving writes the layout back to the construct;
 * otherwise it saves to a file, and closing asks about unsaved changes through CanCloseForm.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using AutoMate.Resources.Plugins.Dialogs;

using AutoMate.Plugins.Dialogs.FormDesigner.Constructs;

namespace AutoMate.Plugins.Dialogs.FormDesigner.Controls
{
	/// <summary>
	/// The form is an MDI container (IsMdiContainer is set in InitializeComponent), so
	/// ActiveMdiChild decides which designer every command acts on.
	/// </summary>
	public class DesignerIDE : Form
	{
		private System.Windows.Forms.StatusBar m_statubar;
		private System.Windows.Forms.ToolBar m_toolbar;
		private System.Windows.Forms.ToolBarButton tbSave;
		private System.Windows.Forms.ToolBarButton SEP1;
		private System.Windows.Forms.ToolBarButton tbCut;
		private System.Windows.Forms.ToolBarButton tbCopy;
		private System.Windows.Forms.ToolBarButton tbPaste;
		private System.Windows.Forms.ToolBarButton tbSelectAll;
		private System.Windows.Forms.ToolBarButton SEP2;
		private System.Windows.Forms.ToolBarButton tbAlignLeft;
		private System.Windows.Forms.ToolBarButton tbAlignVCenter;
		private System.Windows.Forms.ToolBarButton tbAlignRight;
		private System.Windows.Forms.ToolBarButton SEP3;
		private System.Windows.Forms.ToolBarButton tbAlignTop;
		private System.Windows.Forms.ToolBarButton tbAlignHCenter;
		private System.Windows.Forms.ToolBarButton tbAlignBottom;
		private System.Windows.Forms.ToolBarButton SEP4;
		private System.Windows.Forms.ToolBarButton tbSizeWidth;
		private System.Windows.Forms.ToolBarButton tbSizeBoth;
		private System.Windows.Forms.ToolBarButton tbSizeHeight;
		private System.Windows.Forms.ToolBarButton SEP5;
		private System.Windows.Forms.ToolBarButton tbBringFront;
		private System.Windows.Forms.ToolBarButton tbSendBack;
		private System.Windows.Forms.ToolBarButton SEP6;
		private System.Windows.Forms.ToolBarButton tbModeRun;
		private System.Windows.Forms.ToolBarButton tbModeDesign;
		private System.Windows.Forms.Splitter m_propWindowSplitter;

        /// <summary>
        /// Command objects keyed by their command string. Hashtable.Add throws on a duplicate key,
        /// so each key registered in InitializeUICommandManager must be distinct. Hashtable
        /// enumeration order is unspecified, so OnIdle refreshes the commands in no fixed order.
        /// </summary>
        private Hashtable m_uiCommands = null;

		private Panel m_toolBoxBg;
		private ListView m_toolBox;
		/// <summary>
		/// The check box is both the toolbox caption and its visibility switch. Its CheckedChanged
		/// handler shows or hides m_toolBoxBg, and the mode and activation handlers read Checked to
		/// restore the panel.
		/// </summary>
		private CheckBox m_chkToolbox;
		private Splitter m_toolBoxSplitter;
		private Panel m_PropertyWindowBg;
		/// <summary>
		/// Plays the same caption-and-switch role for the property panel, and its Text is exposed
		/// as PropertyGridCaption.
		/// </summary>
		private CheckBox m_chkPropertyWindow;
		private PropertyGrid m_propertyGrid;

        /// <summary>
        /// Toolbox entries in display order. Index 0 must stay null: PopulateToolbox turns it into
        /// the Pointer item, and ClearToolboxSelection selects Items[0] to return to it. The
        /// double-click path builds the other entries with Activator.CreateInstance and casts the
        /// result to Component, so each needs a public parameterless constructor.
        /// </summary>
        private Type[] m_toolTypes = new Type[]
        {
            null /* for pointer item */
            , typeof(Label)
            , typeof(LinkLabel)
            , typeof(Button)
            , typeof(TextBox)
            , typeof(CheckBox)
            , typeof(RadioButton)
            , typeof(GroupBox)
            , typeof(PictureBox)
            , typeof(Panel)
            , typeof(ListBox)
            , typeof(CheckedListBox)
            , typeof(ComboBox)
            , typeof(ListView)
            , typeof(TreeView)
            , typeof(TabControl)
            , typeof(DateTimePicker)
            , typeof(MonthCalendar)
            , typeof(Splitter)
            , typeof(DomainUpDown)
            , typeof(NumericUpDown)
            , typeof(TrackBar)
            , typeof(RichTextBox)
        };
		private MainMenu m_mainMenu;
		private MenuItem mnuFile;
		private MenuItem mnuFileSave;
		private MenuItem mnuFileExit;
		private MenuItem mnuEdit;
		private MenuItem mnuEditUndo;
		private MenuItem mnuEditRedo;
		private MenuItem menuItem6;
		private MenuItem mnuEditCut;
		private MenuItem mnuEditCopy;
		private MenuItem mnuEditPaste;
		private MenuItem menuItem5;
		private MenuItem mnuEditDelete;
		private MenuItem menuItem7;
		private MenuItem mnuEditTabOrder;
		private MenuItem menuItem9;
		private MenuItem mnuEditSelectAll;
		private MenuItem mnuView;
		private MenuItem mnuViewStatubar;
		private MenuItem mnuViewToolbar;
		private MenuItem menuItem1;
		private MenuItem mnuViewPropertiesWindow;
		private MenuItem mnuViewToolbox;
		private MenuItem mnuFormat;
		private MenuItem mnuHorzSpace;
		private MenuItem mnuHorzSpaceConcatenate;
		private MenuItem mnuHorzSpaceIncrease;
		private MenuItem mnuHorzSpaceDecrease;
		private MenuItem mnuHorzSpaceMakeEqual;
		private MenuItem mnuVertSpace;
		private MenuItem mnuVertSpaceConcatenate;
		private MenuItem mnuVertSpaceIncrease;
		private MenuItem mnuVertSpaceDecrease;
		private MenuItem mnuVertSpaceMakeEqual;
		private MenuItem menuItem18;
		private MenuItem mnuFormatSize;
		private MenuItem mnuEqSizeBoth;
		private MenuItem mnuEqSizeWidth;
		private MenuItem mnuEqSizeHeight;
		private MenuItem menuItem27;
		private MenuItem mnuEqSizeToGrid;
		private MenuItem mnuFormatAlign;
		private MenuItem mnuAlignLeft;
		private MenuItem mnuAlignTop;
		private MenuItem mnuAlignRight;
		private MenuItem mnuAlignBottom;
		private MenuItem menuItem41;
		private MenuItem mnuAlignHorzCenters;
		private MenuItem mnuAlignVertCenters;
		private MenuItem menuItem47;
		private MenuItem mnuAlignToGrid;
		private MenuItem menuItem3;
		private MenuItem mnuCenterInForm;
		private MenuItem mnuCenterHorz;
		private MenuItem mnuCenterVert;
		private MenuItem menuItem50;
		private MenuItem mnuOrder;
		private MenuItem mnuOrderBringToFront;
		private MenuItem mnuOrderSendToBack;
		private MenuItem mnuProcess;
		private MenuItem mnuMode;
		private MenuItem mnuModeDesign;
		private MenuItem mnuModeRun;
		private MenuItem mnuTools;
		private MenuItem mnuAllowRenaming;
		private MenuItem mnuUseSnapToGrid;
		private MenuItem mnuUseSnapLines;
		private MenuItem mnuHelp;
		private MenuItem mnuHelpAbout;
		/// <summary>
		/// Toolbar images loaded from the form's resources; each button's ImageIndex in
		/// InitializeComponent points into this list.
		/// </summary>
		private System.Windows.Forms.ImageList m_toolbarIcons;
        private OpenFileDialog m_dlgOpenFile;
		private SaveFileDialog m_dlgSaveFile;
		/// <summary>
		/// Filled at run time by PopulateToolbox; its images are disposed in frmMDI_FormClosing.
		/// </summary>
		private ImageList m_toolboxIcons;
		private MenuItem mnuHelpContents;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region " Constructor "

        /// <summary>
        /// The construct this IDE edits. Show builds the Dialog from it, OnFileSave writes the
        /// layout into its Layout in embedded mode, and OnFileSaveAs stores the chosen path in its
        /// FileName.
        /// </summary>
        private FormDesignerConstruct DesignerConstruct;

		/// <summary>
		/// The constructor only stores the construct and builds the window; the child Dialog is
		/// created later by Show.
		/// </summary>
		public DesignerIDE(FormDesignerConstruct frmDesignerConstruct)
		{
            DesignerConstruct = frmDesignerConstruct;

			// Windows XP 형광팬 스타일 유지
			Application.EnableVisualStyles();
			// InitializeComponent must run before the two calls below. The command registration
			// passes in the menu items and toolbar buttons it creates, and PopulateToolbox fills
			// m_toolBox and m_toolboxIcons.
			InitializeComponent();

			InitializeUICommandManager();

			PopulateToolbox();
		}

		#endregion

		#region " UI Command Manager "

		/// <summary>
		/// Binds each command name to its menu item, an optional toolbar button (null means menu
		/// only), and its execute and update delegates. Commands that share an enabling rule share
		/// one update handler; for example, every relative alignment command uses
		/// OnUpdateAlignRelative.
		/// </summary>
		private void InitializeUICommandManager()
		{
			m_uiCommands = new Hashtable();

			// FILE_SAVE drives both the menu item and tbSave, so both follow OnUpdateFileSave.
			Core.UICommand uiCommand = new Core.UICommand("FILE_SAVE", mnuFileSave, tbSave, new Core.UICommand.ExecuteHandler(OnFileSave), new Core.UICommand.UpdateHandler(OnUpdateFileSave));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("FILE_EXIT", mnuFileExit, null, new Core.UICommand.ExecuteHandler(OnFileExit), null);
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("EDIT_UNDO", mnuEditUndo, null, new Core.UICommand.ExecuteHandler(OnEditUndo), new Core.UICommand.UpdateHandler(OnUpdateEditUndo));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("EDIT_REDO", mnuEditRedo, null, new Core.UICommand.ExecuteHandler(OnEditRedo), new Core.UICommand.UpdateHandler(OnUpdateEditRedo));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("EDIT_CUT", mnuEditCut, tbCut, new Core.UICommand.ExecuteHandler(OnEditCut), new Core.UICommand.UpdateHandler(OnUpdateEditCut));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("EDIT_COPY", mnuEditCopy, tbCopy, new Core.UICommand.ExecuteHandler(OnEditCopy), new Core.UICommand.UpdateHandler(OnUpdateEditCopy));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("EDIT_PASTE", mnuEditPaste, tbPaste, new Core.UICommand.ExecuteHandler(OnEditPaste), new Core.UICommand.UpdateHandler(OnUpdateEditPaste));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("EDIT_DELETE", mnuEditDelete, null, new Core.UICommand.ExecuteHandler(OnEditDelete), new Core.UICommand.UpdateHandler(OnUpdateEditDelete));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("EDIT_TABORDER", mnuEditTabOrder, null, new Core.UICommand.ExecuteHandler(OnEditTabOrder), new Core.UICommand.UpdateHandler(OnUpdateEditTabOrder));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("EDIT_SELECTALL", mnuEditSelectAll, tbSelectAll, new Core.UICommand.ExecuteHandler(OnEditSelectAll), new Core.UICommand.UpdateHandler(OnUpdateEditSelectAll));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);


			uiCommand = new Core.UICommand("VIEW_STATUSBAR", mnuViewStatubar, null, new Core.UICommand.ExecuteHandler(OnViewStatusbar), new Core.UICommand.UpdateHandler(OnUpdateViewStatusbar));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("VIEW_TOOLBAR", mnuViewToolbar, null, new Core.UICommand.ExecuteHandler(OnViewToolbar), new Core.UICommand.UpdateHandler(OnUpdateViewToolbar));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("VIEW_PROPWINDOW", mnuViewPropertiesWindow, null, new Core.UICommand.ExecuteHandler(OnViewPropertiesWindow), new Core.UICommand.UpdateHandler(OnUpdateViewPropertiesWindow));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("VIEW_TOOLBOX", mnuViewToolbox, null, new Core.UICommand.ExecuteHandler(OnViewToolbox), new Core.UICommand.UpdateHandler(OnUpdateViewToolbox));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			// Horizontal and vertical variants share update handlers because the enabling rule
			// depends only on how many components are selected.
			uiCommand = new Core.UICommand("FORMAT_HSPACE_CONCATENATE", mnuHorzSpaceConcatenate, null, new Core.UICommand.ExecuteHandler(OnHorzSpaceConcatenate), new Core.UICommand.UpdateHandler(OnUpdateSpaceConcatenate));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("FORMAT_HSPACE_INCREASE", mnuHorzSpaceIncrease, null, new Core.UICommand.ExecuteHandler(OnHorzSpaceIncrease), new Core.UICommand.UpdateHandler(OnUpdateSpaceIncrease));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("FORMAT_HSPACE_DECREASE", mnuHorzSpaceDecrease, null, new Core.UICommand.ExecuteHandler(OnHorzSpaceDecrease), new Core.UICommand.UpdateHandler(OnUpdateSpaceDecrease));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("FORMAT_HSPACE_MAKE_EQUAL", mnuHorzSpaceMakeEqual, null, new Core.UICommand.ExecuteHandler(OnHorzSpaceMakeEqual), new Core.UICommand.UpdateHandler(OnUpdateSpaceMakeEqual));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("FORMAT_VSPACE_CONCATENATE", mnuVertSpaceConcatenate, null, new Core.UICommand.ExecuteHandler(OnVertSpaceConcatenate), new Core.UICommand.UpdateHandler(OnUpdateSpaceConcatenate));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("FORMAT_VSPACE_INCREASE", mnuVertSpaceIncrease, null, new Core.UICommand.ExecuteHandler(OnVertSpaceIncrease), new Core.UICommand.UpdateHandler(OnUpdateSpaceIncrease));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("FORMAT_VSPACE_DECREASE", mnuVertSpaceDecrease, null, new Core.UICommand.ExecuteHandler(OnVertSpaceDecrease), new Core.UICommand.UpdateHandler(OnUpdateSpaceDecrease));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("FORMAT_VSPACE_MAKE_EQUAL", mnuVertSpaceMakeEqual, null, new Core.UICommand.ExecuteHandler(OnVertSpaceMakeEqual), new Core.UICommand.UpdateHandler(OnUpdateSpaceMakeEqual));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			// The three equal-size commands also drive toolbar buttons and share OnUpdateEqSize.
			uiCommand = new Core.UICommand("FORMAT_EQSIZE_WIDTH", mnuEqSizeWidth, tbSizeWidth, new Core.UICommand.ExecuteHandler(OnEqSizeWidth), new Core.UICommand.UpdateHandler(OnUpdateEqSize));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("FORMAT_EQSIZE_BOTH", mnuEqSizeBoth, tbSizeBoth, new Core.UICommand.ExecuteHandler(OnEqSizeBoth), new Core.UICommand.UpdateHandler(OnUpdateEqSize));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("FORMAT_EQSIZE_HEIGHT", mnuEqSizeHeight, tbSizeHeight, new Core.UICommand.ExecuteHandler(OnEqSizeHeight), new Core.UICommand.UpdateHandler(OnUpdateEqSize));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("FORMAT_EQSIZE_GRID", mnuEqSizeToGrid, null, new Core.UICommand.ExecuteHandler(OnEqSizeToGrid), new Core.UICommand.UpdateHandler(OnUpdateEqSizeToGrid));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("FORMAT_ALIGN_LEFT", mnuAlignLeft, tbAlignLeft, new Core.UICommand.ExecuteHandler(OnAlignLeft), new Core.UICommand.UpdateHandler(OnUpdateAlignRelative));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("FORMAT_ALIGN_VCENTER", mnuAlignVertCenters, tbAlignVCenter, new Core.UICommand.ExecuteHandler(OnAlignVertCenters), new Core.UICommand.UpdateHandler(OnUpdateAlignRelative));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("FORMAT_ALIGN_RIGNT", mnuAlignRight, tbAlignRight, new Core.UICommand.ExecuteHandler(OnAlignRight), new Core.UICommand.UpdateHandler(OnUpdateAlignRelative));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("FORMAT_ALIGN_TOP", mnuAlignTop, tbAlignTop, new Core.UICommand.ExecuteHandler(OnAlignTop), new Core.UICommand.UpdateHandler(OnUpdateAlignRelative));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("FORMAT_ALIGN_HCENTER", mnuAlignHorzCenters, tbAlignHCenter, new Core.UICommand.ExecuteHandler(OnAlignHorzCenters), new Core.UICommand.UpdateHandler(OnUpdateAlignRelative));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("FORMAT_ALIGN_BOTTOM", mnuAlignBottom, tbAlignBottom, new Core.UICommand.ExecuteHandler(OnAlignBottom), new Core.UICommand.UpdateHandler(OnUpdateAlignRelative));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			// Grid alignment and centering in the form use OnUpdateAlignAbsolute, which needs one
			// selected component, unlike the relative alignments above, which need two.
			uiCommand = new Core.UICommand("FORMAT_ALIGN_TOGRID", mnuAlignToGrid, null, new Core.UICommand.ExecuteHandler(OnAlignToGrid), new Core.UICommand.UpdateHandler(OnUpdateAlignAbsolute));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("FORMAT_ALIGN_CENTER_HORZ", mnuCenterHorz, null, new Core.UICommand.ExecuteHandler(OnCenterHorz), new Core.UICommand.UpdateHandler(OnUpdateAlignAbsolute));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("FORMAT_ALIGN_CENTER_VERT", mnuCenterVert, null, new Core.UICommand.ExecuteHandler(OnCenterVert), new Core.UICommand.UpdateHandler(OnUpdateAlignAbsolute));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("FORMAT_BRING_FRONT", mnuOrderBringToFront, tbBringFront, new Core.UICommand.ExecuteHandler(OnOrderBringToFront), new Core.UICommand.UpdateHandler(OnUpdateOrder));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("FORMAT_SEND_BACK", mnuOrderSendToBack, tbSendBack, new Core.UICommand.ExecuteHandler(OnOrderSendToBack), new Core.UICommand.UpdateHandler(OnUpdateOrder));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			// Each mode command's update handler checks only its own mode, so the two toggle
			// buttons and radio-check menu items always show opposite states while a designer is
			// active.
			uiCommand = new Core.UICommand("MODE_RUN", mnuModeRun, tbModeRun, new Core.UICommand.ExecuteHandler(OnModeRun), new Core.UICommand.UpdateHandler(OnUpdateModeRun));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("MODE_DESIGN", mnuModeDesign, tbModeDesign, new Core.UICommand.ExecuteHandler(OnModeDesign), new Core.UICommand.UpdateHandler(OnUpdateModeDesign));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			// The three Tools commands flip their own Checked state in the execute handler and
			// re-read it from the designer in the update handler.
			uiCommand = new Core.UICommand("ALLOW_RENAMING", mnuAllowRenaming, null, new Core.UICommand.ExecuteHandler(OnAllowRenaming), new Core.UICommand.UpdateHandler(OnUpdateAllowRenaming));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("USE_SNAP_TO_GRID", mnuUseSnapToGrid, null, new Core.UICommand.ExecuteHandler(OnUseSnapToGrid), new Core.UICommand.UpdateHandler(OnUpdateUseSnapToGrid));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("USE_SNAP_LINES", mnuUseSnapLines, null, new Core.UICommand.ExecuteHandler(OnUseSnapLines), new Core.UICommand.UpdateHandler(OnUpdateUseSnapLines));
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			uiCommand = new Core.UICommand("HELP_ABOUT", mnuHelpAbout, null, new Core.UICommand.ExecuteHandler(OnHelpAbout), null);
			uiCommand = new Core.UICommand("HELP_CONTENTS", mnuHelpContents, null, new Core.UICommand.ExecuteHandler(OnHelpContents), null);
			m_uiCommands.Add(uiCommand.CommandKey, uiCommand);

			// The handler is attached to the static Application.Idle event, which keeps a reference
			// to this form until Dispose detaches it.
			Application.Idle += new System.EventHandler(OnIdle);
		}

		/// <summary>
		/// Creates the Dialog child for the construct, attaches it to this container, loads it and
		/// then runs the IDE modally. The using block disposes the child once ShowDialog returns.
		/// This method hides Form.Show, so only callers holding a DesignerIDE reference reach this
		/// version.
		/// </summary>
		public void Show()
		{
			using (Dialog chldFrm = new Dialog(DesignerConstruct))
			{
				chldFrm.MdiParent = this;
				chldFrm.Load();

				// Load 직 후에는 onActivate 메시지가 전달 되지 않으므로 직접 설정해준다
				UpdateCurrentTool(chldFrm.Designer);

				// ShowDialog blocks until the IDE closes; frmMDI_FormClosing decides whether that
				// close goes ahead.
				ShowDialog();
			}
		}

		#endregion

		#region " Layout Load/Save"

		/// <summary>
		/// Returns the construct's Layout, which OnFileSave updates only in embedded mode.
		/// </summary>
		public string GetLayoutXml()
		{
			return DesignerConstruct.Layout;
		}

		/// <summary>
		/// Returns the construct's FileName, which OnFileSaveAs sets from the save dialog.
		/// </summary>
		public string GetLayoutFile()
		{
			return DesignerConstruct.FileName;
		}

		/// <summary>
		/// Prompts only when the dialog is dirty. Cancel keeps it open; No allows the close without
		/// saving; Yes saves through OnFileSave and allows the close only if the dialog is clean
		/// afterwards. For example, when a file-mode save falls back to the save-as prompt and the
		/// user cancels it, IsDirty stays true and false is returned.
		/// </summary>
		public bool CanCloseForm(Dialog frm)
		{
			if (frm.IsDirty == true)
			{
				// R.SaveChanges is used as a format string, with the dialog's Name as its
				// argument.
				DialogResult dr = MessageBox.Show(this, string.Format(R.SaveChanges, frm.Name), R.CustomDialogDesigner, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (dr == DialogResult.Cancel)
				{
					return false;
				}
				else if (dr == DialogResult.Yes)
				{
					// OnFileSave uses its argument only to pass it on to OnFileSaveAs, which
					// ignores it, so null is acceptable here.
					OnFileSave(null);
					if (frm.IsDirty) return false;
				}
			}
			return true;
		}

		#endregion

		#region " Command Handlers "

		/// <summary>
		/// Saves only the active Dialog, and only when it is dirty. In embedded mode the layout is
		/// stored on the construct rather than written to disk. Otherwise, a dialog with a file
		/// name saves in place, and one without goes through OnFileSaveAs to ask for a path.
		/// </summary>
		private void OnFileSave(Core.UICommand cmd)
		{
			Dialog chldFrm = ActiveMdiChild as Dialog;
			if (chldFrm != null && chldFrm.IsDirty == true)
			{
                if (DesignerConstruct.Mode == Core.LayoutType.Embedded)
                {
                    // The layout returned by SaveLayout becomes the construct's Layout, which
                    // GetLayoutXml later hands out; no file is written in this mode.
                    DesignerConstruct.Layout = chldFrm.SaveLayout();
                }
                else
                {
                    if (!String.IsNullOrEmpty(chldFrm.Filename))
                    {
                        chldFrm.Save();
                    }
                    else
                    {
                        OnFileSaveAs(cmd);
                    }
                }
			}
		}

        /// <summary>
        /// Keeps Save enabled only while the active child is a dirty Dialog.
        /// </summary>
        private void OnUpdateFileSave(Core.UICommand cmd)
		{
			Dialog chldFrm = ActiveMdiChild as Dialog;
			if (chldFrm != null) cmd.Enabled = chldFrm.IsDirty; else cmd.Enabled = false;
		}

		/// <summary>
		/// GetSaveAsFilename returns null unless the dialog is confirmed with OK. That result is
		/// stored on the construct before the check, and SaveAs runs only for a non-empty path.
		/// </summary>
		private void OnFileSaveAs(Core.UICommand cmd)
		{
			Dialog chldFrm = ActiveMdiChild as Dialog;
			if (chldFrm != null)
			{
			    DesignerConstruct.FileName = GetSaveAsFilename();
				if (!String.IsNullOrEmpty(DesignerConstruct.FileName))
				{
                    chldFrm.SaveAs(DesignerConstruct.FileName);
				}
			}
		}

		private void OnUpdateFileSaveAs(Core.UICommand cmd)
		{
			Dialog chldFrm = ActiveMdiChild as Dialog;
			if (chldFrm != null) cmd.Enabled = true; else cmd.Enabled = false;
		}

		private void OnFileSaveAll(Core.UICommand cmd)
		{
			Form[] forms = MdiChildren;
			foreach (Form f in forms)
			{
				Dialog chldFrm = f as Dialog;
				if (chldFrm != null)
				{
					if (chldFrm.IsDirty == true)
					{
						if (chldFrm.Filename != null) chldFrm.Save(); else
						{
							string str = GetSaveAsFilename();
							if (str != null)
							{
								chldFrm.SaveAs(str);
							}
						}
					}
				}
			}
		}

        private void OnUpdateFileSaveAll(Core.UICommand cmd)
		{
			bool bEnable = false;
			Form[] forms = MdiChildren;
			foreach (Form f in forms)
			{
				Dialog chldFrm = f as Dialog;
				if (chldFrm != null)
				{
					if (chldFrm.IsDirty)
					{
						bEnable = true;
					}
				}
			}
			cmd.Enabled = bEnable;
		}

		/// <summary>
		/// Close raises FormClosing, so frmMDI_FormClosing still gets its chance to prompt about
		/// unsaved changes.
		/// </summary>
		private void OnFileExit(Core.UICommand cmd)
		{
			Close();
		}


		private void OnEditUndo(Core.UICommand cmd)
		{
			ActiveFormDesigner.Undo();
		}

        /// <summary>
        /// Enabled only while this form's focused control is a Dialog and the active designer is in
        /// design time, so undo and redo stay off in run mode.
        /// </summary>
        private void OnUpdateEditUndo(Core.UICommand cmd)
		{
			if (ActiveControl is Dialog) cmd.Enabled = ActiveFormDesigner.Mode == Viklele.Win.Designer.ModeOption.DesignTime; else cmd.Enabled = false;
		}

		private void OnEditRedo(Core.UICommand cmd)
		{
			ActiveFormDesigner.Redo();
		}

        private void OnUpdateEditRedo(Core.UICommand cmd)
		{
			if (ActiveControl is Dialog) cmd.Enabled = ActiveFormDesigner.Mode == Viklele.Win.Designer.ModeOption.DesignTime; else cmd.Enabled = false;
		}

		private void OnEditCut(Core.UICommand cmd)
		{
			ActiveFormDesigner.CutSelectedComponentsToClipboard();
		}

        private void OnUpdateEditCut(Core.UICommand cmd)
		{
			if (ActiveControl is Dialog) cmd.Enabled = ActiveFormDesigner.EnableCut; else cmd.Enabled = false;
		}

		private void OnEditCopy(Core.UICommand cmd)
		{
			ActiveFormDesigner.CopySelectedComponentsToClipboard();
		}

        private void OnUpdateEditCopy(Core.UICommand cmd)
		{
			if (ActiveControl is Dialog) cmd.Enabled = ActiveFormDesigner.EnableCopy; else cmd.Enabled = false;
		}

		/// <summary>
		/// Paste failures are shown in a message box with the exception's message instead of
		/// propagating out of the command.
		/// </summary>
		private void OnEditPaste(Core.UICommand cmd)
		{
			try
			{
				ActiveFormDesigner.PasteComponentsFromClipboard();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message);
			}
		}

        private void OnUpdateEditPaste(Core.UICommand cmd)
		{
			if (ActiveControl is Dialog)
			{
				cmd.Enabled = ActiveFormDesigner.EnablePaste;
			}
            else
				cmd.Enabled = false;
		}


		private void OnEditDelete(Core.UICommand cmd)
		{
			ActiveFormDesigner.DeleteSelectedComponents();
		}

        private void OnUpdateEditDelete(Core.UICommand cmd)
		{
			if (ActiveControl is Dialog) cmd.Enabled = ActiveFormDesigner.EnableDelete; else cmd.Enabled = false;
		}

		private void OnEditTabOrder(Core.UICommand cmd)
		{
			ActiveFormDesigner.EditTabOrder();
		}

        private void OnUpdateEditTabOrder(Core.UICommand cmd)
		{
			if (ActiveControl is Dialog) cmd.Enabled = ActiveFormDesigner.EnableEditTabOrder; else cmd.Enabled = false;
		}

		private void OnEditSelectAll(Core.UICommand cmd)
		{
			ActiveFormDesigner.SelectAllComponents();
		}
        private void OnUpdateEditSelectAll(Core.UICommand cmd)
		{
			if (ActiveControl is Dialog) cmd.Enabled = ActiveFormDesigner.EnableSelectAll; else cmd.Enabled = false;
		}

		/// <summary>
		/// Toggles visibility; OnUpdateViewStatusbar mirrors the result into the menu check mark.
		/// </summary>
		private void OnViewStatusbar(Core.UICommand cmd)
		{
			m_statubar.Visible = !m_statubar.Visible;
		}
        private void OnUpdateViewStatusbar(Core.UICommand cmd)
		{
			cmd.Checked = m_statubar.Visible;
		}

		private void OnViewToolbar(Core.UICommand cmd)
		{
			m_toolbar.Visible = !m_toolbar.Visible;
		}

        private void OnUpdateViewToolbar(Core.UICommand cmd)
		{
			cmd.Checked = m_toolbar.Visible;
		}

		/// <summary>
		/// Shows the panel and checks its caption box. Setting Checked raises
		/// m_chkPropertyWindow_CheckedChanged only if the box was unchecked, and that handler sets
		/// the same visibility.
		/// </summary>
		private void OnViewPropertiesWindow(Core.UICommand cmd)
		{
			m_PropertyWindowBg.Visible = true;
			m_chkPropertyWindow.Checked = true;
		}

        /// <summary>
        /// The panel can be reopened whenever no designer is active, but only in design time while
        /// one is.
        /// </summary>
        private void OnUpdateViewPropertiesWindow(Core.UICommand cmd)
		{
			if(ActiveFormDesigner != null) 
				cmd.Enabled = ActiveFormDesigner.Mode == Viklele.Win.Designer.ModeOption.DesignTime;
			else
				cmd.Enabled = true;
		}

		private void OnViewToolbox(Core.UICommand cmd)
		{
			m_toolBoxBg.Visible = true;
			m_chkToolbox.Checked = true;
		}

        private void OnUpdateViewToolbox(Core.UICommand cmd)
		{
			if(ActiveFormDesigner != null) 
				cmd.Enabled = ActiveFormDesigner.Mode == Viklele.Win.Designer.ModeOption.DesignTime;
			else
                cmd.Enabled = true;
		}

		/// <summary>
		/// Each spacing command hands a SpacingCommand value to the active designer, which applies
		/// it to its current selection.
		/// </summary>
		private void OnHorzSpaceConcatenate(Core.UICommand cmd)
		{
			ActiveFormDesigner.AdjustSelectedComponentsSpacing(Viklele.Win.Designer.SpacingCommand.ConcatenateHorizontal);
		}

		private void OnHorzSpaceIncrease(Core.UICommand cmd)
		{
			ActiveFormDesigner.AdjustSelectedComponentsSpacing(Viklele.Win.Designer.SpacingCommand.IncreaseHorizontal);
		}

		private void OnHorzSpaceDecrease(Core.UICommand cmd)
		{
			ActiveFormDesigner.AdjustSelectedComponentsSpacing(Viklele.Win.Designer.SpacingCommand.DecreaseHorizontal);
		}

		private void OnHorzSpaceMakeEqual(Core.UICommand cmd)
		{
			ActiveFormDesigner.AdjustSelectedComponentsSpacing(Viklele.Win.Designer.SpacingCommand.EqualizeHorizontal);
		}

		private void OnVertSpaceConcatenate(Core.UICommand cmd)
		{
			ActiveFormDesigner.AdjustSelectedComponentsSpacing(Viklele.Win.Designer.SpacingCommand.ConcatenateVertical);
		}

		private void OnVertSpaceIncrease(Core.UICommand cmd)
		{
			ActiveFormDesigner.AdjustSelectedComponentsSpacing(Viklele.Win.Designer.SpacingCommand.IncreaseVertical);
		}

		private void OnVertSpaceDecrease(Core.UICommand cmd)
		{
			ActiveFormDesigner.AdjustSelectedComponentsSpacing(Viklele.Win.Designer.SpacingCommand.DecreaseVertical);
		}

		private void OnVertSpaceMakeEqual(Core.UICommand cmd)
		{
			ActiveFormDesigner.AdjustSelectedComponentsSpacing(Viklele.Win.Designer.SpacingCommand.EqualizeVertical);
		}

		/// <summary>
		/// Concatenate, Increase and Decrease need at least two selected components, while Make
		/// Equal in OnUpdateSpaceMakeEqual needs three. With exactly two selected, the first three
		/// are enabled and Make Equal is not.
		/// </summary>
		private void OnUpdateSpaceConcatenate(Core.UICommand cmd)
		{
            if (ActiveFormDesigner != null)
            {
                cmd.Enabled = ActiveFormDesigner.SelectionCount > 1;
            }
            else
                cmd.Enabled = false;
		}

		private void OnUpdateSpaceIncrease(Core.UICommand cmd)
		{
            if (ActiveFormDesigner != null)
            {
                cmd.Enabled = ActiveFormDesigner.SelectionCount > 1;
            }
            else
                cmd.Enabled = false;
		}

		private void OnUpdateSpaceDecrease(Core.UICommand cmd)
		{
            if (ActiveFormDesigner != null)
            {
                cmd.Enabled = ActiveFormDesigner.SelectionCount > 1;
            }
            else
                cmd.Enabled = false;
		}

		private void OnUpdateSpaceMakeEqual(Core.UICommand cmd)
		{
            if (ActiveFormDesigner != null)
            {
                cmd.Enabled = ActiveFormDesigner.SelectionCount > 2;
            }
            else
                cmd.Enabled = false;
		}

		/// <summary>
		/// Sizing commands pass a SizingCommand value to the designer for its current selection.
		/// </summary>
		private void OnEqSizeBoth(Core.UICommand cmd)
		{
			ActiveFormDesigner.AdjustSelectedComponentsSize(Viklele.Win.Designer.SizingCommand.SizeToControlWidthHeight);
		}

		private void OnEqSizeWidth(Core.UICommand cmd)
		{
			ActiveFormDesigner.AdjustSelectedComponentsSize(Viklele.Win.Designer.SizingCommand.SizeToControlWidth);
		}

		private void OnEqSizeHeight(Core.UICommand cmd)
		{
			ActiveFormDesigner.AdjustSelectedComponentsSize(Viklele.Win.Designer.SizingCommand.SizeToControlHeight);
		}

        /// <summary>
        /// Matching sizes needs two or more selected components; with one selected, all three
        /// equal-size commands are disabled.
        /// </summary>
        private void OnUpdateEqSize(Core.UICommand cmd)
		{
			if (ActiveFormDesigner != null) cmd.Enabled = ActiveFormDesigner.SelectionCount > 1; else cmd.Enabled = false;
		}

		private void OnEqSizeToGrid(Core.UICommand cmd)
		{
			ActiveFormDesigner.AdjustSelectedComponentsSize(Viklele.Win.Designer.SizingCommand.SizeToGrid);
		}

        /// <summary>
        /// Size to grid needs only a single selected component.
        /// </summary>
        private void OnUpdateEqSizeToGrid(Core.UICommand cmd)
		{
			if (ActiveFormDesigner != null) cmd.Enabled = ActiveFormDesigner.SelectionCount > 0; else cmd.Enabled = false;
		}

		private void OnAlignLeft(Core.UICommand cmd)
		{
			ActiveFormDesigner.AdjustSelectedComponentsAlignment(Viklele.Win.Designer.AlignCommand.AlignLeft);
		}

		private void OnAlignTop(Core.UICommand cmd)
		{
			ActiveFormDesigner.AdjustSelectedComponentsAlignment(Viklele.Win.Designer.AlignCommand.AlignTop);
		}

		private void OnAlignRight(Core.UICommand cmd)
		{
			ActiveFormDesigner.AdjustSelectedComponentsAlignment(Viklele.Win.Designer.AlignCommand.AlignRight);
		}

		private void OnAlignBottom(Core.UICommand cmd)
		{
			ActiveFormDesigner.AdjustSelectedComponentsAlignment(Viklele.Win.Designer.AlignCommand.AlignBottom);
		}

		private void OnAlignHorzCenters(Core.UICommand cmd)
		{
			ActiveFormDesigner.AdjustSelectedComponentsAlignment(Viklele.Win.Designer.AlignCommand.AlignHorizontalCenters);
		}

		private void OnAlignVertCenters(Core.UICommand cmd)
		{
			ActiveFormDesigner.AdjustSelectedComponentsAlignment(Viklele.Win.Designer.AlignCommand.AlignVerticalCenters);
		}

        /// <summary>
        /// Relative alignment is enabled from two selected components upward; with a single
        /// selection it stays disabled.
        /// </summary>
        private void OnUpdateAlignRelative(Core.UICommand cmd)
		{
			if (ActiveFormDesigner != null) cmd.Enabled = ActiveFormDesigner.SelectionCount > 1; else cmd.Enabled = false; 
		}

		private void OnCenterHorz(Core.UICommand cmd)
		{
			ActiveFormDesigner.AdjustSelectedComponentsAlignment(Viklele.Win.Designer.AlignCommand.CenterHorizontal);
		}

		private void OnCenterVert(Core.UICommand cmd)
		{
			ActiveFormDesigner.AdjustSelectedComponentsAlignment(Viklele.Win.Designer.AlignCommand.CenterVertical);
		}

		private void OnAlignToGrid(Core.UICommand cmd)
		{
			ActiveFormDesigner.AdjustSelectedComponentsAlignment(Viklele.Win.Designer.AlignCommand.AlignToGrid);
		}

        /// <summary>
        /// Centering in the form and aligning to the grid need only one selected component.
        /// </summary>
        private void OnUpdateAlignAbsolute(Core.UICommand cmd)
		{
			if (ActiveFormDesigner != null) cmd.Enabled = ActiveFormDesigner.SelectionCount > 0; else cmd.Enabled = false; 
		}

		private void OnOrderBringToFront(Core.UICommand cmd)
		{
			ActiveFormDesigner.BringSelectedComponentsToFront();
		}

		private void OnOrderSendToBack(Core.UICommand cmd)
		{
			ActiveFormDesigner.SendSelectedComponentsToBack();
		}

        /// <summary>
        /// Needs at least two controls on the designer and at least one selected; with a single
        /// control there is nothing to reorder.
        /// </summary>
        private void OnUpdateOrder(Core.UICommand cmd)
		{
			if (ActiveFormDesigner != null) cmd.Enabled = ActiveFormDesigner.Controls.Count > 1 && ActiveFormDesigner.SelectionCount > 0; else cmd.Enabled = false;
		}

		/// <summary>
		/// Switching back to design time restores both side panels from their caption check boxes,
		/// so a panel the user had closed before run mode stays closed.
		/// </summary>
		private void OnModeDesign(Core.UICommand cmd)
		{
			if (ActiveFormDesigner.Mode != Viklele.Win.Designer.ModeOption.DesignTime) {
				ActiveFormDesigner.Mode = Viklele.Win.Designer.ModeOption.DesignTime;
				// OnActivate 가 날려주는 시점에는 반영되지 않기 때문에 직접 설정
				m_toolBoxBg.Visible = m_chkToolbox.Checked;
				m_PropertyWindowBg.Visible = m_chkPropertyWindow.Checked;
			}
		}

        /// <summary>
        /// Disabled and unchecked without an active designer; otherwise checked exactly when the
        /// designer is in design time.
        /// </summary>
        private void OnUpdateModeDesign(Core.UICommand cmd)
		{
			if (ActiveFormDesigner != null)
			{
				cmd.Enabled = true;
				cmd.Checked = ActiveFormDesigner.Mode == Viklele.Win.Designer.ModeOption.DesignTime;
			}
			else
			{
				cmd.Enabled = false;
				cmd.Checked = false;
			}
		}

		/// <summary>
		/// Both side panels are hidden while the form is being tried out in run mode, and the check
		/// boxes keep their state for the later return to design mode.
		/// </summary>
		private void OnModeRun(Core.UICommand cmd)
		{
			if (ActiveFormDesigner.Mode != Viklele.Win.Designer.ModeOption.RunTime)
			{
			    ActiveFormDesigner.Mode = Viklele.Win.Designer.ModeOption.RunTime;
				// OnActivate 가 날려주는 시점에는 반영되지 않기 때문에 직접 설정
				m_toolBoxBg.Visible = false;
				m_PropertyWindowBg.Visible = false;
			}
		}

        private void OnUpdateModeRun(Core.UICommand cmd)
		{
			if (ActiveFormDesigner != null) 
			{
				cmd.Enabled = true;
				cmd.Checked = ActiveFormDesigner.Mode == Viklele.Win.Designer.ModeOption.RunTime;
			}
			else 
			{
				cmd.Enabled = false;
				cmd.Checked = false;
			}
		}

		/// <summary>
		/// Flips the menu check first and pushes the new value to the designer.
		/// OnUpdateAllowRenaming then re-reads AllowRenaming, so the check mark ends up following
		/// the designer's value.
		/// </summary>
		private void OnAllowRenaming(Core.UICommand cmd)
		{
			cmd.Checked = !cmd.Checked;
			ActiveFormDesigner.AllowRenaming = cmd.Checked;
		}

        private void OnUpdateAllowRenaming(Core.UICommand cmd)
		{
			if (ActiveFormDesigner != null)
			{
				cmd.Enabled = true;
				cmd.Checked = ActiveFormDesigner.AllowRenaming;
			}
			else 
			{
				cmd.Enabled = false;
				cmd.Checked = false;
			}

		}

		/// <summary>
		/// The checked state assigns its alignment aid, the unchecked one none. OnUpdateUseSnapToGrid
		/// re-derives Checked from AutoAlignAid on the next idle pass.
		/// </summary>
		private void OnUseSnapToGrid(Core.UICommand cmd)
		{
			cmd.Checked = !cmd.Checked;
			ActiveFormDesigner.AutoAlignAid = cmd.Checked ? Viklele.Win.Designer.AlignmentAid.SnapToGrid : Viklele.Win.Designer.AlignmentAid.None;
		}

        private void OnUpdateUseSnapToGrid(Core.UICommand cmd)
		{
			if (ActiveFormDesigner != null)
			{
				cmd.Enabled = true;
				cmd.Checked = ActiveFormDesigner.AutoAlignAid == Viklele.Win.Designer.AlignmentAid.SnapToGrid;
			}
			else 
			{
				cmd.Enabled = false;
				cmd.Checked = false;
			}
		}

		/// <summary>
		/// Snap to grid and snap lines share the single AutoAlignAid value, so they exclude each
		/// other. With SnapLines active, choosing Use Snap to Grid sets SnapToGrid, and on the next
		/// idle pass Use Snap Lines shows unchecked. Unchecking either one sets None.
		/// </summary>
		private void OnUseSnapLines(Core.UICommand cmd)
		{
			cmd.Checked = !cmd.Checked;
			ActiveFormDesigner.AutoAlignAid = cmd.Checked ? Viklele.Win.Designer.AlignmentAid.SnapLines : Viklele.Win.Designer.AlignmentAid.None;
		}

        private void OnUpdateUseSnapLines(Core.UICommand cmd)
		{
			if (ActiveFormDesigner != null)
			{
				cmd.Enabled = true;
				cmd.Checked = ActiveFormDesigner.AutoAlignAid == Viklele.Win.Designer.AlignmentAid.SnapLines;
			}
			else 
			{
				cmd.Enabled = false;
				cmd.Checked = false;
			}
		}

		private void OnHelpAbout(Core.UICommand cmd)
		{
			MessageBox.Show(R.SolnoMexCopyRight);
		}

		private void OnHelpContents(Core.UICommand cmd)
		{
			try
			{
                string index = "4002003";
                Help.ShowHelp(null, AutoMate.Utilities.v11.InfoManager.GetHelpFileName(), HelpNavigator.TopicId, index);
			}
			catch
			{
				MessageBox.Show(R.SolnoMexCopyRight);
			}
		}

        #endregion

		#region " Get/Set"

		/// <summary>
		/// Returns the active MDI child's designer, or null when no child is active or the active
		/// child is not a Dialog. The formatting, mode and Tools update handlers disable their
		/// commands when it is null, and the matching execute handlers use it without a check.
		/// </summary>
		private Viklele.Win.Designer.FormDesigner ActiveFormDesigner
		{
			get
			{
				Dialog chldFrm = ActiveMdiChild as Dialog;
				if (chldFrm != null)
				{
					return chldFrm.Designer;
				}
				else return null;
			}
		}

		/// <summary>
		/// Resets the filter and its first entry on every call. Returns the chosen path, or null
		/// for any result other than OK.
		/// </summary>
		public string GetSaveAsFilename()
		{
			// Initialize the dialog's properties.
            m_dlgSaveFile.Filter = R.LayoutFileFilter;
            m_dlgSaveFile.FilterIndex = 1;

            // Determine whether the user selected a file from the dialog box.
            DialogResult result = m_dlgSaveFile.ShowDialog(this);
			if(result == DialogResult.OK)
			{
				return m_dlgSaveFile.FileName;
			}
			else return null;
		}
		#endregion

		#region Event handlers
        
		/// <summary>
		/// Runs whenever the application's message queue goes idle and asks every registered
		/// command to process its updates; this is how the menus and toolbar follow the active
		/// designer. Entries whose value is not a UICommand are skipped.
		/// </summary>
		private void OnIdle(object sender, System.EventArgs args)
		{
			IEnumerator it = m_uiCommands.GetEnumerator();
			while(it.MoveNext())
			{
				DictionaryEntry entry = (DictionaryEntry) it.Current;
                Core.UICommand uiCommand = entry.Value as Core.UICommand;
                if (uiCommand != null) uiCommand.ProcessUpdates();
			}
		}

		/// <summary>
		/// Exposes the property grid hosted in the right-hand panel.
		/// </summary>
		public PropertyGrid PropertyGrid
		{
			get
			{
				return m_propertyGrid;
			}
		}

		/// <summary>
		/// The property panel's caption is the text of its check box.
		/// </summary>
		public string PropertyGridCaption
		{
			get
			{
				return m_chkPropertyWindow.Text;
			}
			set
			{
				m_chkPropertyWindow.Text = value;
			}
		}
		
		#endregion

		#region Toolbox Initialize

        /// <summary>
        /// Adds one list item per m_toolTypes entry, in order, so the list index matches the array
        /// index. Each non-null type gets its Name as text, the Type as Tag and, when a
        /// ToolboxBitmapAttribute is found, an icon appended to m_toolboxIcons. The null entry
        /// becomes the Pointer item with a null Tag.
        /// </summary>
        private void PopulateToolbox()
		{
            foreach (Type t in m_toolTypes)
            {
                ListViewItem lvi = new ListViewItem();
                
                m_toolBox.SmallImageList = m_toolboxIcons;
                Bitmap image = null;

                if (t != null)
                {
                    // Types implementing IAutomateCustomDialog take their icon from the base
                    // type's attribute, read with the base type as the resource anchor.
                    if (typeof(IAutomateCustomDialog).IsAssignableFrom(t))
                    {
                        ToolboxBitmapAttribute atr = null;
                        if (t.BaseType != null) atr = TypeDescriptor.GetAttributes(t.BaseType)[typeof(ToolboxBitmapAttribute)] as ToolboxBitmapAttribute;
                        if (atr != null) image = (Bitmap)atr.GetImage(t.BaseType);
                    }
                    else
                    {
                        ToolboxBitmapAttribute atr = TypeDescriptor.GetAttributes(t)[typeof(ToolboxBitmapAttribute)] as ToolboxBitmapAttribute;
                        if (atr != null) image = (Bitmap)atr.GetImage(t);
                    }

                    // The new image is last in the image list, so its index is Count - 1; after
                    // two earlier icons, the third gets index 2. Items with no attribute keep the
                    // list view's default of no image.
                    if (image != null)
                    {
                        m_toolboxIcons.Images.Add(image);
                        lvi.ImageIndex = m_toolboxIcons.Images.Count - 1;
                    }
                        
                    lvi.Text = t.Name;
                        
                    lvi.Tag = t;
							
                }
                else
                {
                    lvi.Text = "Pointer";
                    lvi.Tag = null;
                }

                m_toolBox.Items.Add(lvi);
			}
		}

		/// <summary>
		/// Copies the toolbox selection into the designer's CurrentToolType. The Pointer item,
		/// whose Tag is null, and an empty selection both set it to null.
		/// </summary>
		private void UpdateCurrentTool(Viklele.Win.Designer.FormDesigner designer)
		{
			if (m_toolBox.SelectedItems.Count > 0)
			{
				ListViewItem lvi = m_toolBox.SelectedItems[0];
				if (lvi.Tag != null) designer.CurrentToolType = lvi.Tag as Type;
                else designer.CurrentToolType = null;
			}
			else designer.CurrentToolType = null;
		}

		/// <summary>
		/// Relies on the Pointer item being Items[0]; the indexer throws if the toolbox is empty.
		/// </summary>
		public void ClearToolboxSelection()
		{
			m_toolBox.Items[0].Selected = true;
		}

		/// <summary>
		/// Fires for user clicks and also for the Checked assignments made in the View handlers.
		/// </summary>
		private void m_chkToolbox_CheckedChanged(object sender, EventArgs e)
		{
			m_toolBoxBg.Visible = m_chkToolbox.Checked;
		}

		private void m_chkPropertyWindow_CheckedChanged(object sender, EventArgs e)
		{
			m_PropertyWindowBg.Visible = m_chkPropertyWindow.Checked;
		}

		/// <summary>
		/// Without an active designer nothing is updated; Show applies the selection itself right
		/// after loading the child.
		/// </summary>
		private void m_toolBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Avoid NPE
			if (ActiveFormDesigner != null)
			{
				UpdateCurrentTool(ActiveFormDesigner);
			}
		}

		/// <summary>
		/// Each activation recomputes panel visibility. A panel shows only when its check box is
		/// checked and the child is designing, so a non-designing child hides both panels without
		/// touching the check boxes.
		/// </summary>
		private void frmMDI_MdiChildActivate(object sender, EventArgs e)
		{
			Dialog chldFrm = ActiveMdiChild as Dialog;
			if (chldFrm != null)
			{
				// Design Mode Only
				m_toolBoxBg.Visible = m_chkToolbox.Checked && chldFrm.Designing;
				m_PropertyWindowBg.Visible = m_chkPropertyWindow.Checked && chldFrm.Designing;
			}
		}

		/// <summary>
		/// Drags the list item itself with a Move effect, separately from the Copy drag started in
		/// m_toolBox_MouseDown.
		/// </summary>
		private void m_toolBox_ItemDrag(object sender, ItemDragEventArgs e)
		{
			m_toolBox.DoDragDrop(e.Item, DragDropEffects.Move);
		}

		/// <summary>
		/// A single press starts a copy drag carrying a ToolboxItem for the pressed type. A
		/// double-click creates the control immediately and registers it with the active designer.
		/// Either resets the toolbox to the Pointer item once the control is placed. Nothing happens
		/// without an item under the pointer and an active designer.
		/// </summary>
		private void m_toolBox_MouseDown(object sender, MouseEventArgs e)
		{
            // Mono raises MouseDown before it selects the pressed item, so the item under the
            // pointer is the one taken.
            ListViewItem lvi = m_toolBox.GetItemAt(e.X, e.Y);
            if (lvi != null && ActiveFormDesigner != null)
            {

                if (lvi.Tag != null)
                {
                    Type t = lvi.Tag as Type;

                    if (t != null)
                    {
                        // A Clicks value below 2 is a single press; a count above 2 matches
                        // neither branch and does nothing.
                        if (e.Clicks < 2)
                        {
                            System.Drawing.Design.ToolboxItem toolboxItem = new System.Drawing.Design.ToolboxItem(t);
                            // The ToolboxItem travels inside a DataObject, which is the form
                            // DoDragDrop hands to the drop target.
                            DataObject obj = SerializeToolboxItem(toolboxItem);

                            // The list selects the pressed item after the drag, so a drop resets
                            // the toolbox once it has.
                            if (m_toolBox.DoDragDrop(obj, DragDropEffects.Copy) != DragDropEffects.None)
                                BeginInvoke(new MethodInvoker(ClearToolboxSelection));
                        }
                        else if (e.Clicks == 2)
                        {
                            // CreateInstance needs a public parameterless constructor; the cast
                            // yields null for a type that does not derive from Component.
                            Component com = System.Activator.CreateInstance(t) as Component;
                            ActiveFormDesigner.RegisterForDesign(com);
                            
                            // The tool is reset so that the next click on the form selects instead
                            // of creating another control, once the list has selected the pressed item.
                            ActiveFormDesigner.CurrentToolType = null;
                            BeginInvoke(new MethodInvoker(ClearToolboxSelection));
                        }

                    }

                }
            }
		}

		/// <summary>
		/// Wraps the item in a DataObject for drag and drop; a null item yields null.
		/// </summary>
		private DataObject SerializeToolboxItem(System.Drawing.Design.ToolboxItem toolboxItem)
		{
			DataObject serializedObject = null;

			if (toolboxItem != null)
			{
				serializedObject = new DataObject(toolboxItem);
			}
			
			return serializedObject;
		}

		#endregion

		/// <summary>
		/// Acts only when an MDI child is active. CanCloseForm prompts about unsaved changes; on
		/// approval the toolbox icons are disposed, the child leaves design mode and is closed,
		/// otherwise the IDE close is cancelled. With no active child, this handler leaves the
		/// close unchanged.
		/// </summary>
		private void frmMDI_FormClosing(object sender, FormClosingEventArgs e)
		{
            if (ActiveMdiChild != null)
            {
                Dialog chldFrm = ActiveMdiChild as Dialog;
                if (CanCloseForm(chldFrm) == true)
                {
                    // The design-time child cancels its own close, and that cancel reaches this
                    // close too when the children are asked first: the close goes ahead, so clear it.
                    e.Cancel = false;
                    // These bitmaps were obtained in PopulateToolbox and added to m_toolboxIcons;
                    // they are released here before the window goes away.
                    foreach (System.Drawing.Image icon in m_toolboxIcons.Images) icon.Dispose();

                    // Designing is cleared first so that the child's own close goes through
                    // instead of being cancelled as it is while designing.
                    chldFrm.Designing = false;
                    chldFrm.Close();
                }
                else e.Cancel = true;
            }
		}

		#region " Windows Code Generated By Form Designer "

		/// <summary>
		/// Runs only when disposing is true. The delegate built for removal equals the subscribed
		/// one because both wrap OnIdle on this same instance.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				Application.Idle -= new System.EventHandler(OnIdle);
				if ( components != null ) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the window, menus, toolbar and side panels and wires their events. The
		/// Controls.Add order sets docking: WinForms docks in reverse z-order, so the status bar
		/// and toolbar, added last, take the full bottom and top edges, and the side panels and
		/// splitters fill the space between. The Save command appears in the File menu as Update
		/// with Ctrl+U.
		/// </summary>
		private void InitializeComponent()
		{
		    this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DesignerIDE));
            this.m_statubar = new System.Windows.Forms.StatusBar();
            this.m_toolbar = new System.Windows.Forms.ToolBar();
            this.tbSave = new System.Windows.Forms.ToolBarButton();
            this.SEP1 = new System.Windows.Forms.ToolBarButton();
            this.tbCut = new System.Windows.Forms.ToolBarButton();
            this.tbCopy = new System.Windows.Forms.ToolBarButton();
            this.tbPaste = new System.Windows.Forms.ToolBarButton();
            this.tbSelectAll = new System.Windows.Forms.ToolBarButton();
            this.SEP2 = new System.Windows.Forms.ToolBarButton();
            this.tbAlignLeft = new System.Windows.Forms.ToolBarButton();
            this.tbAlignVCenter = new System.Windows.Forms.ToolBarButton();
            this.tbAlignRight = new System.Windows.Forms.ToolBarButton();
            this.SEP3 = new System.Windows.Forms.ToolBarButton();
            this.tbAlignTop = new System.Windows.Forms.ToolBarButton();
            this.tbAlignHCenter = new System.Windows.Forms.ToolBarButton();
            this.tbAlignBottom = new System.Windows.Forms.ToolBarButton();
            this.SEP4 = new System.Windows.Forms.ToolBarButton();
            this.tbSizeWidth = new System.Windows.Forms.ToolBarButton();
            this.tbSizeBoth = new System.Windows.Forms.ToolBarButton();
            this.tbSizeHeight = new System.Windows.Forms.ToolBarButton();
            this.SEP5 = new System.Windows.Forms.ToolBarButton();
            this.tbBringFront = new System.Windows.Forms.ToolBarButton();
            this.tbSendBack = new System.Windows.Forms.ToolBarButton();
            this.SEP6 = new System.Windows.Forms.ToolBarButton();
            this.tbModeRun = new System.Windows.Forms.ToolBarButton();
            this.tbModeDesign = new System.Windows.Forms.ToolBarButton();
            this.m_toolbarIcons = new System.Windows.Forms.ImageList(this.components);
            this.m_propWindowSplitter = new System.Windows.Forms.Splitter();
            this.m_toolBoxBg = new System.Windows.Forms.Panel();
            this.m_toolBox = new System.Windows.Forms.ListView();
            this.m_chkToolbox = new System.Windows.Forms.CheckBox();
            this.m_toolBoxSplitter = new System.Windows.Forms.Splitter();
            this.m_PropertyWindowBg = new System.Windows.Forms.Panel();
            this.m_propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.m_chkPropertyWindow = new System.Windows.Forms.CheckBox();
            this.m_mainMenu = new System.Windows.Forms.MainMenu(this.components);
            this.mnuFile = new System.Windows.Forms.MenuItem();
            this.mnuFileSave = new System.Windows.Forms.MenuItem();
            this.mnuFileExit = new System.Windows.Forms.MenuItem();
            this.mnuEdit = new System.Windows.Forms.MenuItem();
            this.mnuEditUndo = new System.Windows.Forms.MenuItem();
            this.mnuEditRedo = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.mnuEditCut = new System.Windows.Forms.MenuItem();
            this.mnuEditCopy = new System.Windows.Forms.MenuItem();
            this.mnuEditPaste = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.mnuEditDelete = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.mnuEditTabOrder = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.mnuEditSelectAll = new System.Windows.Forms.MenuItem();
            this.mnuView = new System.Windows.Forms.MenuItem();
            this.mnuViewStatubar = new System.Windows.Forms.MenuItem();
            this.mnuViewToolbar = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mnuViewPropertiesWindow = new System.Windows.Forms.MenuItem();
            this.mnuViewToolbox = new System.Windows.Forms.MenuItem();
            this.mnuFormat = new System.Windows.Forms.MenuItem();
            this.mnuHorzSpace = new System.Windows.Forms.MenuItem();
            this.mnuHorzSpaceConcatenate = new System.Windows.Forms.MenuItem();
            this.mnuHorzSpaceIncrease = new System.Windows.Forms.MenuItem();
            this.mnuHorzSpaceDecrease = new System.Windows.Forms.MenuItem();
            this.mnuHorzSpaceMakeEqual = new System.Windows.Forms.MenuItem();
            this.mnuVertSpace = new System.Windows.Forms.MenuItem();
            this.mnuVertSpaceConcatenate = new System.Windows.Forms.MenuItem();
            this.mnuVertSpaceIncrease = new System.Windows.Forms.MenuItem();
            this.mnuVertSpaceDecrease = new System.Windows.Forms.MenuItem();
            this.mnuVertSpaceMakeEqual = new System.Windows.Forms.MenuItem();
            this.menuItem18 = new System.Windows.Forms.MenuItem();
            this.mnuFormatSize = new System.Windows.Forms.MenuItem();
            this.mnuEqSizeBoth = new System.Windows.Forms.MenuItem();
            this.mnuEqSizeWidth = new System.Windows.Forms.MenuItem();
            this.mnuEqSizeHeight = new System.Windows.Forms.MenuItem();
            this.menuItem27 = new System.Windows.Forms.MenuItem();
            this.mnuEqSizeToGrid = new System.Windows.Forms.MenuItem();
            this.mnuFormatAlign = new System.Windows.Forms.MenuItem();
            this.mnuAlignLeft = new System.Windows.Forms.MenuItem();
            this.mnuAlignTop = new System.Windows.Forms.MenuItem();
            this.mnuAlignRight = new System.Windows.Forms.MenuItem();
            this.mnuAlignBottom = new System.Windows.Forms.MenuItem();
            this.menuItem41 = new System.Windows.Forms.MenuItem();
            this.mnuAlignHorzCenters = new System.Windows.Forms.MenuItem();
            this.mnuAlignVertCenters = new System.Windows.Forms.MenuItem();
            this.menuItem47 = new System.Windows.Forms.MenuItem();
            this.mnuAlignToGrid = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mnuCenterInForm = new System.Windows.Forms.MenuItem();
            this.mnuCenterHorz = new System.Windows.Forms.MenuItem();
            this.mnuCenterVert = new System.Windows.Forms.MenuItem();
            this.menuItem50 = new System.Windows.Forms.MenuItem();
            this.mnuOrder = new System.Windows.Forms.MenuItem();
            this.mnuOrderBringToFront = new System.Windows.Forms.MenuItem();
            this.mnuOrderSendToBack = new System.Windows.Forms.MenuItem();
            this.mnuProcess = new System.Windows.Forms.MenuItem();
            this.mnuMode = new System.Windows.Forms.MenuItem();
            this.mnuModeDesign = new System.Windows.Forms.MenuItem();
            this.mnuModeRun = new System.Windows.Forms.MenuItem();
            this.mnuTools = new System.Windows.Forms.MenuItem();
            this.mnuAllowRenaming = new System.Windows.Forms.MenuItem();
            this.mnuUseSnapToGrid = new System.Windows.Forms.MenuItem();
            this.mnuUseSnapLines = new System.Windows.Forms.MenuItem();
            this.mnuHelp = new System.Windows.Forms.MenuItem();
            this.mnuHelpAbout = new System.Windows.Forms.MenuItem();
            this.m_dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
            this.m_dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
            this.m_toolboxIcons = new System.Windows.Forms.ImageList(this.components);
            mnuHelpContents = new System.Windows.Forms.MenuItem();
            this.m_toolBoxBg.SuspendLayout();
            this.m_PropertyWindowBg.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_statubar
            // 
            this.m_statubar.Location = new System.Drawing.Point(0, 525);
            this.m_statubar.Name = "m_statubar";
            this.m_statubar.ShowPanels = true;
            this.m_statubar.Size = new System.Drawing.Size(884, 16);
            this.m_statubar.TabIndex = 1;
            // 
            // m_toolbar
            // 
            this.m_toolbar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.m_toolbar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbSave,
            this.SEP1,
            this.tbCut,
            this.tbCopy,
            this.tbPaste,
            this.tbSelectAll,
            this.SEP2,
            this.tbAlignLeft,
            this.tbAlignVCenter,
            this.tbAlignRight,
            this.SEP3,
            this.tbAlignTop,
            this.tbAlignHCenter,
            this.tbAlignBottom,
            this.SEP4,
            this.tbSizeWidth,
            this.tbSizeBoth,
            this.tbSizeHeight,
            this.SEP5,
            this.tbBringFront,
            this.tbSendBack,
            this.SEP6,
            this.tbModeRun,
            this.tbModeDesign});
            this.m_toolbar.Divider = false;
            this.m_toolbar.DropDownArrows = true;
            this.m_toolbar.ImageList = this.m_toolbarIcons;
            this.m_toolbar.Location = new System.Drawing.Point(0, 0);
            this.m_toolbar.Name = "m_toolbar";
            this.m_toolbar.ShowToolTips = true;
            this.m_toolbar.Size = new System.Drawing.Size(884, 26);
            this.m_toolbar.TabIndex = 2;
            // 
            // tbSave
            // 
            this.tbSave.ImageIndex = 19;
            this.tbSave.Name = "tbSave";
            this.tbSave.Tag = "SAVE";
            this.tbSave.ToolTipText = "Save active document";
            // 
            // SEP1
            // 
            this.SEP1.Name = "SEP1";
            this.SEP1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbCut
            // 
            this.tbCut.ImageIndex = 7;
            this.tbCut.Name = "tbCut";
            this.tbCut.Tag = "CUT";
            this.tbCut.ToolTipText = "Cut selected components";
            // 
            // tbCopy
            // 
            this.tbCopy.ImageIndex = 6;
            this.tbCopy.Name = "tbCopy";
            this.tbCopy.Tag = "COPY";
            this.tbCopy.ToolTipText = "Copy selected components";
            // 
            // tbPaste
            // 
            this.tbPaste.ImageIndex = 14;
            this.tbPaste.Name = "tbPaste";
            this.tbPaste.Tag = "PASTE";
            this.tbPaste.ToolTipText = "Paste components from clipboard";
            // 
            // tbSelectAll
            // 
            this.tbSelectAll.ImageIndex = 20;
            this.tbSelectAll.Name = "tbSelectAll";
            this.tbSelectAll.Tag = "SELECT_ALL";
            this.tbSelectAll.ToolTipText = "Select all components on active document";
            // 
            // SEP2
            // 
            this.SEP2.Name = "SEP2";
            this.SEP2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbAlignLeft
            // 
            this.tbAlignLeft.ImageIndex = 2;
            this.tbAlignLeft.Name = "tbAlignLeft";
            this.tbAlignLeft.Tag = "ALIGN_LEFT";
            this.tbAlignLeft.ToolTipText = "Align left";
            // 
            // tbAlignVCenter
            // 
            this.tbAlignVCenter.ImageIndex = 5;
            this.tbAlignVCenter.Name = "tbAlignVCenter";
            this.tbAlignVCenter.Tag = "ALIGN_VCENTER";
            this.tbAlignVCenter.ToolTipText = "Align centers vertically";
            // 
            // tbAlignRight
            // 
            this.tbAlignRight.ImageIndex = 3;
            this.tbAlignRight.Name = "tbAlignRight";
            this.tbAlignRight.Tag = "ALIGN_RIGHT";
            this.tbAlignRight.ToolTipText = "Align right";
            // 
            // SEP3
            // 
            this.SEP3.Name = "SEP3";
            this.SEP3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbAlignTop
            // 
            this.tbAlignTop.ImageIndex = 4;
            this.tbAlignTop.Name = "tbAlignTop";
            this.tbAlignTop.Tag = "ALIGN_TOP";
            this.tbAlignTop.ToolTipText = "Align top";
            // 
            // tbAlignHCenter
            // 
            this.tbAlignHCenter.ImageIndex = 1;
            this.tbAlignHCenter.Name = "tbAlignHCenter";
            this.tbAlignHCenter.Tag = "ALIGN_HCENTER";
            this.tbAlignHCenter.ToolTipText = "Align centers horizontally";
            // 
            // tbAlignBottom
            // 
            this.tbAlignBottom.ImageIndex = 0;
            this.tbAlignBottom.Name = "tbAlignBottom";
            this.tbAlignBottom.Tag = "ALIGN_BOTTOM";
            this.tbAlignBottom.ToolTipText = "Align bottom";
            // 
            // SEP4
            // 
            this.SEP4.Name = "SEP4";
            this.SEP4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbSizeWidth
            // 
            this.tbSizeWidth.ImageIndex = 17;
            this.tbSizeWidth.Name = "tbSizeWidth";
            this.tbSizeWidth.Tag = "SIZE_WIDTH";
            this.tbSizeWidth.ToolTipText = "Make equal width";
            // 
            // tbSizeBoth
            // 
            this.tbSizeBoth.ImageIndex = 16;
            this.tbSizeBoth.Name = "tbSizeBoth";
            this.tbSizeBoth.Tag = "SIZE_BOTH";
            this.tbSizeBoth.ToolTipText = "Make equal size";
            // 
            // tbSizeHeight
            // 
            this.tbSizeHeight.ImageIndex = 15;
            this.tbSizeHeight.Name = "tbSizeHeight";
            this.tbSizeHeight.Tag = "SIZE_HEIGHT";
            this.tbSizeHeight.ToolTipText = "Make equal height";
            // 
            // SEP5
            // 
            this.SEP5.Name = "SEP5";
            this.SEP5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbBringFront
            // 
            this.tbBringFront.ImageIndex = 11;
            this.tbBringFront.Name = "tbBringFront";
            this.tbBringFront.Tag = "BRING_FRONT";
            this.tbBringFront.ToolTipText = "Bring to front";
            // 
            // tbSendBack
            // 
            this.tbSendBack.ImageIndex = 12;
            this.tbSendBack.Name = "tbSendBack";
            this.tbSendBack.Tag = "SEND_BACK";
            this.tbSendBack.ToolTipText = "Send to back";
            // 
            // SEP6
            // 
            this.SEP6.Name = "SEP6";
            this.SEP6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbModeRun
            // 
            this.tbModeRun.ImageIndex = 8;
            this.tbModeRun.Name = "tbModeRun";
            this.tbModeRun.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbModeRun.Tag = "MODE_RUN";
            this.tbModeRun.ToolTipText = "Switch to Run mode";
            // 
            // tbModeDesign
            // 
            this.tbModeDesign.ImageIndex = 9;
            this.tbModeDesign.Name = "tbModeDesign";
            this.tbModeDesign.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbModeDesign.Tag = "MODE_DESIGN";
            this.tbModeDesign.ToolTipText = "Switch to Design mode";
            // 
            // m_toolbarIcons
            // 
            this.m_toolbarIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_toolbarIcons.ImageStream")));
            this.m_toolbarIcons.TransparentColor = System.Drawing.Color.Magenta;
            this.m_toolbarIcons.Images.SetKeyName(0, "");
            this.m_toolbarIcons.Images.SetKeyName(1, "");
            this.m_toolbarIcons.Images.SetKeyName(2, "");
            this.m_toolbarIcons.Images.SetKeyName(3, "");
            this.m_toolbarIcons.Images.SetKeyName(4, "");
            this.m_toolbarIcons.Images.SetKeyName(5, "");
            this.m_toolbarIcons.Images.SetKeyName(6, "");
            this.m_toolbarIcons.Images.SetKeyName(7, "");
            this.m_toolbarIcons.Images.SetKeyName(8, "");
            this.m_toolbarIcons.Images.SetKeyName(9, "");
            this.m_toolbarIcons.Images.SetKeyName(10, "");
            this.m_toolbarIcons.Images.SetKeyName(11, "");
            this.m_toolbarIcons.Images.SetKeyName(12, "");
            this.m_toolbarIcons.Images.SetKeyName(13, "");
            this.m_toolbarIcons.Images.SetKeyName(14, "");
            this.m_toolbarIcons.Images.SetKeyName(15, "");
            this.m_toolbarIcons.Images.SetKeyName(16, "");
            this.m_toolbarIcons.Images.SetKeyName(17, "");
            this.m_toolbarIcons.Images.SetKeyName(18, "");
            this.m_toolbarIcons.Images.SetKeyName(19, "");
            this.m_toolbarIcons.Images.SetKeyName(20, "");
            // 
            // m_propWindowSplitter
            // 
            this.m_propWindowSplitter.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_propWindowSplitter.Location = new System.Drawing.Point(654, 26);
            this.m_propWindowSplitter.Name = "m_propWindowSplitter";
            this.m_propWindowSplitter.Size = new System.Drawing.Size(5, 499);
            this.m_propWindowSplitter.TabIndex = 7;
            this.m_propWindowSplitter.TabStop = false;
            // 
            // m_toolBoxBg
            // 
            this.m_toolBoxBg.Controls.Add(this.m_toolBox);
            this.m_toolBoxBg.Controls.Add(this.m_chkToolbox);
            this.m_toolBoxBg.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_toolBoxBg.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.m_toolBoxBg.Location = new System.Drawing.Point(0, 26);
            this.m_toolBoxBg.Name = "m_toolBoxBg";
            this.m_toolBoxBg.Size = new System.Drawing.Size(136, 499);
            this.m_toolBoxBg.TabIndex = 16;
            // 
            // m_toolBox
            // 
            this.m_toolBox.AllowDrop = true;
            this.m_toolBox.BackColor = System.Drawing.SystemColors.Window;
            this.m_toolBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_toolBox.FullRowSelect = true;
            this.m_toolBox.HideSelection = false;
            this.m_toolBox.Location = new System.Drawing.Point(0, 20);
            this.m_toolBox.MultiSelect = false;
            this.m_toolBox.Name = "m_toolBox";
            this.m_toolBox.Size = new System.Drawing.Size(136, 479);
            this.m_toolBox.TabIndex = 12;
            this.m_toolBox.UseCompatibleStateImageBehavior = false;
            this.m_toolBox.View = System.Windows.Forms.View.SmallIcon;
            this.m_toolBox.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.m_toolBox_ItemDrag);
            this.m_toolBox.SelectedIndexChanged += new System.EventHandler(this.m_toolBox_SelectedIndexChanged);
            this.m_toolBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_toolBox_MouseDown);
            // 
            // m_chkToolbox
            // 
            this.m_chkToolbox.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.m_chkToolbox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_chkToolbox.Checked = true;
            this.m_chkToolbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkToolbox.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_chkToolbox.Location = new System.Drawing.Point(0, 0);
            this.m_chkToolbox.Name = "m_chkToolbox";
            this.m_chkToolbox.Size = new System.Drawing.Size(136, 20);
            this.m_chkToolbox.TabIndex = 0;
            this.m_chkToolbox.Text = "Toolbox";
            this.m_chkToolbox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_chkToolbox.UseVisualStyleBackColor = false;
            this.m_chkToolbox.CheckedChanged += new System.EventHandler(this.m_chkToolbox_CheckedChanged);
            // 
            // m_toolBoxSplitter
            // 
            this.m_toolBoxSplitter.Location = new System.Drawing.Point(136, 26);
            this.m_toolBoxSplitter.Name = "m_toolBoxSplitter";
            this.m_toolBoxSplitter.Size = new System.Drawing.Size(5, 499);
            this.m_toolBoxSplitter.TabIndex = 17;
            this.m_toolBoxSplitter.TabStop = false;
            // 
            // m_PropertyWindowBg
            // 
            this.m_PropertyWindowBg.Controls.Add(this.m_propertyGrid);
            this.m_PropertyWindowBg.Controls.Add(this.m_chkPropertyWindow);
            this.m_PropertyWindowBg.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_PropertyWindowBg.Location = new System.Drawing.Point(659, 26);
            this.m_PropertyWindowBg.Name = "m_PropertyWindowBg";
            this.m_PropertyWindowBg.Size = new System.Drawing.Size(225, 499);
            this.m_PropertyWindowBg.TabIndex = 19;
            // 
            // m_propertyGrid
            // 
            this.m_propertyGrid.BackColor = System.Drawing.SystemColors.Window;
            this.m_propertyGrid.CategoryForeColor = System.Drawing.SystemColors.ControlDark;
            this.m_propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_propertyGrid.LineColor = System.Drawing.SystemColors.ControlLight;
            this.m_propertyGrid.Location = new System.Drawing.Point(0, 20);
            this.m_propertyGrid.Name = "m_propertyGrid";
            this.m_propertyGrid.Size = new System.Drawing.Size(225, 479);
            this.m_propertyGrid.TabIndex = 7;
            // 
            // m_chkPropertyWindow
            // 
            this.m_chkPropertyWindow.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.m_chkPropertyWindow.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_chkPropertyWindow.Checked = true;
            this.m_chkPropertyWindow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkPropertyWindow.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_chkPropertyWindow.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.m_chkPropertyWindow.Location = new System.Drawing.Point(0, 0);
            this.m_chkPropertyWindow.Name = "m_chkPropertyWindow";
            this.m_chkPropertyWindow.Size = new System.Drawing.Size(225, 20);
            this.m_chkPropertyWindow.TabIndex = 0;
            this.m_chkPropertyWindow.Text = "Properties";
            this.m_chkPropertyWindow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_chkPropertyWindow.UseVisualStyleBackColor = false;
            this.m_chkPropertyWindow.CheckedChanged += new System.EventHandler(this.m_chkPropertyWindow_CheckedChanged);
            // 
            // m_mainMenu
            // 
            this.m_mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuView,
            this.mnuFormat,
            this.mnuProcess,
            this.mnuTools,
            this.mnuHelp});
            // 
            // mnuFile
            // 
            this.mnuFile.Index = 0;
            this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuFileSave,
            this.mnuFileExit});
            this.mnuFile.Text = "&File";
            // 
            // mnuFileSave
            // 
            this.mnuFileSave.Index = 0;
            this.mnuFileSave.Shortcut = System.Windows.Forms.Shortcut.CtrlU;
            this.mnuFileSave.Text = "&Update";
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Index = 1;
            this.mnuFileExit.Text = "&Close";
            // 
            // mnuEdit
            // 
            this.mnuEdit.Index = 1;
            this.mnuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuEditUndo,
            this.mnuEditRedo,
            this.menuItem6,
            this.mnuEditCut,
            this.mnuEditCopy,
            this.mnuEditPaste,
            this.menuItem5,
            this.mnuEditDelete,
            this.menuItem7,
            this.mnuEditTabOrder,
            this.menuItem9,
            this.mnuEditSelectAll});
            this.mnuEdit.Text = "&Edit";
            // 
            // mnuEditUndo
            // 
            this.mnuEditUndo.Index = 0;
            this.mnuEditUndo.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
            this.mnuEditUndo.Text = "&Undo";
            // 
            // mnuEditRedo
            // 
            this.mnuEditRedo.Index = 1;
            this.mnuEditRedo.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
            this.mnuEditRedo.Text = "&Redo";
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 2;
            this.menuItem6.Text = "-";
            // 
            // mnuEditCut
            // 
            this.mnuEditCut.Index = 3;
            this.mnuEditCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            this.mnuEditCut.Text = "Cu&t";
            // 
            // mnuEditCopy
            // 
            this.mnuEditCopy.Index = 4;
            this.mnuEditCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this.mnuEditCopy.Text = "&Copy";
            // 
            // mnuEditPaste
            // 
            this.mnuEditPaste.Index = 5;
            this.mnuEditPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            this.mnuEditPaste.Text = "&Paste";
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 6;
            this.menuItem5.Text = "-";
            // 
            // mnuEditDelete
            // 
            this.mnuEditDelete.Index = 7;
            this.mnuEditDelete.Shortcut = System.Windows.Forms.Shortcut.Del;
            this.mnuEditDelete.Text = "&Delete";
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 8;
            this.menuItem7.Text = "-";
            // 
            // mnuEditTabOrder
            // 
            this.mnuEditTabOrder.Index = 9;
            this.mnuEditTabOrder.Text = "Tab Order";
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 10;
            this.menuItem9.Text = "-";
            // 
            // mnuEditSelectAll
            // 
            this.mnuEditSelectAll.Index = 11;
            this.mnuEditSelectAll.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
            this.mnuEditSelectAll.Text = "Select All";
            // 
            // mnuView
            // 
            this.mnuView.Index = 2;
            this.mnuView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuViewStatubar,
            this.mnuViewToolbar,
            this.menuItem1,
            this.mnuViewPropertiesWindow,
            this.mnuViewToolbox});
            this.mnuView.Text = "&View";
            // 
            // mnuViewStatubar
            // 
            this.mnuViewStatubar.Index = 0;
            this.mnuViewStatubar.Text = "&Statusbar";
            // 
            // mnuViewToolbar
            // 
            this.mnuViewToolbar.Index = 1;
            this.mnuViewToolbar.Text = "&Toolbar";
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 2;
            this.menuItem1.Text = "-";
            // 
            // mnuViewPropertiesWindow
            // 
            this.mnuViewPropertiesWindow.Index = 3;
            this.mnuViewPropertiesWindow.Shortcut = System.Windows.Forms.Shortcut.F4;
            this.mnuViewPropertiesWindow.Text = "Properties &Window";
            // 
            // mnuViewToolbox
            // 
            this.mnuViewToolbox.Index = 4;
            this.mnuViewToolbox.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftX;
            this.mnuViewToolbox.Text = "Toolbo&x";
            // 
            // mnuFormat
            // 
            this.mnuFormat.Index = 3;
            this.mnuFormat.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuHorzSpace,
            this.mnuVertSpace,
            this.menuItem18,
            this.mnuFormatSize,
            this.mnuFormatAlign,
            this.menuItem3,
            this.mnuCenterInForm,
            this.menuItem50,
            this.mnuOrder});
            this.mnuFormat.Text = "F&ormat";
            // 
            // mnuHorzSpace
            // 
            this.mnuHorzSpace.Index = 0;
            this.mnuHorzSpace.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuHorzSpaceConcatenate,
            this.mnuHorzSpaceIncrease,
            this.mnuHorzSpaceDecrease,
            this.mnuHorzSpaceMakeEqual});
            this.mnuHorzSpace.Text = "&Horizontal Spacing";
            // 
            // mnuHorzSpaceConcatenate
            // 
            this.mnuHorzSpaceConcatenate.Index = 0;
            this.mnuHorzSpaceConcatenate.Text = "&Concatenate";
            // 
            // mnuHorzSpaceIncrease
            // 
            this.mnuHorzSpaceIncrease.Index = 1;
            this.mnuHorzSpaceIncrease.Text = "&Increase";
            // 
            // mnuHorzSpaceDecrease
            // 
            this.mnuHorzSpaceDecrease.Index = 2;
            this.mnuHorzSpaceDecrease.Text = "&Decrease";
            // 
            // mnuHorzSpaceMakeEqual
            // 
            this.mnuHorzSpaceMakeEqual.Index = 3;
            this.mnuHorzSpaceMakeEqual.Text = "&Make Equal";
            // 
            // mnuVertSpace
            // 
            this.mnuVertSpace.Index = 1;
            this.mnuVertSpace.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuVertSpaceConcatenate,
            this.mnuVertSpaceIncrease,
            this.mnuVertSpaceDecrease,
            this.mnuVertSpaceMakeEqual});
            this.mnuVertSpace.Text = "&Vertical Spacing";
            // 
            // mnuVertSpaceConcatenate
            // 
            this.mnuVertSpaceConcatenate.Index = 0;
            this.mnuVertSpaceConcatenate.Text = "&Concatenate";
            // 
            // mnuVertSpaceIncrease
            // 
            this.mnuVertSpaceIncrease.Index = 1;
            this.mnuVertSpaceIncrease.Text = "&Increase";
            // 
            // mnuVertSpaceDecrease
            // 
            this.mnuVertSpaceDecrease.Index = 2;
            this.mnuVertSpaceDecrease.Text = "&Decrese";
            // 
            // mnuVertSpaceMakeEqual
            // 
            this.mnuVertSpaceMakeEqual.Index = 3;
            this.mnuVertSpaceMakeEqual.Text = "&Make Equal";
            // 
            // menuItem18
            // 
            this.menuItem18.Index = 2;
            this.menuItem18.Text = "-";
            // 
            // mnuFormatSize
            // 
            this.mnuFormatSize.Index = 3;
            this.mnuFormatSize.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuEqSizeBoth,
            this.mnuEqSizeWidth,
            this.mnuEqSizeHeight,
            this.menuItem27,
            this.mnuEqSizeToGrid});
            this.mnuFormatSize.Text = "Make Same Si&ze";
            // 
            // mnuEqSizeBoth
            // 
            this.mnuEqSizeBoth.Index = 0;
            this.mnuEqSizeBoth.Text = "&Both";
            // 
            // mnuEqSizeWidth
            // 
            this.mnuEqSizeWidth.Index = 1;
            this.mnuEqSizeWidth.Text = "&Width";
            // 
            // mnuEqSizeHeight
            // 
            this.mnuEqSizeHeight.Index = 2;
            this.mnuEqSizeHeight.Text = "&Height";
            // 
            // menuItem27
            // 
            this.menuItem27.Index = 3;
            this.menuItem27.Text = "-";
            // 
            // mnuEqSizeToGrid
            // 
            this.mnuEqSizeToGrid.Index = 4;
            this.mnuEqSizeToGrid.Text = "Size to &Grid";
            // 
            // mnuFormatAlign
            // 
            this.mnuFormatAlign.Index = 4;
            this.mnuFormatAlign.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuAlignLeft,
            this.mnuAlignTop,
            this.mnuAlignRight,
            this.mnuAlignBottom,
            this.menuItem41,
            this.mnuAlignHorzCenters,
            this.mnuAlignVertCenters,
            this.menuItem47,
            this.mnuAlignToGrid});
            this.mnuFormatAlign.Text = "&Align";
            // 
            // mnuAlignLeft
            // 
            this.mnuAlignLeft.Index = 0;
            this.mnuAlignLeft.Text = "&Left";
            // 
            // mnuAlignTop
            // 
            this.mnuAlignTop.Index = 1;
            this.mnuAlignTop.Text = "&Top";
            // 
            // mnuAlignRight
            // 
            this.mnuAlignRight.Index = 2;
            this.mnuAlignRight.Text = "&Right";
            // 
            // mnuAlignBottom
            // 
            this.mnuAlignBottom.Index = 3;
            this.mnuAlignBottom.Text = "&Bottom";
            // 
            // menuItem41
            // 
            this.menuItem41.Index = 4;
            this.menuItem41.Text = "-";
            // 
            // mnuAlignHorzCenters
            // 
            this.mnuAlignHorzCenters.Index = 5;
            this.mnuAlignHorzCenters.Text = "&Horizontal Centers";
            // 
            // mnuAlignVertCenters
            // 
            this.mnuAlignVertCenters.Index = 6;
            this.mnuAlignVertCenters.Text = "&Vertical Centers";
            // 
            // menuItem47
            // 
            this.menuItem47.Index = 7;
            this.menuItem47.Text = "-";
            // 
            // mnuAlignToGrid
            // 
            this.mnuAlignToGrid.Index = 8;
            this.mnuAlignToGrid.Text = "&Grid";
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 5;
            this.menuItem3.Text = "-";
            // 
            // mnuCenterInForm
            // 
            this.mnuCenterInForm.Index = 6;
            this.mnuCenterInForm.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuCenterHorz,
            this.mnuCenterVert});
            this.mnuCenterInForm.Text = "&Center in Form";
            // 
            // mnuCenterHorz
            // 
            this.mnuCenterHorz.Index = 0;
            this.mnuCenterHorz.Text = "Hori&zontally";
            // 
            // mnuCenterVert
            // 
            this.mnuCenterVert.Index = 1;
            this.mnuCenterVert.Text = "V&ertically";
            // 
            // menuItem50
            // 
            this.menuItem50.Index = 7;
            this.menuItem50.Text = "-";
            // 
            // mnuOrder
            // 
            this.mnuOrder.Index = 8;
            this.mnuOrder.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuOrderBringToFront,
            this.mnuOrderSendToBack});
            this.mnuOrder.Text = "&Order";
            // 
            // mnuOrderBringToFront
            // 
            this.mnuOrderBringToFront.Index = 0;
            this.mnuOrderBringToFront.Text = "&Bring to Front";
            // 
            // mnuOrderSendToBack
            // 
            this.mnuOrderSendToBack.Index = 1;
            this.mnuOrderSendToBack.Text = "&Send to Back";
            // 
            // mnuProcess
            // 
            this.mnuProcess.Index = 4;
            this.mnuProcess.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuMode});
            this.mnuProcess.Text = "&Process";
            // 
            // mnuMode
            // 
            this.mnuMode.Index = 0;
            this.mnuMode.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuModeDesign,
            this.mnuModeRun});
            this.mnuMode.Text = "&Mode";
            // 
            // mnuModeDesign
            // 
            this.mnuModeDesign.Index = 0;
            this.mnuModeDesign.RadioCheck = true;
            this.mnuModeDesign.Text = "&Design";
            // 
            // mnuModeRun
            // 
            this.mnuModeRun.Index = 1;
            this.mnuModeRun.RadioCheck = true;
            this.mnuModeRun.Text = "&Run";
            // 
            // mnuTools
            // 
            this.mnuTools.Index = 5;
            this.mnuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuAllowRenaming,
            this.mnuUseSnapToGrid,
            this.mnuUseSnapLines});
            this.mnuTools.Text = "&Tools";
            // 
            // mnuAllowRenaming
            // 
            this.mnuAllowRenaming.Index = 0;
            this.mnuAllowRenaming.Text = "&Allow Renaming";
            // 
            // mnuUseSnapToGrid
            // 
            this.mnuUseSnapToGrid.Index = 1;
            this.mnuUseSnapToGrid.Text = "Use Snap to &Grid";
            // 
            // mnuUseSnapLines
            // 
            this.mnuUseSnapLines.Index = 2;
            this.mnuUseSnapLines.Text = "Use Snap &Lines";
            // 
            // mnuHelp
            // 
            this.mnuHelp.Index = 6;
            this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            mnuHelpContents,
            this.mnuHelpAbout});
            this.mnuHelp.Text = "&Help";
            // 
            // mnuHelpAbout
            // 
            this.mnuHelpAbout.Index = 1;
            this.mnuHelpAbout.Text = "&About";
            // 
            // m_dlgSaveFile
            // 
            this.m_dlgSaveFile.FileName = "doc1";
            // 
            // m_toolboxIcons
            // 
            this.m_toolboxIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.m_toolboxIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.m_toolboxIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // mnuHelpContents
            // 
            mnuHelpContents.Index = 0;
            mnuHelpContents.Shortcut = System.Windows.Forms.Shortcut.F1;
            mnuHelpContents.Text = "&Contents";
            // 
            // DesignerIDE
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
            this.ClientSize = new System.Drawing.Size(884, 541);
            this.Controls.Add(this.m_toolBoxSplitter);
            this.Controls.Add(this.m_toolBoxBg);
            this.Controls.Add(this.m_propWindowSplitter);
            this.Controls.Add(this.m_PropertyWindowBg);
            this.Controls.Add(this.m_toolbar);
            this.Controls.Add(this.m_statubar);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Menu = this.m_mainMenu;
            this.Name = "DesignerIDE";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dialog Designer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMDI_FormClosing);
            this.MdiChildActivate += new System.EventHandler(this.frmMDI_MdiChildActivate);
            this.m_toolBoxBg.ResumeLayout(false);
            this.m_PropertyWindowBg.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
