// Stand-in for Outlook's interop (Microsoft.Office.Interop.Outlook): only what the add-in uses.
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Outlook
{
    public delegate void ApplicationEvents_11_ItemContextMenuDisplayEventHandler(CommandBar CommandBar, Selection Selection);

    public class Application
    {
        private readonly Explorer explorer;

        public Application(Explorer explorer) => this.explorer = explorer;

        public Explorer ActiveExplorer() => explorer;

        public Inspector ActiveInspector() => null;

        public event ApplicationEvents_11_ItemContextMenuDisplayEventHandler ItemContextMenuDisplay;

        /// <summary>The host's part on a right click: hands the menu to the add-ins before it is shown.</summary>
        public void DisplayItemContextMenu(ContextMenuStrip menu) => ItemContextMenuDisplay?.Invoke(new CommandBar(menu), explorer.Selection);
    }

    public class Explorer
    {
        public CommandBars CommandBars { get; set; }

        public Selection Selection { get; } = new Selection();
    }

    public class Selection : List<object> { }

    public class MailItem
    {
        public string Subject { get; set; }

        public string Body { get; set; }
    }

    public class Inspector { }

    public class Inspectors { }
}
