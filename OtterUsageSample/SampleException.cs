using System;

namespace OtterUsageSample
{
    /// <summary>
    /// The exception thrown by Sample.ThrowSampleException
    /// </summary>
    public class SampleException : Exception
    {
        public SampleException(string message) : base(message)
        {
        }
    }
}
