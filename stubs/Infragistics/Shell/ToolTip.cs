// Working replacement, written from this project's callers: the tool-tip manager of a form's components.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolTip
{
    public class UltraToolTipManager : Component
    {
        public UltraToolTipManager() { }

        public UltraToolTipManager(IContainer container) : this()
        {
            if (container != null)
                container.Add(this);
        }
    }
}
