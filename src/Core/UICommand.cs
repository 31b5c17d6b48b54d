/*
 * Binds one command key to an optional menu item and an optional toolbar button, so that clicking
 * either runs the same execute handlers with this command as argument. Setting Enabled or Checked
 * stores the value and copies it onto whichever of the two controls exist, so both stay in step.
 * ProcessUpdates raises OnUpdate, letting handlers recompute that state on demand. The constructor
 * wires the click events, so the controls must be supplied at construction.
 */
using System;
using System.Windows.Forms;

namespace AutoMate.Plugins.Dialogs.FormDesigner.Core
{
    public class UICommand
    {
        public delegate void ExecuteHandler(UICommand cmd);
        public delegate void UpdateHandler(UICommand cmd);

        public event UpdateHandler OnUpdate;
        public event ExecuteHandler OnExecute;

        private string m_commandKey;
        private bool m_bChecked;
        private bool m_bEnabled;
        private MenuItem m_menuItem;
        private ToolBarButton m_tbButton;

        public string CommandKey
        {
            get { return m_commandKey; }
        }
        public bool Enabled
        {
            get { return m_bEnabled; }
            // The stored flag changes even when neither control is attached, so the getter still
            // reports the last value set.
            set
            {
                m_bEnabled = value;
                if (m_menuItem != null)
                {
                    m_menuItem.Enabled = m_bEnabled;
                }
                if (m_tbButton != null)
                {
                    m_tbButton.Enabled = m_bEnabled;
                }
            }
        }
        public bool Checked
        {
            get { return m_bChecked; }
            set
            {
                m_bChecked = value;
                if (m_menuItem != null)
                {
                    m_menuItem.Checked = m_bChecked;
                }
                if (m_tbButton != null)
                {
                    // Only toggle-style buttons can show a pushed state, so a button of any other
                    // style keeps its look when Checked changes.
                    if (m_tbButton.Style == ToolBarButtonStyle.ToggleButton) {
                        m_tbButton.Pushed = m_bChecked;
                    }
                }
            }
        }

        public UICommand(string commandKey, MenuItem menuItem, ToolBarButton tbButton, ExecuteHandler handlerExecute, UpdateHandler handlerUpdate)
        {
            m_commandKey = commandKey;

            m_menuItem = menuItem;
            if (m_menuItem != null)
                m_menuItem.Click += new EventHandler(menuItem_Click);

            m_tbButton = tbButton;
            if (m_tbButton != null)
                m_tbButton.Parent.ButtonClick += new ToolBarButtonClickEventHandler(toolbar_ButtonClick);

            if (handlerExecute != null)
                OnExecute += handlerExecute;
            if (handlerUpdate != null)
                OnUpdate += handlerUpdate;
        }
        /// <summary>
        /// Does nothing when no update handler is attached.
        /// </summary>
        internal void ProcessUpdates()
        {
            if (OnUpdate != null)
                OnUpdate(this);
        }
        void menuItem_Click(object sender, EventArgs e)
        {
            if (OnExecute != null)
                OnExecute(this);
        }
        void toolbar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            if (OnExecute != null)
            {
                // Narrows the toolbar-wide event to this command's own button, so clicking other
                // buttons does not run this command.
                if (e.Button == m_tbButton)
                    OnExecute(this);
            }
        }
    }
}
