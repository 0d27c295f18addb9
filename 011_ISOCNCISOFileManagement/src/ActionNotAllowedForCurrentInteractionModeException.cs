/*
 * Message-bearing exception whose internal constructor restricts creation to this assembly.
 */
using System;

namespace ISOCNC.ISOFileManagement
{
    public sealed class ActionNotAllowedForCurrentInteractionModeException : Exception
    {
        internal ActionNotAllowedForCurrentInteractionModeException(string message) : base(message)
        { }
    }
}
