/*
 * Drives the runner window end to end through Gui. Each test registers some of the nested
 * TestCaseTemplate classes and then acts inside the runner's message loop by calling the form's
 * private handlers and setting grid cells. Assertions run only after Gui.Run has closed every
 * window and returned. They compare the grid rows, the log box and the texts of the message boxes,
 * which Gui.Boxes collects in order. The application is one shared instance, so registrations and
 * the one-runner rule carry from test to test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using OtterUnitTestFramework.Event;
using OtterUnitTestFramework.Public;
using OtterUnitTestFramework.Public.Test;
using Otter = OtterUnitTestFramework.Public.Assert;
using Assert = NUnit.Framework.Assert;
using ExpectedExceptionAttribute = OtterUnitTestFramework.Public.ExpectedExceptionAttribute;

namespace OtterUnitTestFramework.Tests
{
    [TestFixture]
    public class RunnerTests
    {
        /// <summary>
        /// Of these four methods only TestCaseListed is listed: a parameter, a return value or a
        /// name without the TestCase prefix each keeps a method out.
        /// </summary>
        public class Listed : TestCaseTemplate
        {
            public void TestCaseListed() { }
            public void TestCaseWithParameter(int value) { }
            public int TestCaseReturningValue() { return 0; }
            public void ListedNot() { }
        }

        /// <summary>
        /// One passing case and one failing case, for tests that need two rows with different
        /// results.
        /// </summary>
        public class Other : TestCaseTemplate
        {
            public void TestCasePasses() { }
            public void TestCaseFails() { Otter.Fail("broken"); }
        }

        public class Ordered : TestCaseTemplate
        {
            /// <summary>
            /// This list is static so the calls made on the registered instance can be read after
            /// the run; tests clear it before use.
            /// </summary>
            public static readonly List<string> Calls = new List<string>();
            public override void StartUp() { Calls.Add("StartUp"); }
            public override void TearDown() { Calls.Add("TearDown"); }
            public void TestCaseRecords() { Calls.Add("TestCaseRecords"); }
            /// <summary>
            /// This case fails before recording anything, so its run adds only StartUp and TearDown
            /// to Calls.
            /// </summary>
            public void TestCaseFails() { Otter.IsTrue(false, "not true"); }
        }

        /// <summary>
        /// Each case here is one way an expected exception can match or fail to match; the expected
        /// results are listed in ExpectedExceptionPassesOnTheNamedTypeOrADerivedOne.
        /// </summary>
        public class Expecting : TestCaseTemplate
        {
            [ExpectedException(typeof(ArgumentException))]
            public void TestCaseNamedType() { throw new ArgumentException(); }
            [ExpectedException(typeof(ArgumentException))]
            public void TestCaseDerivedType() { throw new ArgumentNullException(); }
            [ExpectedException(typeof(ArgumentException))]
            public void TestCaseOtherType() { throw new InvalidOperationException(); }
            [ExpectedException(typeof(ArgumentException))]
            public void TestCaseNoException() { }
            /// <summary>
            /// With an array of types, throwing any one of them passes; this case throws the
            /// second.
            /// </summary>
            [ExpectedException(new Type[] { typeof(FormatException), typeof(ArgumentException) })]
            public void TestCaseSecondOfArray() { throw new ArgumentException(); }
            /// <summary>
            /// This case has no attribute, so any exception it throws fails it.
            /// </summary>
            public void TestCaseUnexpected() { throw new ArgumentException(); }
        }

        public class Messaging : TestCaseTemplate
        {
            public void TestCaseShowsMessage() { Otter.ShowMessage("Hello from a test"); }
        }

        [Test]
        public void SampleProgramPassesThreeOfItsFourTests()
        {
            List<string> listed = null, run = null;
            // The sample's Main is static and non-public, so it is found by reflection through the
            // assembly-qualified type name and invoked as the call that starts the loop.
            MethodInfo main = Type.GetType("OtterUsageSample.Program, OtterUsageSample").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            Gui.Run(() => main.Invoke(null, null), () =>
            {
                listed = Gui.Rows(Gui.Runner());
                Gui.Click(Gui.Runner(), "BtnInitalizeTest_Click");
                run = Gui.Rows(Gui.Runner());
            });
            // Before the run every row is ticked and NOT TESTED; after it, TestCaseFailAssertions
            // is the one failure.
            CollectionAssert.AreEqual(new[] { "TestCaseExecuteMethod", "TestCasePassAssertions", "TestCaseFailAssertions", "TestCaseExpectException" }
                .Select(m => "[x] TestCaseSample." + m + " NOT TESTED"), listed);
            CollectionAssert.AreEqual(new[] { "[x] TestCaseSample.TestCaseExecuteMethod PASSED", "[x] TestCaseSample.TestCasePassAssertions PASSED",
                "[x] TestCaseSample.TestCaseFailAssertions FAILED", "[x] TestCaseSample.TestCaseExpectException PASSED" }, run);
            // The first box is the summary shown when the run ends, with its counts separated by a
            // newline and a space.
            StringAssert.Contains("Displayed Tests: 4\n Executed Tests: 4\n Successful Tests: 3\n Failed Tests: 1", Gui.Boxes[0]);
        }

        [Test]
        public void FrameworkOnItsOwnSaysNoTestWasRegistered()
        {
            string log = null;
            // The expected log needs no template to remain registered from earlier tests.
            MethodInfo main = typeof(OtterUnitTestFrameworkApplication).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            Gui.Run(() => main.Invoke(null, null), () =>
            {
                Gui.Click(Gui.Runner(), "BtnInitalizeTest_Click");
                log = Gui.Log(Gui.Runner());
            });
            Assert.AreEqual("No test was executed because none was registered in the selected Test class(es)!", log);
            StringAssert.Contains(log, Gui.Boxes[0]);
        }

        [Test]
        public void AddinShowsTheRunnerInTheHostsLoopAndReturns()
        {
            bool shown = false;
            Form host = new Form();
            // The host's own loop runs here, and ExecuteApplicationInAddin must return inside it
            // so the step can go on and find the runner already visible.
            Gui.Run(() => Application.Run(host), () =>
            {
                OtterUnitTestFrameworkApplication.GetInstance().ExecuteApplicationInAddin();
                shown = Gui.Runner().Visible;
            });
            Assert.IsTrue(shown);
        }

        [Test]
        public void OnlyOneRunnerIsOpenAtATime()
        {
            int runners = 0;
            Gui.Open(runner =>
            {
                // While a runner is open, both entry points refuse to open a second one and each
                // shows one warning box, which gives two boxes and one runner.
                OtterUnitTestFrameworkApplication.GetInstance().ExecuteApplication();
                OtterUnitTestFrameworkApplication.GetInstance().ExecuteApplicationInAddin();
                runners = Gui.Runners().Count;
            });
            Assert.AreEqual(1, runners);
            Assert.AreEqual(2, Gui.Boxes.Count(b => b.StartsWith("There is another instance of the Otter Unit Test Application being run.")));
        }

        [Test]
        public void ListsOnlyPublicParameterlessVoidTestCaseMethods()
        {
            List<string> rows = null;
            Gui.Open(runner => rows = Gui.Rows(runner), new Listed());
            CollectionAssert.AreEqual(new[] { "[x] Listed.TestCaseListed NOT TESTED" }, rows);
        }

        [Test]
        public void ClassFilterShowsOneClassOrAll()
        {
            List<string> items = null, filtered = null, all = null;
            Gui.Open(runner =>
            {
                ComboBox filter = Gui.Get<ComboBox>(runner, "_cbxClassfilter");
                items = filter.Items.Cast<string>().ToList();
                // Index 0 is the empty entry, which shows every class; index 2 is Other, so only
                // its two rows remain.
                filter.SelectedIndex = 2;
                filtered = Gui.Rows(runner);
                filter.SelectedIndex = 0;
                all = Gui.Rows(runner);
            }, new Listed(), new Other());
            CollectionAssert.AreEqual(new[] { "", "Listed", "Other" }, items);
            CollectionAssert.AreEqual(new[] { "[x] Other.TestCasePasses NOT TESTED", "[x] Other.TestCaseFails NOT TESTED" }, filtered);
            // Showing all classes gives one Listed row plus two Other rows.
            Assert.AreEqual(3, all.Count);
        }

        [Test]
        public void OnlyTickedRowsRunAndSelectAllTicksAgain()
        {
            List<string> run = null, reselected = null;
            Gui.Open(runner =>
            {
                Gui.Click(runner, "BtnUnselectAll_Click");
                // Row 1 is TestCaseFails, so ticking only that row leaves TestCasePasses with its
                // NOT TESTED status.
                Gui.Get<DataGridView>(runner, "_dgvTests").Rows[1].Cells[0].Value = true;
                Gui.Click(runner, "BtnInitalizeTest_Click");
                run = Gui.Rows(runner);
                // Select all ticks every row again but keeps the statuses from the last run.
                Gui.Click(runner, "BtnSelectAll_Click");
                reselected = Gui.Rows(runner);
            }, new Other());
            CollectionAssert.AreEqual(new[] { "[ ] Other.TestCasePasses NOT TESTED", "[x] Other.TestCaseFails FAILED" }, run);
            CollectionAssert.AreEqual(new[] { "[x] Other.TestCasePasses NOT TESTED", "[x] Other.TestCaseFails FAILED" }, reselected);
            // The summary counts displayed rows apart from executed ones: two shown, one run.
            StringAssert.Contains("Displayed Tests: 2\n Executed Tests: 1\n Successful Tests: 0\n Failed Tests: 1", Gui.Boxes[0]);
        }

        [Test]
        public void StartTestRunsStartUpTestTearDownAndLogsEachResult()
        {
            string log = null;
            Ordered.Calls.Clear();
            Gui.Open(runner =>
            {
                Gui.Click(runner, "BtnInitalizeTest_Click");
                log = Gui.Log(runner);
            }, new Ordered());
            // StartUp and TearDown wrap each case, and TearDown still runs after a failing case.
            CollectionAssert.AreEqual(new[] { "StartUp", "TestCaseRecords", "TearDown", "StartUp", "TearDown" }, Ordered.Calls);
            StringAssert.Contains("Test test of the method TestCaseRecords has passed!", log);
            // A failed entry shows the place, then the assertion's message with the caller's text
            // first, then the stack trace.
            StringAssert.Contains("The test of the method TestCaseFails has failed. The error is: \nPlace where it has occured: OtterUnitTestFramework\n Error Message: not true - The Assert.IsTrue(<parameters>) has failed. The evaluated expression is false.\n Stack Trace: ", log);
            StringAssert.Contains("Successful Tests: 1\n Failed Tests: 1", Gui.Boxes[0]);
        }

        [Test]
        public void ExpectedExceptionPassesOnTheNamedTypeOrADerivedOne()
        {
            List<string> run = null;
            Gui.Open(runner =>
            {
                Gui.Click(runner, "BtnInitalizeTest_Click");
                run = Gui.Rows(runner);
            }, new Expecting());
            // A type derived from the expected one passes, while an unrelated type or no exception
            // fails, and an exception from a case without the attribute fails too.
            CollectionAssert.AreEqual(new[] { "NamedType PASSED", "DerivedType PASSED", "OtherType FAILED", "NoException FAILED", "SecondOfArray PASSED", "Unexpected FAILED" }
                .Select(r => "[x] Expecting.TestCase" + r), run);
        }

        [Test]
        public void DoubleClickShowsTheSelectedRowsResult()
        {
            Gui.Open(runner =>
            {
                DataGridView grid = Gui.Get<DataGridView>(runner, "_dgvTests");
                Gui.Click(runner, "BtnInitalizeTest_Click");
                // Row 1 holds TestCaseFails; Boxes[0] is the run summary, so the box from the
                // double-click is Boxes[1].
                grid.CurrentCell = grid.Rows[1].Cells[1];
                Gui.Click(runner, "DgvTests_MouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                // Without a current cell, the double-click only asks for a row to be chosen.
                grid.CurrentCell = null;
                Gui.Click(runner, "DgvTests_MouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
            }, new Other());
            // Gui joins a box's caption and the texts of its child controls with newlines, so the
            // caption, message, method and class appear one after another.
            StringAssert.StartsWith("Test Message\nTest Execution Message\n\n\n The test of the method TestCaseFails has failed.", Gui.Boxes[1]);
            StringAssert.Contains("Error Message: The test has failed. Error: broken", Gui.Boxes[1]);
            StringAssert.Contains("\nTestCaseFails\nOther\n", Gui.Boxes[1]);
            StringAssert.StartsWith("Please, select a Test to have its results displayed!", Gui.Boxes[2]);
        }

        [Test]
        public void CloseAsksAndYesClearsTheRegisteredClasses()
        {
            int openAfterNo = 0, openAfterYes = 0;
            List<string> reopened = null;
            Gui.Open(runner =>
            {
                // Gui's timer reads Answer when it closes the confirmation box, so Answer is set
                // before each click.
                Gui.Answer = DialogResult.No;
                Gui.Click(runner, "BtnClose_Click");
                openAfterNo = Gui.Runners().Count;
                Gui.Answer = DialogResult.Yes;
                Gui.Click(runner, "BtnClose_Click");
                openAfterYes = Gui.Runners().Count;
            }, new Other());
            Assert.AreEqual(1, openAfterNo);
            Assert.AreEqual(0, openAfterYes);
            StringAssert.StartsWith("Are you sure you want to quit the application?", Gui.Boxes[0]);
            // A new runner with nothing registered shows an empty grid, so the Yes answer also
            // dropped the Other registration.
            Gui.Open(runner => reopened = Gui.Rows(runner));
            CollectionAssert.IsEmpty(reopened);
        }

        [Test]
        public void RegisteringTwiceListsOnceAndRemovingTakesTheRowsAway()
        {
            List<string> rows = null;
            Other other = new Other();
            Listed listed = new Listed();
            TestRegistration registration = OtterUnitTestFrameworkApplication.GetInstance().TestRegistration;
            registration.RegisterTest(listed);
            registration.RegisterTest(other);
            // Removing the registered instance takes its rows away, and removing a fresh Listed
            // that was never registered passes without error.
            registration.RemoveRegisteredTest(listed);
            registration.RemoveRegisteredTest(new Listed());
            // Gui.Open registers other a second time, yet its two rows still appear only once
            // each.
            Gui.Open(runner => rows = Gui.Rows(runner), other);
            CollectionAssert.AreEqual(new[] { "[x] Other.TestCasePasses NOT TESTED", "[x] Other.TestCaseFails NOT TESTED" }, rows);
        }

        [Test]
        public void ShowMessageOpensTheMessageWindowDuringATest()
        {
            List<string> run = null;
            Gui.Open(runner =>
            {
                Gui.Click(runner, "BtnInitalizeTest_Click");
                run = Gui.Rows(runner);
            }, new Messaging());
            CollectionAssert.AreEqual(new[] { "[x] Messaging.TestCaseShowsMessage PASSED" }, run);
            // ShowMessage opens a box captioned Message during the run, and the case still passes.
            StringAssert.Contains("Message\nHello from a test", Gui.Boxes[0]);
        }
    }
}
