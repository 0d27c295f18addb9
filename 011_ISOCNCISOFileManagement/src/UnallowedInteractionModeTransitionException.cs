/*
 * Messageless exception with a public constructor; only its type distinguishes it.
 */
using System;

namespace ISOCNC.ISOFileManagement
{
    public sealed class UnallowedInteractionModeTransitionException : Exception
    {
        public UnallowedInteractionModeTransitionException()
        { }
    }
}
