using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using Extensibility;
using IxriLor.Client;
using IxriLor.Client.UI;
using Microsoft.Office.Core;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;
using Word = Microsoft.Office.Interop.Word;

// One class, so that one test at a time uses the forms and the settings.
public class ConnectTests
{
    static void Start(object application)
    {
        Array custom = new object[0];
        var connect = new Connect();
        connect.OnConnection(application, ext_ConnectMode.ext_cm_Startup, null, ref custom);
        connect.OnStartupComplete(ref custom);
    }

    /// <summary>
    /// Single throws unless exactly one item of the strip has the caption, so a missing or repeated
    /// button fails the test.
    /// </summary>
    static ToolStripItem Button(ToolStrip strip, string caption) => strip.Items.Cast<ToolStripItem>().Single(item => item.Text == caption);

    /// <summary>Presses a button of the options dialog once it is open.</summary>
    static void Press(Func<Form, IButtonControl> button)
    {
        // A Windows Forms timer ticks on this thread's message loop, which a modal dialog keeps
        // pumping; stopping at the first tick presses only once.
        var timer = new Timer { Interval = 200, Enabled = true };
        timer.Tick += (sender, e) =>
        {
            timer.Stop();
            button(Application.OpenForms.OfType<FrmOptions>().Single()).PerformClick();
        };
    }

    [Fact]
    public void OutlookContextMenuSubmitsEachSelectedMail()
    {
        using (var listener = new PostListener())
        {
            var explorer = new Outlook.Explorer { CommandBars = new CommandBars(new Form()) };
            explorer.Selection.Add(new Outlook.MailItem { Subject = "First", Body = "One" });
            explorer.Selection.Add(new Outlook.MailItem { Subject = "Second", Body = "Two" });
            var outlook = new Outlook.Application(explorer);
            Start(outlook);
            var menu = new ContextMenuStrip();
            // Raises ItemContextMenuDisplay, whose handler in Connect adds the Submit to Wiki
            // button pressed below.
            outlook.DisplayItemContextMenu(menu);
            // Bodies are read on a worker task, so the click below can post from this thread while
            // they arrive.
            var received = listener.Receive(2);
            Button(menu, "Submit to Wiki").PerformClick();
            // Each body is reparsed and written unformatted, so only elements and text count, in
            // selection order: First, then Second.
            Assert.Equal(new[] { "<item><title>First</title><body>One</body></item>", "<item><title>Second</title><body>Two</body></item>" },
                received.Result.Select(body => XElement.Parse(body).ToString(SaveOptions.DisableFormatting)));
        }
    }

    [Fact]
    public void WordButtonSubmitsTheDocumentAsWikiTextAfterOkOnly()
    {
        string file = Path.Combine(Path.GetTempPath(), "Word test.html");
        File.WriteAllText(file, "<p><b>bold</b> text</p>");
        var window = new Form();
        Start(new Word.Application { CommandBars = new CommandBars(window), ActiveDocument = new Word.Document(file) });
        ToolStripItem submit = Button(window.Controls.OfType<ToolStrip>().Single(), "Submit to Wiki");
        using (var listener = new PostListener())
        {
            // Waiting for one post starts before the Cancel round, so a post made after Cancel
            // would complete it and fail the Wait below.
            var received = listener.Receive(1);
            Press(options => options.CancelButton);
            submit.PerformClick();
            Assert.False(received.Wait(500));
            Press(options => options.AcceptButton);
            submit.PerformClick();
            XElement item = XElement.Parse(received.Result[0]);
            Assert.Equal("Word test", item.Element("title").Value);
            Assert.Equal("'''bold''' text", item.Element("body").Value.Trim());
        }
    }

    [Fact]
    public void OptionsAreSavedOnOkOnly()
    {
        // A known start value lets the Cancel round tell an unchanged setting from one left as
        // after by an earlier run.
        Settings.Set("UserName", "before");
        foreach (bool ok in new[] { false, true })
        {
            var options = new FrmOptions();
            // Index 1 is the UserName box: FrmOptions adds its boxes in the order ServerUri,
            // UserName, Password, Submitter.
            options.Controls.OfType<TextBox>().ElementAt(1).Text = "after";
            Press(form => ok ? form.AcceptButton : form.CancelButton);
            options.ShowDialog();
            Assert.Equal(ok ? "after" : "before", Settings.Get("UserName"));
        }
    }

    /// <summary>Takes the bodies of requests to 127.0.0.1:8091, where the settings send the items.</summary>
    sealed class PostListener : IDisposable
    {
        readonly HttpListener listener = new HttpListener();

        public PostListener()
        {
            listener.Prefixes.Add("http://127.0.0.1:8091/");
            listener.Start();
            Settings.Set("Submitter", "IxriLor.Client.Plugins.HttpPostSubmitter, IxriLorClientPlugins");
            Settings.Set("ServerUri", "http://127.0.0.1:8091/");
        }

        public Task<string[]> Receive(int count) => Task.Run(() =>
        {
            var bodies = new string[count];
            for (int i = 0; i < count; i++)
            {
                HttpListenerContext context = listener.GetContext();
                bodies[i] = new StreamReader(context.Request.InputStream).ReadToEnd();
                context.Response.Close();
            }
            return bodies;
        });

        public void Dispose() => listener.Close();
    }
}
