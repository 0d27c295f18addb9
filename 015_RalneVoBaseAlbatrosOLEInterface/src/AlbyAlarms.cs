/*
 * Holds alarm records that do not change after construction: a module number, a code string and an
 * integer info value, all set in the constructor, with the concrete kind reported by the abstract
 * Type property. The middle abstract layer adds a message text in the current language. Three
 * sealed types set Type to Message, SystemError or CycleError and add no data. Each layer's
 * ToString appends to its base's text, so every kind prints in the same format.
 */
using System;

namespace RalneVo.Base.AlbatrosOLEInterface
{
	//**************************************************

	#region AlbyAlarmKernelData
	public abstract class AlbyAlarmKernelData
	{
		/// <summary>
		/// These backing fields are assigned only by the constructor and exposed through getters
		/// only, so an instance never changes after creation.
		/// </summary>
		private Int16 nMod;
		private string code;
		private Int32 nInfo;

		public Int16 ModuleNumber { get { return nMod; } }
		public string Code { get { return code; } }
		public Int32 Info { get { return nInfo; } }
	
		/// <summary>
		/// Each sealed subclass returns one fixed AlbyAlarmType member here; this is the only
		/// member that tells the three kinds apart.
		/// </summary>
		public abstract AlbyAlarmType Type { get; }
		protected AlbyAlarmKernelData( Int16 nMod, string code, Int32 nInfo ) {
			this.nMod = nMod;
			this.code = code;
			this.nInfo = nInfo;
		}

		/// <summary>
		/// A null code prints as nothing, because string concatenation treats null as empty.
		/// </summary>
		public override string ToString() {
			return "nMod = " + nMod + ", code = " + code + ", nInfo = " + nInfo;
		}
	}
	#endregion

	//**************************************************

	#region AlbyCurrentLanguageAlarmKernelData
	public abstract class AlbyCurrentLanguageAlarmKernelData : AlbyAlarmKernelData
	{
		private string currentLanguageText;

		public string CurrentLanguageText { get { return currentLanguageText; } }

		protected AlbyCurrentLanguageAlarmKernelData( Int16 nMod, string code, Int32 nInfo, string msg ) : base( nMod, code, nInfo ) {
			this.currentLanguageText = msg;
		}

		/// <summary>
		/// Example: nMod 1, code E7, nInfo 5 and message Stop give nMod = 1, code = E7, nInfo = 5,
		/// msg = "Stop".
		/// </summary>
		public override string ToString() {
			return base.ToString() + ", msg = \"" + currentLanguageText + "\"";
		}
	} 
	#endregion

	//**************************************************

	#region AlbyMessageData
	public sealed class AlbyMessageData : AlbyCurrentLanguageAlarmKernelData
	{

		#region Proprietà
		public override AlbyAlarmType Type { get { return AlbyAlarmType.Message; } }
		#endregion

		#region Costruttori
		public AlbyMessageData( Int16 nMod, string code, Int32 nInfo, string msg ) : base( nMod, code, nInfo, msg ) { }
		#endregion

	}
	#endregion

	//**************************************************

	#region AlbySystemErrorData
	public sealed class AlbySystemErrorData : AlbyCurrentLanguageAlarmKernelData
	{

		#region Proprietà
		public override AlbyAlarmType Type { get { return AlbyAlarmType.SystemError; } }
		#endregion

		#region Costruttori
		public AlbySystemErrorData( Int16 nMod, string code, Int32 nInfo, string msg ) : base( nMod, code, nInfo, msg ) { }
		#endregion

	}
	#endregion

	//**************************************************

	#region AlbyCycleErrorData

	public sealed class AlbyCycleErrorData : AlbyCurrentLanguageAlarmKernelData
	{

		#region Proprietà
		public override AlbyAlarmType Type { get { return AlbyAlarmType.CycleError; } }
		#endregion

		#region Costruttori
		public AlbyCycleErrorData( Int16 nMod, string code, Int32 nInfo, string msg ) : base( nMod, code, nInfo, msg ) { }
		#endregion

	}
	#endregion

	//**************************************************

}
