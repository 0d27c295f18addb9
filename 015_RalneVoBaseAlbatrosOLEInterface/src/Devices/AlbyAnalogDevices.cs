using System;
using RalneVo.Base.Compiler;

namespace RalneVo.Base.AlbatrosOLEInterface.Devices {
	/// <summary>
	/// Descrive l'Analog Input.
	/// </summary>
	public sealed class AlbyAnalogInput : AlbyNotifierDevice {

        /// <summary>
        /// Delegato per l'evento Changed.
        /// </summary>
        /// <param name="sender">Il mittente dell'evento.</param>
        /// <param name="shortValueDeviceEA">Gli EventArgs specializzati.</param>
        public delegate void ChangeEventHandler(object sender, DeviceEventArgs<float> shortValueDeviceEA);

        /// <summary>
        /// Evento generato quando l'oggetto cambia stato
        /// </summary>
        public event ChangeEventHandler Changed {
            // Adding a handler always asks the notify manager to register, so each subscription is
            // counted once; adding the same handler twice registers twice.
            add {
                this.changed += value;
                notifyRegistrationManager.RegisterOnNotify();
            }
            // Deregistration runs before the handler is removed, and only for a handler that was
            // added.
            remove {
                if ((this.changed - value) != this.changed)
                    notifyRegistrationManager.DeregisterFromNotify();
                this.changed -= value;
            }
        }

        /// <summary>
        /// PositiveRange below passes the literal 100 rather than this constant; both must change
        /// together.
        /// </summary>
        internal static class PropertiesDispIDs {
            internal const int PositiveRange = 100;
        }

        /// <summary>
        /// Backing delegate for the custom Changed accessors; it is null while no handler is
        /// attached.
        /// </summary>
        private ChangeEventHandler changed;
        internal AlbyAnalogInput(AlbyDevice device) : base(device) {
            // Non c'è bisogno di chiamare GetDeviceType,
            // è impossibile costruire un oggetto con un tipo sbagliato
            act = ArgumentCompileType.AnalogInput;
        }

        /// <summary>
        /// Valore attuale dell'AnalogInput.
        /// </summary>
        public float Value {
            // Each read goes to the COM object through property 99; nothing is cached here, so two
            // reads may differ.
            get { return Convert.ToSingle(this.deviceCOMOM.GetProperty(99)); }
        }

        /// <summary>
        /// Determina se il range dell'AnalogInput è positivo.
        /// </summary>
        public bool PositiveRange {
            // Property 100 is read and written as a boolean; the setter wraps the value in a
            // one-element argument array.
            get { return Convert.ToBoolean(this.deviceCOMOM.GetProperty(100)); }
            set { this.deviceCOMOM.SetProperty(100,new object[]{value}); }
        }


        #region IAlbyNotify Membri di

        /// <summary>
        /// Chiamato dallo scheduler dei notify per alzare l'evento Changed.
        /// </summary>
        /// <param name="nMod">Indice del modulo interessato dall'evento.</param>
        /// <param name="nAddress">Indice del device dell'evento.</param>
        /// <param name="nKind">Tipo del device dell'evento.</param>
        /// <param name="nInfo"> Info.</param>
        /// <param name="dato">DefaultValue.</param>
        public void OnChange(short nMod, short nAddress, short nKind, short nInfo, object dato) {
            // With no handlers attached the notify is dropped and dato is not converted.
            if (this.changed != null) {
                // The payload arrives as object and is converted to float; a value that is not
                // convertible throws here, inside the scheduler call.
                DeviceEventArgs<float> eventArgs = new DeviceEventArgs<float>((Convert.ToSingle(dato)));
                this.changed(this,eventArgs);
            }
        }

        #endregion
	}

    /// <summary>
    /// Descrive l'Analog Output.
    /// </summary>
    public sealed class AlbyAnalogOutput : AlbyNotifierDevice {

        /// <summary>
        /// Delegato per l'evento Changed.
        /// </summary>
        /// <param name="sender">Il mittente dell'evento.</param>
        /// <param name="shortValueDeviceEA">Gli EventArgs specializzati.</param>
        public delegate void ChangeEventHandler(object sender, DeviceEventArgs<float> shortValueDeviceEA);

        /// <summary>
        /// Evento generato quando l'oggetto cambia stato
        /// </summary>
        public event ChangeEventHandler Changed {
            // Same pairing rule as the input: every add registers on notify once.
            add {
                this.changed += value;
                notifyRegistrationManager.RegisterOnNotify();
            }
            // Deregisters first, only for a handler that was added.
            remove {
                if ((this.changed - value) != this.changed)
                    notifyRegistrationManager.DeregisterFromNotify();
                this.changed -= value;
            }
        }

        private ChangeEventHandler changed;
        internal AlbyAnalogOutput(AlbyDevice device) : base(device) {
            // Non c'è bisogno di chiamare GetDeviceType,
            // è impossibile costruire un oggetto con un tipo sbagliato
            act = ArgumentCompileType.AnalogOutput;
        }

        /// <summary>
        /// Valore attuale dell'AnalogOutput.
        /// </summary>
        public float Value {
            // Property 99 serves as both the value read and the value written for the output.
            get { return Convert.ToSingle(this.deviceCOMOM.GetProperty(99)); }
            set { this.deviceCOMOM.SetProperty(99,new object[]{value}); }
        }

#region IAlbyNotify Membri di

        /// <summary>
        /// Chiamato dallo scheduler dei notify per alzare l'evento Changed.
        /// </summary>
        /// <param name="nMod">Indice del modulo interessato dall'evento.</param>
        /// <param name="nAddress">Indice del device dell'evento.</param>
        /// <param name="nKind">Tipo del device dell'evento.</param>
        /// <param name="nInfo"> Info.</param>
        /// <param name="dato">DefaultValue.</param>
        public void OnChange(short nMod, short nAddress, short nKind, short nInfo, object dato) {
            // Dropped when nobody listens; otherwise dato must be convertible to float.
            if (this.changed != null) {
                DeviceEventArgs<float> eventArgs = new DeviceEventArgs<float>((Convert.ToSingle(dato)));
                this.changed(this, eventArgs);
            }
        }

#endregion
	}
}
