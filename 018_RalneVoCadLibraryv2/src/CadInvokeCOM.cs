/*
 * Wraps an object created at run time, from either a COM ProgID or a type loaded out of an
 * assembly file, and forwards calls, property access and events to it by reflection. The
 * constructors fill _objtype and _objinstance, or rmResource in the resource modes. They store any
 * failure in _exMessage and _exSource instead of throwing, so callers check Instance or
 * ErrorMessage afterwards. The Invoke members then late-bind against _objtype and return null on
 * failure. MapEventToClient and MapEventFromClient link the wrapped object's events to this class,
 * and DestroyCOM, also run by the finalizer, undoes that link and releases the COM reference.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Resources;

namespace RalneVo.CadLibrary.v2
{

	public sealed partial class CadInvokeCOM
	{

        /// <summary>
        /// Raised through OnEventToClient, and each subscriber receives the string passed in.
        /// </summary>
        public event CadInvokeCOM.ComEventDelegate EventToClient;

        /// <summary>
        /// The delegate is copied to a local before the null check, so a subscriber removed between
        /// the check and the call cannot cause a NullReferenceException.
        /// </summary>
        private void OnEventToClient(string sValue)
        {
          CadInvokeCOM.ComEventDelegate handler = this.EventToClient;
          if (handler != null)
            handler(sValue);
        }

        /// <summary>
        /// Public raiser through OnEventFromClient; once MapEventFromClient succeeds,
        /// CadInvokeCOM_EventFromClient is among the subscribers and relays each value into the
        /// wrapped object's delegates.
        /// </summary>
        public event CadInvokeCOM.ComEventDelegate EventFromClient;

        public void OnEventFromClient(string sValue)
        {
          CadInvokeCOM.ComEventDelegate handler = this.EventFromClient;
          if (handler != null)
            handler(sValue);
        }

        /// <summary>
        /// Resolves the type in up to three steps, each tried only when the previous one left
        /// _objtype null: the COM ProgID, then the assembly-qualified name, then FindLoadedType.
        /// Any exception is stored rather than thrown, including the ArgumentNullException from
        /// CreateInstance when all lookups fail, and Instance then stays null.
        /// </summary>
        public CadInvokeCOM(string ProgId)
        {
          // The error fields start empty so that ErrorMessage reads as empty, not null, after a
          // successful construction.
          this._nParent = string.Empty;
          this._exMessage = string.Empty;
          this._exSource = string.Empty;
          try
          {
            this._objprogid = ProgId;
            // GetTypeFromProgID can throw NotImplementedException where COM is not supported;
            // swallowing it lets the fallbacks below run.
            try { this._objtype = Type.GetTypeFromProgID(this._objprogid); } catch (NotImplementedException) { }
            // Without COM activation (Mono) the ProgID "Library.Class" names the class Library.Class of assembly Library.
            if (this._objtype == null) this._objtype = Type.GetType(this._objprogid + ", " + this._objprogid.Split('.')[0], false);
            if (this._objtype == null) this._objtype = FindLoadedType(this._objprogid);
            this._objinstance = Activator.CreateInstance(this._objtype);
          }
          catch (Exception ex)
          {
            this._exMessage = ex.Message;
            this._exSource = ex.Source;
          }
        }

        /// <summary>
        /// Defaults to CadInvoke.Method; load failures are recorded in ErrorMessage and leave
        /// Instance null.
        /// </summary>
        public CadInvokeCOM(string pathName, string typeName)
        {
          this._nParent = string.Empty;
          this._exMessage = string.Empty;
          this._exSource = string.Empty;
          this.InvokeCOM(pathName, typeName, CadInvokeCOM.CadInvoke.Method);
        }

        public CadInvokeCOM(string pathName, string typeName, CadInvokeCOM.CadInvoke bMode)
        {
          this._nParent = string.Empty;
          this._exMessage = string.Empty;
          this._exSource = string.Empty;
          this.InvokeCOM(pathName, typeName, bMode);
        }

        /// <summary>
        /// A second DestroyCOM call finds the mapping flags cleared and the instance null, so it
        /// only resets fields again.
        /// </summary>
        ~CadInvokeCOM()
        {
          this.DestroyCOM();
        }

        public object Instance
        {
          get
          {
            return this._objinstance;
          }
        }

        public string ErrorMessage
        {
          get
          {
            return this._exMessage;
          }
        }

        public string SourceMessage
        {
          get
          {
            return this._exSource;
          }
        }

        public string nameParent
        {
          get
          {
            return this._nParent;
          }
          set
          {
            this._nParent = value;
          }
        }

        /// <summary>
        /// True only when an instance exists and InvokeCOM loaded it from an assembly with a
        /// non-empty public key; objects made by the ProgID constructor keep the default false.
        /// </summary>
        public bool Signed
        {
          get
          {
            if (this._objinstance == null)
              return false;
            else
              return this.isSigned;
          }
        }

        /// <summary>
        /// Also requires the public key and its token to pass CadTitkositott.MatchesLevelCode in
        /// InvokeCOM.
        /// </summary>
        public bool SignedTPA
        {
          get
          {
            if (this._objinstance == null)
              return false;
            else
              return this.isTpa_Signed;
          }
        }

        /// <summary>
        /// Non-null only after a resource-mode InvokeCOM found the assembly file; GetString reads
        /// through it.
        /// </summary>
        public ResourceManager ResInstance
        {
          get
          {
            return this.rmResource;
          }
        }

        /// <summary>
        /// Returns true at once if a mapping already exists. Otherwise it requires three things:
        /// the wrapped type has the named event, this class has the named method, and a delegate of
        /// the event's handler type binds to that method. The bound delegate is dropped after the
        /// null test and is not attached. The wrapped object must also already hold at least one
        /// subscriber. Only then is CadInvokeCOM_EventFromClient subscribed to EventFromClient.
        /// </summary>
        public bool MapEventFromClient()
        {
          if (this._mappedEventFromClient)
            return true;
          if (this._objtype == (Type) null || this._objinstance == null)
            return false;
          string name1 = ResourceStrings2.U43RJ2rilf(4614);
          string name2 = ResourceStrings2.U43RJ2rilf(4648);
          this._mappedEventFromClient = false;
          try
          {
            EventInfo eventInfo = this._objtype.GetEvent(name1, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (eventInfo == (EventInfo) null)
              return false;
            MethodInfo method = this.GetType().GetMethod(name2, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == (MethodInfo) null)
              return false;
            if (Delegate.CreateDelegate(eventInfo.EventHandlerType, this, method) == null)
              return false;
            // The subscribers of a field-like event live in a field of the same name; when such a
            // field exists, only that field is checked.
            if (this._objtype.GetField(name1, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null)
            {
              try
              {
                MulticastDelegate multicastDelegate = (MulticastDelegate) this._objtype.GetField(name1, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(this._objinstance);
                if (multicastDelegate == null)
                  return false;
                if (multicastDelegate.GetInvocationList() == null || multicastDelegate.GetInvocationList().GetLength(0) == 0)
                  return false;
              }
              catch
              {
                return false;
              }
            }
            else
            {
              bool flag1 = false;
              // Without a same-named field, any instance field holding a delegate with subscribers
              // is enough. Fields of other types fail the cast and are skipped by the catch, and
              // null fields are skipped by the null test.
              FieldInfo[] fields = this._objtype.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
              for (int index = 0; index < fields.Length; ++index)
              {
                try
                {
                  MulticastDelegate multicastDelegate = (MulticastDelegate) fields[index].GetValue(this._objinstance);
                  if (multicastDelegate == null)
                    continue;
                  if (multicastDelegate.GetInvocationList() == null || multicastDelegate.GetInvocationList().GetLength(0) == 0)
                    continue;
                }
                catch
                {
                  continue;
                }
                flag1 = true;
                break;
              }
              if (!flag1)
                return false;
            }
            // The flag is set only after subscribing, so an exception on any earlier step leaves
            // it false.
            this.EventFromClient += new CadInvokeCOM.ComEventDelegate(this.CadInvokeCOM_EventFromClient);
            this._mappedEventFromClient = true;
          }
          catch (Exception)
          {
          }
          // Reflection exceptions land in the empty catch above, so the caller gets false instead
          // of an exception.
          return this._mappedEventFromClient;
        }

        /// <summary>
        /// Binds a method of this class, named by a resource string, to the wrapped object's named
        /// event with AddEventHandler, so raises from the object reach this wrapper. Unlike
        /// MapEventFromClient, the method lookup searches only non-public members. Any reflection
        /// failure returns false, leaving the flag false.
        /// </summary>
        public bool MapEventToClient()
        {
          if (this._mappedEventToClient)
            return true;
          if (this._objtype == (Type) null || this._objinstance == null)
            return false;
          string name1 = ResourceStrings2.U43RJ2rilf(4686);
          string name2 = ResourceStrings2.U43RJ2rilf(4716);
          this._mappedEventToClient = false;
          try
          {
            EventInfo eventInfo = this._objtype.GetEvent(name1, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (eventInfo == (EventInfo) null)
              return false;
            MethodInfo method = this.GetType().GetMethod(name2, BindingFlags.Instance | BindingFlags.NonPublic);
            if (method == (MethodInfo) null)
              return false;
            Delegate @delegate = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, method);
            if (@delegate != null)
              eventInfo.AddEventHandler(this._objinstance, @delegate);
            this._mappedEventToClient = true;
          }
          catch (Exception)
          {
            return false;
          }
          return this._mappedEventToClient;
        }

        public void RemoveEventFromClient()
        {
          if (!this._mappedEventFromClient)
            return;
          this.EventFromClient -= new CadInvokeCOM.ComEventDelegate(this.CadInvokeCOM_EventFromClient);
          this._mappedEventFromClient = false;
        }

        /// <summary>
        /// The flag is cleared first, so the mapping counts as removed even when the instance is
        /// already gone or a lookup below fails. Delegates with the same target and method compare
        /// equal, so the rebuilt delegate removes the one that MapEventToClient added. GetEvent
        /// here is called without binding flags and so finds only a public event.
        /// </summary>
        public void RemoveEventToClient()
        {
          if (!this._mappedEventToClient)
            return;
          this._mappedEventToClient = false;
          if (this._objtype == (Type) null || this._objinstance == null)
            return;
          string name1 = ResourceStrings2.U43RJ2rilf(4686);
          string name2 = ResourceStrings2.U43RJ2rilf(4716);
          try
          {
            EventInfo eventInfo = this._objtype.GetEvent(name1);
            if (eventInfo == (EventInfo) null)
              return;
            MethodInfo method = this.GetType().GetMethod(name2, BindingFlags.Instance | BindingFlags.NonPublic);
            if (method == (MethodInfo) null)
              return;
            Delegate @delegate = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, method);
            if (@delegate != null)
              eventInfo.RemoveEventHandler(this._objinstance, @delegate);
          }
          catch (Exception)
          {
          }
        }

        /// <summary>
        /// DestroyCOM calls this first, while the type and instance still exist for the event
        /// lookups.
        /// </summary>
        private void RemoveAllEvent()
        {
          this.RemoveEventFromClient();
          this.RemoveEventToClient();
        }

        /// <summary>
        /// Relays a value from EventFromClient into the wrapped object by invoking each delegate
        /// stored in its event field, so the object's own subscribers see the value as if the
        /// object had raised it. Each invocation has its own try, so one failing subscriber does
        /// not stop the rest.
        /// </summary>
        private void CadInvokeCOM_EventFromClient(string sValue)
        {
          if (this._objtype == (Type) null || this._objinstance == null || !this._mappedEventFromClient)
            return;

          string name1 = ResourceStrings2.U43RJ2rilf(4614);

          try
          {
            EventInfo eventInfo = this._objtype.GetEvent(name1, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // This search covers non-public fields only. If no such field is found, every instance
            // field that holds a delegate with subscribers has each subscriber invoked with the
            // value.
            if (this._objtype.GetField(name1, BindingFlags.Instance | BindingFlags.NonPublic) != null)
            {
              try
              {
                MulticastDelegate multicastDelegate = (MulticastDelegate) this._objtype.GetField(name1, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this._objinstance);
                if (multicastDelegate != null)
                {
                  foreach (Delegate @delegate in multicastDelegate.GetInvocationList())
                  {
                    try
                    {
                      // Method.Invoke with the delegate's Target calls the subscriber directly;
                      // its exceptions arrive wrapped in TargetInvocationException and are
                      // dropped.
                      @delegate.Method.Invoke(@delegate.Target, new object[] {sValue});
                    }
                    catch
                    {
                    }
                  }
                }
              }
              catch
              {
              }
            }
            else
            {
              FieldInfo[] fields = this._objtype.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
              for (int index = 0; index < fields.Length; ++index)
              {
                try
                {
                  MulticastDelegate multicastDelegate = (MulticastDelegate) fields[index].GetValue(this._objinstance);
                  if (multicastDelegate != null)
                  {
                    if (multicastDelegate.GetInvocationList() != null)
                    {
                      if (multicastDelegate.GetInvocationList().GetLength(0) != 0)
                      {
                        foreach (Delegate @delegate in multicastDelegate.GetInvocationList())
                        {
                          try
                          {
                            @delegate.Method.Invoke(@delegate.Target, new object[] {sValue});
                          }
                          catch
                          {
                          }
                        }
                      }
                    }
                  }
                }
                catch
                {
                }
              }
            }
          }
          catch (Exception)
          {
          }
        }

        /// <summary>
        /// Order matters: handlers are removed and the member named by the resource string is
        /// invoked while _objtype and _objinstance are still set. Once _objtype is null,
        /// InvokeCOMMethod returns null without calling anything.
        /// </summary>
        public void DestroyCOM()
        {
          this.RemoveAllEvent();
          this.InvokeCOMMethod(ResourceStrings2.U43RJ2rilf(4750), (object[]) null);
          this._objtype = (Type) null;
          if (this._objinstance != null)
          {

            // ReleaseComObject returns the remaining reference count. The loop releases until that
            // count reaches zero or the counter passes 10, so there are at most 11 calls. For
            // example, a count of 3 returns 2, 1, 0 and stops after three calls. A non-COM
            // instance skips the loop and is simply dropped.
            int num = 0;
            do
            {
              if (this._objinstance != null && Marshal.IsComObject(this._objinstance))
              {
                if (Marshal.ReleaseComObject(this._objinstance) != 0)
                  num = num + 1;
                else
                  break;
              }
              else
                break;
            }
            while (num <= 10);
            this._objinstance = (object) null;
          }          
          // Resetting these fields makes Signed, SignedTPA and ResInstance read as empty after
          // destruction.
          this.rmResource = (ResourceManager) null;
          this.isSigned = false;
          this.isTpa_Signed = false;
        }

        /// <summary>
        /// ParameterModifier entries mark by-ref arguments for COM calls. A null return means
        /// either a void or null result or a failure, so callers cannot tell them apart.
        /// </summary>
        public object InvokeCOMMethod(string method, object[] args, ParameterModifier[] mods)
        {
          if (this._objtype == (Type) null || this._objinstance == null)
            return null;
          try
          {
            return this._objtype.InvokeMember(method, BindingFlags.InvokeMethod, (Binder) null, this._objinstance, args, mods, (System.Globalization.CultureInfo) null, (string[]) null);
          }
          catch (Exception)
          {
            return null;
          }
        }

        /// <summary>
        /// Same as the overload above without modifiers; a null args array means no arguments.
        /// </summary>
        public object InvokeCOMMethod(string method, object[] args)
        {
          if (this._objtype == (Type) null || this._objinstance == null)
            return null;
          try
          {
            return this._objtype.InvokeMember(method, BindingFlags.InvokeMethod, (Binder) null, this._objinstance, args);
          }
          catch
          {
            return null;
          }
        }

        /// <summary>
        /// Tries a field or property get on the named member; a missing member or a throwing getter
        /// gives null.
        /// </summary>
        public object InvokeCOMGetProperty(string method)
        {
          if (this._objtype == (Type) null || this._objinstance == null)
            return null;
          try
          {
            return this._objtype.InvokeMember(method, BindingFlags.GetField | BindingFlags.GetProperty, (Binder) null, this._objinstance, (object[]) null, (ParameterModifier[]) null, (System.Globalization.CultureInfo) null, (string[]) null);
          }
          catch
          {
            return null;
          }
        }

        /// <summary>
        /// args holds the new value as its last element, after any index arguments; failures give
        /// null.
        /// </summary>
        public object InvokeCOMSetProperty(string method, object[] args)
        {
          if (this._objtype == (Type) null || this._objinstance == null)
            return null;
          try
          {
            return this._objtype.InvokeMember(method, BindingFlags.SetProperty, (Binder) null, this._objinstance, args, (ParameterModifier[]) null, (System.Globalization.CultureInfo) null, (string[]) null);
          }
          catch
          {
            return null;
          }
        }

        /// <summary>
        /// Gives an empty string when no resources were loaded or the lookup throws. A name missing
        /// from the resources gives null from ResourceManager, not an empty string.
        /// </summary>
        public string GetString(string name)
        {
          if (this.ResInstance == null)
            return "";
          try
          {
            return this.ResInstance.GetString(name);
          }
          catch
          {
            return "";
          }
        }

        /// <summary>
        /// Loads in up to three stages, each entered only when the earlier ones did not return. The
        /// first stage is the file at pathName via Assembly.LoadFile; Method mode then tries a load
        /// by assembly name, then a COM ProgID built from that name. A blank typeName becomes a
        /// default base name in the resource modes and ends the call in the other modes.
        /// </summary>
        private void InvokeCOM(string pathName, string typeName, CadInvokeCOM.CadInvoke bMode)
        {          
          this._exMessage = string.Empty;
          this._exSource = string.Empty;
          this.pKey = (byte[]) null;
          this.pKeyToken = (byte[]) null;
          if (string.IsNullOrEmpty(pathName))
          {
            return;
          }
          string str = typeName;
          if (string.IsNullOrEmpty(typeName))
          {
            if (bMode == CadInvokeCOM.CadInvoke.ResourceStrings)
            {
              str = ResourceStrings2.U43RJ2rilf(4408);
            }
            else if (bMode == CadInvokeCOM.CadInvoke.ResourceBitmaps)
            {
              str = ResourceStrings2.U43RJ2rilf(4768);
            }
            else
            {
              return;
            }
          }
          
          try
          {
            // The file name is only a provisional assembly name until a loaded assembly reports
            // its real one.
            this._assemblyname = Path.GetFileNameWithoutExtension(pathName);
          }
          catch (Exception ex)
          {
            this._assemblyname = string.Empty;
            this._exMessage = ex.Message;
            this._exSource = ex.Source;
          }
          if (string.IsNullOrEmpty(this._assemblyname))
          {
            return;
          }
          // The type or resource name joins the assembly name and str with a separator from the
          // resource table; for assembly Foo and typeName Bar, it is Foo, that separator, then
          // Bar.
          this._objprogid = this._assemblyname + ResourceStrings2.U43RJ2rilf(1018) + str;
          Assembly assembly = (Assembly) null;
          string str1 = string.Empty;
          string str2 = string.Empty;
          this._exMessage = string.Empty;
          this._exSource = string.Empty;
          try
          {
            // A missing file gives null without throwing, so control falls through to the later
            // stages.
            assembly = File.Exists(pathName) ? Assembly.LoadFile(pathName) : (Assembly) null;
            if (assembly != (Assembly) null && assembly.GetName() != null)
            {
              this._assemblyname = assembly.GetName().Name;
              this._objprogid = this._assemblyname + ResourceStrings2.U43RJ2rilf(1018) + str;
              // Resource modes stop at the ResourceManager and create no instance, so Signed stays
              // false.
              if (bMode == CadInvokeCOM.CadInvoke.ResourceStrings || bMode == CadInvokeCOM.CadInvoke.ResourceBitmaps)
              {
                this.rmResource = new ResourceManager(this._objprogid, assembly);
              }
              else
              {
                this._objtype = assembly.GetType(this._objprogid);
                if (this._objtype != (Type) null)
                {
                  this._objinstance = Activator.CreateInstance(this._objtype);
                  // A non-empty public key marks the assembly as strong-named. The key and token
                  // bytes are joined as decimal numbers without separators (bytes 0, 36, 128 give
                  // "036128"), and these strings go to CadTitkositott.MatchesLevelCode with 144
                  // and 233.
                  if (this._objinstance != null && assembly.GetName() != null && (assembly.GetName().GetPublicKey() != null && assembly.GetName().GetPublicKey().GetLength(0) > 0))
                  {
                    this.isSigned = true;
                    this.pKey = assembly.GetName().GetPublicKey();
                    this.pKeyToken = assembly.GetName().GetPublicKeyToken();
                    foreach (byte num in this.pKey)
                      str1 = str1 + (object) num;
                    foreach (byte num in this.pKeyToken)
                      str2 = str2 + (object) num;
                    if (CadTitkositott.MatchesLevelCode(str1, 144) && CadTitkositott.MatchesLevelCode(str2, 233))
                      this.isTpa_Signed = true;
                  }
                  // The key buffers are cleared before returning, so they are held only while the
                  // check runs.
                  this.pKey = (byte[]) null;
                  this.pKeyToken = (byte[]) null;
                  return;
                }
              }
            }
          }
          catch (Exception ex)
          {
            // Every result field is reset here. The recorded error survives only if no later stage
            // runs, because each stage clears the error fields first.
            this._objtype = (Type) null;
            this._objinstance = (object) null;
            this.isSigned = false;
            this.isTpa_Signed = false;
            this._exMessage = ex.Message;
            this._exSource = ex.Source;
          }
          // Only Method mode goes on; MethodPath and the resource modes end after the file
          // attempt.
          if (bMode != CadInvokeCOM.CadInvoke.Method)
          {
            this.pKey = (byte[]) null;
            this.pKeyToken = (byte[]) null;
            return;
          }

          this._exMessage = string.Empty;
          this._exSource = string.Empty;
          try
          {
            // Loading by simple name uses the runtime's normal probing, so an assembly not found
            // at pathName can still be found by its name.
            assembly = Assembly.Load(this._assemblyname);
            if (assembly != (Assembly) null && assembly.GetName() != null)
            {
              this._assemblyname = assembly.GetName().Name;
              this._objprogid = this._assemblyname + ResourceStrings2.U43RJ2rilf(1018) + str;
              this._objtype = assembly.GetType(this._objprogid);
              if (this._objtype != (Type) null)
              {
                this._objinstance = Activator.CreateInstance(this._objtype);
                if (this._objinstance != null && assembly.GetName() != null && (assembly.GetName().GetPublicKey() != null && assembly.GetName().GetPublicKey().GetLength(0) > 0))
                {
                  this.isSigned = true;
                  this.pKey = assembly.GetName().GetPublicKey();
                  this.pKeyToken = assembly.GetName().GetPublicKeyToken();
                  foreach (byte num in this.pKey)
                    str1 = str1 + (object) num;
                  foreach (byte num in this.pKeyToken)
                    str2 = str2 + (object) num;
                  if (CadTitkositott.MatchesLevelCode(str1, 144) && CadTitkositott.MatchesLevelCode(str2, 233))
                    this.isTpa_Signed = true;
                }
                this.pKey = (byte[]) null;
                this.pKeyToken = (byte[]) null;
                return;
              }
            }
          }
          catch (Exception ex)
          {
            this._objtype = (Type) null;
            this._objinstance = (object) null;
            this.isSigned = false;
            this.isTpa_Signed = false;
            this._exMessage = ex.Message;
            this._exSource = ex.Source;
          }
          // Reached only when no type was instantiated by name; the signing buffers are cleared
          // before the ProgID attempt.
          this.pKey = (byte[]) null;
          this.pKeyToken = (byte[]) null;

          this._exMessage = string.Empty;
          this._exSource = string.Empty;
          try
          {
            // Last resort: the composed name is used as a COM ProgID. The explicit
            // TypeLoadException turns a missing ProgID or a null instance into a recorded error.
            this._objprogid = this._assemblyname + ResourceStrings2.U43RJ2rilf(1018) + str;
            this._objtype = Type.GetTypeFromProgID(this._objprogid);
            if (this._objtype != (Type) null)
            {
              this._objinstance = Activator.CreateInstance(this._objtype);
            }
            if (this._objinstance == null)
            {
              throw new TypeLoadException();
            }
          }
          catch (Exception ex)
          {
            this._objtype = (Type) null;
            this._objinstance = (object) null;
            this.isSigned = false;
            this.isTpa_Signed = false;
            this._exMessage = ex.Message;
            this._exSource = ex.Source;
          }
        }

    /// <summary>
    /// Every Invoke member and event mapping requires both _objtype and _objinstance; InvokeCOM
    /// nulls both on a load failure.
    /// </summary>
    private Type _objtype;
    /// <summary>
    /// The last composed name that was tried, rebuilt at each stage from the current _assemblyname.
    /// </summary>
    private string _objprogid;
    private string _assemblyname;
    private object _objinstance;
    private bool isSigned;
    private bool isTpa_Signed;
    private string _nParent;
    /// <summary>
    /// These flags prevent double subscription and tell the Remove methods whether there is
    /// anything to undo.
    /// </summary>
    private bool _mappedEventToClient;
    private bool _mappedEventFromClient;
    private string _exMessage;
    private string _exSource;
    private ResourceManager rmResource;
    /// <summary>
    /// Non-null only while InvokeCOM runs the signing check.
    /// </summary>
    private byte[] pKey;
    private byte[] pKeyToken;

    /// <summary>
    /// Selects what InvokeCOM loads: an instance of a type, or a ResourceManager over strings or
    /// bitmaps. Method tries the file, the assembly name and a ProgID; MethodPath tries only the
    /// file. The resource modes use their default base name when typeName is blank.
    /// </summary>
    public enum CadInvoke : short
    {
      Method,
      ResourceStrings,
      ResourceBitmaps,
      MethodPath,
      // A resource DLL whose strings are read through ResInstance, as CadLngCom loads them.
      IMPLICIT = ResourceStrings,
    }
	}
}
