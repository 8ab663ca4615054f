/*
 * Dialog that shows a message in a read-only text box. A Close button shuts the dialog.
 */
using System;
using System.Windows.Forms;

namespace OtterUnitTestFramework.Forms
{
    public partial class SimpleMessageForm : Form
    {
        public SimpleMessageForm(string message)
        {
            InitializeComponent();

            // A null message leaves the text box empty, as set by the designer code.
            if (message != null)
            {
                _rtbMessage.Text = message;
            }
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
