// The host's part, and no more: builds the construct, opens the designer or the run-time dialog,
// and prints what they hand back.
//   Host.exe design <layout-file> [embedded] [Name=Value ...]
//   Host.exe run <layout-file> [embedded] [Name=Value ...]
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using AutoMate.Plugins.Dialogs.FormDesigner.Constructs;
using AutoMate.Plugins.Dialogs.FormDesigner.Controls;
using AutoMate.Plugins.Dialogs.FormDesigner.Core;

static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        // The mode word must come first and the layout file second, so "Host.exe run" alone (one
        // argument) or an unknown mode exits with code 2 before anything is built.
        if (args.Length < 2 || (args[0] != "design" && args[0] != "run"))
        {
            Console.Error.WriteLine("usage: Host.exe design|run <layout-file> [embedded] [Name=Value ...]");
            return 2;
        }
        bool design = args[0] == "design";
        // Contains matches a whole argument anywhere in the list, so "embedded" may stand before
        // or after the Name=Value pairs.
        bool embedded = args.Contains("embedded");
        FormDesignerConstruct construct = new FormDesignerConstruct();
        construct.Title = Path.GetFileNameWithoutExtension(args[1]);
        construct.IsDesignTime = design;
        construct.ResultStructure = "Result";
        construct.Mode = embedded ? LayoutType.Embedded : LayoutType.External;
        // An embedded layout travels as text inside the construct, and a missing file gives an
        // empty layout; an external layout is referred to only by its path.
        if (embedded)
            construct.Layout = File.Exists(args[1]) ? File.ReadAllText(args[1]) : string.Empty;
        else
            construct.FileName = args[1];
        // The pairs run after the defaults above, so a pair such as Title=Main overrides the title
        // taken from the file name.
        foreach (string setting in args.Skip(2).Where(a => a.Contains("=")))
        {
            // The name ends at the first '=', and the value is everything after it, so "Title=A=B"
            // sets Title to "A=B".
            string name = setting.Substring(0, setting.IndexOf('='));
            // The setting name must be a property of the construct: an unknown name finds no
            // descriptor, and the call on it throws.
            PropertyDescriptor property = TypeDescriptor.GetProperties(construct)[name];
            property.SetValue(construct, property.Converter.ConvertFromInvariantString(setting.Substring(name.Length + 1)));
        }

        if (design)
        {
            DesignerIDE designer = new DesignerIDE(construct);
            designer.Show();
            // The output matches the mode: layout XML when the layout is embedded, the layout file
            // otherwise.
            Console.WriteLine(embedded ? designer.GetLayoutXml() : designer.GetLayoutFile());
            return 0;
        }

        Dialog dialog = new Dialog(construct);
        // These handlers print what the run-time dialog reports: each task it starts, and the name
        // and property values of each result structure it creates.
        dialog.DesignerStartTask += task => Console.WriteLine("task: " + task);
        dialog.DesignerCreateStructure += structure =>
        {
            Console.WriteLine(structure.StructureName);
            foreach (Property property in structure.Properties)
                Console.WriteLine(property.Name + " = " + property.Value);
        };
        dialog.LoadRunTime();
        Console.WriteLine(dialog.DialogResult);
        return 0;
    }
}
