/*
 * A sample test case for the framework: StartUp creates a fresh Sample and TearDown clears it,
 * while the public methods show a plain run, passing assertions, failing assertions and an
 * expected exception.
 */
using System;
using OtterUnitTestFramework.Public.Test;
using OtterUnitTestFramework.Public;

namespace OtterUsageSample.test
{
    class TestCaseSample : TestCaseTemplate
    {
        private Sample sample = null;

        public override void StartUp()
        {
            sample = new Sample();
        }

        public override void TearDown()
        {
            sample = null;
        }

        public void TestCaseExecuteMethod()
        {
            sample.DoNothing();
        }

        public void TestCasePassAssertions()
        {
            Assert.IsTrue(sample.ReturnTrue());
            Assert.IsNotNull(sample);
            Assert.AreEqual(sample, sample);
        }

        public void TestCaseFailAssertions()
        {
            // Each assertion here is set up to fail: ReturnFalse gives false, null is null, and a
            // new Object never equals sample.
            Assert.IsTrue(sample.ReturnFalse());
            Assert.IsNotNull(null);
            Assert.AreEqual(sample, new Object());
        }

        [ExpectedException(typeof(SampleException))]
        public void TestCaseExpectException()
        {
            sample.ThrowSampleException();
        }
    }
}
