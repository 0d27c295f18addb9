using System;
using ISOCNC.ISO.Errors;
using RalneVo.Base.AlbatrosOLEInterface;
using System.Runtime.CompilerServices;

namespace ISOCNC.Controls
{
    public abstract class Alarm : IEquatable<Alarm>
    {
        #region Properties

        private readonly DateTime time;

        public DateTime Time
        {[MethodImpl(MethodImplOptions.NoInlining)] get { return time; }
        }

        protected string text;
        public string Text
        {[MethodImpl(MethodImplOptions.NoInlining)] get { return text; }
        }

        #endregion

[MethodImpl(MethodImplOptions.NoInlining)] protected Alarm(DateTime istante, string msg)
        {
            time = istante;
            text = msg;
        }

        #region Confronto

/// <summary>
/// Two alarms are equal only if they are the same subtype and that subtype's identifying fields
/// match. Time and Text are never compared, so the same alarm raised twice counts as a duplicate.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] public static bool operator ==(Alarm o1, Alarm o2)
        {
            // Questo metodo è stato defnito per via del fatto che l'operatore di uguaglianza è stato
            // ridefinito. Serve a verificare se i due parametri passati sono lo stesso riferimento.
            if (ReferenceEquals(o1, o2))
            {
                return true;
            }

            // Bisogna verificare poi se sussistono le condizioni per determinare l'uguaglianza fra i due oggetti:
            // il primo confronto verifica se anche soltanto uno dei due parametri è nullo
            if (((object)o1 == null && (object)o2 != null) || ((object)o1 != null && (object)o2 == null))
            {
                return false;
            }
            // oppure se sono istanze di tipi differenti
            if (o1 is ISOErrorAlarm && o2 is AlbyAlarm ||
                o1 is AlbyAlarm && o2 is ISOErrorAlarm)
            {
                return false;
            }

            // Siamo certi a questo punto, attraverso i controlli effettuati in precedenza, che siano di tipo uguale
            if (o1 is ISOErrorAlarm && o2 is ISOErrorAlarm)
            {
                ISOErrorAlarm iso1 = (ISOErrorAlarm)o1;
                ISOErrorAlarm iso2 = (ISOErrorAlarm)o2;
                return (iso1 == iso2);
            }
            else
            {
                AlbyAlarm alby1 = (AlbyAlarm)o1;
                AlbyAlarm alby2 = (AlbyAlarm)o2;
                return (alby1 == alby2);
            }
        }

[MethodImpl(MethodImplOptions.NoInlining)] public static bool operator !=(Alarm o1, Alarm o2)
        {
            return !(o1 == o2);
        }

[MethodImpl(MethodImplOptions.NoInlining)] public override bool Equals(object obj)
        {
            if (!(obj is Alarm))
            {
                return false;
            }

            Alarm typed = (Alarm)obj;
            return (this == typed);
        }

/// <summary>
/// Each alarm type overrides this with a hash of its identifying fields, so equal alarms hash
/// alike and hash-based collections such as Dictionary or HashSet treat them as duplicates.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)] bool IEquatable<Alarm>.Equals(Alarm other)
        {
            return (this == other);
        }

        #endregion

        #region Conversione a stringa

[MethodImpl(MethodImplOptions.NoInlining)] public override string ToString()
        {
            string Ret = "Istante: " + time.ToString(Util.ResUtil.Language.RES_DATE_TIME_FORMAT_C2);

            return Ret;
        }

        #endregion


    }

    /// <summary>
    /// Alarm raised by the ISO side, identified by line index and exception code only.
    /// ModuleNumber, the description and the extra info do not affect equality.
    /// </summary>
    public sealed class ISOErrorAlarm : Alarm, IEquatable<ISOErrorAlarm>
    {
        #region Proprietà

        private uint lineIndex;

        public uint LineIndex
        {[MethodImpl(MethodImplOptions.NoInlining)] get { return lineIndex; }
        }

        private ISOExceptionCode code;

        public ISOExceptionCode Code
        {[MethodImpl(MethodImplOptions.NoInlining)] get { return code; }
        }

        public string MainErrorDescription
        {[MethodImpl(MethodImplOptions.NoInlining)] get { return text; }
        }

        private String extraInfo;

        public String AdditionalInformation
        {[MethodImpl(MethodImplOptions.NoInlining)] get { return extraInfo; }
        }

        private ushort moduleNumber;

        public ushort ModuleNumber
        {[MethodImpl(MethodImplOptions.NoInlining)] get { return moduleNumber; }
        }

        #endregion

/// <summary>
/// The module number defaults to 0 when this overload is used.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] public ISOErrorAlarm(DateTime istante, uint indiceRiga, ISOExceptionCode code, String testo, String infoExtra) :
            base(istante, testo)
        {
            lineIndex = indiceRiga;
            this.code = code;
            extraInfo = infoExtra;
            moduleNumber = 0;
        }

[MethodImpl(MethodImplOptions.NoInlining)] public ISOErrorAlarm(DateTime istante, uint indiceRiga, ISOExceptionCode code, String testo,
            String infoExtra, ushort Module) :
            base(istante, testo)
        {
            lineIndex = indiceRiga;
            this.code = code;
            extraInfo = infoExtra;
            moduleNumber = Module;
        }

        #region Confronto

[MethodImpl(MethodImplOptions.NoInlining)] public static bool operator ==(ISOErrorAlarm o1, ISOErrorAlarm o2)
        {
            // Questo metodo è stato defnito per via del fatto che l'operatore di uguaglianza è stato
            // ridefinito. Serve a verificare se i due parametri passati sono lo stesso riferimento.
            if (ReferenceEquals(o1, o2))
            {
                return true;
            }

            // Bisogna verificare poi se sussistono le condizioni per determinare l'uguaglianza fra i due oggetti:
            // il primo confronto verifica se anche soltanto uno dei due parametri è nullo
            if (((object)o1 == null && (object)o2 != null) || ((object)o1 != null && (object)o2 == null))
            {
                return false;
            }

            // The private field can be read here because both operands are ISOErrorAlarm.
            if (o1.lineIndex != o2.lineIndex)
            {
                return false;
            }

            if (o1.Code != o2.Code)
            {
                return false;
            }

            return true;
        }

[MethodImpl(MethodImplOptions.NoInlining)] public static bool operator !=(ISOErrorAlarm o1, ISOErrorAlarm o2)
        {
            return !(o1 == o2);
        }

[MethodImpl(MethodImplOptions.NoInlining)] public override bool Equals(object obj)
        {
            if (!(obj is ISOErrorAlarm))
            {
                return false;
            }

            ISOErrorAlarm typed = (ISOErrorAlarm)obj;
            return (this == typed);
        }

[MethodImpl(MethodImplOptions.NoInlining)] public override int GetHashCode()
        {
            return lineIndex.GetHashCode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)] bool IEquatable<ISOErrorAlarm>.Equals(ISOErrorAlarm other)
        {
            return (this == other);
        }

        #endregion

        #region Conversione a stringa

[MethodImpl(MethodImplOptions.NoInlining)] public override string ToString()
        {
            string other = "Indice riga: " + lineIndex;
            string fix = "Codice: " + code;
            string descTesto = ", Descrizione Errore Principale: " + text + ", ";
            string descInfoExtra = ", Informazioni Aggiuntive: " + extraInfo + ", ";

            // Separators are also embedded in descTesto and descInfoExtra, so the output contains
            // doubled ", , " sequences.
            return base.ToString() + ", " + other + ", " + fix + ", " + descTesto + ", " + descInfoExtra;
        }

        #endregion

    }

    public sealed partial class AlbyAlarm : Alarm, IEquatable<AlbyAlarm>
    {
        #region Proprietà

        /// <summary>
        /// Name of the sender that marks an alarm as caused by user-interface actions. It is
        /// assigned in the static constructor.
        /// </summary>
        private readonly static string UserInterfaceActor;

        private AlbyAlarmKernelData kernelData;

[MethodImpl(MethodImplOptions.NoInlining)] internal AlbyAlarmKernelData GetAlbyKernelData() { return kernelData; }

        /// <summary>
        /// These properties read through kernelData without a null check, so an instance needs
        /// kernelData set before use or they throw NullReferenceException.
        /// </summary>
        public AlbyAlarmType Type
        {[MethodImpl(MethodImplOptions.NoInlining)] get { return kernelData.Type; }
        }

        public int ModuleNumber
        {[MethodImpl(MethodImplOptions.NoInlining)] get { return kernelData.ModuleNumber; }
        }

        public string Code
        {[MethodImpl(MethodImplOptions.NoInlining)] get { return kernelData.Code; }
        }

        public int Info
        {[MethodImpl(MethodImplOptions.NoInlining)] get { return kernelData.Info; }
        }

        private string sender;

        public string GeneratingTaskName
        {[MethodImpl(MethodImplOptions.NoInlining)] get { return sender; }
        }

        /// <summary>
        /// Ordinal string comparison with the "UserInterface" actor name. A null sender gives
        /// false.
        /// </summary>
        public bool UserInterfaceActionsRelated
        {[MethodImpl(MethodImplOptions.NoInlining)] get { return (sender == UserInterfaceActor); }
        }

        #endregion

        #region Confronto

/// <summary>
/// Identity is Type, ModuleNumber, Code and Info from the kernel data. The sender and the text are
/// ignored.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] public static bool operator ==(AlbyAlarm o1, AlbyAlarm o2)
        {
            // Questo metodo è stato defnito per via del fatto che l'operatore di uguaglianza è stato
            // ridefinito. Serve a verificare se i due parametri passati sono lo stesso riferimento.
            if (ReferenceEquals(o1, o2))
            {
                return true;
            }

            // Bisogna verificare poi se sussistono le condizioni per determinare l'uguaglianza fra i due oggetti:
            // il primo confronto verifica se anche soltanto uno dei due parametri è nullo
            if (((object)o1 == null && (object)o2 != null) || ((object)o1 != null && (object)o2 == null))
            {
                return false;
            }

            if (o1.Type != o2.Type)
            {
                return false;
            }

            if (o1.ModuleNumber != o2.ModuleNumber)
            {
                return false;
            }

            // Code is a string, so this compares ordinally by value, not by reference.
            if (o1.Code != o2.Code)
            {
                return false;
            }

            if (o1.Info != o2.Info)
            {
                return false;
            }

            return true;
        }

[MethodImpl(MethodImplOptions.NoInlining)] public static bool operator !=(AlbyAlarm o1, AlbyAlarm o2)
        {
            return !(o1 == o2);
        }

[MethodImpl(MethodImplOptions.NoInlining)] public override bool Equals(object obj)
        {
            if (!(obj is AlbyAlarm))
            {
                return false;
            }

            AlbyAlarm typed = (AlbyAlarm)obj;
            return (this == typed);
        }

[MethodImpl(MethodImplOptions.NoInlining)] public override int GetHashCode()
        {
            unchecked
            {
                int hash = ModuleNumber;
                hash = (hash * 397) ^ (Code == null ? 0 : Code.GetHashCode());
                hash = (hash * 397) ^ Info;
                return hash;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)] bool IEquatable<AlbyAlarm>.Equals(AlbyAlarm other)
        {
            return (this == other);
        }

        #endregion

        #region Conversione a stringa

[MethodImpl(MethodImplOptions.NoInlining)] public override string ToString()
        {
            string tipo = "Tipo: " + Type;
            string indModule = "Indice Modulo: " + ModuleNumber;
            string questCode = "Codice: " + Code;
            string taskCode = "Task Generante: " + GeneratingTaskName + ", ";
            // The text is quoted so that leading or trailing spaces stay visible.
            string descTxt = ", Testo: \"" + Text + "\"";
            string retStr = base.ToString() + ", " + tipo + ", " + indModule + ", " + questCode + ", " + taskCode + ", " + descTxt;

            return retStr;
        }

        #endregion
        static AlbyAlarm()
        {
            UserInterfaceActor = "UserInterface";
        }

    }
}
