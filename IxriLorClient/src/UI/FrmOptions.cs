/*
 * Builds the options dialog in code: one labelled text box per setting, filled from Settings, with
 * the password box masked. Each box adds its own handler to OK's Click, so pressing OK writes
 * every box back to Settings. Cancel only closes the dialog, since no handler is attached to it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IxriLor.Client.UI
{
    /// <summary>Edits the settings: OK saves them, Cancel leaves them as they were.</summary>
    public class FrmOptions : Form
    {
        public FrmOptions()
        {
            Text = "Wiki Options";
            ClientSize = new Size(420, 165);
            string[] names = { "ServerUri", "UserName", "Password", "Submitter" };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(250, 130) };
            for (int i = 0; i < names.Length; i++)
            {
                // Declared inside the loop so each lambda captures its own name rather than one
                // shared variable.
                string name = names[i];
                var box = new TextBox { Text = Settings.Get(name), Location = new Point(90, 10 + 30 * i), Width = 320, UseSystemPasswordChar = name == "Password" };
                ok.Click += (sender, e) => Settings.Set(name, box.Text);
                Controls.Add(new Label { Text = name, Location = new Point(10, 13 + 30 * i), AutoSize = true });
                Controls.Add(box);
            }
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(335, 130) };
            Controls.AddRange(new Control[] { ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
