using System.Drawing;
using System.Windows.Forms;

namespace IxriLor.Client.UI
{
    /// <summary>A small window shown while an item is submitted.</summary>
    public class FrmProgress : Form
    {
        public FrmProgress()
        {
            Text = "Wiki";
            ClientSize = new Size(220, 60);
            Controls.Add(new Label { Text = "Submitting...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }
    }
}
