/*
 * Exposes one application's controls to outside callers: each public method passes its arguments
 * to the event of the same shape and hands back whatever the attached handler returns. Through
 * these calls a caller can change window and menu state, drive execution lists, and read or edit
 * the rows of those lists. Because the class derives from MarshalByRefObject, a caller in another
 * application domain or process reaches it through a proxy, and both the call and the handlers it
 * fires run where the object was created. Apart from its event subscriptions the object holds no
 * state, so the owning side must attach every handler before any wrapper is called.
 */
using System;
using System.Windows.Forms;

namespace RalneVo.CncBoardNet.v2
{
    /// <summary>
    /// Every member follows one pattern: a delegate type that fixes the signature, an event of that
    /// type, and a wrapper method whose parameters match the delegate one for one.
    /// </summary>
    public class cTransfer : MarshalByRefObject
    {
        public delegate void del_ServerConnctionState(bool Active);
        public event del_ServerConnctionState SetServerConnectionState;
        public void Set_ServerConnectionState(bool Active)
        {
            // Raising the event runs each attached handler in the order it was subscribed; if no
            // handler is attached, the event field is null and the call throws
            // NullReferenceException.
            SetServerConnectionState(Active);
        }

        public delegate void del_SetAppVisibleState(bool visible);
        public event del_SetAppVisibleState SetAppVisibleState;
        public void Set_AppVisibleState(bool Visible)
        {
            SetAppVisibleState(Visible);
        }

        public delegate bool del_GetAppVisibleState();
        public event del_GetAppVisibleState GetAppVisibleState;
        public bool Get_AppVisibleState()
        {
            // If several handlers are attached, all of them run, but only the value returned by
            // the last one reaches the caller.
            return GetAppVisibleState();
        }

        public delegate bool del_GetAppHwConnectState();
        public event del_GetAppHwConnectState GetAppHwConnectState;
        public bool Get_AppHwConnectionState()
        {
            return GetAppHwConnectState();
        }

        public delegate int del_GetAppPassword();
        public event del_GetAppPassword GetAccessLevel;
        public int Get_AccessLevel()
        {
            // The wrapper is named Get_AccessLevel but its delegate type is del_GetAppPassword;
            // the int comes straight from the handler, and no range is checked here.
            return GetAccessLevel();
        }

        public delegate void del_SetAppWindowState(FormWindowState stato);
        public event del_SetAppWindowState SetAppWindowState;
        public void Set_WindowState(FormWindowState stato)
        {
            // The FormWindowState value passes through unchanged, and a remote caller receives it
            // as a plain enum value.
            SetAppWindowState(stato);
        }

        public delegate FormWindowState del_GetAppWindowState();
        public event del_GetAppWindowState GetAppWindowState;
        public FormWindowState Get_WindowState()
        {
            return GetAppWindowState();
        }

        public delegate int del_GetAppCountListOpen();
        public event del_GetAppCountListOpen GetAppCountListOpen;
        public int Get_CountListOpen()
        {
            return GetAppCountListOpen();
        }

        public delegate void del_AppQuit();
        public event del_AppQuit AppQuit;
        public void QuitApplication()
        {
            // The wrapper returns nothing, so the caller gets no confirmation; an exception thrown
            // by the handler travels back to the caller through the remoting call.
            AppQuit();
        }

        public delegate void del_DisableAutoDraw();
        public event del_DisableAutoDraw DisableAutoDraw;
        public void DisableAutomaticDraw()
        {
            // Disable and enable are separate events with no counter kept here, so any pairing of
            // the two calls is up to the handlers.
            DisableAutoDraw();
        }

        public delegate void del_EnableAutoDraw();
        public event del_EnableAutoDraw EnableAutoDraw;
        public void EnableAutomaticDraw()
        {
            EnableAutoDraw();
        }

        public delegate int del_OpenExeList(string listname);
        public event del_OpenExeList OpenExeList;
        public int OpenExecutionList(string name)
        {
            // The int result is whatever the handler chooses to return; this wrapper neither
            // checks the name nor interprets the code it returns.
            return OpenExeList(name);
        }

        public delegate int del_ReplaceExeList(string listname);
        public event del_ReplaceExeList ReplaceExeList;
        public int ReplaceExecutionList(string name)
        {
            // This mirrors OpenExecutionList but raises a separate event, so the open and replace
            // actions can be handled differently.
            return ReplaceExeList(name);
        }

        public delegate int del_OpenNewList();
        public event del_OpenNewList OpenNewList;
        public int OpenListNew()
        {
            return OpenNewList();
        }

        public delegate void del_Start();
        public event del_Start StarList;
        public void StartList()
        {
            // The event is spelled StarList, so a subscriber that should react to StartList must
            // attach to StarList.
            StarList();
        }

        public delegate void del_Hold();
        public event del_Hold StopList;
        public void HoldList()
        {
            // HoldList raises the event named StopList; a subscriber must attach there to handle a
            // hold.
            StopList();
        }

        public delegate void del_End();
        public event del_End EndList;
        public void TerminaList()
        {
            // TerminaList raises EndList; the two names differ, so match on the event name when
            // subscribing.
            EndList();
        }

        public delegate void del_Setpoint();
        public event del_Setpoint EsecuzioneSetpointTotale;
        public void SetPoint()
        {
            // SetPoint raises the event named EsecuzioneSetpointTotale.
            EsecuzioneSetpointTotale();
        }

        public delegate void del_EnableOpenList(bool stato);
        public event del_EnableOpenList EnableMenuOpenList;
        public void EnableOpenList(bool stato)
        {
            // The three menu wrappers take a single bool each and forward it unchanged, and each
            // one affects only the menu its handler controls.
            EnableMenuOpenList(stato);
        }

        public delegate void del_EnableSaveList(bool stato);
        public event del_EnableSaveList EnableMenuSaveList;
        public void EnableSaveList(bool stato)
        {
            EnableMenuSaveList(stato);
        }

        public delegate void del_EnableNewList(bool stato);
        public event del_EnableNewList EnableMenuNewList;
        public void EnableNewList(bool stato)
        {
            EnableMenuNewList(stato);
        }

        public delegate void del_ShowAppOnTop(bool stato);
        public event del_ShowAppOnTop ShowAppOnTop;
        public void ShowApplicationOnTop(bool stato)
        {
            ShowAppOnTop(stato);
        }

        public delegate void del_CloseAllList();
        public event del_CloseAllList CloseAllList;
        public void CloseCompleteList()
        {
            CloseAllList();
        }

        public delegate int del_GetActiveList();
        public event del_GetActiveList GetActiveList;
        public int GetListActive()
        {
            return GetActiveList();
        }

        /// <summary>
        /// The twelve parameters are passed by position, and six adjacent doubles share one type,
        /// so swapping two of them in the delegate, the wrapper or the handler still compiles and
        /// silently mixes the values.
        /// </summary>
        public delegate string del_ElaboratorOnFieldExp2(
          string fileName,
          int nField,
          int execMode,
          double dimL,
          double dimH,
          double dimS,
          double offsetX,
          double offsetY,
          double offsetZ,
          string varList,
          int rotationPiece,
          bool hookOptimization);
        public event del_ElaboratorOnFieldExp2 ElaboratorOnFieldExp2;
        public string OptimizeOnFieldExp2(
            string fileName,
            int nField,
            int execMode,
            double dimL,
            double dimH,
            double dimS,
            double offsetX,
            double offsetY,
            double offsetZ,
            string varList,
            int rotationPiece,
            bool hookOptimization)
        {
            // Arguments are forwarded in declaration order, dimL, dimH and dimS followed by
            // offsetX, offsetY and offsetZ, and the string result comes from the last attached
            // handler.
            return ElaboratorOnFieldExp2(fileName, nField, execMode, dimL, dimH, dimS, offsetX, offsetY, offsetZ, varList, rotationPiece, hookOptimization);
        }

        public delegate void del_SetListVisibleState(bool visible, int idlist);
        public event del_SetListVisibleState SetListVisibleState;
        public void Set_ListVisibleState(bool Visible, int idlist)
        {
            // From here on, every method takes idlist to pick a list; the value is not checked
            // here, so an unknown id is left for the handler to deal with.
            SetListVisibleState(Visible, idlist);
        }

        public delegate bool del_GetListVisibleState(int idlist);
        public event del_GetListVisibleState GetListVisibleState;
        public bool Get_ListVisibleState(int idlist)
        {
            return GetListVisibleState(idlist);
        }

        public delegate bool del_GetListInRunState(int idlist);
        public event del_GetListInRunState GetListInRunState;
        public bool Get_ListInRunState(int idlist)
        {
            return GetListInRunState(idlist);
        }

        public delegate bool del_GetListReadOnlyState(int idlist);
        public event del_GetListReadOnlyState GetListReadOnlyState;
        public bool Get_ListReadOnlyState(int idlist)
        {
            return GetListReadOnlyState(idlist);
        }

        public delegate int del_GetColumn(int idlist);
        public event del_GetColumn GetColumns;
        public int Get_NumColumns(int idlist)
        {
            // Columns and rows are counted separately, and together they describe the shape of the
            // list that idlist selects.
            return GetColumns(idlist);
        }

        public delegate int del_Rows(int idlist);
        public event del_Rows GetRows;
        public int Get_NumRows(int idlist)
        {
            return GetRows(idlist);
        }

        public delegate void del_SetRepetitions(int idlist, int NumRip);
        public event del_SetRepetitions SetRepetitions;
        public void Set_NumRepetitions(int idlist, int NumRip)
        {
            SetRepetitions(idlist, NumRip);
        }

        public delegate int del_GetRepetitions(int idlist);
        public event del_GetRepetitions GetRepetitions;
        public int Get_NumRepetitions(int idlist)
        {
            return GetRepetitions(idlist);
        }

        public delegate int del_GetExeRow(int idlist);
        public event del_GetExeRow GetExeRow;
        public int Get_ExeRow(int idlist)
        {
            return GetExeRow(idlist);
        }

        public delegate string[] del_GetColumnsInfo(int idlist);
        public event del_GetColumnsInfo GetColumnsInfo;
        /// <summary>
        /// An array returned to a remote caller is marshaled by value, so any change the caller
        /// makes to it does not reach the handler's own data.
        /// </summary>
        public string[] Get_ColumnsInfo(int idlist)
        {
            return GetColumnsInfo(idlist);
        }

        public delegate string del_FileName(int idlist);
        public event del_FileName GetFileName;
        public string Get_FileName(int idlist)
        {
            return GetFileName(idlist);
        }

        public delegate bool del_Addline(int idlist, string data);
        public event del_Addline AddLine;
        public bool Set_AddLine(int idlist, string Data)
        {
            // The bool result is the handler's report of success; this wrapper adds no check of
            // its own.
            return AddLine(idlist, Data);
        }

        public delegate bool del_Delline(int idlist, int line);
        public event del_Delline DelLine;
        public bool Set_DelLine(int idlist, int line)
        {
            return DelLine(idlist, line);
        }

        public delegate string del_Getline(int idlist, int line);
        public event del_Getline GetLine;
        public string Get_GetLine(int idlist, int line)
        {
            // How line is indexed, and what comes back for a line that does not exist, is up to
            // the handler.
            return GetLine(idlist, line);
        }

        public delegate bool del_Setline(int idlist, int line, string data);
        public event del_Setline SetLine;
        public bool Set_SetLine(int idlist, int line, string data)
        {
            return SetLine(idlist, line, data);
        }

        public delegate bool del_AppendList(int idlist, string listname);
        public event del_AppendList AppendList;
        public bool Set_AppendList(int idlist, string listname)
        {
            return AppendList(idlist, listname);
        }

        public delegate void del_ClearList(int idlist);
        public event del_ClearList ClearList;
        public void Set_ClearList(int idlist)
        {
            ClearList(idlist);
        }

        public delegate bool del_SaveListAs(int idlist, string listname);
        public event del_SaveListAs SaveListAs;
        public bool Set_SaveList(int idlist, string listname)
        {
            // Set_SaveList raises the event named SaveListAs and passes the target listname on to
            // it.
            return SaveListAs(idlist, listname);
        }

        public delegate void del_ViewWorks(int idlist);
        public event del_ViewWorks ViewWorks;
        public void Set_ViewWorks(int idlist)
        {
            ViewWorks(idlist);
        }

        public delegate void del_ViewWorksThrought(int idlist);
        public event del_ViewWorksThrought ViewWorksThrought;
        public void Set_ViewWorksThrought(int idlist)
        {
            // This raises ViewWorksThrought, an event separate from ViewWorks, with the same
            // single idlist argument.
            ViewWorksThrought(idlist);
        }

        public delegate void del_CloseList(int idlist, bool withoutSave);
        public event del_CloseList CloseList;
        public void Set_CloseList(int idlist, bool withoutsave)
        {
            // The withoutsave argument is passed into the delegate parameter withoutSave
            // unchanged.
            CloseList(idlist, withoutsave);
        }

        public delegate void del_SendQuoteToDisplay(int idlist);
        public event del_SendQuoteToDisplay SendQuoteToDisplay;
        public void Set_SendQuoteToDisplay(int idlist)
        {
            SendQuoteToDisplay(idlist);
        }

        public delegate void del_LoadFileVen(int idlist, string fileven);
        public event del_LoadFileVen LoadFileVen;
        public void Set_LoadFileVen(int idlist, string fileven)
        {
            LoadFileVen(idlist, fileven);
        }

        public delegate void del_UpdatePrgBenchPos(int idlist, string fileven);
        public event del_UpdatePrgBenchPos UpdatePrgBenchPos;
        public void Set_UpdatePrgBenchPos(int idlist, string fileven)
        {
            UpdatePrgBenchPos(idlist, fileven);
        }

        public delegate void del_ListConnectionTerminate(int idlist);
        public event del_ListConnectionTerminate ListConnectionTerminate;
        public void Set_ListConnectionTerminate(int idlist)
        {
            // The idlist argument is passed on to ListConnectionTerminate as the only data this
            // call carries.
            ListConnectionTerminate(idlist);
        }

        public override object InitializeLifetimeService()
        {
            // Returning null gives the object an unlimited lease, so remoting never disconnects it
            // because a lease ran out, and proxies stay valid while the hosting domain lives.
            return null;
        }

        public override System.Runtime.Remoting.ObjRef CreateObjRef(
          Type requestedType)
        {
            // The override only calls the base class, so the object reference a remote caller
            // receives is built in the default way.
            return base.CreateObjRef(requestedType);
        }
    }
}
