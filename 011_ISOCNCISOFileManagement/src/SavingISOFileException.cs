/*
 * Exception with a message, constructible only inside this assembly.
 */
using System;

namespace ISOCNC.ISOFileManagement
{
    public sealed class SavingISOFileException : Exception
    {
        internal SavingISOFileException(string message) : base(message)
        { }
    }
}
