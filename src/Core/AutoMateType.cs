/*
 * Plain data holders: an AutoMateType pairs a Type and a structure name with a list of string
 * name/value Property entries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace AutoMate.Plugins.Dialogs.FormDesigner.Core
{
    public class AutoMateType
    {
        public Type DerivedType { get; set; }
        public List<Property> Properties { get; set; }
        public string StructureName { get; set; }
    }

    public class Property
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
