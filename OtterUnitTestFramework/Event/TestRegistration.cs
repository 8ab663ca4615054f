/*
 * Adds and removes test cases in the shared TestCaseTemplateList. A test that the list already
 * contains is not added twice. Removing a test that is not in the list does nothing.
 */
using OtterUnitTestFramework.DataStruct;
using OtterUnitTestFramework.Forms;
using OtterUnitTestFramework.Public.Test;

namespace OtterUnitTestFramework.Event
{
    public class TestRegistration
    {
        public void RegisterTest(TestCaseTemplate testCaseTemplate)
        {
            // Contains uses the test's Equals, so an object equal to one already registered is
            // skipped.
            if (!TestCaseTemplateList.getInstance().Contains(testCaseTemplate))
            {
                TestCaseTemplateList.getInstance().Add(testCaseTemplate);
            }
        }

        public void RemoveRegisteredTest(TestCaseTemplate testCaseTemplate)
        {
            if (TestCaseTemplateList.getInstance().Contains(testCaseTemplate))
            {
                TestCaseTemplateList.getInstance().Remove(testCaseTemplate);
            }
        }
    }
}
