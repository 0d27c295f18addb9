/*
 * Sealed exception that carries only a message and adds no members to Exception.
 */
using System;

namespace RalneVo.Base.Exceptions {

    public sealed class CaseDefaultException : Exception
    {
        public CaseDefaultException(string message) : base(message) { }
    }

}
