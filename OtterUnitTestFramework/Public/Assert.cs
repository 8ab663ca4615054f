using System;
using System.Linq;
using OtterUnitTestFramework.Forms;
using OtterUnitTestFramework.Exceptions;

namespace OtterUnitTestFramework.Public
{
    /// <summary>
    /// Every failing assertion throws AssertionException; the message is built by FormatMessage
    /// with the caller's text first.
    /// </summary>
    public class Assert
    {
        //Asserts the expression is true; if not, then an exception is thrown with the errorMessage information
        public static void IsTrue(bool expression, string errorMessage)
        {
            if (!expression)
            {
                throw new AssertionException(FormatMessage("The Assert.IsTrue(<parameters>) has failed. The evaluated expression is false.", errorMessage));
            }
        }

        //Asserts the expression is true; if not, then an exception is thrown indicating the test of IsTrue failed
        public static void IsTrue(bool expression)
        {
            // An empty message makes FormatMessage emit only the core text.
            Assert.IsTrue(expression, string.Empty);
        }


        //Asserts the expression is false; if not, then an exception is thrown with the errorMessage information
        public static void IsFalse(bool expression, string errorMessage)
        {
            if (expression)
            {
                throw new AssertionException(FormatMessage("The Assert.IsFalse(<parameters>) has failed. The evaluated expression is true.", errorMessage));
            }
        }

        //Asserts the expression is false; if not, then an exception is thrown indicating the test of IsFalse failed
        public static void IsFalse(bool expression)
        {
            Assert.IsFalse(expression, string.Empty);
        }


        //Asserts both elements are equal; if not, then an exception is thrown with the errorMessage information
        public static void AreEqual(object firstElement, object secondElement, string errorMessage)
        {

            // Null on either side fails the assertion instead of being treated as equal, so
            // AreEqual(null, null) throws.
            if (firstElement == null)
            {
                throw new AssertionException(FormatMessage("The first element entered as the Assert.AreEqual(<parameters>) method's parameter is null thus the evaluation has failed", errorMessage));
            }

            if (secondElement == null)
            {
                throw new AssertionException(FormatMessage("The second element entered as the Assert.AreEqual(<parameters>) method's parameter is null thus the evaluation has failed", errorMessage));
            }

            // Uses the first element's Equals, so the result follows that type's override; boxed 1
            // and 1L are unequal.
            if (!firstElement.Equals(secondElement))
            {
                throw new AssertionException(FormatMessage("The Assert.AreEqual(<parameters>) has failed. The compared elements are different.", errorMessage));
            }
        }

        //Asserts both elements are equal; if not, then an exception is thrown indicating the test of AreEqual failed
        public static void AreEqual(object firstElement, object secondElement)
        {
            Assert.AreEqual(firstElement, secondElement, string.Empty);
        }


        //Asserts both elements are not equal; if not, then an exception is thrown with the errorMessage information
        public static void AreNotEqual(object firstElement, object secondElement, string errorMessage)
        {
            // Nulls fail here too, so AreNotEqual(null, x) throws even though the values differ.
            if (firstElement == null)
            {
                throw new AssertionException(FormatMessage("The first element entered as the Assert.AreNotEqual(<parameters>) method's parameter is null thus the evaluation has failed", errorMessage));
            }

            if (secondElement == null)
            {
                throw new AssertionException(FormatMessage("The second element entered as the Assert.AreNotEqual(<parameters>) method's parameter is null thus the evaluation has failed", errorMessage));
            }

            if (firstElement.Equals(secondElement))
            {
                throw new AssertionException(FormatMessage("The Assert.AreNotEqual(<parameters>) has failed. The compared elements are equal.", errorMessage));
            }
        }

        //Asserts both elements are not equal; if not, then an exception is thrown indicating the test of AreNotEqual failed
        public static void AreNotEqual(object firstElement, object secondElement)
        {
            Assert.AreNotEqual(firstElement, secondElement, string.Empty);
        }


        //Asserts both references are equal; if not, then an exception is thrown with the errorMessage information
        public static void AreReferencesEqual(object firstElement, object secondElement, string errorMessage)
        {
            if (firstElement == null)
            {
                throw new AssertionException(FormatMessage("The first element entered as the Assert.AreReferencesEqual(<parameters>) method's parameter is null thus the evaluation has failed", errorMessage));
            }

            if (secondElement == null)
            {
                throw new AssertionException(FormatMessage("The second element entered as the Assert.AreReferencesEqual(<parameters>) method's parameter is null thus the evaluation has failed", errorMessage));
            }

            // Type names are compared first so different types get their own message before the
            // reference test.
            if (!firstElement.GetType().ToString().Equals(secondElement.GetType().ToString()))
            {
                throw new AssertionException(FormatMessage("The first and second element entered as the Assert.AreReferencesEqual(<parameters>) method's parameter are of different types thus the evaluation has failed", errorMessage));
            }

            // Identity check only; two equal but separate objects fail.
            if (!Object.ReferenceEquals(firstElement, secondElement))
            {
                throw new AssertionException(FormatMessage("The Assert.AreReferencesEqual(<parameters>) has failed. The compared elements are not from the same reference.", errorMessage));
            }
        }

        //Asserts both references are equal; if not, then an exception is thrown indicating the test of AreReferencesEqual failed
        public static void AreReferencesEqual(object firstElement, object secondElement)
        {
            Assert.AreReferencesEqual(firstElement, secondElement, string.Empty);
        }


        //Asserts both references are not equal; if not, then an exception is thrown with the errorMessage information
        public static void AreReferencesNotEqual(object firstElement, object secondElement, string errorMessage)
        {
            if (firstElement == null)
            {
                throw new AssertionException(FormatMessage("The first element entered as the Assert.AreReferencesNotEqual(<parameters>) method's parameter is null thus the evaluation has failed", errorMessage));
            }

            if (secondElement == null)
            {
                throw new AssertionException(FormatMessage("The second element entered as the Assert.AreReferencesNotEqual(<parameters>) method's parameter is null thus the evaluation has failed", errorMessage));
            }

            // No type check here: objects of different types always pass.
            if (Object.ReferenceEquals(firstElement, secondElement))
            {
                throw new AssertionException(FormatMessage("The Assert.AreReferencesNotEqual(<parameters>) has failed. The compared elements are from the same reference.", errorMessage));
            }
        }

        //Asserts both references are not equal; if not, then an exception is thrown indicating the test of AreReferencesNotEqual failed
        public static void AreReferencesNotEqual(object firstElement, object secondElement)
        {
            Assert.AreReferencesNotEqual(firstElement, secondElement, string.Empty);
        }


        //Asserts the expectedGreater is greater than the expectedLess; if not, then an exception is thrown with the errorMessage information
        public static void IsGreater(IComparable expectedGreater, IComparable expectedLess, string errorMessage)
        {
            if (expectedGreater == null)
            {
                throw new AssertionException(FormatMessage("The first element (expectedGreater) entered as the Assert.IsGreater(<parameters>) method's parameter is null thus the evaluation has failed", errorMessage));
            }

            if (expectedLess == null)
            {
                throw new AssertionException(FormatMessage("The second element (expectedLess) entered as the Assert.IsGreater(<parameters>) method's parameter is null thus the evaluation has failed", errorMessage));
            }

            // CompareTo is called on the first argument; equal values fail since the result must
            // be strictly positive.
            if (expectedGreater.CompareTo(expectedLess) <= 0)
            {
                throw new AssertionException(FormatMessage("The Assert.IsGreater(<parameters>) has failed. The expectedGreater is not greater than the expectedLess.", errorMessage));
            }
        }

        //Asserts the expectedGreater is greater than the expectedLess; if not, then an exception is thrown indicating the test of IsGreater failed
        public static void IsGreater(IComparable expectedGreater, IComparable expectedLess)
        {
            Assert.IsGreater(expectedGreater, expectedLess, string.Empty);
        }


        //Asserts the expectedLess is less than the expectedGreater; if not, then an exception is thrown with the errorMessage information
        public static void IsLess(IComparable expectedLess, IComparable expectedGreater, string errorMessage)
        {
            if (expectedLess == null)
            {
                throw new AssertionException(FormatMessage("The first element (expectedLess) entered as the Assert.IsLess(<parameters>) method's parameter is null thus the evaluation has failed", errorMessage));
            }

            if (expectedGreater == null)
            {
                throw new AssertionException(FormatMessage("The second element (expectedGreater) entered as the Assert.IsLess(<parameters>) method's parameter is null thus the evaluation has failed", errorMessage));
            }

            // Equal values fail because the result must be strictly negative.
            if (expectedLess.CompareTo(expectedGreater) >= 0)
            {
                throw new AssertionException(FormatMessage("The Assert.IsLess(<parameters>) has failed. The expectedLess is not less than the expectedGreater.", errorMessage));
            }
        }

        //Asserts the expectedLess is less than the expectedGreater; if not, then an exception is thrown indicating the test of IsLess failed
        public static void IsLess(IComparable expectedLess, IComparable expectedGreater)
        {
            Assert.IsLess(expectedLess, expectedGreater, string.Empty);
        }


        //Asserts the expression is not null; if not, then an exception is thrown with the errorMessage information
        public static void IsNotNull(Object expression, string errorMessage)
        {
            if (expression == null)
            {
                throw new AssertionException(FormatMessage("The Assert.IsNotNull(<parameters>) has failed. The evaluated expression is null.", errorMessage));
            }
        }

        //Asserts the expression is not null; if not, then an exception is thrown indicating the test of IsNotNull failed
        public static void IsNotNull(Object expression)
        {
            Assert.IsNotNull(expression, string.Empty);
        }


        //Asserts the expression is null; if not, then an exception is thrown with the errorMessage information
        public static void IsNull(Object expression, string errorMessage)
        {
            if (expression != null)
            {
                throw new AssertionException(FormatMessage("The Assert.IsNull(<parameters>) has failed. The evaluated expression is not null.", errorMessage));
            }
        }

        //Asserts the expression is null; if not, then an exception is thrown indicating the test of IsNull failed
        public static void IsNull(Object expression)
        {
            Assert.IsNull(expression, string.Empty);
        }


        //Throws a AssertionException exception with the message passed as an argument
        public static void Fail(string message)
        {
            // Fail prefixes its own text and does not go through FormatMessage; a null message
            // just appends nothing.
            throw new AssertionException("The test has failed. Error: " + message);
        }

        //Fails the test with the passed exception; a null exception throws a NullReferenceException
        public static void Fail(Exception exception)
        {
            if (exception == null)
            {
                throw new NullReferenceException("There was a null exception entered in the method Assert.Fail(Exception)");
            }

            // GetBaseException returns the innermost exception, or the exception itself when it
            // has no inner one, so this branch is always taken and the message path below it is
            // not reached.
            if (exception.GetBaseException() != null)
            {
                throw new AssertionException("The test has failed.", exception.GetBaseException());
            }

            Assert.Fail(exception.Message);
        }


        //Displays a Test Message according to the string passed as an argument
        public static void ShowMessage(string message)
        {
            SimpleMessageForm simpleMessageForm = new SimpleMessageForm(message);
            // ShowDialog blocks the test until the user closes the window.
            simpleMessageForm.ShowDialog();
        }


        //Procedure to check if a message has been passed or not. If it has been entered, then the returned string is the passed message + core message
        private static string FormatMessage(string coreMessage, string providedMessage)
        {
            string seperator = " - ";
            string returnedMessage = string.Empty;

            // Null and empty both mean no caller text. Example: "x wrong" with core "C" gives "x
            // wrong - C".
            if (providedMessage != null && !providedMessage.Equals(string.Empty))
            {
                returnedMessage = providedMessage + seperator + coreMessage;
            }
            else
            {
                returnedMessage = coreMessage;
            }

            return returnedMessage;
        }
    }
}
