/*
 * Checks the Otter assertions through NUnit: each assertion is called once so it passes and once
 * so it fails, and the failure's message is compared. Failure runs a failing call, requires that
 * it threw an exception named AssertionException and returns its message. The tests then match
 * that message by prefix, substring or whole text. The cases cover the caller's own message, null
 * arguments and Fail with an exception.
 */
using System;
using NUnit.Framework;
using Otter = OtterUnitTestFramework.Public.Assert;
using Assert = NUnit.Framework.Assert;

namespace OtterUnitTestFramework.Tests
{
    [TestFixture]
    public class AssertTests
    {
        // The message of the AssertionException that the assertion throws.
        private static string Failure(TestDelegate assertion)
        {
            // Assert.Catch fails the NUnit test itself when the delegate throws nothing, and it
            // accepts any exception type, so the type is checked next.
            Exception failure = Assert.Catch(assertion);
            // The type is compared by simple name, so any class called AssertionException passes,
            // whatever its namespace.
            Assert.AreEqual("AssertionException", failure.GetType().Name);
            return failure.Message;
        }

        [Test]
        public void EachAssertionPassesWhenTrueAndFailsWhenFalse()
        {
            // One instance is reused so the reference assertions can be given either the same
            // reference or a fresh object.
            object first = new object();
            Otter.IsTrue(true);
            StringAssert.StartsWith("The Assert.IsTrue(", Failure(() => Otter.IsTrue(false)));
            Otter.IsFalse(false);
            StringAssert.StartsWith("The Assert.IsFalse(", Failure(() => Otter.IsFalse(true)));
            Otter.AreEqual(1, 1);
            StringAssert.StartsWith("The Assert.AreEqual(", Failure(() => Otter.AreEqual(1, 2)));
            Otter.AreNotEqual(1, 2);
            StringAssert.StartsWith("The Assert.AreNotEqual(", Failure(() => Otter.AreNotEqual(1, 1)));
            Otter.AreReferencesEqual(first, first);
            StringAssert.StartsWith("The Assert.AreReferencesEqual(", Failure(() => Otter.AreReferencesEqual(first, new object())));
            // Comparing an object with a string fails with a different message, one about
            // differing types, so only a substring is checked.
            StringAssert.Contains("are of different types", Failure(() => Otter.AreReferencesEqual(first, "text")));
            Otter.AreReferencesNotEqual(first, new object());
            StringAssert.StartsWith("The Assert.AreReferencesNotEqual(", Failure(() => Otter.AreReferencesNotEqual(first, first)));
            Otter.IsGreater(5, 3);
            StringAssert.StartsWith("The Assert.IsGreater(", Failure(() => Otter.IsGreater(3, 3)));
            Otter.IsLess(3, 5);
            StringAssert.StartsWith("The Assert.IsLess(", Failure(() => Otter.IsLess(3, 3)));
            Otter.IsNotNull(first);
            StringAssert.StartsWith("The Assert.IsNotNull(", Failure(() => Otter.IsNotNull(null)));
            Otter.IsNull(null);
            // The whole text is checked here: the arguments appear as the literal placeholder
            // <parameters>, not as their values.
            Assert.AreEqual("The Assert.IsNull(<parameters>) has failed. The evaluated expression is not null.", Failure(() => Otter.IsNull(first)));
            Assert.AreEqual("The test has failed. Error: broken", Failure(() => Otter.Fail("broken")));
        }

        [Test]
        public void CallersMessageComesFirstAndAnEmptyOneIsLeftOut()
        {
            // The caller's message comes first and is joined to the standard text by a hyphen
            // between spaces; an empty string or null leaves the standard text alone, with no
            // leading separator.
            Assert.AreEqual("mine - The Assert.IsTrue(<parameters>) has failed. The evaluated expression is false.", Failure(() => Otter.IsTrue(false, "mine")));
            Assert.AreEqual("The Assert.IsFalse(<parameters>) has failed. The evaluated expression is true.", Failure(() => Otter.IsFalse(true, "")));
            Assert.AreEqual("The Assert.IsNotNull(<parameters>) has failed. The evaluated expression is null.", Failure(() => Otter.IsNotNull(null, null)));
        }

        [Test]
        public void NullArgumentsFailAndNameTheirAssertion()
        {
            // A null argument fails before any comparison, so AreEqual(null, null) fails instead
            // of passing, and the first argument is the one named when both are null.
            StringAssert.StartsWith("The first element entered as the Assert.AreEqual(", Failure(() => Otter.AreEqual(null, null)));
            StringAssert.StartsWith("The second element entered as the Assert.AreNotEqual(", Failure(() => Otter.AreNotEqual(1, null)));
            StringAssert.StartsWith("The second element entered as the Assert.AreReferencesEqual(", Failure(() => Otter.AreReferencesEqual(1, null)));
            StringAssert.StartsWith("The first element entered as the Assert.AreReferencesNotEqual(", Failure(() => Otter.AreReferencesNotEqual(null, 1)));
            StringAssert.StartsWith("The second element entered as the Assert.AreReferencesNotEqual(", Failure(() => Otter.AreReferencesNotEqual(1, null)));
            // IsGreater and IsLess both name the argument expectedGreater in their messages,
            // whichever position is null.
            StringAssert.StartsWith("The first element (expectedGreater) entered as the Assert.IsGreater(", Failure(() => Otter.IsGreater(null, 1)));
            StringAssert.StartsWith("The second element (expectedGreater) entered as the Assert.IsLess(", Failure(() => Otter.IsLess(1, null)));
        }

        [Test]
        public void FailWithAnExceptionKeepsTheInnermostAndRefusesNull()
        {
            // Fail with an exception uses a fixed message and keeps the innermost exception of the
            // chain as its inner exception, not the outer one; a null argument ends in
            // NullReferenceException.
            Exception innermost = new FormatException("innermost");
            Exception failure = Assert.Catch(() => Otter.Fail(new InvalidOperationException("outer", innermost)));
            Assert.AreEqual("The test has failed.", failure.Message);
            Assert.AreSame(innermost, failure.InnerException);
            Assert.Throws<NullReferenceException>(() => Otter.Fail((Exception)null));
        }
    }
}
