/*
 * Exception with no message, publicly constructible, identified solely by type.
 */
using System;

namespace ISOCNC.ISOFileManagement
{
    public sealed class UnloadedISOCodeException : Exception
    {
        public UnloadedISOCodeException()
        { }
    }
}
