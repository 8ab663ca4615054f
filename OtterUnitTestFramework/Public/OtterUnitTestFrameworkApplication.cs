/*
 * Opens the test window through one shared instance, either as the process's message loop or, from
 * a host that already runs one, as a modeless window. A static flag is set before a window opens
 * and blocks a second one until the form's closing handler resets it. Main opens the form directly
 * without reading or setting that flag.
 */
using System;
using System.Windows.Forms;
using OtterUnitTestFramework.Forms;
using OtterUnitTestFramework.Event;


namespace OtterUnitTestFramework.Public
{
    public class OtterUnitTestFrameworkApplication
    {
        /// <summary>
        /// An instance property over a static field, so every caller gets the same TestRegistration
        /// object.
        /// </summary>
        public OtterUnitTestFramework.Event.TestRegistration TestRegistration
        {
            get
            {
                return _testRegistration;
            }
        }

        private static OtterUnitTestFrameworkApplication _application = null;
        private static OtterUnitTestFramework.Event.TestRegistration _testRegistration = new OtterUnitTestFramework.Event.TestRegistration();
        private static bool _isApplicationBeingExecuted = false;

        internal static bool IsApplicationBeingExecuted
        {
            get
            {
                return _isApplicationBeingExecuted;
            }
            set
            {
                _isApplicationBeingExecuted = value;
            }
        } 


        //-------- Factory ----------
        public static OtterUnitTestFrameworkApplication GetInstance()
        {
            // Created on the first call and returned on every later call.
            if (OtterUnitTestFrameworkApplication._application == null)
            {
                OtterUnitTestFrameworkApplication._application = new OtterUnitTestFrameworkApplication();
            }
            return OtterUnitTestFrameworkApplication._application;
        }

        private OtterUnitTestFrameworkApplication()
        {
        }

        public void ExecuteApplication()
        {
            if (!_isApplicationBeingExecuted)
            {
                _isApplicationBeingExecuted = true;
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Application.Run blocks until the form closes, and by then the form's closing
                // handler has reset the flag.
                Application.Run(new OtterUnitTestFrameworkForm());
            } 
            else
            {
                MessageBox.Show(null, "There is another instance of the Otter Unit Test Application being run. Please close it before running another instance.", "Otter Unit Test Framework", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void ExecuteApplicationInAddin()
        {
            if (!_isApplicationBeingExecuted)
            {
                _isApplicationBeingExecuted = true;
                OtterUnitTestFrameworkForm testForm = new OtterUnitTestFrameworkForm();
                // Show returns at once and relies on the host's existing message loop to drive the
                // form.
                testForm.Show();
            }
            else
            {
                MessageBox.Show(null, "There is another instance of the Otter Unit Test Application being run. Please close it before running another instance.", "Otter Unit Test Framework", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Unlike the two Execute methods, this path never sets the running flag.
            Application.Run(new OtterUnitTestFrameworkForm());
        }
    }
}
