using System.Reflection;

namespace RalneVo.CadTecno.v2
{
/// Gestisce un oggetto di un componente esterno.
internal class RuntimeCOM
{
private enum INST_TECNO
{
INST_NameMachine = 1,
INST_UpdatePar,
INST_LeggiRelTecno,
INST_LeggiRelTecnoMac,
INST_LeggiRelTecnoStore,
INST_LeggiNumMacImpianto,
INST_LeggiNumGruppiMac,
INST_LeggiNumUtMacGruppo,
INST_LeggiImpiantoInfo,
INST_LeggiImpiantoInfoS,
INST_LeggiImpiantoName,
INST_LeggiMacchinaInfo,
INST_LeggiMacchinaInfoS,
INST_LeggiMacchinaName,
INST_LeggiTestaInfo,
INST_LeggiTestaInfoS,
INST_LeggiTestaName,
INST_LeggiUtensileIs,
INST_LeggiUtensileInfo,
INST_LeggiUtensileInfoS,
INST_LeggiUtensileName,
INST_LeggiUtensileDiametro,
INST_LeggiUtensileDiametroBeta,
INST_LeggiUtensileDiametroBeta123,
INST_LeggiFacciaUtensile,
INST_LeggiFacciaUtensile123,
INST_LeggiUtensileAuto,
INST_LeggiUtensileAuto123,
INST_LeggiUtensileCono,
INST_LeggiUtensileShape,
INST_CalcolaUtensileFulcro,
INST_LeggiToolInfo,
INST_LeggiToolInfoS,
INST_LeggiToolInfoN,
INST_LeggiToolInfoNS,
INST_LeggiPToolInfo,
INST_LeggiPToolInfoS,
INST_LeggiPToolInfoN,
INST_LeggiPToolInfoNS,
INST_LeggiStoreInfo,
INST_LeggiStoreInfoS,
INST_LeggiStoreInfoN,
INST_LeggiStoreInfoNS,
INST_LeggiStoreName,
INST_LeggiGrigliaPunto,
INST_Attrezzaggio,
INST_StatePar,
INST_LeggiAttrezzaggioTitle,
INST_LeggiArea,
INST_LeggiLimitiAsse,
INST_CalcolaOrientedPoint,
INST_LeggiMacchinaToolCheck,
INST_IsUtensileChecked,
INST_LeggiUtensileCheck,
INST_LeggiUtensileProfile,
INST_LeggiUtensileRotazione,
INST_LeggiTipoUtensileProfile
};
/// <summary>
/// The enum starts at 1, so the array gets one slot more than the member count and can be indexed
/// directly by enum value. With 57 members (values 1 to 57) this gives 58 slots, indices 0 to 57,
/// and slot 0 is never used.
/// </summary>
private readonly int INST_UPPER = (1 + System.Enum.GetNames(typeof(INST_TECNO)).Length);
/// Oggetto per la invocazione del componente esterno.
private RalneVo.CadLibrary.v2.CadInvokeCOM locInvoke = null;
/// Tiene traccia delle chiamate riuscite.
private short[] arr_InstInvoke = null;
/// Costruzione
public RuntimeCOM(string ProgId)
{
// Each slot holds 0 if the call has not been made yet, 1 if its last call returned a value, and -1
// once a call returned null. After it reaches -1, that call is skipped for the life of this
// object.
arr_InstInvoke = new short[INST_UPPER];
// All slots start at 0 so every component call gets at least one attempt.
for (int i = 0; i < INST_UPPER; i++) arr_InstInvoke[i] = 0;
locInvoke = new RalneVo.CadLibrary.v2.CadInvokeCOM(ProgId);
// nameParent is set only after construction, so errors raised inside the CadInvokeCOM constructor
// are not tagged with it.
if (locInvoke != null) locInvoke.nameParent = RalneVo.CadGeos.v2.CadLanguage.NameCadTecno;
}
/// Costruzione
public RuntimeCOM(string pathName, string typeName)
{
// The flags are allocated before the early return, so every method can index them even when no
// component was created.
arr_InstInvoke = new short[INST_UPPER];
for (int i = 0; i < INST_UPPER; i++) arr_InstInvoke[i] = 0;
// If either path or type name is null or empty, locInvoke stays null. Instance is then null and
// every member returns its default without calling anything.
if (string.IsNullOrEmpty(pathName) || string.IsNullOrEmpty(typeName)) return;
locInvoke = new RalneVo.CadLibrary.v2.CadInvokeCOM(pathName, typeName);
if (locInvoke != null) locInvoke.nameParent = RalneVo.CadGeos.v2.CadLanguage.NameCadTecno;
}
/// Distruzione
~RuntimeCOM()
{
// The finalizer releases the component if DestroyCOM was not already called. DestroyCOM nulls
// locInvoke, so running it twice does nothing the second time.
DestroyCOM();
}
/// Restituisce l'istanza dell'oggetto COM
internal object Instance
{
// Every call first checks this property, so after DestroyCOM or a failed construction all members
// return their defaults.
get { return (locInvoke != null ? locInvoke.Instance : null); }
}
/// Messaggio di errore
internal string ErrorMessage
{
// Reports the error text kept by the invoker. With no invoker it returns an empty string instead
// of null.
get { return (locInvoke != null ? locInvoke.ErrorMessage : string.Empty); }
}
/// Sorgente messaggio di errore
internal string SourceMessage
{
// Reports the error source kept by the invoker, with the same empty-string fallback as
// ErrorMessage.
get { return (locInvoke != null ? locInvoke.SourceMessage : string.Empty); }
}
/// La traccia delle chiamate è attiva?
internal bool IsTrace
{
get
{
// The properties do not use the failure flags. They retry on every access and rely on try/catch
// instead.
if (Instance == null) return false;
bool bval = false;
try
{
object val = locInvoke.InvokeCOMGetProperty(RalneVo.CadGeos.v2.CadLanguage.NameNRunTeScript);
// A null value or a value that cannot be converted reads as false.
bval = (val != null ? RalneVo.CadGeos.v2.CadType.CastToBool(val.ToString(), false) : false);
}
catch
{
}
return bval;
}
set
{
if (Instance == null) return;
try
{
// Any exception from the component is swallowed, so a failed write gives no sign to the caller.
locInvoke.InvokeCOMSetProperty(RalneVo.CadGeos.v2.CadLanguage.NameNRunTeScript, new object[] { value });
}
catch
{
}
}
}
/// METODO
/// Numero Attrezzaggio corrente
/// - (<- : numAttr
/// Risultati
internal short Attrezzaggio
{
get
{
// Returns 0 when there is no component, the same value used for the current setup number.
if (Instance == null) return 0;
short iAttr = 0;
try
{
object val = locInvoke.InvokeCOMGetProperty(RalneVo.CadGeos.v2.CadLanguage.NameMachiningConfig);
// The integer from the component is narrowed to short, so callers see a short even though the
// conversion yields an int.
iAttr = (short)(val != null ? RalneVo.CadGeos.v2.CadType.CastToInt(val.ToString(), 0, 0) : 0);
}
catch
{
}
return iAttr;
}
set
{
if (Instance == null) return;
try
{
// The value is passed as a short inside a one-element argument array.
locInvoke.InvokeCOMSetProperty(RalneVo.CadGeos.v2.CadLanguage.NameMachiningConfig, new object[] { value });
}
catch
{
}
}
}
/// METODO
/// Titolo Attrezzaggio
/// - (<- : Title
/// Risultati
internal string AttrezzaNamed
{
get
{
if (Instance == null) return string.Empty;
string stVal = string.Empty;
try
{
// CastStFromObj turns the property value into a string. An exception leaves the result empty.
stVal = RalneVo.CadGeos.v2.CadType.CastStFromObj(locInvoke.InvokeCOMGetProperty(RalneVo.CadGeos.v2.CadLanguage.NameTecnoConfigDescription));
}
catch
{
}
return stVal;
}
set
{
if (Instance == null) return;
try
{
// Any exception from the component is swallowed, so a failed write of the title is silent.
locInvoke.InvokeCOMSetProperty(RalneVo.CadGeos.v2.CadLanguage.NameTecnoConfigDescription, new object[] { value });
}
catch
{
}
}
}
/// METODO
/// Gestione automatica utensili attiva o per selezione Runtime Tecnology
/// - (<- : true/false
/// Risultati
internal bool UtensileAuto
{
get
{
if (Instance == null) return false;
bool bauto = false;
try
{
object val = locInvoke.InvokeCOMGetProperty(RalneVo.CadGeos.v2.CadLanguage.NameAutomaticToolsState);
// A null or unconvertible value reads as false.
bauto = (val != null ? RalneVo.CadGeos.v2.CadType.CastToBool(val.ToString(), false) : false);
}
catch
{
}
return bauto;
}
}
/// Distruzione oggetto Runtime Tecnology
public void DestroyCOM()
{
// Azzera oggetto e rimuove referenze
if (locInvoke == null) return;
// The invoker is released first and the reference then cleared, so Instance becomes null and later
// calls do nothing.
locInvoke.DestroyCOM();
locInvoke = null;
}
/// METODO
/// Titolo dello Attrezzaggio.
/// nAttr : 0 corrente, altro numero se diverso.
/// - (<- : Title
/// - (<- : Esito Chiamata
/// Risultati
internal string LeggiAttrezzaggioTitle(short nAttr)
{
// Verifico se ha invocato l'oggetto
if (Instance == null) return "";
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiAttrezzaggioTitle] < 0) return "";
// nAttr is passed through unchanged; 0 selects the current setup.
object[] arrPar = new object[] { nAttr };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoMachiningConfigTitle, arrPar);
string val = string.Empty;
if (oRes != null)
{
// Any non-null result is returned as text through ToString.
val = oRes.ToString();
}
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiAttrezzaggioTitle] = (oRes != null ? (short)1 : (short)-1);
// Returns an empty string both when the call is disabled and when the component returned null.
return val;
}
/// METODO
/// Aggiorna il Path di separazione
/// - (-> : newFolder
/// - (-> : newMachine
/// Risultati
internal void NameMachine(string newFolder, string newMachine)
{
// Verifico se ha invocato l'oggetto
if (Instance == null) return;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_NameMachine] < 0) return;
// Folder comes first and machine second, matching the order the component method expects.
object[] arrPar = new object[] { newFolder, newMachine };
// The result is used only to record success. A null return disables this method for good even
// though nothing else depends on the value.
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoNameMachine, arrPar);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_NameMachine] = (oRes != null ? (short)1 : (short)-1);
}
/// METODO
/// Se la gestione automatica è attiva e si sta utilizzando lo attrezzaggio 0
/// restituisce False.
/// - (<- : True / false
/// Risultati
internal bool StatePar()
{
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_StatePar] < 0) return false;
// This read is a property get, unlike most calls here, but it is still guarded by a failure flag.
// After one null it keeps returning false.
object oRes = locInvoke.InvokeCOMGetProperty(RalneVo.CadGeos.v2.CadLanguage.NameTecnolParState);
// A non-null value that cannot be read as a boolean also gives false, but it does not disable the
// call.
bool val = (oRes != null ? RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false) : false);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_StatePar] = (oRes != null ? (short)1 : (short)-1);
return val;
}
/// METODO
/// Aggiorna lo attrezzaggio.
/// - (-> : stArgs
/// Risultati
internal bool UpdatePar(string stArgs)
{
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_UpdatePar] < 0) return false;
// Effettuo chiamata
object[] arrPar = new object[] { stArgs };
// The first attempt passes the argument string.
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnolParApply, arrPar);
// Se ho riscontrato errori riprovo senza parametri
if (oRes == null) oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnolParApply, null);
// A null result or an unconvertible one both give false.
bool val = (oRes != null ? RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false) : false);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_UpdatePar] = (oRes != null ? (short)1 : (short)-1);
return val;
}
/// METODO
/// Data file geometria.
/// - (<- : fileTime
/// Risultati
internal long LeggiRelTecno()
{
// Verifico se ha invocato l'oggetto
if (Instance == null) return -1;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiRelTecno] < 0) return -1;
// -1 means unavailable.
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoRelTecno, null);
long val = -1;
// long.TryParse writes 0 on failure, so a non-numeric result gives 0 rather than -1.
if (oRes != null) long.TryParse(oRes.ToString(), out val);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiRelTecno] = (oRes != null ? (short)1 : (short)-1);
// A flag set to -1 makes every later call return -1 at once.
return val;
}
/// METODO
/// Data file geometria macchina.
/// -> : nMac.
/// - (<- : fileTime
/// Risultati
internal long LeggiRelTecnoMac(int nMac)
{
// Verifico se ha invocato l'oggetto
if (Instance == null) return -1;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiRelTecnoMac] < 0) return -1;
// nMac is passed as a boxed int; the return follows the same -1 and 0 rules as LeggiRelTecno.
object[] arrPar = new object[] { nMac };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoRelTecnoMachine, arrPar);
long val = -1;
// As in LeggiRelTecno, a non-numeric value gives 0 while a null result gives -1.
if (oRes != null) long.TryParse(oRes.ToString(), out val);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiRelTecnoMac] = (oRes != null ? (short)1 : (short)-1);
return val;
}
/// METODO
/// Data file geometria attrezzaggio.
/// -> : nMac.
/// - (<- : fileTime
/// Risultati
internal long LeggiRelTecnoStore(int nMac)
{
// Verifico se ha invocato l'oggetto
if (Instance == null) return -1;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiRelTecnoStore] < 0) return -1;
// Uses its own failure flag, so a failure here does not disable LeggiRelTecnoMac, even with the
// same argument.
object[] arrPar = new object[] { nMac };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoRelTecnoStore, arrPar);
long val = -1;
if (oRes != null) long.TryParse(oRes.ToString(), out val);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiRelTecnoStore] = (oRes != null ? (short)1 : (short)-1);
return val;
}
/// METODO
/// Legge i limiti di un asse
/// nUnit : MM o INCH
/// nMac : Numero macchina
/// Numero asse
/// <- : Min
/// <- : Max
/// - (<- : bool Esito
/// Risultati
internal bool LeggiLimitiAsse(int nUnit, int nMac, int nAxe, ref double qAxeMin, ref double qAxeMax)
{
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiLimitiAsse] < 0) return false;
// qAxeMin and qAxeMax are boxed at positions 3 and 4. Their values go in and the component may
// replace them in the array.
object[] arrPar = new object[] { nUnit, nMac, nAxe, qAxeMin, qAxeMax };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
// The modifier indexes must match the positions of the by-reference entries in arrPar. Moving an
// argument without updating these flags stops its value from coming back.
refFlags[3] = true; refFlags[4] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
// After the call, arrPar[3] and arrPar[4] hold whatever the component wrote through the
// by-reference parameters.
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoAxeLimits, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiLimitiAsse] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// Outputs are read back only when the call returned a value. Otherwise the caller's min and max
// stay unchanged, since this method does not reset them.
if (arrPar[3] != null) qAxeMin = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[3], 0.0);
if (arrPar[4] != null) qAxeMax = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[4], 0.0);
}
// Valore intero di ritorno
if (oRes != null) RalneVo.CadGeos.v2.CadType.CastToInt(oRes.ToString(), 0);
// True only if the component returned a value that reads as true.
return bRes;
}
/// METODO
/// Legge il profilo di un area.
/// nUnit : MM o INCH
/// nMac : Numero macchina
/// N.ro dell'area semilavorato
/// - (<- : bool Esito
/// Risultati
internal bool LeggiArea(int nUnit, int nMac, int nArea, ref string Title, ref int nTipo, ref double qX, ref double qY, ref double qZ)
{
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiArea] < 0) return false;
// Title, nTipo and the three coordinates sit at positions 3 to 7 and are all passed by reference.
object[] arrPar = new object[] { nUnit, nMac, nArea, Title, nTipo, qX, qY, qZ };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
// Five by-reference positions, 3 to 7, one for each ref parameter of the method.
refFlags[3] = true; refFlags[4] = true; refFlags[5] = true; refFlags[6] = true; refFlags[7] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoAreaInfo, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiArea] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// Each output is replaced only if the component left a non-null value in its slot. Otherwise the
// caller's value is kept, because this method does not reset them.
if (arrPar[3] != null) Title = RalneVo.CadGeos.v2.CadType.CastStFromObj(arrPar[3]);
// An unconvertible value becomes 0 here and 0.0 for the coordinates below.
if (arrPar[4] != null) nTipo = RalneVo.CadGeos.v2.CadType.CastToInt(arrPar[4], 0);
if (arrPar[5] != null) qX = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[5], 0.0);
if (arrPar[6] != null) qY = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[6], 0.0);
if (arrPar[7] != null) qZ = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[7], 0.0);
}
// Valore intero di ritorno
if (oRes != null) RalneVo.CadGeos.v2.CadType.CastToInt(oRes.ToString(), 0);
return bRes;
}
/// METODO
/// Ritorna il n° di macchine dell'impianto.
/// - (<- : const int
/// Risultati
internal int LeggiNumMacImpianto()
{
// Verifico se ha invocato l'oggetto
if (Instance == null) return 0;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiNumMacImpianto] < 0) return 0;
// Takes no arguments.
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoRdNumMac, null);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiNumMacImpianto] = (oRes != null ? (short)1 : (short)-1);
// A null result and a real count of zero both give 0, so 0 alone cannot tell a failure from an
// empty plant.
if (oRes == null) return 0;
// A result that does not convert also gives 0.
return RalneVo.CadGeos.v2.CadType.CastToInt(oRes.ToString(), 0);
}
/// METODO
/// Ritorna il n° di gruppi utensili della macchina.
/// - (-> : nMac
/// - (<- : const int
/// Risultati
internal int LeggiNumGruppiMac(int nMac)
{
// Verifico se ha invocato l'oggetto
if (Instance == null) return 0;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiNumGruppiMac] < 0) return 0;
object[] arrPar = new object[] { nMac };
// As with LeggiNumMacImpianto, 0 covers no component, a disabled call, a null result and an
// unconvertible one.
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoRdNumChilds, arrPar);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiNumGruppiMac] = (oRes != null ? (short)1 : (short)-1);
if (oRes == null) return 0;
return RalneVo.CadGeos.v2.CadType.CastToInt(oRes.ToString(), 0);
}
/// METODO
/// Ritorna il n° di utensili della macchina.
/// - (-> : nMac
/// - (-> : nGru
/// - (<- : const int
/// Risultati
internal int LeggiNumUtMacGruppo(int nMac, int nGru)
{
// Verifico se ha invocato l'oggetto
if (Instance == null) return 0;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiNumUtMacGruppo] < 0) return 0;
object[] arrPar = new object[] { nMac, nGru };
// 0 may mean no tools or a failed call; the flag is the only thing that tells them apart.
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoRdNumTools, arrPar);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiNumUtMacGruppo] = (oRes != null ? (short)1 : (short)-1);
if (oRes == null) return 0;
return RalneVo.CadGeos.v2.CadType.CastToInt(oRes.ToString(), 0);
}
/// METODO
/// Ritorna le informazioni dell'impianto.
/// nUnit : MM o INCH
/// nKind: RalneVo.CadGeos.v2.CadLanguage.ImpiantoInfoSpesso.
/// <- : qValue
/// - (<- : bool Esito
/// Risultati
internal bool LeggiImpiantoInfo(int nUnit,
long nKind, string nName, ref double qValue)
{
// qValue is reset before any check, so every early return hands back 0.0.
qValue = 0.0;
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiImpiantoInfo] < 0) return false;
// nName goes in after nKind, and the result slot sits at index 3.
object[] arrPar = new object[] { nUnit, nKind, nName, qValue };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
// Only the result slot is by reference.
refFlags[3] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoPlantInfo, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiImpiantoInfo] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// A null result slot leaves qValue at 0.0 even when the call succeeded.
if (arrPar[3] != null) qValue = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[3], 0.0);
}
return bRes;
}
/// METODO
/// Restituisce le informazioni generali dell'impianto.
/// nUnit : MM o INCH
/// nKind: RalneVo.CadGeos.v2.CadLanguage.ImpiantoInfoSpesso.
/// <- : sValue
/// - (<- : bool Esito
/// Risultati
internal bool LeggiImpiantoInfo(int nUnit,
long nKind, string nName, ref string sValue)
{
// The string overload has its own flag, INST_LeggiImpiantoInfoS, so a failure in the numeric
// overload on the same component method does not disable this one, and the reverse.
sValue = "";
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiImpiantoInfoS] < 0) return false;
object[] arrPar = new object[] { nUnit, nKind, nName, sValue };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
refFlags[3] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
// This is the same component method as the numeric overload. Only the type boxed in slot 3
// differs.
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoPlantInfo, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiImpiantoInfoS] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// Whatever the component leaves in the slot is turned into text through ToString.
if (arrPar[3] != null) sValue = (string)arrPar[3].ToString();
}
return bRes;
}
/// METODO
/// Nome impianto
/// - (<- : Nome
/// Risultati
internal string LeggiImpiantoName()
{
// Verifico se ha invocato l'oggetto
if (Instance == null) return "";
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiImpiantoName] < 0) return "";
// Passes null for both the arguments and the by-reference modifiers.
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoPlantName, null, null);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiImpiantoName] = (oRes != null ? (short)1 : (short)-1);
// A null result and a disabled call both give an empty string.
if (oRes == null) return "";
return (string)oRes.ToString();
}
/// METODO
/// Ritorna le informazioni della macchina.
/// nUnit : MM o INCH
/// -> : nMac
/// -> : nKind: RalneVo.CadGeos.v2.CadLanguage.ImpiantoInfoSpesso.
/// <- : qValue
/// - (<- : bool Esito
/// Risultati
internal bool LeggiMacchinaInfo(int nUnit, int nMac,
long nKind, string nName, ref double qValue)
{
// qValue is reset before any check, so early returns give 0.0.
qValue = 0.0;
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiMacchinaInfo] < 0) return false;
// The result slot is at index 4, after nUnit, nMac, nKind and nName.
object[] arrPar = new object[] { nUnit, nMac, nKind, nName, qValue };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
// Only the result slot is by reference.
refFlags[4] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoMachineInfo, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiMacchinaInfo] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// A null result slot leaves qValue at 0.0 even when the call succeeded.
if (arrPar[4] != null) qValue = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[4], 0.0);
}
return bRes;
}
/// METODO
/// Ritorna le informazioni della macchina.
/// nUnit : MM o INCH
/// -> : nMac
/// -> : nKind: RalneVo.CadGeos.v2.CadLanguage.ImpiantoInfoSpesso.
/// <- : sValue
/// - (<- : bool Esito
/// Risultati
internal bool LeggiMacchinaInfo(int nUnit, int nMac,
long nKind, string nName, ref string sValue)
{
// The string overload is tracked by INST_LeggiMacchinaInfoS, separately from the numeric one.
sValue = "";
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiMacchinaInfoS] < 0) return false;
object[] arrPar = new object[] { nUnit, nMac, nKind, nName, sValue };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
refFlags[4] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
// Same component method as the numeric overload; the string type in slot 4 selects the string
// result.
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoMachineInfo, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiMacchinaInfoS] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// The returned slot is turned into text through ToString.
if (arrPar[4] != null) sValue = (string)arrPar[4].ToString();
}
return bRes;
}
/// METODO
/// Restituisce il tipo di controllo utilizzato.
/// -> : numFamilies.
/// -> : numChidren.
/// - (<- : bool Esito
/// Risultati
internal bool LeggiMacchinaToolCheck(int nMac, ref int numFamilies, ref int numChidren)
{
// Both outputs are reset first so every early return gives 0 and 0.
numFamilies = 0;
numChidren = 0;
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiMacchinaToolCheck] < 0) return false;
// The outputs are boxed zeros at positions 1 and 2.
object[] arrPar = new object[] { nMac, numFamilies, numChidren };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
// Positions 1 and 2 are the by-reference outputs.
refFlags[1] = true; refFlags[2] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
// The component method name constant is used exactly as it is declared in CadLanguage.
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTeconoMachineToolCheck, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiMacchinaToolCheck] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// Outputs are replaced only if non-null; otherwise they stay at the 0 set above.
if (arrPar[1] != null) numFamilies = RalneVo.CadGeos.v2.CadType.CastToInt(arrPar[1], 0);
if (arrPar[2] != null) numChidren = RalneVo.CadGeos.v2.CadType.CastToInt(arrPar[2], 0);
}
return bRes;
}
/// METODO
/// Richiede se l'utensile può spostato.
/// - (<- : bool Esito
/// Risultati
internal bool IsUtensileChecked(int nMac, int nGr, int nldSubGr, int nT)
{
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_IsUtensileChecked] < 0) return false;
// All four arguments are inputs.
object[] arrPar = new object[] { nMac, nGr, nldSubGr, nT };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
// The modifier is created with no positions marked, so none of the four arguments is returned.
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoToolCheckCanMove, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_IsUtensileChecked] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
// True only for a non-null result that reads as true.
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
}
return bRes;
}
/// METODO
/// Verifica se l'utensile è cambiabile con altro superiore.
/// nUnit : 0=MM; 1=INCH
/// nMac : numero macchina
/// nGr : numero gruppo
/// nldSubGr : numero sotto-gruppo
/// nT : numero utensile
/// lastFamily : famiglia dell'utensile precedente
/// lastChidren : numero utensile dell'utensile precedente
/// nSide : lato utensile
/// fiDelta : Differenza dell'orientamento
/// <- nGrChg : utensile superiore dello stesso gruppo.
/// <- nldSubGrChg : utensile superiore di sotto-gruppo.
/// <- nTChg : utensile superiore.
/// <- matchFamily : famiglia dell'utensile superiore.
/// <- matchChidren : numero utensile dell'utensile superiore.
/// - (<- : bool Esito
/// Risultati
internal bool LeggiUtensileCheck(int nUnit, int nMac, int nGr, int nldSubGr, int nT,
int lastFamily, int lastChidren, int nSide, double fiDelta,
ref int nGrChg, ref int nldSubGrChg, ref int nTChg, ref int matchFamily, ref int matchChidren)
{
// The match outputs start at 0.
matchFamily = 0;
matchChidren = 0;
// The change outputs start as the input tool, so a failed call leaves the caller on its current
// tool.
nGrChg = nGr;
nldSubGrChg = nldSubGr;
nTChg = nT;
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiUtensileCheck] < 0) return false;
// Positions 0 to 8 are inputs and 9 to 13 are the by-reference outputs, boxed with the defaults
// set above.
object[] arrPar = new object[] { nUnit, nMac, nGr, nldSubGr, nT, lastFamily, lastChidren, nSide, fiDelta, nGrChg, nldSubGrChg, nTChg, matchFamily, matchChidren };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
// These five indexes must stay in step with the output positions in arrPar.
refFlags[9] = true; refFlags[10] = true; refFlags[11] = true; refFlags[12] = true; refFlags[13] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoToolCheckLike, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiUtensileCheck] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// A slot that is non-null but cannot be converted gives 0, not the input tool value set as the
// default.
if (arrPar[9] != null) nGrChg = RalneVo.CadGeos.v2.CadType.CastToInt(arrPar[9], 0);
if (arrPar[10] != null) nldSubGrChg = RalneVo.CadGeos.v2.CadType.CastToInt(arrPar[10], 0);
if (arrPar[11] != null) nTChg = RalneVo.CadGeos.v2.CadType.CastToInt(arrPar[11], 0);
if (arrPar[12] != null) matchFamily = RalneVo.CadGeos.v2.CadType.CastToInt(arrPar[12], 0);
if (arrPar[13] != null) matchChidren = RalneVo.CadGeos.v2.CadType.CastToInt(arrPar[13], 0);
}
return bRes;
}
/// METODO
/// Nome macchina.
/// -> : nMac
/// <- : Nome
/// Risultati
internal string LeggiMacchinaName(int nMac)
{
// Verifico se ha invocato l'oggetto
if (Instance == null) return "";
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiMacchinaName] < 0) return "";
// nMac is the only argument.
object[] arrPar = new object[] { nMac };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoMachineName, arrPar);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiMacchinaName] = (oRes != null ? (short)1 : (short)-1);
// A null result and a disabled call both give an empty string.
if (oRes == null) return "";
return (string)oRes.ToString();
}
/// METODO
/// Ritorna le informazioni della testa.
/// nUnit : MM o INCH
/// -> : nMac
/// -> : nGr
/// -> : nKind: RalneVo.CadGeos.v2.CadLanguage.ImpiantoInfoSpesso.
/// <- : qValue
/// - (<- : bool Esito
/// Risultati
internal bool LeggiTestaInfo(int nUnit, int nMac, int nGr,
long nKind, string nName, ref double qValue)
{
// qValue is reset before any check, so early returns give 0.0.
qValue = 0.0;
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiTestaInfo] < 0) return false;
// The result slot is at index 5, after nUnit, nMac, nGr, nKind and nName.
object[] arrPar = new object[] { nUnit, nMac, nGr, nKind, nName, qValue };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
// Only the result slot is by reference.
refFlags[5] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoHeadInfo, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiTestaInfo] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// A null result slot leaves qValue at 0.0 even when the call succeeded.
if (arrPar[5] != null) qValue = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[5], 0.0);
}
return bRes;
}
/// METODO
/// Restituisce le informazioni generali della testa.
/// nUnit : MM o INCH
/// -> : nMac
/// -> : nGr
/// -> : nKind: RalneVo.CadGeos.v2.CadLanguage.ImpiantoInfoSpesso.
/// <- : sValue
/// - (<- : bool Esito
/// Risultati
internal bool LeggiTestaInfo(int nUnit, int nMac, int nGr,
long nKind, string nName, ref string sValue)
{
// Tracked by INST_LeggiTestaInfoS, separately from the numeric overload.
sValue = "";
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiTestaInfoS] < 0) return false;
object[] arrPar = new object[] { nUnit, nMac, nGr, nKind, nName, sValue };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
refFlags[5] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
// Same component method as the numeric overload; only the type in slot 5 differs.
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoHeadInfo, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiTestaInfoS] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// The returned slot is turned into text through ToString.
if (arrPar[5] != null) sValue = (string)arrPar[5].ToString();
}
return bRes;
}
/// METODO
/// Nome testa.
/// - (-> : nMac
/// - (-> : nGr
/// - (<- : Nome
/// Risultati
internal string LeggiTestaName(int nMac, int nGr)
{
// Verifico se ha invocato l'oggetto
if (Instance == null) return "";
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiTestaName] < 0) return "";
// Machine first, then group.
object[] arrPar = new object[] { nMac, nGr };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoHeadName, arrPar);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiTestaName] = (oRes != null ? (short)1 : (short)-1);
// A null result and a disabled call both give an empty string.
if (oRes == null) return "";
return (string)oRes.ToString();
}
/// METODO
/// Verifica se l'utensile indicato è definito.
/// -> : nMac
/// -> : nGr
/// -> : nT
/// <- : bool Esito
/// Risultati
internal bool LeggiUtensileIs(int nMac, int nGr, int nT)
{
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiUtensileIs] < 0) return false;
// Only machine, group and tool are passed, with no sub-group or position.
object[] arrPar = new object[] { nMac, nGr, nT };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoToolDefined, arrPar);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiUtensileIs] = (oRes != null ? (short)1 : (short)-1);
// A null result reads as not defined, the same as an explicit false.
if (oRes == null) return false;
return RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
}
/// METODO
/// Ritorna le informazioni dell'utensile indicato.
/// nUnit : MM o INCH
/// -> : nMac
/// -> : nGr
/// -> : nldSubGr
/// -> : nKind: RalneVo.CadGeos.v2.CadLanguage.ImpiantoInfoSpesso.
/// <- : qValue
/// - (<- : bool Esito
/// Risultati
internal bool LeggiUtensileInfo(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos,
long nKind, string nName, ref double qValue)
{
// qValue is reset before any check, so early returns give 0.0.
qValue = 0.0;
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiUtensileInfo] < 0) return false;
// The result slot is at index 8, after six tool coordinates, nKind and nName.
object[] arrPar = new object[] { nUnit, nMac, nGr, nldSubGr, nT, nPos, nKind, nName, qValue };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
// Only the result slot is by reference.
refFlags[8] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoToolInfo, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiUtensileInfo] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// A null result slot leaves qValue at 0.0 even when the call succeeded.
if (arrPar[8] != null) qValue = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[8], 0.0);
}
return bRes;
}
/// METODO
/// Restituisce le informazioni generali dell'utensile indicato.
/// nUnit : MM o INCH
/// -> : nMac
/// -> : nGr
/// -> : nldSubGr
/// -> : nKind: RalneVo.CadGeos.v2.CadLanguage.ImpiantoInfoSpesso.
/// <- : sValue
/// - (<- : bool Esito
/// Risultati
internal bool LeggiUtensileInfo(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos,
long nKind, string nName, ref string sValue)
{
// Tracked by INST_LeggiUtensileInfoS, separately from the numeric overload.
sValue = "";
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiUtensileInfoS] < 0) return false;
object[] arrPar = new object[] { nUnit, nMac, nGr, nldSubGr, nT, nPos, nKind, nName, sValue };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
refFlags[8] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
// Same component method as the numeric overload; the string in slot 8 selects the string result.
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoToolInfo, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiUtensileInfoS] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// The returned slot is turned into text through ToString.
if (arrPar[8] != null) sValue = (string)arrPar[8].ToString();
}
return bRes;
}
/// METODO
/// Nome dell'utensile indicato.
/// -> : nMac
/// -> : nGr
/// -> : nldSubGr
/// -> : nT
/// -> : nPos
/// <- : Nome
/// Risultati
internal string LeggiUtensileName(int nMac, int nGr, int nldSubGr, int nT, int nPos)
{
// Verifico se ha invocato l'oggetto
if (Instance == null) return "";
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiUtensileName] < 0) return "";
// Tool coordinates are passed without a unit, since a name needs none.
object[] arrPar = new object[] { nMac, nGr, nldSubGr, nT, nPos };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoToolName, arrPar);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiUtensileName] = (oRes != null ? (short)1 : (short)-1);
// A null result and a disabled call both give an empty string.
if (oRes == null) return "";
return (string)oRes.ToString();
}
/// METODO
/// Restituisce il diametro dell'utensile.
/// nUnit : MM o INCH
/// -> : nMac
/// -> : nGr
/// -> : nldSubGr
/// -> : nT
/// -> : nPos
/// <- : qValue
/// - (<- : bool Esito
/// Risultati
internal bool LeggiUtensileDiametro(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos,
ref double qValue)
{
// qValue is reset before any check, so early returns give 0.0.
qValue = 0.0;
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiUtensileDiametro] < 0) return false;
// The result slot is at index 6.
object[] arrPar = new object[] { nUnit, nMac, nGr, nldSubGr, nT, nPos, qValue };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
// Only the result slot is by reference.
refFlags[6] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoToolDiam, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiUtensileDiametro] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// A null result slot leaves qValue at 0.0 even when the call succeeded.
if (arrPar[6] != null) qValue = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[6], 0.0);
}
return bRes;
}
/// METODO
/// Restituisce il diametro dell'utensile orientato correttamente.
/// nUnit : MM o INCH
/// -> : nMac
/// -> : nGr
/// -> : nldSubGr
/// -> : nT
/// -> : nPos
/// -> : qAxeBeta
/// -> : nSide
/// -> : nOrZ
/// -> : bsPnt1, bsPnt2, bsPnt3 : Punti Dimensionati (Stringa - CAD_PNT3D.GetStrVal, numeri con massima risoluzione)
/// <- : qValue
/// - (<- : bool Esito
/// Risultati
internal bool LeggiUtensileDiametroBeta(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos, double qAxeBeta, int nSide, int nOrZ,
string bsPnt1, string bsPnt2, string bsPnt3,
ref double qValue)
{
// Reset here so the value is 0.0 both on an early return and before the fallback below.
qValue = 0.0;
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiUtensileDiametroBeta] >= 0)
{
// The three points are first tried as separate arguments, with the result at index 12.
object[] arrPar = new object[] { nUnit, nMac, nGr, nldSubGr, nT, nPos, qAxeBeta, nSide, nOrZ, bsPnt1, bsPnt2, bsPnt3, qValue };
ParameterModifier p1 = new ParameterModifier(arrPar.Length);
// Only the result slot is by reference.
p1[12] = true;
ParameterModifier[] p = new ParameterModifier[] { p1 };
// This is the same component method as the single-string overload. The two forms differ only in
// how many arguments are sent.
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoToolDiamOrient, arrPar, p);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiUtensileDiametroBeta] = (oRes != null ? (short)1 : (short)-1);
if (oRes != null)
{
bool bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
if (arrPar[12] != null) qValue = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[12], 0.0);
// Returns only on a non-null result. A null result, or a flag already at -1, falls through to the
// joined-string form.
return bRes;
}
}
// The points are joined with tec_str_sep into one string. For example "1;2;3", "4;5;6" and "7;8;9"
// become those three texts separated by tec_str_sep.
string bsPar = bsPnt1 + CadGeos.v2.CAD_FACE3D.tec_str_sep + bsPnt2 + CadGeos.v2.CAD_FACE3D.tec_str_sep + bsPnt3;
// The fallback resets qValue again and is governed by INST_LeggiUtensileDiametroBeta123. When both
// forms are disabled every call returns false.
return LeggiUtensileDiametroBeta(nUnit, nMac, nGr, nldSubGr, nT, nPos, qAxeBeta, nSide, nOrZ,
bsPar, ref qValue);
}
/// METODO
/// Restituisce il diametro dell'utensile orientato correttamente.
/// nUnit : MM o INCH
/// -> : nMac
/// -> : nGr
/// -> : nldSubGr
/// -> : nT
/// -> : nPos
/// -> : qAxeBeta
/// -> : nSide
/// -> : nOrZ
/// -> : bsPnt123 : Punti Dimensionati (Stringa - CAD_FACE3D.GetStrVal, numeri con massima risoluzione - vettori sepatati da tec_str_sep)
/// <- : qValue
/// - (<- : bool Esito
/// Risultati
internal bool LeggiUtensileDiametroBeta(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos, double qAxeBeta, int nSide, int nOrZ,
string bsPnt123,
ref double qValue)
{
// qValue is reset before any check, so early returns give 0.0.
qValue = 0.0;
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiUtensileDiametroBeta123] < 0) return false;
// The joined points take slot 9 and the result slot 10.
object[] arrPar = new object[] { nUnit, nMac, nGr, nldSubGr, nT, nPos, qAxeBeta, nSide, nOrZ, bsPnt123, qValue };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
// Only the result slot is by reference.
refFlags[10] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoToolDiamOrient, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiUtensileDiametroBeta123] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// A null result slot leaves qValue at 0.0 even when the call succeeded.
if (arrPar[10] != null) qValue = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[10], 0.0);
}
return bRes;
}
/// <summary>
/// Reads an integer rotation for the tool. iValue is 0 on every failure path.
/// </summary>
internal bool LeggiUtensileRotazione(int nUnit, int nMac, int nGr, int nldSubGr, int nT,
int nPos, ref int iValue)
{
iValue = 0;
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiUtensileRotazione] < 0) return false;
// The result slot is at index 6.
object[] arrPar = new object[] { nUnit, nMac, nGr, nldSubGr, nT, nPos, iValue };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
// Only the result slot is by reference.
refFlags[6] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoToolRotation, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiUtensileRotazione] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// A slot that cannot be converted gives 0.
if (arrPar[6] != null) iValue = RalneVo.CadGeos.v2.CadType.CastToInt(arrPar[6], 0);
}
return bRes;
}
/// METODO
/// Restituisce le informazioni di un utensile conico.
/// Se l'utensile non esiste restituisce False.
/// nUnit : MM o INCH
/// -> : nMac
/// -> : nGr
/// -> : nldSubGr
/// -> : nT
/// -> : nPos
/// - (<- Diametro, Length, LC, Angolo
/// - (<- qRflat, qRadius
/// <- : bool Esito
/// Risultati
internal bool LeggiUtensileCono(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos,
ref double qDiam, ref double qLength, ref double qLC, ref double qAngle, ref double qRflat, ref double qRadius)
{
// All six outputs are reset first, so a missing tool or a failed call gives all zeros.
qDiam = 0.0;
qLength = 0.0;
qLC = 0.0;
qAngle = 0.0;
qRflat = 0.0;
qRadius = 0.0;
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiUtensileCono] < 0) return false;
// The six outputs follow the six inputs, at indexes 6 to 11.
object[] arrPar = new object[] { nUnit, nMac, nGr, nldSubGr, nT, nPos, qDiam, qLength, qLC, qAngle, qRflat, qRadius };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
// Indexes 6 to 11 must match the output slots in arrPar.
refFlags[6] = true; refFlags[7] = true; refFlags[8] = true; refFlags[9] = true; refFlags[10] = true; refFlags[11] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoToolCone, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiUtensileCono] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
// The boolean is what tells whether the tool exists; the outputs may still hold zeros.
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// Each output is replaced only if its slot is non-null, otherwise it stays at 0.0.
if (arrPar[6] != null) qDiam = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[6], 0.0);
if (arrPar[7] != null) qLength = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[7], 0.0);
if (arrPar[8] != null) qLC = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[8], 0.0);
if (arrPar[9] != null) qAngle = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[9], 0.0);
if (arrPar[10] != null) qRflat = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[10], 0.0);
if (arrPar[11] != null) qRadius = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[11], 0.0);
}
return bRes;
}
/// METODO
/// Le informazioni di utensile di forma o profilato
/// Se l'utensile non esiste restituisce False.
/// nUnit : MM o INCH
/// -> : nMac
/// -> : nGr
/// -> : nldSubGr
/// -> : nT
/// -> : nPos
/// <- : qDiam, qLength, qLC : Diametro, Length, LC
/// <- : qDa : Diametro di riferimento
/// <- : qRA1, qRA2 : Raggi angoli
/// - (<- : bool Esito
/// Risultati
internal bool LeggiUtensileShape(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos,
ref double qDiam, ref double qLength, ref double qLC, ref double qDa, ref double qRA1, ref double qRA2)
{
// All six outputs are reset first, so a missing tool or a failed call gives all zeros.
qDiam = 0.0;
qLength = 0.0;
qLC = 0.0;
qDa = 0.0;
qRA1 = 0.0;
qRA2 = 0.0;
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiUtensileShape] < 0) return false;
// The six outputs follow the six inputs, at indexes 6 to 11, the same layout as LeggiUtensileCono.
object[] arrPar = new object[] { nUnit, nMac, nGr, nldSubGr, nT, nPos, qDiam, qLength, qLC, qDa, qRA1, qRA2 };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
// Indexes 6 to 11 must match the output slots in arrPar.
refFlags[6] = true; refFlags[7] = true; refFlags[8] = true; refFlags[9] = true; refFlags[10] = true; refFlags[11] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoToolShape, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiUtensileShape] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// Each output is replaced only if its slot is non-null, otherwise it stays at 0.0.
if (arrPar[6] != null) qDiam = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[6], 0.0);
if (arrPar[7] != null) qLength = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[7], 0.0);
if (arrPar[8] != null) qLC = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[8], 0.0);
if (arrPar[9] != null) qDa = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[9], 0.0);
if (arrPar[10] != null) qRA1 = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[10], 0.0);
if (arrPar[11] != null) qRA2 = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[11], 0.0);
}
return bRes;
}
/// METODO
/// Le informazioni di utensile di forma o profilato
/// Se l'utensile non esiste restituisce False.
/// nUnit : MM o INCH
/// -> : nMac
/// -> : nGr
/// -> : nldSubGr
/// -> : nT
/// -> : nPos
/// <- : varPath : PCad2DPath
/// <- : bool Esito
/// Risultati
internal bool LeggiUtensileProfile(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos,
ref double[,] varPath)
{
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiUtensileProfile] < 0) return false;
// The caller's array, which may be null, is sent as the by-reference slot. It is not reset here,
// so on failure the caller keeps what it passed in.
object[] arrPar = new object[] { nUnit, nMac, nGr, nldSubGr, nT, nPos, varPath };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
// Only the path slot, index 6, is by reference.
refFlags[6] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoToolProfile, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiUtensileProfile] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// The returned object must be a double[,]. Any other type makes the cast throw, and nothing here
// catches it.
if (arrPar[6] != null) varPath = (double[,])arrPar[6];
}
return bRes;
}
/// METODO
/// Le informazioni di utensile di forma o profilato
/// Se l'utensile non esiste restituisce False.
/// nUnit : MM o INCH
/// -> : nMac
/// -> : nGr
/// -> : nldSubGr
/// -> : nTipo
/// -> : diameter
/// <- : varPath : PCad2DPath
/// <- : bool Esito
/// Risultati
internal bool LeggiTipoUtensileProfile(int nUnit, int nMac, int nGr, int nldSubGr, int nTipo,
double diameter, ref double[,] varPath)
{
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiTipoUtensileProfile] < 0) return false;
// nTipo and diameter replace the tool number and position used by LeggiUtensileProfile, so the
// profile is chosen by type rather than by a placed tool.
object[] arrPar = new object[] { nUnit, nMac, nGr, nldSubGr, nTipo, diameter, varPath };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
// Only the path slot, index 6, is by reference.
refFlags[6] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoToolProfileType, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiTipoUtensileProfile] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// As in LeggiUtensileProfile, the returned object must be a double[,] or the cast throws.
if (arrPar[6] != null) varPath = (double[,])arrPar[6];
}
return bRes;
}
/// METODO
/// Ritorna il PUNTO del piano di riferimento.
/// -> - bsPnt123
/// - (<- : bool Esito
/// Risultati
internal bool LeggiFacciaUtensile(int nMac, int nGr, int nldSubGr, int nT, int nPos,
int nSide, int nOrZ, string bsPnt1, string bsPnt2, string bsPnt3)
{
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiFacciaUtensile] >= 0)
{
// First attempt with the three points as separate arguments and no by-reference slots.
object[] arrPar = new object[] { nMac, nGr, nldSubGr, nT, nPos, nSide, nOrZ, bsPnt1, bsPnt2, bsPnt3 };
// This is the same component method as the single-string overload.
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoToolOrientationFace, arrPar);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiFacciaUtensile] = (oRes != null ? (short)1 : (short)-1);
// A null result, or a flag already at -1, falls through to the joined-string form.
if (oRes != null)
{
return RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
}
}
// The points are joined with tec_str_sep, the same joining used by the other three-point
// overloads.
string bsPar = bsPnt1 + CadGeos.v2.CAD_FACE3D.tec_str_sep + bsPnt2 + CadGeos.v2.CAD_FACE3D.tec_str_sep + bsPnt3;
// The fallback is governed by INST_LeggiFacciaUtensile123. When both forms are disabled the result
// is always false.
return LeggiFacciaUtensile(nMac, nGr, nldSubGr, nT, nPos,
nSide, nOrZ, bsPar);
}
/// METODO
/// Ritorna il PUNTO del piano di riferimento.
/// -> - bsPnt123
/// - (<- : bool Esito
/// Risultati
internal bool LeggiFacciaUtensile(int nMac, int nGr, int nldSubGr, int nT, int nPos,
int nSide, int nOrZ, string bsPnt123)
{
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiFacciaUtensile123] < 0) return false;
// All arguments are inputs; the joined points are the last one.
object[] arrPar = new object[] { nMac, nGr, nldSubGr, nT, nPos, nSide, nOrZ, bsPnt123 };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoToolOrientationFace, arrPar);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiFacciaUtensile123] = (oRes != null ? (short)1 : (short)-1);
// A null result and a disabled call both give false.
if (oRes == null) return false;
return RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
}
/// METODO
/// Richiede quale utensile è disponibile aggiungendo al proprio.
/// nMac, nGr, nldSubGr : utensile corrente
/// nSide, nOrZ : descrive l'orientamento dell'utensile corrente.
/// -> - bsPnt1, bsPnt2, bsPnt3 : vettori applicazione: trasporto, cremagliera, punta utensile.
/// <- - nMacDef, nGrDef, nldSubGrDef, nTDef : utensile suggerito
/// <- - nPosDef = posizione libera.
/// - (<- : bool Esito
/// Risultati
internal bool LeggiUtensileAuto(int nMac, int nGr, int nldSubGr, int nSide, int nOrZ,
string bsPnt1, string bsPnt2, string bsPnt3,
ref int nMacDef, ref int nGrDef, ref int nldSubGrDef, ref int nTDef, ref int nPosDef)
{
// Default polso=utensile attuale
nMacDef = nMac;
// Group and sub-group default to the current tool.
nGrDef = nGr;
nldSubGrDef = nldSubGr;
// Tool and free position default to 0, which is also what the caller sees when no suggestion comes
// back.
nTDef = 0;
nPosDef = 0;
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiUtensileAuto] >= 0)
{
// The defaults just set are sent in the output slots, indexes 8 to 12.
object[] arrPar = new object[] { nMac, nGr, nldSubGr, nSide, nOrZ, bsPnt1, bsPnt2, bsPnt3, nMacDef, nGrDef, nldSubGrDef, nTDef, nPosDef };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
// All five outputs are by reference.
refFlags[8] = refFlags[9] = refFlags[10] = refFlags[11] = refFlags[12] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
// This is the same component method as the single-string overload.
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoToolOrientation, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiUtensileAuto] = (oRes != null ? (short)1 : (short)-1);
if (oRes != null)
{
bool bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// A slot that cannot be converted falls back to the input machine, and below to the input group
// and sub-group. Tool and position fall back to 0.
if (arrPar[8] != null) nMacDef = RalneVo.CadGeos.v2.CadType.CastToInt(arrPar[8].ToString(), nMac);
if (arrPar[9] != null) nGrDef = RalneVo.CadGeos.v2.CadType.CastToInt(arrPar[9].ToString(), nGr);
if (arrPar[10] != null) nldSubGrDef = RalneVo.CadGeos.v2.CadType.CastToInt(arrPar[10].ToString(), nldSubGr);
if (arrPar[11] != null) nTDef = RalneVo.CadGeos.v2.CadType.CastToInt(arrPar[11].ToString(), 0);
if (arrPar[12] != null) nPosDef = RalneVo.CadGeos.v2.CadType.CastToInt(arrPar[12].ToString(), 0);
// Returns only on a non-null result. Otherwise the joined form below is tried, with the defaults
// already in place.
return bRes;
}
}
// The three vectors are joined with tec_str_sep in the order transport, rack, tool tip, matching
// the single-string overload.
string bsPar = bsPnt1 + CadGeos.v2.CAD_FACE3D.tec_str_sep + bsPnt2 + CadGeos.v2.CAD_FACE3D.tec_str_sep + bsPnt3;
// The fallback is governed by INST_LeggiUtensileAuto123.
return LeggiUtensileAuto(nMac, nGr, nldSubGr, nSide, nOrZ,
bsPar, ref nMacDef, ref nGrDef, ref nldSubGrDef, ref nTDef, ref nPosDef);
}
/// METODO
/// Richiede quale utensile è disponibile aggiungendo al proprio.
/// nMac, nGr, nldSubGr : utensile corrente
/// nSide, nOrZ : descrive l'orientamento dell'utensile corrente.
/// -> - bsPnt123 : vettori applicazione (tec_str_sep=separatore * valgono: trasporto, cremagliera, punta utensile.
/// <- - nMacDef, nGrDef, nldSubGrDef, nTDef : utensile suggerito
/// <- - nPosDef = posizione libera.
/// - (<- : bool Esito
/// Risultati
internal bool LeggiUtensileAuto(int nMac, int nGr, int nldSubGr, int nSide, int nOrZ,
string bsPnt123,
ref int nMacDef, ref int nGrDef, ref int nldSubGrDef, ref int nTDef, ref int nPosDef)
{
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiUtensileAuto123] < 0) return false;
// The caller's current ref values go in as the starting outputs. This overload does not set
// defaults, so direct callers must.
object[] arrPar = new object[] { nMac, nGr, nldSubGr, nSide, nOrZ, bsPnt123, nMacDef, nGrDef, nldSubGrDef, nTDef, nPosDef };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
// Indexes 6 to 10 must match the output slots in arrPar.
refFlags[6] = refFlags[7] = refFlags[8] = refFlags[9] = refFlags[10] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoToolOrientation, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiUtensileAuto123] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// A slot that cannot be converted falls back to the input machine, group or sub-group. Tool and
// position fall back to 0.
if (arrPar[6] != null) nMacDef = RalneVo.CadGeos.v2.CadType.CastToInt(arrPar[6].ToString(), nMac);
if (arrPar[7] != null) nGrDef = RalneVo.CadGeos.v2.CadType.CastToInt(arrPar[7].ToString(), nGr);
if (arrPar[8] != null) nldSubGrDef = RalneVo.CadGeos.v2.CadType.CastToInt(arrPar[8].ToString(), nldSubGr);
if (arrPar[9] != null) nTDef = RalneVo.CadGeos.v2.CadType.CastToInt(arrPar[9].ToString(), 0);
if (arrPar[10] != null) nPosDef = RalneVo.CadGeos.v2.CadType.CastToInt(arrPar[10].ToString(), 0);
}
return bRes;
}
/// METODO
/// Richiede il punto del fulcro utensile.
/// nUnit : MM o INCH
/// nMac, nGr, nldSubGr, nT, nPos : utensile corrente
/// <- - qValX, qValY, qValZ : fulcro utensile
/// - (<- : bool Esito
/// Risultati
internal bool CalcolaUtensileFulcro(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos,
ref double qValX, ref double qValY, ref double qValZ)
{
// The fulcrum starts at the origin, so any failure gives 0,0,0.
qValX = 0.0;
qValY = 0.0;
qValZ = 0.0;
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_CalcolaUtensileFulcro] < 0) return false;
// The three coordinates take slots 6 to 8.
object[] arrPar = new object[] { nUnit, nMac, nGr, nldSubGr, nT, nPos, qValX, qValY, qValZ };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
// Slots 6 to 8 are by reference.
refFlags[6] = refFlags[7] = refFlags[8] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoCalcFulcrumPoint, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_CalcolaUtensileFulcro] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// Each coordinate is replaced only if its slot is non-null.
if (arrPar[6] != null) qValX = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[6], 0.0);
if (arrPar[7] != null) qValY = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[7], 0.0);
if (arrPar[8] != null) qValZ = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[8], 0.0);
}
return bRes;
}
/// METODO
/// Calcola il punto orientato rispetto alla faccia.
/// nUnit : MM o INCH
/// -> : pntDim : punto dimensionato
/// -> : bFaceExt, face : faccia di riferimento
/// -> : pnt : punto da orientare
/// -> : beta, alfa, bsPars, epsQ
/// <- : pStart, pEnd, pFace
/// - (<- : bool Esito
/// Risultati
internal bool CalcolaOrientedPoint(int nUnit, RalneVo.CadGeos.v2.CAD_PNT3D pntDim, bool bFaceExt, RalneVo.CadGeos.v2.CAD_FACE3D face, RalneVo.CadGeos.v2.CAD_PNT3D pnt,
double beta, double alfa, string bsPars, double epsQ,
ref RalneVo.CadGeos.v2.CAD_PNT3D pStart, ref RalneVo.CadGeos.v2.CAD_PNT3D pEnd, ref RalneVo.CadGeos.v2.CAD_PNT3D pFace)
{
// All three outputs start as copies of the input point, so any failure hands it back unchanged.
pStart.PntSet(pnt.x, pnt.y, pnt.z);
pEnd.PntSet(pnt.x, pnt.y, pnt.z);
pFace.PntSet(pnt.x, pnt.y, pnt.z);
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_CalcolaOrientedPoint] < 0) return false;
// Every coordinate is written in the maximum-resolution format, joined with tec_str_sep.
string fmt = RalneVo.CadGeos.v2.CadType.FormatMaxResolution;
string sep = RalneVo.CadGeos.v2.CAD_FACE3D.tec_str_sep;
string bsDim = pntDim.x.ToString(fmt) + sep + pntDim.y.ToString(fmt) + sep + pntDim.z.ToString(fmt);
// The face is sent as nine numbers, the three vertices p1, p2 and p3 in that order.
string bsFace = face.p1.x.ToString(fmt) + sep + face.p1.y.ToString(fmt) + sep + face.p1.z.ToString(fmt) + sep
+ face.p2.x.ToString(fmt) + sep + face.p2.y.ToString(fmt) + sep + face.p2.z.ToString(fmt) + sep
+ face.p3.x.ToString(fmt) + sep + face.p3.y.ToString(fmt) + sep + face.p3.z.ToString(fmt);
string bsPnt = pnt.x.ToString(fmt) + sep + pnt.y.ToString(fmt) + sep + pnt.z.ToString(fmt);
string bsStart = "";
string bsEnd = "";
string bsFaceRes = "";
// The three empty strings at indexes 10 to 12 receive the start, end and face results.
object[] arrPar = new object[] { nUnit, bsDim, bFaceExt, face.@or, bsFace, bsPnt, beta, alfa, bsPars, epsQ, bsStart, bsEnd, bsFaceRes };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
// Indexes 10 to 12 are the by-reference result slots.
refFlags[10] = refFlags[11] = refFlags[12] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
// Both overloads call the same method and share INST_CalcolaOrientedPoint, so a null from either
// one disables both.
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoCalcOrientedPoint, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_CalcolaOrientedPoint] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// All three results must be present. If any is missing, false is returned even when the component
// reported success.
if (arrPar[10] != null && arrPar[11] != null && arrPar[12] != null)
{
// Results are split on ';', not on tec_str_sep. Each must hold at least x, y and z.
string[] arrVal = RalneVo.CadGeos.v2.CadType.CastStFromObj(arrPar[10].ToString()).Split(new char[] { ';' });
try
{
// A component that cannot be parsed becomes 0 through TryParse. A missing component throws, is
// caught, and leaves the rest of that point as it was.
double.TryParse(arrVal[0].Trim(), out pStart.x);
double.TryParse(arrVal[1].Trim(), out pStart.y);
double.TryParse(arrVal[2].Trim(), out pStart.z);
}
catch
{
}
// End point, read the same way as the start.
arrVal = RalneVo.CadGeos.v2.CadType.CastStFromObj(arrPar[11].ToString()).Split(new char[] { ';' });
try
{
double.TryParse(arrVal[0].Trim(), out pEnd.x);
double.TryParse(arrVal[1].Trim(), out pEnd.y);
double.TryParse(arrVal[2].Trim(), out pEnd.z);
}
catch
{
}
// Face point, read the same way as the start.
arrVal = RalneVo.CadGeos.v2.CadType.CastStFromObj(arrPar[12].ToString()).Split(new char[] { ';' });
try
{
double.TryParse(arrVal[0].Trim(), out pFace.x);
double.TryParse(arrVal[1].Trim(), out pFace.y);
double.TryParse(arrVal[2].Trim(), out pFace.z);
}
catch
{
}
}
else
{
bRes = false;
}
}
return bRes;
}
/// METODO
/// Calcola la linea orientata rispetto alla faccia.
/// nUnit : MM o INCH
/// -> : pntDim : punto dimensionato
/// -> : bFaceExt, face : faccia di riferimento
/// -> : line : linea da orientare
/// -> : beta, alfa, bsPars, epsQ
/// <- : pStart, pEnd, pFace
/// - (<- : bool Esito
/// Risultati
internal bool CalcolaOrientedPoint(int nUnit, RalneVo.CadGeos.v2.CAD_PNT3D pntDim, bool bFaceExt, RalneVo.CadGeos.v2.CAD_FACE3D face, RalneVo.CadGeos.v2.CAD_LINE3D line,
double beta, double alfa, string bsPars, double epsQ,
ref RalneVo.CadGeos.v2.CAD_LINE3D pStart, ref RalneVo.CadGeos.v2.CAD_LINE3D pEnd, ref RalneVo.CadGeos.v2.CAD_LINE3D pFace)
{
// All three outputs start as copies of the input line, so any failure hands it back unchanged.
pStart.LineSet(line.p1, line.p2);
pEnd.LineSet(line.p1, line.p2);
pFace.LineSet(line.p1, line.p2);
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_CalcolaOrientedPoint] < 0) return false;
string fmt = RalneVo.CadGeos.v2.CadType.FormatMaxResolution;
string sep = RalneVo.CadGeos.v2.CAD_FACE3D.tec_str_sep;
// Same encoding as the point overload: maximum-resolution numbers joined with tec_str_sep.
string bsDim = pntDim.x.ToString(fmt) + sep + pntDim.y.ToString(fmt) + sep + pntDim.z.ToString(fmt);
string bsFace = face.p1.x.ToString(fmt) + sep + face.p1.y.ToString(fmt) + sep + face.p1.z.ToString(fmt) + sep
+ face.p2.x.ToString(fmt) + sep + face.p2.y.ToString(fmt) + sep + face.p2.z.ToString(fmt) + sep
+ face.p3.x.ToString(fmt) + sep + face.p3.y.ToString(fmt) + sep + face.p3.z.ToString(fmt);
// The line is sent as six numbers, p1 then p2.
string bsLine = line.p1.x.ToString(fmt) + sep + line.p1.y.ToString(fmt) + sep + line.p1.z.ToString(fmt) + sep
+ line.p2.x.ToString(fmt) + sep + line.p2.y.ToString(fmt) + sep + line.p2.z.ToString(fmt);
string bsStart = "";
string bsEnd = "";
string bsFaceRes = "";
// Same layout as the point overload, with the line in slot 5 in place of the point.
object[] arrPar = new object[] { nUnit, bsDim, bFaceExt, face.@or, bsFace, bsLine, beta, alfa, bsPars, epsQ, bsStart, bsEnd, bsFaceRes };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
// Indexes 10 to 12 are the by-reference result slots.
refFlags[10] = refFlags[11] = refFlags[12] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
// Shares its method name and its failure flag with the point overload.
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoCalcOrientedPoint, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_CalcolaOrientedPoint] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// All three results must be present; otherwise false is returned.
if (arrPar[10] != null && arrPar[11] != null && arrPar[12] != null)
{
// Each result is split on ';' and must hold six numbers, p1 then p2.
string[] arrVal = RalneVo.CadGeos.v2.CadType.CastStFromObj(arrPar[10].ToString()).Split(new char[] { ';' });
try
{
// An unparsable component becomes 0. A short list throws, is caught, and leaves the remaining
// components as they were.
double.TryParse(arrVal[0].Trim(), out pStart.p1.x);
double.TryParse(arrVal[1].Trim(), out pStart.p1.y);
double.TryParse(arrVal[2].Trim(), out pStart.p1.z);
double.TryParse(arrVal[3].Trim(), out pStart.p2.x);
double.TryParse(arrVal[4].Trim(), out pStart.p2.y);
double.TryParse(arrVal[5].Trim(), out pStart.p2.z);
}
catch
{
}
// End line, read the same way as the start.
arrVal = RalneVo.CadGeos.v2.CadType.CastStFromObj(arrPar[11].ToString()).Split(new char[] { ';' });
try
{
double.TryParse(arrVal[0].Trim(), out pEnd.p1.x);
double.TryParse(arrVal[1].Trim(), out pEnd.p1.y);
double.TryParse(arrVal[2].Trim(), out pEnd.p1.z);
double.TryParse(arrVal[3].Trim(), out pEnd.p2.x);
double.TryParse(arrVal[4].Trim(), out pEnd.p2.y);
double.TryParse(arrVal[5].Trim(), out pEnd.p2.z);
}
catch
{
}
// Face line, read the same way as the start.
arrVal = RalneVo.CadGeos.v2.CadType.CastStFromObj(arrPar[12].ToString()).Split(new char[] { ';' });
try
{
double.TryParse(arrVal[0].Trim(), out pFace.p1.x);
double.TryParse(arrVal[1].Trim(), out pFace.p1.y);
double.TryParse(arrVal[2].Trim(), out pFace.p1.z);
double.TryParse(arrVal[3].Trim(), out pFace.p2.x);
double.TryParse(arrVal[4].Trim(), out pFace.p2.y);
double.TryParse(arrVal[5].Trim(), out pFace.p2.z);
}
catch
{
}
}
else
{
bRes = false;
}
}
return bRes;
}
/// METODO
/// Ritorna le informazioni dell'utensile indicato.
/// nUnit : MM o INCH
/// -> : nMac
/// -> : nKind: RalneVo.CadGeos.v2.CadLanguage.ToolInfoSpesso.
/// <- : qValue
/// - (<- : bool Esito
/// Risultati
internal bool LeggiToolInfo(int nUnit, int nMac,
long nKind, string nName, ref double qValue)
{
// qValue is reset before any check, so early returns give 0.0.
qValue = 0.0;
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiToolInfo] < 0) return false;
// The result slot is at index 4.
object[] arrPar = new object[] { nUnit, nMac, nKind, nName, qValue };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
refFlags[4] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
// The four overloads of LeggiToolInfo call one component method. The argument count and the slot
// type select the form, and each form has its own flag.
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoGetToolInfo, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiToolInfo] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// A null result slot leaves qValue at 0.0.
if (arrPar[4] != null) qValue = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[4], 0.0);
}
return bRes;
}
/// METODO
/// Ritorna le informazioni dell'utensile indicato.
/// nUnit : MM o INCH
/// -> : nMac
/// -> : nKind: RalneVo.CadGeos.v2.CadLanguage.ToolInfoSpesso.
/// <- : sValue
/// - (<- : bool Esito
/// Risultati
internal bool LeggiToolInfo(int nUnit, int nMac,
long nKind, string nName, ref string sValue)
{
// Tracked by INST_LeggiToolInfoS.
sValue = "";
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiToolInfoS] < 0) return false;
object[] arrPar = new object[] { nUnit, nMac, nKind, nName, sValue };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
refFlags[4] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoGetToolInfo, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiToolInfoS] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// The returned slot is turned into text through ToString.
if (arrPar[4] != null) sValue = (string)arrPar[4].ToString();
}
return bRes;
}
/// METODO
/// Ritorna le informazioni dell'utensile indicato.
/// nUnit : MM o INCH
/// -> : nToolStore : numero magazzino.
/// -> : nKind: RalneVo.CadGeos.v2.CadLanguage.ToolInfoSpesso.
/// <- : qValue
/// - (<- : bool Esito
/// Risultati
internal bool LeggiToolInfo(int nUnit, int nMac, int nToolStore,
long nKind, string nName, ref double qValue)
{
// Adds the store number before nKind, which moves the result slot to index 5.
qValue = 0.0;
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiToolInfoN] < 0) return false;
object[] arrPar = new object[] { nUnit, nMac, nToolStore, nKind, nName, qValue };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
// Only index 5 is by reference.
refFlags[5] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoGetToolInfo, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiToolInfoN] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
if (arrPar[5] != null) qValue = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[5], 0.0);
}
return bRes;
}
/// METODO
/// Ritorna le informazioni dell'utensile indicato.
/// nUnit : MM o INCH
/// -> : nToolStore : numero magazzino.
/// -> : nKind: RalneVo.CadGeos.v2.CadLanguage.ToolInfoSpesso.
/// <- : sValue
/// - (<- : bool Esito
/// Risultati
internal bool LeggiToolInfo(int nUnit, int nMac, int nToolStore,
long nKind, string nName, ref string sValue)
{
// Tracked by INST_LeggiToolInfoNS.
sValue = "";
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiToolInfoNS] < 0) return false;
object[] arrPar = new object[] { nUnit, nMac, nToolStore, nKind, nName, sValue };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
refFlags[5] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoGetToolInfo, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiToolInfoNS] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// The returned slot is turned into text through ToString.
if (arrPar[5] != null) sValue = (string)arrPar[5].ToString();
}
return bRes;
}
/// METODO
/// Ritorna le informazioni dell'utensile indicato.
/// nUnit : MM o INCH
/// -> : nMac
/// -> : nKind: RalneVo.CadGeos.v2.CadLanguage.ToolInfoSpesso.
/// <- : qValue
/// - (<- : bool Esito
/// Risultati
internal bool LeggiPToolInfo(int nUnit, int nMac,
long nKind, string nName, ref double qValue)
{
// qValue is reset before any check, so early returns give 0.0.
qValue = 0.0;
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if ((int)arr_InstInvoke[(int)INST_TECNO.INST_LeggiPToolInfo] < 0) return false;
// Same layout as LeggiToolInfo, but sent to the NameTecnoGetPToolInfo method.
object[] arrPar = new object[] { nUnit, nMac, nKind, nName, qValue };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
refFlags[4] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoGetPToolInfo, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiPToolInfo] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// A null result slot leaves qValue at 0.0.
if (arrPar[4] != null) qValue = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[4], 0.0);
}
return bRes;
}
/// METODO
/// Ritorna le informazioni dell'utensile indicato.
/// nUnit : MM o INCH
/// -> : nMac
/// -> : nKind: RalneVo.CadGeos.v2.CadLanguage.ToolInfoSpesso.
/// <- : sValue
/// - (<- : bool Esito
/// Risultati
internal bool LeggiPToolInfo(int nUnit, int nMac,
long nKind, string nName, ref string sValue)
{
// Tracked by INST_LeggiPToolInfoS.
sValue = "";
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if ((int)arr_InstInvoke[(int)INST_TECNO.INST_LeggiPToolInfoS] < 0) return false;
object[] arrPar = new object[] { nUnit, nMac, nKind, nName, sValue };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
refFlags[4] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoGetPToolInfo, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiPToolInfoS] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// The returned slot is turned into text through ToString.
if (arrPar[4] != null) sValue = (string)arrPar[4].ToString();
}
return bRes;
}
/// METODO
/// Ritorna le informazioni dell'utensile indicato.
/// nUnit : MM o INCH
/// -> : nPToolStore : numero magazzino.
/// -> : nKind: RalneVo.CadGeos.v2.CadLanguage.ToolInfoSpesso.
/// <- : qValue
/// - (<- : bool Esito
/// Risultati
internal bool LeggiPToolInfo(int nUnit, int nMac, int nPToolStore, int nPos,
long nKind, string nName, ref double qValue)
{
// Store and position come before nKind, so the result slot is at index 6.
qValue = 0.0;
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if ((int)arr_InstInvoke[(int)INST_TECNO.INST_LeggiPToolInfoN] < 0) return false;
object[] arrPar = new object[] { nUnit, nMac, nPToolStore, nPos, nKind, nName, qValue };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
// Only index 6 is by reference.
refFlags[6] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoGetPToolInfo, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiPToolInfoN] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
if (arrPar[6] != null) qValue = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[6], 0.0);
}
return bRes;
}
/// METODO
/// Ritorna le informazioni dell'utensile indicato.
/// nUnit : MM o INCH
/// -> : nPToolStore : numero magazzino.
/// -> : nKind: RalneVo.CadGeos.v2.CadLanguage.ToolInfoSpesso.
/// <- : sValue
/// - (<- : bool Esito
/// Risultati
internal bool LeggiPToolInfo(int nUnit, int nMac, int nPToolStore, int nPos,
long nKind, string nName, ref string sValue)
{
// Tracked by INST_LeggiPToolInfoNS.
sValue = "";
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if ((int)arr_InstInvoke[(int)INST_TECNO.INST_LeggiPToolInfoNS] < 0) return false;
object[] arrPar = new object[] { nUnit, nMac, nPToolStore, nPos, nKind, nName, sValue };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
refFlags[6] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoGetPToolInfo, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiPToolInfoNS] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// The returned slot is turned into text through ToString.
if (arrPar[6] != null) sValue = (string)arrPar[6].ToString();
}
return bRes;
}
/// METODO
/// Ritorna le informazioni del magazzino indicato.
/// nUnit : MM o INCH
/// -> : nMac
/// -> : nKind: RalneVo.CadGeos.v2.CadLanguage.ImpiantoInfoSpesso.
/// <- : qValue
/// - (<- : bool Esito
/// Risultati
internal bool LeggiStoreInfo(int nUnit, int nMac,
long nKind, string nName, ref double qValue)
{
// qValue is reset before any check, so early returns give 0.0.
qValue = 0.0;
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiStoreInfo] < 0) return false;
object[] arrPar = new object[] { nUnit, nMac, nKind, nName, qValue };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
refFlags[4] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
// The four LeggiStoreInfo overloads share one component method, each with its own flag.
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoGetStoreInfo, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiStoreInfo] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// A null result slot leaves qValue at 0.0.
if (arrPar[4] != null) qValue = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[4], 0.0);
}
return bRes;
}
/// METODO
/// Ritorna le informazioni del magazzino indicato.
/// nUnit : MM o INCH
/// -> : nMac
/// -> : nKind: RalneVo.CadGeos.v2.CadLanguage.ImpiantoInfoSpesso.
/// <- : sValue
/// - (<- : bool Esito
/// Risultati
internal bool LeggiStoreInfo(int nUnit, int nMac,
long nKind, string nName, ref string sValue)
{
// Tracked by INST_LeggiStoreInfoS.
sValue = "";
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiStoreInfoS] < 0) return false;
object[] arrPar = new object[] { nUnit, nMac, nKind, nName, sValue };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
refFlags[4] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoGetStoreInfo, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiStoreInfoS] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// The returned slot is turned into text through ToString.
if (arrPar[4] != null) sValue = (string)arrPar[4].ToString();
}
return bRes;
}
/// METODO
/// Ritorna le informazioni del magazzino indicato.
/// nUnit : MM o INCH
/// -> : nStore : numero magazzino.
/// -> : nKind: RalneVo.CadGeos.v2.CadLanguage.ImpiantoInfoSpesso.
/// <- : qValue
/// - (<- : bool Esito
/// Risultati
internal bool LeggiStoreInfo(int nUnit, int nMac, int nStore, int nPos,
long nKind, string nName, ref double qValue)
{
qValue = 0.0;
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiStoreInfoN] < 0) return false;
// Store and position come before nKind, so the result slot is at index 6.
object[] arrPar = new object[] { nUnit, nMac, nStore, nPos, nKind, nName, qValue };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
// Only index 6 is by reference.
refFlags[6] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoGetStoreInfo, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiStoreInfoN] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
if (arrPar[6] != null) qValue = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[6], 0.0);
}
return bRes;
}
/// METODO
/// Ritorna le informazioni del magazzino indicato.
/// nUnit : MM o INCH
/// -> : nStore : numero magazzino.
/// -> : nKind: RalneVo.CadGeos.v2.CadLanguage.ImpiantoInfoSpesso.
/// <- : sValue
/// - (<- : bool Esito
/// Risultati
internal bool LeggiStoreInfo(int nUnit, int nMac, int nStore, int nPos,
long nKind, string nName, ref string sValue)
{
// Tracked by INST_LeggiStoreInfoNS.
sValue = "";
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiStoreInfoNS] < 0) return false;
object[] arrPar = new object[] { nUnit, nMac, nStore, nPos, nKind, nName, sValue };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
refFlags[6] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoGetStoreInfo, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiStoreInfoNS] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// The returned slot is turned into text through ToString.
if (arrPar[6] != null) sValue = (string)arrPar[6].ToString();
}
return bRes;
}
/// METODO
/// Nome magazzino.
/// - (-> : nMac
/// - (-> : nStore
/// - (<- : Nome
/// Risultati
internal string LeggiStoreName(int nMac, int nStore)
{
// Verifico se ha invocato l'oggetto
if (Instance == null) return "";
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiStoreName] < 0) return "";
// Machine first, then store.
object[] arrPar = new object[] { nMac, nStore };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoGetStoreName, arrPar);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiStoreName] = (oRes != null ? (short)1 : (short)-1);
// A null result and a disabled call both give an empty string.
if (oRes == null) return "";
return (string)oRes.ToString();
}
/// METODO
/// Ritorna le informazioni di Griglia.
/// nUnit : MM o INCH
/// -> : nMac
/// -> : nPunto : numero punto (da 1 a 15)
/// <- : qValX, qValY
/// - (<- : bool Esito
/// Risultati
internal bool LeggiGrigliaPunto(int nUnit, int nMac,
int nPunto, ref double qValX, ref double qValY)
{
// Both coordinates start at 0.0 so that any failure returns the origin.
qValX = 0.0;
qValY = 0.0;
// Verifico se ha invocato l'oggetto
if (Instance == null) return false;
// Verifico se ha riscontrato una anomalia nella passata chiamata
if (arr_InstInvoke[(int)INST_TECNO.INST_LeggiGrigliaPunto] < 0) return false;
// nPunto is passed unchecked. Values outside 1 to 15 are left for the component to handle.
object[] arrPar = new object[] { nUnit, nMac, nPunto, qValX, qValY };
ParameterModifier refFlags = new ParameterModifier(arrPar.Length);
// Indexes 3 and 4 are the by-reference X and Y.
refFlags[3] = refFlags[4] = true;
ParameterModifier[] byRef = new ParameterModifier[] { refFlags };
object oRes = locInvoke.InvokeCOMMethod(RalneVo.CadGeos.v2.CadLanguage.NameTecnoGetGridStudPnt, arrPar, byRef);
// Trace anomalie nel chiamare la funzione (così evito di continuare a ripetere ad ogni chiamata delle anomalie che
// rallenterebbero notevolmente il sistema se tutto è gestito su try/catch
// var : 0=esito chiamata
arr_InstInvoke[(int)INST_TECNO.INST_LeggiGrigliaPunto] = (oRes != null ? (short)1 : (short)-1);
bool bRes = false;
if (oRes != null)
{
bRes = RalneVo.CadGeos.v2.CadType.CastToBool(oRes.ToString(), false);
// Each coordinate is replaced only if its slot is non-null.
if (arrPar[3] != null) qValX = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[3], 0.0);
if (arrPar[4] != null) qValY = RalneVo.CadGeos.v2.CadType.CastToDbl(arrPar[4], 0.0);
}
return bRes;
}
}
}
