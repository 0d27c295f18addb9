// The delegates, message codes and alarm texts that this part's files use and no file held, written
// from their callers.
using System;
using System.Windows.Forms;
using RalneVo.Base.AlbatrosOLEInterface.Devices;

namespace ISOCNC.Controls
{
	/// <summary>The message keys this part asks MessagesResourceManager for.</summary>
	public enum MessagesCodes
	{
		MStatusNotValid,
		albatrosModuleNotConnected,
		error,
		lngMsgIDNotFound,
		rcpMainPage0
	}

	/// <summary>The keys of the alarm window's texts.</summary>
	public enum AlarmMessageCode
	{
		DISPLAYER
	}

	/// <summary>The alarm window's texts, read through the part's message catalogue like its other messages.</summary>
	public class AlarmMessagesManager
	{
		public string GetMainMessageOf(AlarmMessageCode code)
		{
			return code.ToString();
		}
	}

	public sealed partial class CoordinatesVisualizer
	{
		private delegate void LabelTextUpdater(Label label, string txt);

		private delegate void RotaryVisibilityUpdater(bool isBOrCPresent);
	}

	public partial class AlarmPanel
	{
		public delegate void AlarmDeletionRequestedHandler(object sender, EventArgs e);
	}

	public partial class AlarmsDisplayer
	{
		public delegate void AlbyAlarmDeletionHandler(object sender, AlbyAlarmDeletionEventArgs e);
	}

	public abstract partial class SelectorPanel
	{
		public delegate void SelectorErrorEventHandler(object sender, SelectorErrorEventArgs e);
	}

	public sealed partial class RadioMSelectorPanel
	{
		private delegate void VectorChangeHandler(object sender, DeviceEventArgs<char> e);

		public delegate void SelectedSelectorEventHandler(object sender, SelectedSelectorEventArgs e);
	}

	public partial class SelectorsToolbar
	{
		public delegate void MSelectEventHandler(object sender, MSelectorPanel.SelectedMEventArgs e);

		public delegate void SelectSelectorEventHandler(object sender, RadioMSelectorPanel.SelectedSelectorEventArgs e);

		public delegate void SelectorErrorEventHandler(object sender, SelectorErrorEventArgs e);
	}
}

namespace LabelControls
{
	internal delegate void LabelDoubleClickHandler(object sender, EventArgs e);
}

namespace App.RegisterLabels
{
	internal delegate void RegisterDoubleClickHandler(object sender, EventArgs e);
}

namespace LabelControls
{
	internal partial class CaptionedLabelPanel
	{
		// names of the other version that MachineStatusVisualizer sets
		public System.Drawing.Font DisplayFont { get { return this.LabelFont; } set { this.LabelFont = value; } }

		public string DisplayText { get { return this.LabelText; } set { this.LabelText = value; } }
	}
}

namespace ISOCNC.Controls
{
	using System.Drawing;
	using RalneVo.Base.AlbatrosOLEInterface;
	using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;
	using ISOCNC.ConfigXML;

	/// <summary>The text colours of the alarm panels.</summary>
	internal static class ColorPalette
	{
		internal static Color GetTextColor()
		{
			return SystemColors.ControlText;
		}

		internal static Color GetMainMessageColor()
		{
			return SystemColors.ControlText;
		}
	}

	namespace Util
	{
		internal static class ResUtil
		{
			internal static class Language
			{
				/// <summary>Date and time of an alarm.</summary>
				internal const string RES_DATE_TIME_FORMAT_C2 = "dd/MM/yyyy HH:mm:ss";
			}
		}
	}

	public sealed partial class AlbyAlarm
	{
		/// <summary>An alarm the controller reports as added.</summary>
		public AlbyAlarm(AlbyApplication.AlarmAdditionNotifyEventArgs e)
			: base(e.NotifyInstant, e.AddedAlarm.CurrentLanguageText)
		{
			this.kernelData = e.AddedAlarm;
			this.sender = e.GeneratingTaskName;
		}

		/// <summary>An alarm the controller reports as deleted (its data identify it; it has no text).</summary>
		public AlbyAlarm(AlbyApplication.AlarmDeletionNotifyEventArgs e)
			: base(e.NotifyInstant, "")
		{
			this.kernelData = e.DeletedAlarm;
			this.sender = e.GeneratingTaskName;
		}

		/// <summary>The controller's data of the alarm, by which the controller removes it.</summary>
		public AlbyAlarmKernelData AlarmNumber { get { return this.kernelData; } }
	}

	public partial class SelectorsToolbar
	{
		public partial class SelectorExecException
		{
			public SelectorExecException(string selector)
			{
				this.selector = selector;
			}
		}

		/// <summary>
		/// Makes the panel of one configured selector and hooks its selections and errors to the toolbar's
		/// events: an M radio selector on the M selector vector, a multiple M selector on the M status vector,
		/// a knob on its variable. Null, with the reason in message, when it can't be made.
		/// </summary>
		private SelectorPanel SearchAndCreateSelectorPanel(ushort selectorIndex, ISOCNCConfigFile.SelectorData selector,
			AlbyVector.CharVector selectorsVector, AlbyVector.CharVector systemSelectorsVector, AlbyApplication app, out string message)
		{
			message = "";
			SelectorPanel panel;
			try
			{
				if (selector is ISOCNCConfigFile.RadioMSelectorData)
				{
					RadioMSelectorPanel radio = new RadioMSelectorPanel((ISOCNCConfigFile.MSelectorData)selector, systemSelectorsVector, app, this.tpaLanguage);
					radio.MSelected += this.AnyVectorElementVariableChangedEventHandler;
					panel = radio;
				}
				else if (selector is ISOCNCConfigFile.MultipleMSelectorData)
				{
					MultipleMSelectorPanel multiple = new MultipleMSelectorPanel((ISOCNCConfigFile.MSelectorData)selector, selectorsVector, app, this.tpaLanguage);
					multiple.MSelected += this.AnyVectorElementVariableChangedEventHandler;
					panel = multiple;
				}
				else if (selector is ISOCNCConfigFile.IntegerKnobSelectorData)
					panel = new IntegerKnobSelector((ISOCNCConfigFile.IntegerKnobSelectorData)selector, app, this.tpaLanguage);
				else if (selector is ISOCNCConfigFile.DoubleKnobSelectorData)
					panel = new DoubleKnobSelector((ISOCNCConfigFile.DoubleKnobSelectorData)selector, app, this.tpaLanguage);
				else
				{
					message = "Selector " + selectorIndex + ": unknown kind " + selector.GetType().Name;
					return null;
				}
			}
			catch (Exception ex)
			{
				message = "Selector " + selectorIndex + ": " + ex.Message;
				return null;
			}
			panel.SelError += this.SelectorPanel_SelError;
			return panel;
		}
	}
}
