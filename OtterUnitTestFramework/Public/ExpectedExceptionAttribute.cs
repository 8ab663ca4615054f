using System;

namespace OtterUnitTestFramework.Public
{
    /// <summary>
    /// This attribute specifies the exception input for when the methods constructor
    /// is created.
    /// Valid on methods only**
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class ExpectedExceptionAttribute : Attribute
    {
        /// <summary>
        /// The single-type constructor always stores a one-element array; the array constructor
        /// keeps the caller's array, which may be null.
        /// </summary>
        Type[] expectedExceptions;

        /// <summary>
        /// Constructor for a single exception input.
        /// </summary>
        /// <param name="exceptionType">Exception type.</param>
        public ExpectedExceptionAttribute(Type exceptionType)
        {
            expectedExceptions = new Type[] { exceptionType };
        }

        /// <summary>
        /// Constructor for multiple exception input.
        /// </summary>
        /// <param name="exceptionTypes">Exception type array.</param>
        public ExpectedExceptionAttribute(Type[] exceptionTypes)
        {
            // The same array is stored, so later changes by the caller show through
            // ExceptionTypes.
            this.expectedExceptions = exceptionTypes;
        }

        /// <summary>
        /// The set of exceptions that are allowed to pass.
        /// </summary>
        public Type[] ExceptionTypes
        {
            get
            {
                return expectedExceptions;
            }
            // The setter replaces the list after construction, including with null.
            set
            {
                expectedExceptions = value;
            }
        }
    }
}
