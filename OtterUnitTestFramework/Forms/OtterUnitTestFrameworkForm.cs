/*
 * Lists the public, parameterless, void-returning methods whose names start with "TestCase" on
 * every TestCaseTemplate in the shared TestCaseTemplateList, lets the user tick which ones to run,
 * runs them, and reports the results. Load fills the class filter and binds the grid to a list of
 * TestCaseTemplateDisplayer objects, and changing the filter rebuilds that list. Start Test walks
 * the bound list and runs each ticked method between StartUp and TearDown, then writes pass or
 * fail into the displayer and the log box. A method carrying ExpectedExceptionAttribute passes
 * only when it throws a listed exception type or a subclass of one. The constructor shows a splash
 * form on a second thread for a fixed delay. Closing the form clears the shared template list and
 * resets the application's running flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using OtterUnitTestFramework.DataStruct;
using OtterUnitTestFramework.Exceptions;
using OtterUnitTestFramework.Public.Test;
using OtterUnitTestFramework.Public;
using System.Reflection;

namespace OtterUnitTestFramework.Forms
{
    internal class OtterUnitTestFrameworkForm : Form
    {
        //Components declarations.
        private Button _btnInitalizeTest;
        private Button _btnClose;
        private Button _btnUnselectAll;
        private Button _btnSelectAll;
        private Label _lblFilter;
        private ComboBox _cbxClassfilter;
        private GroupBox _grbTests;
        private DataGridView _dgvTests;
        private GroupBox _grpTestLog;
        private RichTextBox _rtbTests;
        /// <summary>
        /// ShowSplash assigns this on the splash thread and the constructor reads it on the form's
        /// thread; the splash thread owns this form, so calls from here go through Invoke.
        /// </summary>
        private SplashForm _splash;

        //Private variable declarations.
        private System.ComponentModel.IContainer components = null;

        //Manages the disposing of the components.
        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        //Private method to inicializes the components.  
        private void InitializeComponent()
        {
            this._btnInitalizeTest = new System.Windows.Forms.Button();
            this._btnClose = new System.Windows.Forms.Button();
            this._btnUnselectAll = new System.Windows.Forms.Button();
            this._btnSelectAll = new System.Windows.Forms.Button();
            this._lblFilter = new System.Windows.Forms.Label();
            this._cbxClassfilter = new System.Windows.Forms.ComboBox();
            this._grbTests = new System.Windows.Forms.GroupBox();
            this._dgvTests = new System.Windows.Forms.DataGridView();
            this._grpTestLog = new System.Windows.Forms.GroupBox();
            this._rtbTests = new System.Windows.Forms.RichTextBox();
            this._grbTests.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvTests)).BeginInit();
            this._grpTestLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btnInitalizeTest
            // 
            this._btnInitalizeTest.Location = new System.Drawing.Point(15, 21);
            this._btnInitalizeTest.Name = "_btnInitalizeTest";
            this._btnInitalizeTest.Size = new System.Drawing.Size(90, 23);
            this._btnInitalizeTest.TabIndex = 0;
            this._btnInitalizeTest.Text = "Start Test";
            this._btnInitalizeTest.UseVisualStyleBackColor = true;
            this._btnInitalizeTest.Click += new System.EventHandler(this.BtnInitalizeTest_Click);
            // 
            // _btnClose
            // 
            this._btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this._btnClose.Location = new System.Drawing.Point(352, 539);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(75, 23);
            this._btnClose.TabIndex = 9;
            this._btnClose.Text = "Close";
            this._btnClose.UseVisualStyleBackColor = true;
            this._btnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // _btnUnselectAll
            // 
            this._btnUnselectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnUnselectAll.Location = new System.Drawing.Point(696, 57);
            this._btnUnselectAll.Name = "_btnUnselectAll";
            this._btnUnselectAll.Size = new System.Drawing.Size(96, 23);
            this._btnUnselectAll.TabIndex = 5;
            this._btnUnselectAll.Text = "Unselect All";
            this._btnUnselectAll.UseVisualStyleBackColor = true;
            this._btnUnselectAll.Click += new System.EventHandler(this.BtnUnselectAll_Click);
            // 
            // _btnSelectAll
            // 
            this._btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSelectAll.Location = new System.Drawing.Point(594, 57);
            this._btnSelectAll.Name = "_btnSelectAll";
            this._btnSelectAll.Size = new System.Drawing.Size(96, 23);
            this._btnSelectAll.TabIndex = 4;
            this._btnSelectAll.Text = "Select All";
            this._btnSelectAll.UseVisualStyleBackColor = true;
            this._btnSelectAll.Click += new System.EventHandler(this.BtnSelectAll_Click);
            // 
            // _lblFilter
            // 
            this._lblFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblFilter.AutoSize = true;
            this._lblFilter.Location = new System.Drawing.Point(199, 63);
            this._lblFilter.Name = "_lblFilter";
            this._lblFilter.Size = new System.Drawing.Size(96, 17);
            this._lblFilter.TabIndex = 2;
            this._lblFilter.Text = "Filter by Class";
            // 
            // _cbxClassfilter
            // 
            this._cbxClassfilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cbxClassfilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbxClassfilter.FormattingEnabled = true;
            this._cbxClassfilter.Location = new System.Drawing.Point(301, 57);
            this._cbxClassfilter.Name = "_cbxClassfilter";
            this._cbxClassfilter.Size = new System.Drawing.Size(262, 24);
            this._cbxClassfilter.TabIndex = 3;
            this._cbxClassfilter.SelectedIndexChanged += new System.EventHandler(this.CbxClassfilter_SelectedIndexChanged);
            // 
            // _grbTests
            // 
            this._grbTests.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._grbTests.Controls.Add(this._dgvTests);
            this._grbTests.Location = new System.Drawing.Point(15, 86);
            this._grbTests.Name = "_grbTests";
            this._grbTests.Size = new System.Drawing.Size(777, 271);
            this._grbTests.TabIndex = 10;
            this._grbTests.TabStop = false;
            this._grbTests.Text = "Tests";
            // 
            // _dgvTests
            // 
            this._dgvTests.AllowUserToAddRows = false;
            this._dgvTests.AllowUserToDeleteRows = false;
            this._dgvTests.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._dgvTests.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this._dgvTests.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this._dgvTests.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvTests.Location = new System.Drawing.Point(6, 21);
            this._dgvTests.Name = "_dgvTests";
            this._dgvTests.RowTemplate.Height = 24;
            this._dgvTests.Size = new System.Drawing.Size(765, 244);
            this._dgvTests.TabIndex = 7;
            this._dgvTests.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.DgvTests_MouseDoubleClick);
            // 
            // _grpTestLog
            // 
            this._grpTestLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._grpTestLog.Controls.Add(this._rtbTests);
            this._grpTestLog.Location = new System.Drawing.Point(21, 377);
            this._grpTestLog.Name = "_grpTestLog";
            this._grpTestLog.Size = new System.Drawing.Size(771, 156);
            this._grpTestLog.TabIndex = 11;
            this._grpTestLog.TabStop = false;
            this._grpTestLog.Text = "Tests Log";
            // 
            // _rtbTests
            // 
            this._rtbTests.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._rtbTests.Location = new System.Drawing.Point(6, 21);
            this._rtbTests.Name = "_rtbTests";
            this._rtbTests.ReadOnly = true;
            this._rtbTests.Size = new System.Drawing.Size(759, 129);
            this._rtbTests.TabIndex = 9;
            this._rtbTests.Text = "";
            // 
            // OtterUnitTestFrameworkForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(804, 575);
            this.Controls.Add(this._grpTestLog);
            this.Controls.Add(this._grbTests);
            this.Controls.Add(this._cbxClassfilter);
            this.Controls.Add(this._lblFilter);
            this.Controls.Add(this._btnSelectAll);
            this.Controls.Add(this._btnUnselectAll);
            this.Controls.Add(this._btnClose);
            this.Controls.Add(this._btnInitalizeTest);
            this.Name = "OtterUnitTestFrameworkForm";
            this.Text = "Otter Unit Test Framework";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OtterUnitTestFrameworkForm_FormClosing);
            this.Load += new System.EventHandler(this.OtterUnitTestFrameworkForm_Load);
            this._grbTests.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._dgvTests)).EndInit();
            this._grpTestLog.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #region Constructor

        public OtterUnitTestFrameworkForm()
        {
            // The splash gets its own thread because ShowDialog blocks until the form closes; on
            // this thread it would stop the constructor until someone closed the splash by hand.
            Thread t = new Thread(new ThreadStart(ShowSplash));
            t.Start();

            InitializeComponent();
            
            // The constructor waits a fixed 3000 ms, then closes the splash on its own thread, which
            // ends that thread's modal loop.
            // Form creation therefore always takes at least three seconds.
            System.Threading.Thread.Sleep(3000);
            // Invoke runs Close on the thread that created the splash, which Windows Forms
            // requires for calls on a control made on another thread.
            _splash.Invoke(new MethodInvoker(_splash.Close));

        }
        #endregion

        //Event handler for the Select All button in Test Frame.
        private void BtnSelectAll_Click(object sender, EventArgs e)
        {
            // Ticks every row currently bound to the grid, so with a class filter active only that
            // class's tests are ticked.
            CheckOrUncheckAllMethodDisplays(true);
        }

        //Event handler for the Unselect All button in Test Frame.
        private void BtnUnselectAll_Click(object sender, EventArgs e)
        {
            // Same as Select All but clears the ExecuteTest flag on each bound row.
            CheckOrUncheckAllMethodDisplays(false);
        }

        //Event handler for the Start Test button in Test Frame.
        private void BtnInitalizeTest_Click(object sender, EventArgs e)
        {
            // The wait cursor stays on until the last line, which resets it for both the run
            // branch and the empty-list branch.
            this.Cursor = Cursors.WaitCursor;

            MethodInfo method = null;
            TestCaseTemplate testCaseTemplate = null;
            string message = string.Empty;
            // Counts every bound row, ticked or not, while testCasefuncionCounter counts only the
            // ticked rows that were run.
            int methodsDisplayedCounter = 0;
            int testCasefuncionCounter = 0;
            int testCasefuncionCounterSuccessful = 0;
            int testCasefuncionCounterFailed = 0;
            // Declared outside the loop, so it is reset at the end of each ticked row;
            // expAttribute is only read while this flag is true.
            bool expectingException = false;
            ExpectedExceptionAttribute expAttribute = null;

            _rtbTests.Text = string.Empty;
             //Geting the list of method displayers containted in the dataGridViewTest.
            IList<TestCaseTemplateDisplayer> methodDisplayerList = (IList<TestCaseTemplateDisplayer>)_dgvTests.DataSource;
            methodsDisplayedCounter = methodDisplayerList.Count;
            //If the displayer list contains method displayers, execute the tests.
            if (methodDisplayerList != null && methodDisplayerList.Count > 0)
            {
                for (int i = 0; i < methodDisplayerList.Count; i++)
                {
                    TestCaseTemplateDisplayer methodDisplayer = methodDisplayerList[i];
                    //Check if the method displayers contains a method checked to be executed.
                    if (methodDisplayer.ExecuteTest)
                    {
                        testCaseTemplate = methodDisplayer.TestCaseTemplate;
                        method = methodDisplayer.Method;
                        try
                        {
                            // Incremented before the run so a test that throws still counts as
                            // executed; failures are later derived as executed minus successful.
                            testCasefuncionCounter++;
                            //According to the consideration on this class description, we just need to 
                            //pick the first occurrence of the ExpectingException attibute, thus, 
                            //the variable expAttribute is keep storing only the first occurence of a
                            //ExpectingException attibute in the customAttributes collection of the method.
                            object[] customAttributes = method.GetCustomAttributes(false);
                            if (customAttributes != null && customAttributes.Length > 0)
                            {
                                foreach (object attribute in customAttributes)
                                {
                                    if (attribute is ExpectedExceptionAttribute)
                                    {
                                        expectingException = true;
                                        expAttribute = (ExpectedExceptionAttribute)attribute;
                                        break;
                                    }
                                }
                            }

                            // With an ExpectedException attribute the test passes only if it
                            // throws a listed type or a subclass of one; otherwise it passes only
                            // if it returns without throwing.
                            if(expectingException)
                            {
                                ExecutetMethodExpectingException(testCaseTemplate, method, expAttribute.ExceptionTypes);
                            } else
                            {
                                ExecuteTestCaseTemplateMethod(method, testCaseTemplate);
                            }

                            // Reached only when the chosen runner returned normally; each log
                            // entry starts with two line breaks so results stay separated in the
                            // log box.
                            message = "\n\n Test test of the method " + method.Name + " has passed!" ;
                            _rtbTests.Text += message;
                            methodDisplayer.HasPassed = TestApprovalStatus.HasPassed;
                            methodDisplayer.ErrorMessage = message;
                            testCasefuncionCounterSuccessful++;
                        }
                        catch (AssertionException ex)
                        {
                            // Both catch blocks build the same text; GetBaseException takes the
                            // innermost exception, so for a test that threw through
                            // MethodInfo.Invoke the report names the test's own exception and not
                            // the TargetInvocationException wrapper.
                            message = "\n\n The test of the method " + method.Name + " has failed. The error is: " +
                            "\nPlace where it has occured: " + ex.GetBaseException().Source +
                            "\n Error Message: " + ex.GetBaseException().Message +
                            "\n Stack Trace: " + ex.GetBaseException().StackTrace;

                            HandleExceptionInTestsExcecution(message, methodDisplayer);
                        }
                        catch (Exception exc)
                        {
                            message = "\n\n The test of the method " + method.Name + " has failed. The error is: " +
                            "\nPlace where it has occured: " + exc.GetBaseException().Source +
                            "\n Error Message: " + exc.GetBaseException().Message +
                            "\n Stack Trace: " + exc.GetBaseException().StackTrace;

                            // Marks the row as failed and appends the same text to the log, so the
                            // grid status, the detail dialog and the log all agree.
                            HandleExceptionInTestsExcecution(message, methodDisplayer);
                        }
                        // Without this reset, every later test in the same run would be treated as
                        // expecting an exception.
                        expectingException = false;
                        // Updating the data grid view.
                        methodDisplayerList.RemoveAt(i);
                        // Removing and re-inserting the same object leaves the list length
                        // unchanged, so index i and the loop bound stay aligned with the rows.
                        methodDisplayerList.Insert(i, methodDisplayer);
                        _dgvTests.DataSource = methodDisplayerList;

                        //Must refresh for each test being exacuted. 
                        _dgvTests.Refresh();
                    }
                }
                //Calculating the amout of tests executed and that have failed.
                testCasefuncionCounterFailed = testCasefuncionCounter - testCasefuncionCounterSuccessful; 

                // Worked totals: 6 rows displayed, 4 ticked and run, 3 passing gives Displayed 6,
                // Executed 4, Successful 3, Failed 1; the box also appears when no row was ticked,
                // with zero executed.
                MessageBox.Show(this, "Tests executed successfully!\n\n " +
                "Displayed Tests: " + methodsDisplayedCounter + 
                "\n Executed Tests: " + testCasefuncionCounter +
                "\n Successful Tests: " + testCasefuncionCounterSuccessful +
                "\n Failed Tests: " + testCasefuncionCounterFailed
                , "Otter Unit Test Framework", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Reached when the bound list is empty, for example after choosing a class filter
                // whose class has no qualifying TestCase methods.
                message = "No test was executed because none was registered in the selected Test class(es)!";
                this.Cursor = Cursors.Default;
                _rtbTests.Text = message;
                MessageBox.Show(this, message, "Otter Unit Test Framework", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            this.Cursor = Cursors.Default;
        }

        //Event handler for the Close application button in Test Frame.
        private void BtnClose_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so the quit confirmation below applies to this button as
            // well as to the window's own close box.
            Close();
        }

        //Event handler for the FormClosing.
        private void OtterUnitTestFrameworkForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult result = MessageBox.Show(this, "Are you sure you want to quit the application?", "Otter Unit Test Framework", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result == DialogResult.No)
            {
                // Cancelling keeps the form open and leaves the shared state untouched.
                e.Cancel = true;
            }
            else
            {
                // Resetting the flag lets OtterUnitTestFrameworkApplication open a new form; the
                // shared template list is cleared too, so a form opened later lists no tests
                // unless templates are added to that list again.
                OtterUnitTestFrameworkApplication.IsApplicationBeingExecuted = false;
                TestCaseTemplateList.getInstance().Clear();
            }
        }

        //Event handler for the Loading of the OtterUnitTestFrameworkForm.
        private void OtterUnitTestFrameworkForm_Load(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            //Creating the class name lists to be used by the comboBox filter.
            IList<string> classNameList = CreateClassNameList();
            // The empty first entry stands for no filter: selecting it passes an empty string to
            // CreateDataGridViewDataSourceUsingFilter, which then lists every registered class.
            _cbxClassfilter.Items.Add(string.Empty);
            // CreateClassNameList returns null, not an empty list, when nothing is registered,
            // hence the null check; a type registered twice appears twice.
            if (classNameList != null && classNameList.Count > 0)
            {
                foreach (string className in classNameList)
                {
                    _cbxClassfilter.Items.Add(className);
                }
            }
            //Creating the data grid view header.
            CreatDataGridViewHeader();
            // Displaying Test methods inside the data grid views Test tab.
            IList<TestCaseTemplateDisplayer> methodDisplayerListContainer = CreateDataGridViewDataSourceUsingFilter(string.Empty);
            // The columns from CreatDataGridViewHeader exist before the list is bound, so their
            // DataPropertyName mappings are in place when the rows are created.
            _dgvTests.DataSource = methodDisplayerListContainer;

            this.Cursor = Cursors.Default;
        }

        //Event handler for the double click Test tab bottom part.
        private void DgvTests_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            //Checking if there is a selected element in the dataGridViewTest.
            if (_dgvTests.CurrentRow != null)
            {
                //From the selected row we are getting TestCaseTemplateDisplayer object needed to build the second screen.
                DataGridViewRow selectedRow = _dgvTests.CurrentRow;
                // The cast holds because the grid is only ever bound to lists of
                // TestCaseTemplateDisplayer.
                TestCaseTemplateDisplayer displayer = (TestCaseTemplateDisplayer)selectedRow.DataBoundItem;
                string className = (displayer.ClassName != null) ? displayer.ClassName : string.Empty;
                string methodName = (displayer.Method != null) ? displayer.Method.Name : string.Empty;
                // Null values become empty strings before they reach the result dialog.
                string errorMessage = (displayer.ErrorMessage != null) ? displayer.ErrorMessage : string.Empty;

                TestMessageForm showTestResultScreen = new TestMessageForm(className, methodName, errorMessage);
                // Modal, so the main form waits until the result dialog is closed.
                showTestResultScreen.ShowDialog();
            }
            else
            {
                MessageBox.Show(this, "Please, select a Test to have its results displayed!", "Otter Unit Test Framework", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Event handler for the filter Test area.
        private void CbxClassfilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // SelectedIndex is -1 when the combo has no selection, and that case is reported as an
            // error rather than treated as no filter.
            if (_cbxClassfilter.SelectedIndex >= 0)
            {
                // The grid gets freshly built displayers, so earlier ticks and pass or fail
                // results are dropped; the log is cleared to match.
                _rtbTests.Text = string.Empty;
                string classNameFilter = (string)_cbxClassfilter.SelectedItem;
                IList<TestCaseTemplateDisplayer> methodDisplayerListContainer = CreateDataGridViewDataSourceUsingFilter(classNameFilter);
                _dgvTests.DataSource = methodDisplayerListContainer;
            }
            else
            {
                MessageBox.Show(this, "Please, select an element of the filter!", "Otter Unit Test Framework", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            this.Cursor = Cursors.Default;
        }

        private void ShowSplash()
        {
            // Created on the splash thread so that thread owns it; ShowDialog runs that thread's
            // message loop until the constructor closes the form.
            _splash = new SplashForm();
            _splash.ShowDialog();
        }

        //Executes the specific method in the TestCaseTemplate.
        private static void ExecuteTestCaseTemplateMethod(MethodInfo method, TestCaseTemplate testCaseTemplate)
        {
            //All Methods in the TestCaseTemplate classes need the StartUp and TearDown method execution.
            testCaseTemplate.StartUp();
            // The test method is called on the registered instance itself, so state set by StartUp
            // is seen by the test. TearDown runs even if the test throws.
            try
            {
                // The empty argument array fits the parameterless signature the grid filter
                // requires; an exception from the test arrives wrapped in
                // TargetInvocationException.
                method.Invoke(testCaseTemplate, new object[0]);
            }
            finally
            {
                testCaseTemplate.TearDown();
            }
        }

        /// <summary>
        /// Returns normally only when the run throws and the innermost exception's type, or one of
        /// its base classes, equals one of expectedExceptionTypes; in every other case it throws
        /// AssertionException, which the caller records as a failure. StartUp runs before the inner
        /// try of ExecuteTestCaseTemplateMethod, so an exception from StartUp or TearDown is
        /// matched the same way as one from the test.
        /// </summary>
        private void ExecutetMethodExpectingException(TestCaseTemplate testCaseTemplate, MethodInfo method, Type[] expectedExceptionTypes)
        {
            bool exceptionWasThrown = true;
            bool exceptionIsExpected = false;
            Type exceptionType = null;
            try
            {
                ExecuteTestCaseTemplateMethod(method, testCaseTemplate);
                // This line is reached only if the test did not throw; the flag is then false, and
                // that is what triggers the failure below.
                exceptionWasThrown = false;
            }
            catch (Exception ex)
            {
                // GetBaseException unwraps the TargetInvocationException from Invoke, so the
                // comparison uses the type the test itself threw.
                exceptionType = (ex.GetBaseException() != null) ? ex.GetBaseException().GetType() : null;
                if (exceptionType != null)
                {
                    if (expectedExceptionTypes != null)
                    {
                        foreach (Type expectedException in expectedExceptionTypes)
                        {

                            // Example: a thrown ArgumentNullException yields Object, Exception,
                            // SystemException, ArgumentException and ArgumentNullException, so an
                            // expected ArgumentException matches.
                            IList<Type> allTypes = RetrieveInheritedTypes(exceptionType);
                            if (allTypes != null && allTypes.Count > 0)
                            {
                                foreach (Type currentType in allTypes)
                                {
                                    // Only exact type equality along the base-class chain counts;
                                    // interfaces the exception implements are never matched.
                                    if (expectedException.Equals(currentType))
                                    {
                                        exceptionIsExpected = true;
                                        break;
                                    }
                                }
                            }
                            // Stops checking the remaining expected types once one has matched.
                            if(exceptionIsExpected)
                            {
                                break;
                            }
                            
                        }
                    }
                    // Also reached when expectedExceptionTypes is null, so in that case every test
                    // that throws fails.
                    if (!exceptionIsExpected)
                    {
                        throw new AssertionException("The Test has failed. The thrown exception was not of the one entered elements in the ExpectedException tag.");
                    }
                }
            }

            // A matching exception leaves exceptionWasThrown true and skips this; a mismatch has
            // already left the method through the throw above.
            if(!exceptionWasThrown)
            {
                throw new AssertionException("The Test has failed. There was no thrown exception by the method Assert.DispatchException(Object, MethodInfo, Exception)");
            }
        }

        /// <summary>
        /// Walks the BaseType chain by recursion and returns it root first, ending with the given
        /// type; a null type gives an empty list.
        /// </summary>
        private IList<Type> RetrieveInheritedTypes(Type type)
        {
            IList<Type> types = null;

            if (type != null && type.BaseType != null)
            {
                types = RetrieveInheritedTypes(type.BaseType);
            }

            if (types == null)
            {
                types = new List<Type>();
            }

            if (type != null)
            {
                types.Add(type);
            }

            return types;
        }


        /// <summary>
        /// Both catch blocks in the Start Test handler use this, so a failure updates the log, the
        /// grid status and the detail dialog text in the same way.
        /// </summary>
        private void HandleExceptionInTestsExcecution(string message, TestCaseTemplateDisplayer methodDiplayer)
        {
            _rtbTests.Text += message;
            methodDiplayer.HasPassed = TestApprovalStatus.HasFailed;
            methodDiplayer.ErrorMessage = message;  
        }

        //Creates the datagridview header.
        private void CreatDataGridViewHeader()
        {
            // Three text columns are created first; inserting the checkbox at index 0 shifts them
            // to indexes 1 through 3, giving four columns, and the index-based naming below relies
            // on that.
            _dgvTests.ColumnCount = 3;
            DataGridViewCheckBoxColumn checkBoxColumn = new DataGridViewCheckBoxColumn();
            
            _dgvTests.Columns.Insert(0, checkBoxColumn);
            _dgvTests.Columns[0].Name = "Execute Test";
            _dgvTests.Columns[1].Name = "Class";
            _dgvTests.Columns[2].Name = "Method";
            _dgvTests.Columns[3].Name = "Test status";
            // Column 0 stays editable, so the checkbox is the only cell the user can change.
            _dgvTests.Columns[1].ReadOnly = true;
            _dgvTests.Columns[2].ReadOnly = true;
            _dgvTests.Columns[3].ReadOnly = true;
            
            //Mapping the columns to its properties on the container class.
            _dgvTests.Columns[0].DataPropertyName = "ExecuteTest";
            // Through the binding, ticking a checkbox writes ExecuteTest on that row's displayer,
            // which is the flag the Start Test handler reads.
            _dgvTests.Columns[1].DataPropertyName = "ClassName";
            _dgvTests.Columns[2].DataPropertyName = "MethodName";
            _dgvTests.Columns[3].DataPropertyName = "HasPassedToBePrinted";
        }

        //Creates a name list of the test case template classes that are derived by TestCaseTemplate.
        private IList<string> CreateClassNameList()
        {
            // Stays null when no template is registered, so callers must check for null.
            IList<string> classNameList = null;
            
             IList<TestCaseTemplate> testCaseTemplateList = TestCaseTemplateList.getInstance();
            if(testCaseTemplateList != null && testCaseTemplateList.Count > 0)
            {
                classNameList = new List<string>();
                foreach(TestCaseTemplate testCaseTemplate in testCaseTemplateList)
                {
                    // Uses the short type name without namespace, which is also what the grid
                    // filter compares against.
                    classNameList.Add(testCaseTemplate.GetType().Name);
                }
            }
            return classNameList;
        }

        //Creates a list of TestCaseTemplateDiplayer, that is used by the data grid view in the class selection.
        private IList<TestCaseTemplateDisplayer> CreateDataGridViewDataSourceUsingFilter(string classNameFilter)
        {
            TestCaseTemplateDisplayer methodDisplayer;
            IList<TestCaseTemplateDisplayer> methodDisplayerListContainer = new List<TestCaseTemplateDisplayer>();
            IList<TestCaseTemplate> testCaseTemplateList = TestCaseTemplateList.getInstance();

            // A null or empty filter means every registered class is listed.
            bool filter = (classNameFilter != null && !classNameFilter.Equals(string.Empty));
            
            if (testCaseTemplateList != null && testCaseTemplateList.Count > 0)
            {
               Type testCaseTemplateType = null;
               MethodInfo[] methodList = null;
               foreach (TestCaseTemplate testCaseTemplate in testCaseTemplateList)
               {      
                    testCaseTemplateType = testCaseTemplate.GetType();
                    methodList = testCaseTemplateType.GetMethods();
                    if(methodList != null && methodList.Length > 0)
                    {
                        foreach (MethodInfo methodInfo in methodList)
                        {
                            // Only public methods (GetMethods includes inherited and static ones)
                            // named with the TestCase prefix, taking no parameters and returning
                            // void are listed: TestCaseAdd() qualifies, while TestCaseAdd(int) and
                            // HelperAdd() do not.
                            if (methodInfo.Name.StartsWith("TestCase") && methodInfo.GetParameters().Length == 0 && methodInfo.ReturnType.Equals(typeof(void)))
                            {
                                if (filter)
                                {
                                   // Exact, case-sensitive match against the short class name, so
                                   // every registered instance of that type contributes its
                                   // methods.
                                   if (classNameFilter.Equals(testCaseTemplate.GetType().Name))
                                    {
                                        methodDisplayer = new TestCaseTemplateDisplayer(testCaseTemplate, methodInfo);
                                        methodDisplayerListContainer.Add(methodDisplayer);
                                    }
                                } 
                                else
                                {
                                    methodDisplayer = new TestCaseTemplateDisplayer(testCaseTemplate, methodInfo);
                                    methodDisplayerListContainer.Add(methodDisplayer);
                                }
                            }
                        }
                    }
               }
            }

            // Never null: with no registered templates or no match the result is an empty list.
            return methodDisplayerListContainer;
        }

        //Checks or uncheck all the Methods displayer from the Tests tab in the InitilaizeTestForm.
        private void CheckOrUncheckAllMethodDisplays(bool check)
        {
            this.Cursor = Cursors.WaitCursor;
            IList<TestCaseTemplateDisplayer> methodDisplayerList = (IList<TestCaseTemplateDisplayer>)_dgvTests.DataSource;

            if (methodDisplayerList != null && methodDisplayerList.Count > 0)
            {
                for (int i = 0; i < methodDisplayerList.Count; i++)
                {
                    TestCaseTemplateDisplayer methodDisplayer = methodDisplayerList[i];
                    // Changing the displayer directly works because the grid reads these same
                    // objects through ExecuteTest.
                    methodDisplayer.ExecuteTest = check;

                    // Updating the data grid view
                    methodDisplayerList.RemoveAt(i);
                    methodDisplayerList.Insert(i, methodDisplayer);
                    // As in the Start Test handler, the remove-and-insert keeps the count
                    // unchanged so index i stays valid, and the grid is refreshed after every row.
                    _dgvTests.DataSource = methodDisplayerList;
                    _dgvTests.Refresh();
                }
            }
            this.Cursor = Cursors.Default;
        }
    }
}
