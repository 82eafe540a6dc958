// Stand-in for Office's command bars (Microsoft.Office.Core): only what the add-in uses, drawn as WinForms tool strips.
using System.Windows.Forms;

namespace Microsoft.Office.Core
{
    public interface COMAddIn { }

    public class CommandBars
    {
        private readonly Control host;

        public CommandBars(Control host) => this.host = host;

        /// <summary>
        /// All arguments are ignored: each call adds an unnamed tool strip, whereas Office gives
        /// the new bar the given Name.
        /// </summary>
        public CommandBar Add(object Name = null, object Position = null, object MenuBar = null, object Temporary = null)
        {
            var strip = new ToolStrip();
            host.Controls.Add(strip);
            return new CommandBar(strip);
        }
    }

    public class CommandBar
    {
        private readonly ToolStrip strip;

        public CommandBar(ToolStrip strip) => this.strip = strip;

        public CommandBarControls Controls => new CommandBarControls { strip = strip };

        /// <summary>
        /// Write-only here; in Office, Visible can also be read.
        /// </summary>
        public bool Visible { set => strip.Visible = value; }
    }

    public class CommandBarControls
    {
        internal ToolStrip strip;

        /// <summary>Adds a button, as Office does when no Type is given.</summary>
        public CommandBarControl Add(object Type = null, object Id = null, object Parameter = null, object Before = null, object Temporary = null)
        {
            var button = new CommandBarButton();
            button.item.Click += (sender, e) => button.OnClick();
            strip.Items.Add(button.item);
            return button;
        }
    }

    public class CommandBarControl { }

    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

    public class CommandBarButton : CommandBarControl
    {
        internal readonly ToolStripButton item = new ToolStripButton();

        public string Caption { get => item.Text; set => item.Text = value; }

        public event _CommandBarButtonEvents_ClickEventHandler Click;

        internal void OnClick()
        {
            bool cancelDefault = false;
            Click?.Invoke(this, ref cancelDefault);
        }
    }
}
