namespace OtterUnitTestFramework.DataStruct
{
    /// <summary>
    /// Enumeration representing all the possible test approval statuses.
    /// </summary>
    enum TestApprovalStatus
    {
        HasPassed,
        HasFailed,
        /// <summary>
        /// None marks a test that has not run yet and is the initial value.
        /// </summary>
        None
    }

    /// <summary>
    /// Display strings paired with TestApprovalStatus values in HasPassedToBePrinted.
    /// </summary>
    struct TestApprovalStatusToBePrinted
    {
        public const string HAS_PASSED = "PASSED";
        public const string HAS_FAILED = "FAILED";
        public const string NONE = "NOT TESTED";
    }
}
