// Stand-in for the Office host, Outlook or Word: loads the add-in and shows its command bars in a window.
//   OfficeHost.exe outlook MAIL.txt...   each file a mail: file name = subject, text = body
//   OfficeHost.exe word DOCUMENT.html
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Extensibility;
using Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;
using Word = Microsoft.Office.Interop.Word;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        var window = new Form { Text = args[0], Width = 500, Height = 300 };
        var list = new ListBox { Dock = DockStyle.Fill, SelectionMode = SelectionMode.MultiExtended, DisplayMember = "Subject" };
        window.Controls.Add(list);
        var explorer = new Outlook.Explorer { CommandBars = new CommandBars(window) };
        var outlook = new Outlook.Application(explorer);
        object application = outlook;
        if (args[0] == "word")
        {
            application = new Word.Application { CommandBars = explorer.CommandBars, ActiveDocument = new Word.Document(args[1]) };
        }
        else
        {
            foreach (string file in args.Skip(1))
                list.Items.Add(new Outlook.MailItem { Subject = Path.GetFileNameWithoutExtension(file), Body = File.ReadAllText(file) });
            list.MouseUp += (sender, e) =>
            {
                if (e.Button != MouseButtons.Right)
                    return;
                explorer.Selection.Clear();
                explorer.Selection.AddRange(list.SelectedItems.Cast<object>());
                var menu = new ContextMenuStrip();
                outlook.DisplayItemContextMenu(menu);
                menu.Show(list, e.Location);
            };
        }

        var connect = new IxriLor.Client.Connect();
        Array custom = new object[0];
        // The add-in instance is passed as null here, whereas Office passes the add-in's COMAddIn
        // object.
        connect.OnConnection(application, ext_ConnectMode.ext_cm_Startup, null, ref custom);
        connect.OnStartupComplete(ref custom);
        Application.Run(window);
        connect.OnBeginShutdown(ref custom);
        connect.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
    }
}
