using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Windows.Forms;

namespace RalneVo.Base.AlbatrosOLEInterface
{
    public sealed class COMObjectManager
    {
        private static int RPC_E_CALL_REJECTED = -2147418111;

        private static class DebugInfo
        {
            internal static bool Exceptions = true;
        }

        //
        //  FIELDS
        //

        private Type comType;
        private object comObject;

        //
        //  CONSTRUCTORS
        //

        internal COMObjectManager () : this ((Type)null, null) { }

        internal COMObjectManager (string ProgID)
        {
            // crea l'istanza del componente tramite il suo ProgID
            comType=GetTypeFromProgID(ProgID);
            comObject=Activator.CreateInstance(comType);
        }

        internal COMObjectManager (object comObject)
            : this (comObject.GetType(), comObject) { }

        internal COMObjectManager (Type comType, object comObject)
        {
            this.comType=comType;
            this.comObject=comObject;
        }

        private string GetParametersString (object[] parametersArray)
        {
            string result="parameters = {";
            for (int i=0; i<parametersArray.Length; i++)
            {
                result+="[" + i + "]: " + parametersArray[i];
                if (i < parametersArray.Length - 1)
                    result+=", ";
            }
            result+="}";
            return result;
        }

        private string GetCOMExceptionString (COMException ce)
        {
            string result="COMException: ";

            if (ce.ErrorCode == RPC_E_CALL_REJECTED)
                result+="Errorcode = RPC_E_CALL_REJECTED";
            else
                result+="Errorcode = " + ce.ErrorCode;

            result+=" Message = \"" + ce.Message + "\"";

            return result;
        }
        private string GetGetPropertyHeader (string propertyName)
        {
            return "ComObjectManager.GetProperty (property = \"" + propertyName + "\"):";
        }

        private string GetSetPropertyHeader (string propertyName, object[] parameters)
        {
            return "ComObjectManager.SetProperty (property = \"" + propertyName + "\", " + GetParametersString(parameters) + "): ";
        }

        private string GetExecuteHeader (string methodName, object[] parameters)
        {
            return "ComObjectManager.Execute (method = \"" + methodName + "\", " + GetParametersString(parameters) + "): ";
        }

        // Without COM activation (Mono) the ProgID "Library.Class" names the in-process class Library.Class of assembly Library.
        private static Type GetTypeFromProgID (string progID)
        {
            Type type=null;
            try { type=Type.GetTypeFromProgID(progID); } catch (NotImplementedException) { }
            return type ?? Type.GetType(progID + ", " + progID.Split('.')[0], false);
        }

        // A managed in-process server answers the "[DispID=n]" names itself, through IReflect.
        private IReflect Dispatcher
        {
            get { return comObject is IReflect && !Marshal.IsComObject(comObject) ? (IReflect)comObject : comType; }
        }

        public bool VerifyProgID (string progID)
        {
            if (GetTypeFromProgID(progID) != null)
            {
                return true;
            }
            return false;
        }

        public void ActivateProgID (string progID)
        {
            comType=GetTypeFromProgID(progID);
            comObject=Activator.CreateInstance(comType);
        }
        
        private object GetProperty (string propertyName)
        {
            try
            {
                return Dispatcher.InvokeMember(
                    propertyName,
                    BindingFlags.GetProperty,
                    null,
                    comObject,
                    null, null, null, null);
            }
            catch (COMException ce)
            {
                string result=GetGetPropertyHeader(propertyName) + GetCOMExceptionString(ce);
#if (DEBUG == true)
                if (DebugInfo.Exceptions)
                    MessageBox.Show(result, "AlbatrosOLEInterface.COMObjectManager eccezione");
#endif
                throw (new PropertyAccessCOMException (propertyName, PropertyAccessCOMException.AccessMode.Get, ce, null));
            }
            catch (TargetInvocationException tie)
            {
                string result=GetGetPropertyHeader(propertyName) + "TargetInvocationException with inner exception = {" + (tie.InnerException is COMException ? GetCOMExceptionString((COMException)tie.InnerException) : "" + tie.InnerException) + "}";
#if (DEBUG == true)
                if (DebugInfo.Exceptions)
                    MessageBox.Show(result, "AlbatrosOLEInterface.COMObjectManager eccezione");
#endif
                throw (new PropertyAccessCOMException (propertyName, PropertyAccessCOMException.AccessMode.Get, null, tie));
            }
        }

        private void SetProperty (string propertyName, params object[] parameters)
        {
            try
            {
                Dispatcher.InvokeMember(
                    propertyName,
                    BindingFlags.SetProperty,
                    null,
                    comObject,
                    parameters, null, null, null );
            }
            catch (COMException ce)
            {
                string result=GetSetPropertyHeader(propertyName, parameters) + GetCOMExceptionString(ce);
#if (DEBUG == true)
                if (DebugInfo.Exceptions)
                    MessageBox.Show(result, "AlbatrosOLEInterface.COMObjectManager eccezione");
#endif
                throw (new PropertyAccessCOMException (propertyName, PropertyAccessCOMException.AccessMode.Set, ce, null));
            }
            catch (TargetInvocationException tie)
            {
                string result=GetSetPropertyHeader(propertyName, parameters) + "TargetInvocationException with inner exception = {" + (tie.InnerException is COMException ? GetCOMExceptionString((COMException)tie.InnerException) : "" + tie.InnerException) + "}";
#if (DEBUG == true)
                if (DebugInfo.Exceptions)
                    MessageBox.Show(result, "AlbatrosOLEInterface.COMObjectManager eccezione");
#endif
                throw (new PropertyAccessCOMException (propertyName, PropertyAccessCOMException.AccessMode.Set , null, tie));
            }
        }

        private object Execute (string methodName, params object[] parameters)
        {
            try
            {
                return Dispatcher.InvokeMember(
                    methodName, 
                    BindingFlags.InvokeMethod, 
                    null, 
                    comObject, 
                    parameters, null, null, null );
            }
            catch (COMException ce)
            {
                string result=GetExecuteHeader(methodName, parameters) + GetCOMExceptionString(ce);
#if (DEBUG == true)
                if (DebugInfo.Exceptions)
                    MessageBox.Show(result, "AlbatrosOLEInterface.COMObjectManager eccezione");
#endif
                throw (new MethodExecutionCOMException (methodName, ce, null));
            }
            catch (TargetInvocationException tie)
            {
                string result=GetExecuteHeader(methodName, parameters) + "TargetInvocationException with inner exception = {" + (tie.InnerException is COMException ? GetCOMExceptionString((COMException)tie.InnerException) : "" + tie.InnerException) + "}";
#if (DEBUG == true)
                if (DebugInfo.Exceptions)
                    MessageBox.Show(result, "AlbatrosOLEInterface.COMObjectManager eccezione");
#endif
                throw (new MethodExecutionCOMException (methodName, null, tie));
            }
        }

        public abstract class COMObjectManagerException : Exception
        {
            private COMException innerCE;
            private TargetInvocationException innerTIE;
            public COMException InnerCE
            {
                get
                {
                    return innerCE;
                }
            }
            public TargetInvocationException InnerTIE
            {
                get
                {
                    return innerTIE;
                }
            }
            protected COMObjectManagerException (COMException innerCE, TargetInvocationException innerTIE)
            {
                this.innerCE=innerCE;
                this.innerTIE=innerTIE;
            }
            public override string ToString()
            {
                string innerCEString="";
                if (innerCE != null)
                    innerCEString=innerCE.ToString();
                string innerTIEString="";
                if (innerTIE != null)
                    innerTIEString=innerTIE.ToString();
                return "COM Exception: " + innerCEString + innerTIEString;
            }
        }

        public sealed class PropertyAccessCOMException : COMObjectManagerException
        {
            public enum AccessMode { Get, Set };
            private AccessMode mode;
            private string propertyName;
            public AccessMode Mode
            {
                get
                {
                    return mode;
                }
            }
            public string PropertyName
            {
                get
                {
                    return propertyName;
                }
            }
            internal PropertyAccessCOMException (string propertyName, AccessMode mode, COMException innerCE, TargetInvocationException innerTIE)
                : base (innerCE, innerTIE)
            {
                this.propertyName=propertyName;
                this.mode=mode;
            }
            public override string ToString()
            {
                return mode + " on property \"" + propertyName + "\": " + base.ToString();
            }
        }

        public sealed class MethodExecutionCOMException : COMObjectManagerException
        {
            private string methodName;
            public string MethodName
            {
                get
                {
                    return methodName;
                }
            }
            internal MethodExecutionCOMException (string methodName, COMException innerCE, TargetInvocationException innerTIE)
                : base (innerCE, innerTIE)
            {
                this.methodName=methodName;
            }
            public override string ToString()
            {
                return " method \"" + methodName + "\" invocation: " + base.ToString();
            }
        }

        //
        //  PUBLIC METHODS
        //

        public object GetProperty (int propertyID)
        {
            return GetProperty ("[DispID=" + propertyID + "]");
        }

        public void SetProperty (int propertyID, params object[] parameters)
        {
            SetProperty ("[DispID=" + propertyID + "]", parameters);
        }

        public object Execute (int methodID, params object[] parameters)
        {
            return Execute ("[DispID=" + methodID + "]", parameters);
        }
    }
}
