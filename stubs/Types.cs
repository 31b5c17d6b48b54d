// Stand-in for the enums, delegates and event arguments of the third-party designer control
// (namespace Viklele.Win.Designer), which no registry serves: only the members that the dialog
// designer calls, written from its calls.
using System;
using System.ComponentModel;
using System.Xml;

namespace Viklele.Win.Designer
{
    public enum ModeOption
    {
        DesignTime,
        RunTime,
    }

    public enum AlignmentAid
    {
        None,
        SnapToGrid,
        SnapLines,
    }

    public enum SpacingCommand
    {
        ConcatenateHorizontal,
        IncreaseHorizontal,
        DecreaseHorizontal,
        EqualizeHorizontal,
        ConcatenateVertical,
        IncreaseVertical,
        DecreaseVertical,
        EqualizeVertical,
    }

    public enum SizingCommand
    {
        SizeToControlWidthHeight,
        SizeToControlWidth,
        SizeToControlHeight,
        SizeToGrid,
    }

    public enum AlignCommand
    {
        AlignLeft,
        AlignTop,
        AlignRight,
        AlignBottom,
        AlignHorizontalCenters,
        AlignVerticalCenters,
        AlignToGrid,
        CenterHorizontal,
        CenterVertical,
    }

    public delegate void SelectionEventHandler(object sender, SelectionEventArgs e);

    public class SelectionEventArgs : EventArgs
    {
    }

    public delegate void SerializeComponentEventHandler(object sender, SerializeComponentEventArgs e);

    /// <summary>Writes the host's own values into the layout's root object.</summary>
    public class SerializeComponentEventArgs : EventArgs
    {
        private readonly XmlElement m_object;

        internal SerializeComponentEventArgs(XmlElement obj)
        {
            m_object = obj;
        }

        public void WriteProperty(string name, object value, object defaultValue)
        {
            if (value == null || value.Equals(defaultValue))
                return;
            XmlElement prop = m_object.OwnerDocument.CreateElement("Property");
            prop.SetAttribute("name", name);
            prop.InnerText = TypeDescriptor.GetConverter(value).ConvertToInvariantString(value);
            m_object.AppendChild(prop);
        }
    }

    public delegate void DeserializeComponentEventHandler(object sender, DeserializeComponentEventArgs e);

    /// <summary>Reads the host's own values back from the layout's root object.</summary>
    public class DeserializeComponentEventArgs : EventArgs
    {
        private readonly XmlElement m_object;

        internal DeserializeComponentEventArgs(XmlElement obj)
        {
            m_object = obj;
        }

        public object ReadProperty(string name, object defaultValue)
        {
            XmlElement prop = m_object.SelectSingleNode("Property[@name='" + name + "']") as XmlElement;
            if (prop != null)
                return prop.InnerText;
            return defaultValue == null ? null : TypeDescriptor.GetConverter(defaultValue).ConvertToInvariantString(defaultValue);
        }
    }
}
