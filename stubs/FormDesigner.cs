// Stand-in for Viklele.Win.Designer.FormDesigner, the third-party design surface that no registry
// serves. Only the members that the dialog designer calls, written from its calls: the layout text,
// sites and names, selection, the two modes, the editing commands, the mouse and the toolbox drop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace Viklele.Win.Designer
{
    public class FormDesigner : Control, IMessageFilter
    {
        private const int Grid = 8;
        private const string LayoutRoot = "Viklele.FormDesigner";
        // The type text of the layout's root object, which the host's wrapper text expects.
        private const string RootType = "Viklele.Win.Designer.FormDesigner, Viklele.Win.FormDesigner, Version=2.2.5078.36615, Culture=neutral, PublicKeyToken=77e8bf69d2939464";
        // A control's own visibility, where Mono keeps it: Visible reads false while a window around
        // the control is hidden.
        private static readonly FieldInfo OwnVisible = typeof(Control).GetField("is_visible", BindingFlags.NonPublic | BindingFlags.Instance);

        private readonly DesignContainer m_container;
        private readonly List<Control> m_selection = new List<Control>();
        private readonly Stack<string> m_undo = new Stack<string>();
        private readonly Stack<string> m_redo = new Stack<string>();
        private string m_state;
        private ModeOption m_mode = ModeOption.DesignTime;
        private PropertyGrid m_propertyGrid;
        private bool m_tabOrder;
        private int m_nextTabIndex;
        private bool m_dragging;
        private bool m_moved;
        private Point m_dragStart;
        private Point[] m_dragFrom;

        public event SelectionEventHandler SelectionChanged;
        public event ComponentEventHandler ComponentAdded;
        public event SerializeComponentEventHandler SerializeForm;
        public event DeserializeComponentEventHandler DeserializeForm;

        public FormDesigner()
        {
            m_container = new DesignContainer(this);
            SetStyle(ControlStyles.Selectable | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            AllowDrop = true;
            AllowRenaming = true;
            Paint += PaintMarks;
            m_state = Snapshot();
            Application.AddMessageFilter(this);
        }

        #region Properties

        public bool Dirty { get; set; }
        public bool AllowRenaming { get; set; }
        public bool DesignerContextMenu { get; set; }
        public AlignmentAid AutoAlignAid { get; set; }
        public Type CurrentToolType { get; set; }

        public ModeOption Mode
        {
            get { return m_mode; }
            set
            {
                // Trying the dialog changes nothing of its layout: design mode comes back to it.
                bool back = value == ModeOption.DesignTime && m_mode == ModeOption.RunTime;
                m_mode = value;
                m_tabOrder = false;
                m_dragging = false;
                AllowDrop = Designing;
                if (back)
                    Restore(m_state);
                else
                    OnSelectionChanged();
            }
        }

        public PropertyGrid PropertyGrid
        {
            get { return m_propertyGrid; }
            set
            {
                if (m_propertyGrid != null)
                    m_propertyGrid.PropertyValueChanged -= OnPropertyValueChanged;
                m_propertyGrid = value;
                if (m_propertyGrid != null)
                {
                    m_propertyGrid.PropertyValueChanged += OnPropertyValueChanged;
                    ShowSelection();
                }
            }
        }

        public int SelectionCount
        {
            get { return Designing ? m_selection.Count : 0; }
        }

        public IComponent PrimarySelection
        {
            get { return SelectionCount > 0 ? m_selection[0] : null; }
        }

        public bool EnableCut { get { return SelectionCount > 0; } }
        public bool EnableCopy { get { return SelectionCount > 0; } }
        public bool EnableDelete { get { return SelectionCount > 0; } }
        public bool EnablePaste { get { return Designing && Clipboard.ContainsText(); } }
        public bool EnableSelectAll { get { return Designing && Designed(this).Any(); } }
        public bool EnableEditTabOrder { get { return EnableSelectAll; } }

        private bool Designing
        {
            get { return m_mode == ModeOption.DesignTime; }
        }

        #endregion

        #region Layout text

        public XmlDocument SaveLayout()
        {
            XmlElement obj = NewLayout(RootType, Name);
            SerializeComponentEventArgs args = new SerializeComponentEventArgs(obj);
            args.WriteProperty("AutoAlignAid", AutoAlignAid, null);
            args.WriteProperty("DesignerContextMenu", DesignerContextMenu, null);
            if (SerializeForm != null)
                SerializeForm(this, args);
            WriteControls(obj, Designed(this));
            return obj.OwnerDocument;
        }

        public void LoadLayout(XmlDocument layout)
        {
            XmlElement obj = (XmlElement)layout.DocumentElement.SelectSingleNode("Object");
            DeserializeComponentEventArgs args = new DeserializeComponentEventArgs(obj);
            AutoAlignAid = (AlignmentAid)Enum.Parse(typeof(AlignmentAid), (string)args.ReadProperty("AutoAlignAid", AutoAlignAid));
            DesignerContextMenu = bool.Parse((string)args.ReadProperty("DesignerContextMenu", DesignerContextMenu));
            if (DeserializeForm != null)
                DeserializeForm(this, args);
            Restore(obj.OuterXml);
            m_undo.Clear();
            m_redo.Clear();
            m_state = Snapshot();
            Dirty = false;
        }

        private static XmlElement NewLayout(string type, string name)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement(LayoutRoot)).Attributes.Append(doc.CreateAttribute("Version")).Value = "1.1";
            return type == null ? doc.DocumentElement : AddObject(doc.DocumentElement, type, name);
        }

        private static XmlElement AddObject(XmlElement parent, string type, string name)
        {
            XmlElement obj = (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement("Object"));
            obj.SetAttribute("type", type);
            obj.SetAttribute("name", name);
            return obj;
        }

        private static XmlElement AddProperty(XmlElement obj, string name)
        {
            XmlElement prop = (XmlElement)obj.AppendChild(obj.OwnerDocument.CreateElement("Property"));
            prop.SetAttribute("name", name);
            return prop;
        }

        private void WriteControls(XmlElement obj, IEnumerable<Control> controls)
        {
            XmlElement prop = null;
            foreach (Control c in controls)
            {
                if (prop == null)
                    prop = AddProperty(obj, "Controls");
                WriteObject(prop, c);
            }
        }

        /// <summary>
        /// Saves each property that differs from its default and whose converter turns it into
        /// text and back, Visible as the control's own; list items go one element an item.
        /// </summary>
        private void WriteObject(XmlElement parent, Control c)
        {
            XmlElement obj = AddObject(parent, c.GetType().FullName + ", " + c.GetType().Assembly.GetName().Name, c.Name);
            IList items = Items(c);
            if (items != null && items.Count > 0)
            {
                XmlElement prop = AddProperty(obj, "Items");
                foreach (object item in items)
                    prop.AppendChild(obj.OwnerDocument.CreateElement("Item")).InnerText = item.ToString();
            }
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(c))
            {
                if (p.Name == "Name" || p.IsReadOnly || p.SerializationVisibility != DesignerSerializationVisibility.Visible)
                    continue;
                try
                {
                    if (p.Name == "Visible" && (bool)OwnVisible.GetValue(c))
                        continue;
                    if (!p.ShouldSerializeValue(c))
                        continue;
                    string text = p.Converter.ConvertToInvariantString(p.GetValue(c));
                    p.Converter.ConvertFromInvariantString(text);
                    XmlElement prop = AddProperty(obj, p.Name);
                    if (text.Length > 0)
                        prop.InnerText = text;
                }
                catch (Exception)
                {
                    // Not text both ways: not saved.
                }
            }
            WriteControls(obj, Designed(c));
        }

        private Control ReadObject(XmlElement obj, Control parent, bool newName)
        {
            Control c = (Control)Activator.CreateInstance(Type.GetType(obj.GetAttribute("type"), true));
            string name = obj.GetAttribute("name");
            SiteControl(c, newName || m_container.Components[name] != null ? null : name);
            parent.Controls.Add(c);
            if (ComponentAdded != null)
                ComponentAdded(this, new ComponentEventArgs(c));
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(c);
            foreach (XmlElement prop in obj.SelectNodes("Property"))
            {
                string propName = prop.GetAttribute("name");
                if (propName == "Items")
                {
                    foreach (XmlElement item in prop.SelectNodes("Item"))
                        Items(c).Add(item.InnerText);
                }
                else if (propName == "Controls")
                {
                    foreach (XmlElement child in prop.SelectNodes("Object"))
                        ReadObject(child, c, newName);
                }
                else if (props[propName] != null)
                {
                    try
                    {
                        props[propName].SetValue(c, props[propName].Converter.ConvertFromInvariantString(prop.InnerText));
                    }
                    catch (Exception)
                    {
                        // A value this control refuses keeps its default.
                    }
                }
            }
            return c;
        }

        private static IList Items(Control c)
        {
            if (c is ListBox)
                return ((ListBox)c).Items;
            if (c is ComboBox)
                return ((ComboBox)c).Items;
            if (c is DomainUpDown)
                return ((DomainUpDown)c).Items;
            return null;
        }

        /// <summary>The designed controls, as layout text: the state that undo goes back to.</summary>
        private string Snapshot()
        {
            XmlElement obj = NewLayout(RootType, "");
            WriteControls(obj, Designed(this));
            return obj.OuterXml;
        }

        private void Restore(string state)
        {
            List<string> selected = m_selection.Select(c => c.Name).ToList();
            m_selection.Clear();
            foreach (Control c in Designed(this).ToList())
                Remove(c);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(state);
            foreach (XmlElement child in doc.DocumentElement.SelectNodes("Property[@name='Controls']/Object"))
                ReadObject(child, this, false);
            m_selection.AddRange(selected.Select(name => m_container.Components[name]).OfType<Control>());
            OnSelectionChanged();
        }

        /// <summary>One step of undo for every change of the layout; a new change empties redo.</summary>
        private void Commit()
        {
            InvalidateMarks();
            string state = Snapshot();
            if (state == m_state)
                return;
            m_undo.Push(m_state);
            m_state = state;
            m_redo.Clear();
            Dirty = true;
            if (m_propertyGrid != null)
                m_propertyGrid.Refresh();
        }

        #endregion

        #region Sites and names

        private void SiteControl(Control c, string name)
        {
            if (name == null)
            {
                string prefix = char.ToLowerInvariant(c.GetType().Name[0]) + c.GetType().Name.Substring(1);
                int i = 1;
                while (m_container.Components[prefix + i] != null)
                    i++;
                name = prefix + i;
            }
            m_container.Add(c, name);
            c.Name = name;
            if (IsContainer(c))
            {
                c.Paint += PaintMarks;
                c.ControlAdded += OnContainerControlAdded;
            }
        }

        private void OnContainerControlAdded(object sender, ControlEventArgs e)
        {
            // Tab pages added through the property grid become designed controls too.
            if (e.Control is TabPage && e.Control.Site == null)
                SiteControl(e.Control, null);
        }

        private bool IsDesigned(Control c)
        {
            return c.Site != null && c.Site.Container == m_container;
        }

        private IEnumerable<Control> Designed(Control parent)
        {
            return parent.Controls.Cast<Control>().Where(IsDesigned);
        }

        private void Remove(Control c)
        {
            foreach (Control child in Designed(c).ToList())
                Remove(child);
            m_container.Remove(c);
            if (c.Parent != null)
                c.Parent.Controls.Remove(c);
            c.Dispose();
        }

        internal void Rename(Control c, string name)
        {
            if (!AllowRenaming || string.IsNullOrEmpty(name) || m_container.Components[name] != null)
                return;
            c.Site.Name = name;
            c.Name = name;
            Commit();
            OnSelectionChanged();
        }

        public void RegisterForDesign(IComponent component)
        {
            Control c = component as Control;
            if (c == null)
                return;
            Point spot = new Point(Grid, Grid);
            for (int y = Grid; y + c.Height <= Height; y += Grid)
            {
                int x = Grid;
                while (x + c.Width <= Width && Designed(this).Any(o => o.Bounds.IntersectsWith(new Rectangle(x, y, c.Width, c.Height))))
                    x += Grid;
                if (x + c.Width <= Width)
                {
                    spot = new Point(x, y);
                    break;
                }
            }
            AddNew(c, this, spot);
        }

        private void AddNew(Control c, Control parent, Point location)
        {
            SiteControl(c, null);
            if (c is ButtonBase || c is Label || c is GroupBox)
                c.Text = c.Name;
            c.Location = Snap(c, parent, location, new Control[] { c });
            parent.Controls.Add(c);
            c.BringToFront();
            Select(new[] { c });
            if (ComponentAdded != null)
                ComponentAdded(this, new ComponentEventArgs(c));
            Commit();
        }

        #endregion

        #region Selection

        private void Select(IEnumerable<Control> controls)
        {
            m_selection.Clear();
            m_selection.AddRange(controls);
            OnSelectionChanged();
        }

        private void OnSelectionChanged()
        {
            InvalidateMarks();
            ShowSelection();
            if (SelectionChanged != null)
                SelectionChanged(this, new SelectionEventArgs());
        }

        private void ShowSelection()
        {
            if (m_propertyGrid != null)
                m_propertyGrid.SelectedObjects = m_selection.Take(SelectionCount).ToArray();
        }

        private void OnPropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            Commit();
        }

        private void InvalidateMarks()
        {
            Invalidate();
            foreach (Control c in m_container.Components.OfType<Control>().Where(IsContainer))
                c.Invalidate();
        }

        /// <summary>The designed controls that hold others, and paint the marks of those.</summary>
        private static bool IsContainer(Control c)
        {
            return c is GroupBox || c is Panel || c is TabControl;
        }

        /// <summary>Frames the selected controls and, in tab order mode, shows each TabIndex.</summary>
        private void PaintMarks(object sender, PaintEventArgs e)
        {
            if (!Designing)
                return;
            foreach (Control c in Designed((Control)sender))
            {
                if (m_selection.Contains(c))
                {
                    Rectangle r = Rectangle.Inflate(c.Bounds, 2, 2);
                    e.Graphics.DrawRectangle(c == m_selection[0] ? Pens.Black : Pens.Gray, r);
                }
                if (m_tabOrder)
                {
                    string text = c.TabIndex.ToString();
                    Rectangle r = new Rectangle(c.Left, c.Top >= 14 ? c.Top - 14 : c.Bottom, 8 * text.Length + 6, 14);
                    e.Graphics.FillRectangle(Brushes.Navy, r);
                    e.Graphics.DrawString(text, SystemFonts.DefaultFont, Brushes.White, r.X + 2, r.Y);
                }
            }
        }

        #endregion

        #region Mouse, keys and toolbox

        /// <summary>
        /// In design mode the mouse and the keys of the designed controls reach this surface
        /// instead: clicks select, create and drag, and the controls themselves don't act.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (!Designing || IsDisposed || !IsHandleCreated)
                return false;
            Control target = Control.FromChildHandle(m.HWnd);
            Control up = target;
            while (up != null && up != this)
                up = up.Parent;
            if (up == null)
                return false;
            if (m.Msg >= 0x100 && m.Msg <= 0x108)
            {
                if (m_tabOrder && m.Msg == 0x100 && (Keys)(int)m.WParam == Keys.Escape)
                {
                    EditTabOrder();
                    return true;
                }
                return target != this;
            }
            if (m.Msg < 0x200 || m.Msg > 0x20E)
                return false;
            int lParam = unchecked((int)(long)m.LParam);
            Point p = PointToClient(target.PointToScreen(new Point((short)(lParam & 0xFFFF), (short)(lParam >> 16))));
            int buttons = unchecked((int)(long)m.WParam);
            if (m.Msg == 0x201 || m.Msg == 0x203)
                MouseDownAt(p, (buttons & 8) != 0);
            else if (m.Msg == 0x200 && (buttons & 1) != 0)
                DragTo(p);
            else if (m.Msg == 0x202)
                EndDrag();
            return true;
        }

        private void MouseDownAt(Point p, bool control)
        {
            Focus();
            Control hit = DesignedAt(p);
            if (m_tabOrder)
            {
                if (hit != null)
                {
                    hit.TabIndex = m_nextTabIndex++;
                    Commit();
                }
                return;
            }
            if (CurrentToolType != null)
            {
                Control parent = ContainerAt(hit);
                AddNew((Control)Activator.CreateInstance(CurrentToolType), parent, parent.PointToClient(PointToScreen(p)));
                return;
            }
            if (hit == null)
            {
                if (!control)
                    Select(new Control[0]);
                return;
            }
            List<Control> selection = new List<Control>(m_selection);
            if (control)
            {
                if (!selection.Remove(hit))
                    selection.Add(hit);
                Select(selection);
                return;
            }
            selection.Remove(hit);
            selection.Insert(0, hit);
            Select(m_selection.Contains(hit) ? selection : new List<Control> { hit });
            m_dragging = true;
            m_moved = false;
            m_dragStart = p;
            m_dragFrom = m_selection.Select(c => c.Location).ToArray();
        }

        private void DragTo(Point p)
        {
            if (!m_dragging || (p == m_dragStart && !m_moved))
                return;
            Control primary = m_selection[0];
            Point to = Snap(primary, primary.Parent, new Point(m_dragFrom[0].X + p.X - m_dragStart.X, m_dragFrom[0].Y + p.Y - m_dragStart.Y), m_selection);
            for (int i = 0; i < m_selection.Count; i++)
                m_selection[i].Location = new Point(m_dragFrom[i].X + to.X - m_dragFrom[0].X, m_dragFrom[i].Y + to.Y - m_dragFrom[0].Y);
            m_moved = true;
            InvalidateMarks();
        }

        private void EndDrag()
        {
            if (m_dragging && m_moved)
                Commit();
            m_dragging = false;
        }

        /// <summary>The innermost designed control under a point of this surface, or null.</summary>
        private Control DesignedAt(Point p)
        {
            Control hit = null;
            Control child = GetChildAtPoint(p);
            while (child != null)
            {
                if (IsDesigned(child))
                    hit = child;
                child = child.GetChildAtPoint(child.PointToClient(PointToScreen(p)));
            }
            return hit;
        }

        private Control ContainerAt(Control hit)
        {
            for (Control c = hit; c != null && c != this; c = c.Parent)
            {
                if (c is TabControl && ((TabControl)c).SelectedTab != null && IsDesigned(((TabControl)c).SelectedTab))
                    return ((TabControl)c).SelectedTab;
                if ((c is GroupBox || c is Panel) && IsDesigned(c))
                    return c;
            }
            return this;
        }

        /// <summary>Puts a placed or moved control on the grid, or lines its edges up with another's.</summary>
        private Point Snap(Control c, Control parent, Point p, IList<Control> moving)
        {
            if (AutoAlignAid == AlignmentAid.SnapToGrid)
                return new Point(ToGrid(p.X), ToGrid(p.Y));
            if (AutoAlignAid != AlignmentAid.SnapLines)
                return p;
            int dx = Grid + 1, dy = Grid + 1;
            foreach (Control o in Designed(parent).Where(o => !moving.Contains(o)))
            {
                foreach (int d in new[] { o.Left - p.X, o.Right - p.X, o.Left - p.X - c.Width, o.Right - p.X - c.Width })
                    if (Math.Abs(d) < Math.Abs(dx)) dx = d;
                foreach (int d in new[] { o.Top - p.Y, o.Bottom - p.Y, o.Top - p.Y - c.Height, o.Bottom - p.Y - c.Height })
                    if (Math.Abs(d) < Math.Abs(dy)) dy = d;
            }
            return new Point(p.X + (Math.Abs(dx) <= Grid ? dx : 0), p.Y + (Math.Abs(dy) <= Grid ? dy : 0));
        }

        private static int ToGrid(int value)
        {
            return (int)Math.Round(value / (double)Grid, MidpointRounding.AwayFromZero) * Grid;
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(typeof(ToolboxItem)) ? DragDropEffects.Copy : DragDropEffects.None;
            base.OnDragOver(e);
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            ToolboxItem item = e.Data.GetData(typeof(ToolboxItem)) as ToolboxItem;
            if (item != null)
            {
                Point p = PointToClient(new Point(e.X, e.Y));
                Control parent = ContainerAt(DesignedAt(p));
                Type type = Type.GetType(item.TypeName + ", " + item.AssemblyName.FullName, true);
                AddNew((Control)Activator.CreateInstance(type), parent, parent.PointToClient(new Point(e.X, e.Y)));
            }
            base.OnDragDrop(e);
        }

        #endregion

        #region Editing commands

        public void Undo()
        {
            Step(m_undo, m_redo);
        }

        public void Redo()
        {
            Step(m_redo, m_undo);
        }

        private void Step(Stack<string> from, Stack<string> to)
        {
            if (from.Count == 0)
                return;
            to.Push(m_state);
            m_state = from.Pop();
            Restore(m_state);
            Dirty = true;
        }

        /// <summary>The selected controls whose container is not selected too.</summary>
        private List<Control> TopSelection()
        {
            return m_selection.Where(c => !m_selection.Any(o => o != c && o.Contains(c))).ToList();
        }

        public void CopySelectedComponentsToClipboard()
        {
            XmlElement root = NewLayout(null, null);
            foreach (Control c in TopSelection())
                WriteObject(root, c);
            Clipboard.SetDataObject(root.OwnerDocument.OuterXml, true);
        }

        public void CutSelectedComponentsToClipboard()
        {
            CopySelectedComponentsToClipboard();
            DeleteSelectedComponents();
        }

        public void PasteComponentsFromClipboard()
        {
            string text = Clipboard.GetText();
            if (!text.StartsWith("<" + LayoutRoot))
                throw new InvalidOperationException("The clipboard holds no dialog layout.");
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(text);
            List<Control> pasted = new List<Control>();
            foreach (XmlElement obj in doc.DocumentElement.SelectNodes("Object"))
            {
                Control c = ReadObject(obj, this, true);
                c.Location = new Point(c.Left + Grid, c.Top + Grid);
                c.BringToFront();
                pasted.Add(c);
            }
            Select(pasted);
            Commit();
        }

        public void DeleteSelectedComponents()
        {
            foreach (Control c in TopSelection())
                Remove(c);
            Select(new Control[0]);
            Commit();
        }

        public void SelectAllComponents()
        {
            Select(Designed(this).ToList());
        }

        /// <summary>
        /// Enters or leaves tab order mode: clicks on controls number them 0, 1, 2, ...
        /// </summary>
        public void EditTabOrder()
        {
            m_tabOrder = !m_tabOrder;
            m_nextTabIndex = 0;
            InvalidateMarks();
        }

        public void AdjustSelectedComponentsAlignment(AlignCommand command)
        {
            if (m_selection.Count == 0)
                return;
            Control p = m_selection[0];
            Rectangle group = m_selection.Select(c => c.Bounds).Aggregate(Rectangle.Union);
            foreach (Control c in m_selection)
            {
                switch (command)
                {
                    case AlignCommand.AlignLeft: c.Left = p.Left; break;
                    case AlignCommand.AlignTop: c.Top = p.Top; break;
                    case AlignCommand.AlignRight: c.Left = p.Right - c.Width; break;
                    case AlignCommand.AlignBottom: c.Top = p.Bottom - c.Height; break;
                    case AlignCommand.AlignVerticalCenters: c.Left = p.Left + p.Width / 2 - c.Width / 2; break;
                    case AlignCommand.AlignHorizontalCenters: c.Top = p.Top + p.Height / 2 - c.Height / 2; break;
                    case AlignCommand.AlignToGrid: c.Location = new Point(ToGrid(c.Left), ToGrid(c.Top)); break;
                    case AlignCommand.CenterHorizontal: c.Left += (p.Parent.ClientSize.Width - group.Width) / 2 - group.Left; break;
                    case AlignCommand.CenterVertical: c.Top += (p.Parent.ClientSize.Height - group.Height) / 2 - group.Top; break;
                }
            }
            Commit();
        }

        public void AdjustSelectedComponentsSize(SizingCommand command)
        {
            if (m_selection.Count == 0)
                return;
            Control p = m_selection[0];
            foreach (Control c in m_selection)
            {
                switch (command)
                {
                    case SizingCommand.SizeToControlWidthHeight: c.Size = p.Size; break;
                    case SizingCommand.SizeToControlWidth: c.Width = p.Width; break;
                    case SizingCommand.SizeToControlHeight: c.Height = p.Height; break;
                    case SizingCommand.SizeToGrid: c.Size = new Size(Math.Max(Grid, ToGrid(c.Width)), Math.Max(Grid, ToGrid(c.Height))); break;
                }
            }
            Commit();
        }

        /// <summary>
        /// Orders the selection by position and closes, grows or shrinks each gap by one grid step,
        /// or makes the gaps equal between the outermost two.
        /// </summary>
        public void AdjustSelectedComponentsSpacing(SpacingCommand command)
        {
            if (m_selection.Count < 2)
                return;
            bool horizontal = command.ToString().EndsWith("Horizontal");
            Func<Control, int> start = c => horizontal ? c.Left : c.Top;
            Func<Control, int> length = c => horizontal ? c.Width : c.Height;
            List<Control> order = m_selection.OrderBy(start).ToList();
            int[] gaps = new int[order.Count];
            for (int i = 1; i < order.Count; i++)
                gaps[i] = start(order[i]) - start(order[i - 1]) - length(order[i - 1]);
            int equal = (start(order[order.Count - 1]) - start(order[0]) - order.Take(order.Count - 1).Sum(length)) / (order.Count - 1);
            for (int i = 1; i < order.Count; i++)
            {
                int gap;
                switch (command)
                {
                    case SpacingCommand.ConcatenateHorizontal: case SpacingCommand.ConcatenateVertical: gap = 0; break;
                    case SpacingCommand.IncreaseHorizontal: case SpacingCommand.IncreaseVertical: gap = gaps[i] + Grid; break;
                    case SpacingCommand.DecreaseHorizontal: case SpacingCommand.DecreaseVertical: gap = Math.Max(0, gaps[i] - Grid); break;
                    default: gap = equal; break;
                }
                int at = start(order[i - 1]) + length(order[i - 1]) + gap;
                if (horizontal) order[i].Left = at; else order[i].Top = at;
            }
            Commit();
        }

        public void BringSelectedComponentsToFront()
        {
            foreach (Control c in m_selection)
                c.BringToFront();
            Commit();
        }

        public void SendSelectedComponentsToBack()
        {
            foreach (Control c in m_selection)
                c.SendToBack();
            Commit();
        }

        #endregion

        /// <summary>
        /// ParentChanged is raised again whenever an ancestor gets a new parent, such as the host
        /// window that the dialog holding this surface is put in.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            for (Control c = Parent; c != null; c = c.Parent)
            {
                c.ParentChanged -= OnAncestorChanged;
                c.ParentChanged += OnAncestorChanged;
            }
            base.OnParentChanged(e);
        }

        private void OnAncestorChanged(object sender, EventArgs e)
        {
            OnParentChanged(e);
        }

        protected override void Dispose(bool disposing)
        {
            Application.RemoveMessageFilter(this);
            base.Dispose(disposing);
        }
    }
}
