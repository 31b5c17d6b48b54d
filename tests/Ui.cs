using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AutoMate.Plugins.Dialogs.FormDesigner.Constructs;
using AutoMate.Plugins.Dialogs.FormDesigner.Controls;
using AutoMate.Plugins.Dialogs.FormDesigner.Core;
using Viklele.Win.Designer;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the designer and the dialog as a user would, from the message loop.</summary>
static class Ui
{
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
        Exception failure = null;
        EventHandler idle = null;
        idle = (s, e) =>
        {
            Application.Idle -= idle;
            try
            {
                Dialog dialog = (Dialog)ide.ActiveMdiChild;
                script(ide, dialog, dialog.Designer);
            }
            catch (Exception ex)
            {
                failure = ex;
            }
            ide.Designer().Dirty = false;
            ide.Close();
        };
        Application.Idle += idle;
        ide.Show();
        if (failure != null)
            throw new Exception(failure.Message, failure);
        return ide;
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
        Call(ide, "OnIdle", ide, EventArgs.Empty);
        return Field<MenuItem>(ide, item);
    }

    /// <summary>A left click on the surface, at a point of the surface.</summary>
    public static void ClickAt(this FormDesigner designer, int x, int y, bool control = false)
    {
        Message down = Message.Create(designer.Handle, 0x201, (IntPtr)(control ? 9 : 1), (IntPtr)((y << 16) | x));
        Message up = Message.Create(designer.Handle, 0x202, IntPtr.Zero, (IntPtr)((y << 16) | x));
        designer.PreFilterMessage(ref down);
        designer.PreFilterMessage(ref up);
    }

    /// <summary>Picks a toolbox type and clicks the surface to place it.</summary>
    public static Control Place(this DesignerIDE ide, string type, int x, int y)
    {
        ListView toolbox = Field<ListView>(ide, "m_toolBox");
        toolbox.Items.Cast<ListViewItem>().First(i => i.Text == type).Selected = true;
        FormDesigner designer = ide.Designer();
        designer.ClickAt(x, y);
        return (Control)designer.PrimarySelection;
    }

    /// <summary>Answers each message box that opens with the button of that text, and keeps its text.</summary>
    public static List<string> Answer(string button)
    {
        List<string> seen = new List<string>();
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
            if (box == null)
                return;
            seen.Add(Field<string>(box, "msgbox_text"));
            Field<System.Windows.Forms.Button[]>(box, "buttons").First(b => b != null && b.Text == button).PerformClick();
        };
        timer.Start();
        return seen;
    }
}
