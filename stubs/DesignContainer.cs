// Part of the stand-in for the third-party designer control (see FormDesigner.cs): the container
// and sites of the designed controls, and the Name entry that the property grid shows for each.
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace Viklele.Win.Designer
{
    internal class DesignContainer : Container
    {
        private readonly FormDesigner m_designer;

        public DesignContainer(FormDesigner designer)
        {
            m_designer = designer;
        }

        protected override ISite CreateSite(IComponent component, string name)
        {
            return new DesignSite(m_designer, this, component, name);
        }
    }

    internal class DesignSite : ISite, ITypeDescriptorFilterService
    {
        private readonly FormDesigner m_designer;

        public DesignSite(FormDesigner designer, IContainer container, IComponent component, string name)
        {
            m_designer = designer;
            Container = container;
            Component = component;
            Name = name;
        }

        public IComponent Component { get; private set; }
        public IContainer Container { get; private set; }
        public bool DesignMode { get { return false; } }
        public string Name { get; set; }

        public object GetService(Type serviceType)
        {
            return serviceType == typeof(ITypeDescriptorFilterService) ? this : null;
        }

        public bool FilterAttributes(IComponent component, IDictionary attributes)
        {
            return false;
        }

        public bool FilterEvents(IComponent component, IDictionary events)
        {
            return false;
        }

        public bool FilterProperties(IComponent component, IDictionary properties)
        {
            properties["Name"] = new NameProperty(m_designer);
            return false;
        }
    }

    /// <summary>The (Name) entry of the property grid; a new name goes through the designer.</summary>
    internal class NameProperty : PropertyDescriptor
    {
        private readonly FormDesigner m_designer;

        public NameProperty(FormDesigner designer)
            : base("Name", new Attribute[] { new ParenthesizePropertyNameAttribute(true), new CategoryAttribute("Design") })
        {
            m_designer = designer;
        }

        public override Type ComponentType { get { return typeof(Control); } }
        public override Type PropertyType { get { return typeof(string); } }
        public override bool IsReadOnly { get { return false; } }
        public override bool CanResetValue(object component) { return false; }
        public override void ResetValue(object component) { }
        public override bool ShouldSerializeValue(object component) { return false; }

        public override object GetValue(object component)
        {
            return ((Control)component).Name;
        }

        public override void SetValue(object component, object value)
        {
            m_designer.Rename((Control)component, (string)value);
        }
    }
}
