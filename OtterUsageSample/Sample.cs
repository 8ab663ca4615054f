/*
 * A small class with fixed behaviour to serve as a test subject: two constant results, a method
 * that does nothing, and one that throws.
 */
namespace OtterUsageSample
{
    /// <summary>
    /// a sample class
    /// </summary>
    public class Sample
    {
        public bool ReturnTrue()
        {
            return true;
        }

        public bool ReturnFalse()
        {
            return false;
        }

        public void DoNothing()
        { 
            //do nothing
        }

        public void ThrowSampleException()
        {
            // Always throws, which gives the expected-exception test its target.
            throw new SampleException("An Sample exception was thrown");
        }
    }
}
