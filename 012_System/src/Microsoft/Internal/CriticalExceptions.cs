/*
 * Classifies exceptions as critical after unwrapping reflection wrappers, so the test applies to
 * the exception that was actually thrown rather than to the TargetInvocationException around it.
 * Both predicates call Unwrap first and then compare the result against a fixed set of exception
 * types.
 */
using System;

namespace Microsoft.Internal
{
    internal static class CriticalExceptions
    {
        internal static bool IsCriticalException(System.Exception ex)
        {
            ex = Unwrap(ex);
            return (ex is NullReferenceException ||
                    ex is StackOverflowException ||
                    ex is OutOfMemoryException ||
                    ex is System.Threading.ThreadAbortException ||
                    ex is System.Runtime.InteropServices.SEHException ||
                    ex is System.Security.SecurityException);
        }

        /// <summary>
        /// Uses the same set as IsCriticalException, except that NullReferenceException and
        /// SEHException are left out.
        /// </summary>
        internal static bool IsCriticalApplicationException(System.Exception ex)
        {
            ex = Unwrap(ex);

            return (ex is StackOverflowException ||
                    ex is OutOfMemoryException ||
                    ex is System.Threading.ThreadAbortException ||
                    ex is System.Security.SecurityException);
        }

        /// <summary>
        /// Keeps descending while the exception is a TargetInvocationException that has an inner
        /// exception. For example, TIE(TIE(OutOfMemoryException)) yields the OutOfMemoryException,
        /// and a TIE with no inner exception is returned as it is. A null argument throws
        /// NullReferenceException at the loop test.
        /// </summary>
        internal static System.Exception Unwrap(System.Exception ex)
        {
            while (ex.InnerException != null && ex is System.Reflection.TargetInvocationException)
            {
                ex = ex.InnerException;
            }

            return ex;
        }
    }
}
