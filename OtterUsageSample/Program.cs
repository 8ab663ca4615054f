/*
 * Gets the test framework application, registers the sample test case with it, and then runs it,
 * so the case is registered before execution.
 */
using System;
using System.Windows.Forms;
using OtterUsageSample.test;

namespace OtterUsageSample
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            OtterUnitTestFramework.Public.OtterUnitTestFrameworkApplication application = OtterUnitTestFramework.Public.OtterUnitTestFrameworkApplication.GetInstance();
            application.TestRegistration.RegisterTest(new TestCaseSample());
            application.ExecuteApplication();
        }
    }
}
