using System;
using System.Windows.Forms;

namespace OtterUnitTestFramework.Forms
{
    /// <summary>
    /// Represents a Form displaying a test message.
    /// </summary>
    public partial class TestMessageForm : Form
    {
        /// <summary>
        /// Instantiates a new TestMessageForm.
        /// </summary>
        /// <param name="className">The test class name.</param>
        /// <param name="methodName">The test method name.</param>
        /// <param name="message">The test execution message.</param>
        public TestMessageForm(string className, string methodName, string message)
        {
            InitializeComponent();
            // Runs after InitializeComponent so the text boxes already exist when they are filled.
            insertElementsToBeDisplayed(className, methodName, message);
        }

        /// <summary>
        /// Occurs when the close button is pressed.
        /// </summary>
        /// <param name="sender">The reference sender.</param>
        /// <param name="e">The event arguments.</param>
        private void BtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Insert the information into the test message containing the test class,
        /// the test method and the test message.
        /// </summary>
        /// <param name="className">The class name.</param>
        /// <param name="methodName">The method name.</param>
        /// <param name="message">The execution message.</param>
        private void insertElementsToBeDisplayed(string className, string methodName, string message)
        {
            // Values are shown as given; the boxes are read-only, so this is the only place they
            // are set.
            _txbClass.Text = className;
            _txbMethod.Text = methodName;
            _rtbMessage.Text = message;
        }
    }
}
