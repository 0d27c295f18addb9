/*
 * Exception without a message; only its type identifies the condition.
 */
using System;

namespace ISOCNC.ISOFileManagement
{
    public sealed class ExecutionLineIndexUnsettableException : Exception
    {
        public ExecutionLineIndexUnsettableException()
        { }
    }
}
