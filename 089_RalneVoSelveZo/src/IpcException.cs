#region Using directives

using System;

#endregion

namespace RalneVo.SelveZo
{
  /// <summary>
  /// Exception class for commands that throw an exception inside the DDDsocket IPC
  /// </summary>
  public class IpcException : Exception 
  {
    /// <summary>
    /// Store the command string
    /// </summary>
    private string _command;

    /// <summary>
    /// Returns the command string
    /// </summary>
    public string Command
    {
      // Holds the same string the constructor also passes to the base class, so it matches the
      // exception's Message.
      get { return _command; }
    }

    #region public methods
    
    /// <summary>
    /// The class constructor
    /// </summary>
    /// <param name="command">The command string</param>
    /// <param name="exc">The exception</param>
    public IpcException(string command, Exception exc) : base(command, exc) 
    {
      //store the command string this instance refers to
      _command=command;
    }

    #endregion
  
  }
}
