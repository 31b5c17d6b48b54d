/*
 * Helpers that let tests open the designer IDE or a run-time dialog, drive them with mouse
 * messages, real X11 pointer events and menu clicks, and read their private state through
 * reflection. WhileShown is the core of this: it shows a window modally and runs the test script
 * from the first idle pass of its message loop, and Design and Run both build on it. Obj and
 * Layout build the XML layouts that Embedded loads. Answer and Drag use timers so that they can
 * act while a modal loop or a drag loop blocks the test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AutoMate.Plugins.Dialogs.FormDesigner.Constructs;
using AutoMate.Plugins.Dialogs.FormDesigner.Controls;
using AutoMate.Plugins.Dialogs.FormDesigner.Core;
using Viklele.Win.Designer;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the designer and the dialog as a user would, from the message loop.</summary>
static class Ui
{
    /// <summary>
    /// Takes in non-public instance members, so Field and Call reach private state, but only the
    /// members that reflection finds on the object's runtime type.
    /// </summary>
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

    public static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, Any).GetValue(owner);
    }

    public static object Call(object owner, string name, params object[] args)
    {
        return owner.GetType().GetMethod(name, Any).Invoke(owner, args);
    }

    public static FormDesignerConstruct Construct(string file, bool designTime)
    {
        return new FormDesignerConstruct { Mode = LayoutType.External, FileName = file, Title = "Test", IsDesignTime = designTime, ResultStructure = "Result" };
    }

    public static string TempFile()
    {
        return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
    }

    /// <summary>Opens the designer on the construct, runs the script inside it, then closes it.</summary>
    public static DesignerIDE Design(FormDesignerConstruct construct, Action<DesignerIDE, Dialog, FormDesigner> script)
    {
        DesignerIDE ide = new DesignerIDE(construct);
        // The script finds the dialog through ActiveMdiChild, so it runs only after Show has
        // opened the IDE and the loop has gone idle.
        WhileShown(() =>
        {
            Dialog dialog = (Dialog)ide.ActiveMdiChild;
            script(ide, dialog, dialog.Designer);
        }, () =>
        {
            if (ide.Visible)
            {
                // Dirty is cleared before Close so that the close does not meet a designer still
                // marked as changed.
                ide.Designer().Dirty = false;
                ide.Close();
            }
        }, ide.Show);
        return ide;
    }

    /// <summary>Shows a modal window, runs the script once the message loop is idle, then ends it.</summary>
    static void WhileShown(Action script, Action end, Action show)
    {
        Exception failure = null;
        EventHandler idle = null;
        idle = (s, e) =>
        {
            // The handler removes itself first because Idle fires again and again, and the script
            // must run only once.
            Application.Idle -= idle;
            try
            {
                script();
            }
            catch (Exception ex)
            {
                failure = ex;
            }
            // end runs even when the script throws, so the modal loop still ends and show can
            // return.
            end();
        };
        Application.Idle += idle;
        show();
        // The failure is captured inside the loop and rethrown here, once show has returned, with
        // the original exception kept as the inner exception.
        if (failure != null)
            throw new Exception(failure.Message, failure);
    }

    public static FormDesigner Designer(this DesignerIDE ide)
    {
        return ((Dialog)ide.ActiveMdiChild).Designer;
    }

    public static void Menu(this DesignerIDE ide, string item)
    {
        Field<MenuItem>(ide, item).PerformClick();
    }

    /// <summary>Runs the idle pass that sets each command's Enabled and Checked.</summary>
    public static MenuItem Updated(this DesignerIDE ide, string item)
    {
        // OnIdle is called directly, so Enabled and Checked are up to date without waiting for the
        // real idle pass.
        Call(ide, "OnIdle", ide, EventArgs.Empty);
        return Field<MenuItem>(ide, item);
    }

    /// <summary>A left click on the surface at a point of the surface, or a drag from it to another.</summary>
    public static void ClickAt(this FormDesigner designer, int x, int y, bool control = false, int toX = -1, int toY = -1)
    {
        // 0x201, 0x200 and 0x202 are the Win32 left-button down, mouse-move and button-up
        // messages; wParam 1 is the left button and 9 adds the Control key.
        Send(designer, 0x201, control ? 9 : 1, x, y);
        if (toX >= 0)
            Send(designer, 0x200, 1, x = toX, y = toY);
        Send(designer, 0x202, 0, x, y);
    }

    static void Send(FormDesigner designer, int msg, int buttons, int x, int y)
    {
        // lParam packs y into the high word and x into the low word, so x=10, y=20 gives
        // 0x0014000A.
        Message m = Message.Create(designer.Handle, msg, (IntPtr)buttons, (IntPtr)((y << 16) | x));
        // Messages go straight to the designer's message filter rather than through the window
        // queue.
        designer.PreFilterMessage(ref m);
    }

    /// <summary>Picks a toolbox type and clicks the surface to place it.</summary>
    public static Control Place(this DesignerIDE ide, string type, int x, int y)
    {
        ListView toolbox = Field<ListView>(ide, "m_toolBox");
        // First throws if no toolbox item has that text, so a misspelled type fails here.
        toolbox.Items.Cast<ListViewItem>().First(i => i.Text == type).Selected = true;
        FormDesigner designer = ide.Designer();
        designer.ClickAt(x, y);
        // The newly placed control is expected to be the one the designer has selected after the
        // click.
        return (Control)designer.PrimarySelection;
    }

    [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(string name);
    [DllImport("libX11.so.6")] static extern int XFlush(IntPtr display);
    [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);
    [DllImport("libXtst.so.6")] static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, ulong delay);
    [DllImport("libXtst.so.6")] static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, ulong delay);

    /// <summary>
    /// Drags with the real pointer between two screen points: Mono's drag loop ends only on a
    /// real button release.
    /// </summary>
    public static void Drag(Point from, Point to)
    {
        IntPtr display = XOpenDisplay(null);
        // Each tick runs one step: a move to 20 pixels short of the target, a move onto it, one
        // tick of pause, then the release of button 1.
        var steps = new Queue<Action>(new Action[]
        {
            () => XTestFakeMotionEvent(display, -1, to.X - 20, to.Y - 20, 0),
            () => XTestFakeMotionEvent(display, -1, to.X, to.Y, 0),
            () => { },
            () => XTestFakeButtonEvent(display, 1, false, 0),
        });
        Timer timer = new Timer { Interval = 150 };
        timer.Tick += (s, e) =>
        {
            if (steps.Count == 0)
                timer.Stop();
            else
                steps.Dequeue()();
            XFlush(display);
        };
        // The press happens before the timer starts, so the drag loop begins under the real
        // pointer.
        XTestFakeMotionEvent(display, -1, from.X, from.Y, 0);
        XTestFakeButtonEvent(display, 1, true, 0);
        XFlush(display);
        timer.Start();
        // DoEvents keeps pumping messages until the tick that finds no steps left stops the timer.
        while (timer.Enabled)
            Application.DoEvents();
        XCloseDisplay(display);
    }

    /// <summary>
    /// Kept static so that a new Answer stops any earlier timer still waiting, leaving at most one
    /// pending answer.
    /// </summary>
    static Timer s_answer;

    /// <summary>Answers the next message box with the button of that text, and keeps its text.</summary>
    public static List<string> Answer(string button)
    {
        List<string> seen = new List<string>();
        if (s_answer != null)
            s_answer.Stop();
        Timer timer = s_answer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            // Polls every 50 ms for a visible form of type MessageBoxForm, then reads its text and
            // buttons from private fields.
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
            if (box == null)
                return;
            timer.Stop();
            seen.Add(Field<string>(box, "msgbox_text"));
            Field<System.Windows.Forms.Button[]>(box, "buttons").First(b => b != null && b.Text == button).PerformClick();
        };
        timer.Start();
        // The list is empty when returned and gets the box text only after the timer has answered
        // it.
        return seen;
    }

    /// <summary>A saved layout holding the given objects, as the designer writes it.</summary>
    public static string Layout(params string[] objects)
    {
        return "<AutoMateDialogDesigner><Property name=\"Controls\">" + string.Concat(objects) + "</Property></AutoMateDialogDesigner>";
    }

    /// <summary>One designed control; a property is name=value, Items=a|b, Controls=inner objects.</summary>
    public static string Obj(string type, string name, params string[] properties)
    {
        // A name with no dot is qualified: the five listed names map to the plugin's Controls
        // namespace and all others to System.Windows.Forms, so "Label" becomes
        // "System.Windows.Forms.Label, System.Windows.Forms".
        if (!type.Contains("."))
            type = (type == "Button" || type == "TextBox" || type == "RichTextBox" || type == "ComboBox" || type == "LinkLabel"
                ? "AutoMate.Plugins.Dialogs.FormDesigner.Controls." + type + ", AutoMate.Plugins.Dialogs.FormDesigner"
                : "System.Windows.Forms." + type + ", System.Windows.Forms");
        string body = string.Concat(properties.Select(p =>
        {
            // Only the first '=' splits, so a value may itself contain '='.
            string key = p.Substring(0, p.IndexOf('=')), value = p.Substring(key.Length + 1);
            if (key == "Items")
                value = string.Concat(value.Split('|').Select(i => "<Item>" + i + "</Item>"));
            return "<Property name=\"" + key + "\">" + value + "</Property>";
        }));
        return "<Object type=\"" + type + "\" name=\"" + name + "\">" + body + "</Object>";
    }

    /// <summary>Shows the dialog at run time with the layout, runs the script, then cancels it if it is still open.</summary>
    public static Dialog Run(FormDesignerConstruct construct, Action<Dialog> script, List<AutoMateType> structures = null, List<string> tasks = null)
    {
        Dialog dialog = new Dialog(construct);
        // The structure and task lists are optional; when null, the events are still handled and
        // their values dropped.
        dialog.DesignerCreateStructure += s => structures?.Add(s);
        dialog.DesignerStartTask += t => tasks?.Add(t);
        WhileShown(() => script(dialog), () =>
        {
            // The cancel is delayed by 300 ms and skipped if the script has already closed the
            // dialog, for example through Ok.
            Timer cancel = new Timer { Interval = 300 };
            cancel.Tick += (s, e) =>
            {
                cancel.Stop();
                if (dialog.Visible)
                    Field<System.Windows.Forms.Button>(dialog, "btnCancel").PerformClick();
            };
            cancel.Start();
        }, dialog.LoadRunTime);
        return dialog;
    }

    public static FormDesignerConstruct Embedded(string layout, bool designTime)
    {
        // Starts from an empty file name, because an embedded layout is carried in the construct
        // itself.
        FormDesignerConstruct construct = Construct("", designTime);
        construct.Mode = LayoutType.Embedded;
        construct.Layout = layout;
        return construct;
    }

    public static Control Find(this Dialog dialog, string name)
    {
        // Searches nested controls too, and Single throws unless exactly one control has that
        // name.
        return dialog.Designer.Controls.Find(name, true).Single();
    }

    public static void Ok(this Dialog dialog)
    {
        Field<System.Windows.Forms.Button>(dialog, "btnOK").PerformClick();
    }
}
