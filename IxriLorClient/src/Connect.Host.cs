/*
 * Hooks the add-in into its host: OnConnection keeps the application, and the two create methods
 * add an IxriLor command bar to that host with one button wired through addButton. Word gets
 * Submit to Wiki on the bar. Outlook gets Wiki Options on the bar and a Submit to Wiki entry added
 * to each item context menu as it is displayed.
 */
using System;
using Extensibility;
using Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;
using Word = Microsoft.Office.Interop.Word;

namespace IxriLor.Client
{
    public partial class Connect
    {
        /// <summary>Implements IDTExtensibility2.OnConnection: keeps the host application, Outlook or Word.</summary>
        public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
        {
            // Each as-cast yields null for the other kind of host, so only a field that matches
            // the host is set.
            _outlookApplication = application as Outlook.Application;
            _wordApplication = application as Word.Application;
        }

        private void createButtonControlForWord()
        {
            _commandBar = _wordApplication.CommandBars.Add("IxriLor");
            _commandBar.Visible = true;
            _commandButton = addButton(_commandBar, "Submit to Wiki", wordButton_click);
        }

        private void createButtonControlForOutlook(Outlook.Application app)
        {
            _commandBar = app.ActiveExplorer().CommandBars.Add("IxriLor");
            _commandBar.Visible = true;
            _commandButton = addButton(_commandBar, "Wiki Options", outlookButton_click);
            app.ItemContextMenuDisplay += (menu, selection) => addButton(menu, "Submit to Wiki", contextMenu_click);
        }

        private static CommandBarButton addButton(CommandBar bar, string caption, _CommandBarButtonEvents_ClickEventHandler click)
        {
            var button = (CommandBarButton)bar.Controls.Add();
            button.Caption = caption;
            button.Click += click;
            return button;
        }
    }
}
