// Stand-in for Add-in Express's ribbon and command bar components. They hold what the designer
// sets; the Outlook stand-in (stubs/OutlookHost) finds them in the module's container, shows them
// and raises their click events.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AddinExpress.MSO
{
    public interface IRibbonControl
    {
    }

    public delegate void ADXRibbonOnAction_EventHandler(object sender, IRibbonControl control, bool pressed);

    public delegate void ADXClick_EventHandler(object sender);

    [Flags]
    public enum ADXRibbons
    {
        msrOutlookExplorer = 1,
        msrOutlookAppointment = 2,
        msrOutlookMailCompose = 4
    }

    public enum ADXRibbonXControlSize
    {
        Regular,
        Large
    }

    public enum ADXMsoButtonStyle
    {
        adxMsoButtonIconAndCaption
    }

    /// <summary>
    /// What every ribbon and command bar component has: it joins the module's container, and has
    /// a caption, child controls and an image.
    /// </summary>
    public abstract class ADXControl : Component
    {
        protected ADXControl(IContainer container)
        {
            container.Add(this);
        }

        public string Caption { get; set; }
        public List<Component> Controls { get; } = new List<Component>();
        public int Image { get; set; }
        public ImageList ImageList { get; set; }
        public Color ImageTransparentColor { get; set; }
    }

    public abstract class ADXRibbonControl : ADXControl
    {
        protected ADXRibbonControl(IContainer container) : base(container)
        {
        }

        public string Id { get; set; }
        public ADXRibbons Ribbons { get; set; }
        public ADXRibbonXControlSize Size { get; set; }
    }

    public class ADXRibbonTab : ADXRibbonControl
    {
        public ADXRibbonTab(IContainer container) : base(container)
        {
        }

        public string IdMso { get; set; }
    }

    public class ADXRibbonGroup : ADXRibbonControl
    {
        public ADXRibbonGroup(IContainer container) : base(container)
        {
        }
    }

    public class ADXRibbonMenu : ADXRibbonControl
    {
        public ADXRibbonMenu(IContainer container) : base(container)
        {
        }
    }

    public class ADXRibbonButton : ADXRibbonControl
    {
        public ADXRibbonButton(IContainer container) : base(container)
        {
        }

        public event ADXRibbonOnAction_EventHandler OnClick;

        /// <summary>
        /// Called by the host when the button is clicked in one of its ribbons.
        /// </summary>
        public void DoClick(IRibbonControl control, bool pressed)
        {
            OnClick?.Invoke(this, control, pressed);
        }
    }

    public class ADXOlExplorerCommandBar : ADXControl
    {
        public ADXOlExplorerCommandBar(IContainer container) : base(container)
        {
        }

        public string CommandBarName { get; set; }
        public string CommandBarTag { get; set; }
        public bool Temporary { get; set; }
        public int UpdateCounter { get; set; }
        public bool UseForRibbon { get; set; } = true;
    }

    public class ADXCommandBarButton : ADXControl
    {
        public ADXCommandBarButton(IContainer container) : base(container)
        {
        }

        public bool BeginGroup { get; set; }
        public string ControlTag { get; set; }
        public ADXMsoButtonStyle Style { get; set; }
        public bool Temporary { get; set; }
        public int UpdateCounter { get; set; }

        public event ADXClick_EventHandler Click;

        /// <summary>
        /// Called by the host when the button is clicked on its command bar.
        /// </summary>
        public void DoClick()
        {
            Click?.Invoke(this);
        }
    }
}
