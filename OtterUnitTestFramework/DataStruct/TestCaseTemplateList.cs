/*
 * Keeps one static list of TestCaseTemplate objects for the whole program. The list is created on
 * the first getInstance call, and every later call returns that same list.
 */
using System.Collections.Generic;
using OtterUnitTestFramework.Public.Test;

namespace OtterUnitTestFramework.DataStruct
{
    class TestCaseTemplateList
    {
        private static IList<TestCaseTemplate> _testCaseTemplateList = null;

        /// <summary>
        /// Private so that no instance can be made; only the static getInstance is meant to be
        /// used.
        /// </summary>
        private TestCaseTemplateList()
        {
            
        }

        internal static IList<TestCaseTemplate> getInstance()
        {
            if (_testCaseTemplateList == null)
            {
                _testCaseTemplateList = new List<TestCaseTemplate>();
            }

            return _testCaseTemplateList;
        }
    }
}
