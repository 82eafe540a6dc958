using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Extensibility;

namespace IxriLor.Client
{
    /// <summary>The object for implementing an Add-in.</summary>
    /// <seealso class='IDTExtensibility2' />
    [GuidAttribute("0D259B09-F32E-495D-972B-E2615A22F710"), ProgId("CyraRex.Connect")]
    public partial class Connect : IDTExtensibility2
    {
         
        public Connect()
        {
            Common.Logger.DebugFormat("Connect.Connect", "");
        }

        /// <summary>
        ///		Implements the OnDisconnection method of the IDTExtensibility2 interface.
        ///		Receives notification that the Add-in is being unloaded.
        /// </summary>
        /// <param term='disconnectMode'>Describes how the Add-in is being unloaded.</param>
        /// <param term='custom'>Array of parameters that are host application specific.</param>
        /// <seealso class='IDTExtensibility2' />
        public void OnDisconnection(Extensibility.ext_DisconnectMode disconnectMode, ref System.Array custom)
        {
        }

        /// <summary>
        ///		Implements the OnAddInsUpdate method of the IDTExtensibility2 interface.
        ///		Receives notification that the collection of Add-ins has changed.
        /// </summary>
        /// <param term='custom'>Array of parameters that are host application specific.</param>
        /// <seealso class='IDTExtensibility2' />		
        public void OnAddInsUpdate(ref System.Array custom)
        {
        }

        /// <summary>Implements the OnStartupComplete method of the IDTExtensibility2 interface.
        ///		Receives notification that the host application has completed loading.</summary>
        /// <param term='custom'> Array of parameters that are host application specific.</param>
        /// <seealso class='IDTExtensibility2' />
        public void OnStartupComplete(ref System.Array custom)
        {
            // A null Outlook application is taken to mean the host is Word, so only the Word
            // button is created; otherwise the Outlook controls are built.
            if (_outlookApplication == null)
            {
                createButtonControlForWord();
            }
            else
            {
                createButtonControlForOutlook(_outlookApplication);
            }
        }
        private void wordButton_click(
            Microsoft.Office.Core.CommandBarButton Ctrl,
            ref bool CancelDefault)
        {
            if (!showOptions())
                return;
            var form = new UI.FrmProgress();
            try
            {
                form.Show();
                // The controller is disposed even if SubmitItem throws.
                using (var controller = new WordController())
                {
                    controller.SubmitItem(_wordApplication.ActiveDocument);
                }
                    
            }
            catch (Exception ex)
            {
                Common.Logger.DebugFormat("Connect.wordButton_click", ex.ToString());
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                // Runs whether the submission succeeded or threw, so the progress window never
                // stays open after an error.
                form.Close();
                form = null;
            }

        }
        /// <summary>
        /// Returns true only when the dialog closes with OK; Cancel or closing the window gives
        /// false.
        /// </summary>
        private static bool showOptions()
        {
            var form = new UI.FrmOptions();
            DialogResult result = form.ShowDialog();

            if (result == DialogResult.OK)
                return true;

            return false;
        }

        private void outlookButton_click(
            Microsoft.Office.Core.CommandBarButton Ctrl,
            ref bool CancelDefault)
        {
            if (showOptions())
                MessageBox.Show("Settings Saved!");
        }
            
        /// <summary>
        /// Handles the Outlook context menu by submitting every item in the active explorer's
        /// selection, one at a time.
        /// </summary>
        private void contextMenu_click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            var inspector = _outlookApplication.ActiveInspector();
            try
            {
                // An empty or missing selection does nothing and shows no message.
                if (_outlookApplication.ActiveExplorer().Selection != null
                    && _outlookApplication.ActiveExplorer().Selection.Count > 0)
                {
                    var selection = _outlookApplication.ActiveExplorer().Selection;
                    // Each selected item gets its own progress window and its own try block, so a
                    // failure on one item is logged and shown, and the loop carries on with the
                    // next item.
                    foreach (var item in selection)
                    {
                        Common.Logger.DebugFormat("Connect.contextMenu_click", "processing item {0}", item.ToString());
                        var form = new UI.FrmProgress();
                        try
                        {
                            form.Show();
                            // A new controller is created and disposed for every item, so no
                            // controller state carries over from one item to the next.
                            using (var controller = new OutlookController())
                                controller.SubmitItem(item);
                        }
                        catch (Exception ex)
                        {
                            Common.Logger.DebugFormat("Connect.contextMenu_click", ex.ToString());
                            MessageBox.Show(ex.ToString());
                        }
                        finally
                        {
                            form.Close();
                            form = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This outer handler catches failures that happen while reading the selection
                // itself, before or between item submissions.
                Common.Logger.Error("Connect.contextMenu_click", ex);
                MessageBox.Show(ex.ToString());
            }

        }

        /// <summary>
        /// Implements the OnBeginShutdown method of the IDTExtensibility2 interface.
        /// Receives notification that the host application is being unloaded.
        /// </summary>
        /// <param name="custom">An array of parameters that are host application specific.</param>
        /// <seealso class="IDTExtensibility2"/>
        public void OnBeginShutdown(ref System.Array custom)
        {
            Common.Logger.DebugFormat("Connect.OnBeginShutdown", "");
        }

        Microsoft.Office.Core.CommandBarButton _commandButton;
        Microsoft.Office.Interop.Outlook.Application _outlookApplication;
        Microsoft.Office.Interop.Word.Application _wordApplication;
        Microsoft.Office.Core.COMAddIn _addInInstance;
        Microsoft.Office.Core.CommandBar _commandBar;
        object addInInstance;

        Microsoft.Office.Interop.Outlook.Inspectors _inspectors = null;
        bool isOutlook = false;
        private ControllerBase _controller = null;
    }
}
