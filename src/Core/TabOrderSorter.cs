/*
 * Sorts controls by ascending TabIndex, and controls with equal indexes compare as equal.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AutoMate.Plugins.Dialogs.FormDesigner.Core
{
    class TabOrderSorter : IComparer<Control>
    {
        public int Compare(Control x, Control y)
        {
            return x.TabIndex.CompareTo(y.TabIndex);
        }
    }
}
