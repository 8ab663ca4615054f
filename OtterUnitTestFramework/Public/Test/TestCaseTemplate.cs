/*
 * Base class for tests, with StartUp and TearDown hooks that do nothing by default.
 */
using System;

namespace OtterUnitTestFramework.Public.Test
{
    /// <summary>
    /// Because it derives from MarshalByRefObject, its instances can be reached through a proxy
    /// from another application domain.
    /// </summary>
    public abstract class TestCaseTemplate : MarshalByRefObject
    {
        public virtual void StartUp()
        {
            
        }

        public virtual void TearDown()
        {
            
        }
    }
}
