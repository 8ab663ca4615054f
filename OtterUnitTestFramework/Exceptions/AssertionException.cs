using System;
using System.Runtime.Serialization;

//AssertionException class implemented to handle the exceptional behaviour detected in the triggered test method

namespace OtterUnitTestFramework.Exceptions
{
    /// <summary>
    /// Serializable with the serialization constructor so it can cross AppDomain boundaries.
    /// </summary>
    [Serializable]
    class AssertionException : Exception
    {
        public AssertionException()
        {
            
        }

        public AssertionException(string msg): base(msg)
        {
            
        }

        public AssertionException(string msg, Exception innerExc): base(msg, innerExc)
        {
            
        }

        protected AssertionException(SerializationInfo info, StreamingContext context): base(info, context)
        {
            
        }
    }
}
