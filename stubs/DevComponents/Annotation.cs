/*
 * Stand-in for DevComponents DotNetBar (DevComponents.DotNetBar): the super tooltip members the
 * 007 Annotation align form calls.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public partial class SuperTooltip
    {
        /// <summary>The tooltip of a control given as a component; other components get none.</summary>
        public void SetSuperTooltip(IComponent component, SuperTooltipInfo info)
        {
            var control = component as Control;
            if (control != null)
                SetSuperTooltip(control, info);
        }

        public SuperTooltipInfo DefaultTooltipSettings { get; set; }

        public string LicenseKey { get; set; }
    }
}
