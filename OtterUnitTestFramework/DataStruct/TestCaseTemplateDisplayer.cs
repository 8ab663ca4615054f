/*
 * Holds one test method, its TestCaseTemplate instance and that test's run state, and turns that
 * state into text for display. The constructor sets the status to None and marks the test to be
 * executed, so a new entry shows "NOT TESTED". HasPassed, ExecuteTest and ErrorMessage can be set
 * freely afterwards. ClassName and MethodName read through the stored template and method, so both
 * must be non-null before those properties are read.
 */
using System.Reflection;
using OtterUnitTestFramework.Public.Test;
using OtterUnitTestFramework.Exceptions;

namespace OtterUnitTestFramework.DataStruct
{
    class TestCaseTemplateDisplayer
    {
        /// <summary>
        /// When false, the test is marked not to be run; it starts as true.
        /// </summary>
        private bool _executeTest;
        private TestApprovalStatus _hasPassed;
        private MethodInfo _method;
        private TestCaseTemplate _testCaseTemplate;
        /// <summary>
        /// Text kept for a failed run; it stays null until it is set.
        /// </summary>
        private string _errorMessage;


        public TestCaseTemplateDisplayer(TestCaseTemplate testCaseTemplate, MethodInfo method)
        {
            this._testCaseTemplate = testCaseTemplate;
            this._method = method;
            this._hasPassed = TestApprovalStatus.None;
            this._executeTest = true;
        }

        internal string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                _errorMessage = value;
            }
        }
        public string HasPassedToBePrinted
        {
            get
            {
                // Stays empty only if the status holds a value that is not one of the three enum
                // members, for example an int cast to the enum.
                string testApprovalStatusToBePrinted = string.Empty;

                switch (_hasPassed)
                {
                    case TestApprovalStatus.HasFailed:
                        testApprovalStatusToBePrinted = TestApprovalStatusToBePrinted.HAS_FAILED;
                        break;
                    case TestApprovalStatus.HasPassed:
                        testApprovalStatusToBePrinted = TestApprovalStatusToBePrinted.HAS_PASSED;
                        break;
                    case TestApprovalStatus.None:
                        testApprovalStatusToBePrinted = TestApprovalStatusToBePrinted.NONE;
                        break;
                }
                return testApprovalStatusToBePrinted;
            }
        }

        internal MethodInfo Method
        {
            get
            {
                return this._method;
            }
            set
            {
                this._method = value;
            }
        }
        internal TestCaseTemplate TestCaseTemplate
        {
            get
            {
                return this._testCaseTemplate;
            }
            set
            {
                this._testCaseTemplate = value;
            }
        }

        internal TestApprovalStatus HasPassed
        {
            get
            {
                return _hasPassed;
            }
            set
            {
                this._hasPassed = value;
            }
        }
        public bool ExecuteTest
        {
            get
            {
                return this._executeTest;
            }
            set
            {
                this._executeTest = value;
            }
        }

        public string ClassName
        {
            get
            {
                // Uses the runtime type, so a subclass of TestCaseTemplate reports its own class
                // name, not "TestCaseTemplate".
                return this._testCaseTemplate.GetType().Name;
            }
        }

        public string MethodName
        {
            get
            {
                return this._method.Name;
            }
        }
    }
}
