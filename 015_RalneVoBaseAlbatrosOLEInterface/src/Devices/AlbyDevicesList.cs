/*
 * Exposes the devices of a subgroup as a read-only, enumerable list of typed wrappers. The device
 * count is read once from the subgroup's COM object and cached. The indexer builds a new wrapper
 * on every call: it first creates a plain AlbyDevice, reads its Type, and for variables and
 * vectors also reads the data type. The nested enumerator walks indices from 0 up to Count through
 * that indexer, so each enumeration creates fresh device objects. Axes lazily builds an
 * AlbyAxesList, which enumerates this list once and keeps only the AlbyAxis instances, so later
 * axis lookups reuse those objects.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using RalneVo.Base.Compiler;
using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;

namespace RalneVo.Base.AlbatrosOLEInterface.Devices {
    /// <summary>
    /// Lista dei device contenuti in un <see cref="AlbySubGroup"/>.
    /// </summary>
    public sealed class AlbyDevicesList : IEnumerable<AlbyDevice> {
        // subgroup contenitore
        private AlbySubGroup ownerAlbySubGroup;

        // utilizzata solo per gli Axes
        internal List<AlbyDevice> albyDevicesInternalList;

        /// <summary>
        /// Cached device count, with -1 meaning it has not been read from the subgroup yet; a real
        /// count of 0 is cached like any other value.
        /// </summary>
        private int count;
        /// <summary>
        /// Created by the first read of Axes and kept for the life of this list.
        /// </summary>
        private AlbyAxesList albyAxesList;

        // Chiamata SOLO dalla classe AlbyAxesList
        internal void CreateAndFillAlbyDevicesInternalList() {
            // Each element comes from the indexer, so this list holds its own wrapper instances,
            // separate from those returned by later indexer or enumerator calls.
            this.albyDevicesInternalList = new List<AlbyDevice>();
            // Count is read once into c, so the loop bound stays fixed while the list is filled.
            for(ushort i=0,c=this.Count;i<c;i++) {
                albyDevicesInternalList.Add(this[i]);
            }
        }

        internal AlbyDevicesList(AlbySubGroup ownerAlbySubGroup) {
            this.ownerAlbySubGroup = ownerAlbySubGroup;
            // The -1 sentinel defers the COM read until Count is first used, so constructing the
            // list costs no call to the subgroup.
            this.count = -1;
        }

        /// <summary>
        /// Numero degli elementi della lista.
        /// </summary>
        public ushort Count {
            get { 
                // lo "carica" al primo richiamo e poi lo "cachiamo"
                if (this.count == -1) {
                    // Property 4 of the subgroup's COM object supplies the number of devices.
                    object retVal = this.ownerAlbySubGroup.SubGroupCOMOM.GetProperty(4);
                    this.count = Convert.ToInt32(retVal);
                }
                // The cast to ushort keeps only the low 16 bits, so a stored value above 65535
                // wraps around.
                return (ushort)this.count; 
            }
        }

        /// <summary>
        /// Indicizzatore.
        /// </summary>
        public AlbyDevice this[ushort deviceIndex] {
            get {
                // Since the index is unsigned, this single check covers every invalid value; with
                // Count 3, index 3 throws and indices 0 to 2 pass.
                if (deviceIndex >= this.Count) {
                    throw new IndexOutOfRangeException();
                }

                // A plain AlbyDevice is needed first because the Type property that picks the
                // wrapper is read through it.
                AlbyDevice retVal = new AlbyDevice(this.ownerAlbySubGroup, deviceIndex);

                // Per calcolare il tipo ci serve già un AlbyDevice
                AlbyDevice.DeviceType devType = retVal.Type;
                // A type with no matching case falls through and returns the plain AlbyDevice
                // unchanged.
                switch(devType)
                {
                    case AlbyDevice.DeviceType.AnalogInput:
                        retVal = new AlbyAnalogInput(retVal);
                        break;
                    case AlbyDevice.DeviceType.AnalogOutput:
                        retVal = new AlbyAnalogOutput(retVal);
                        break;
                    case AlbyDevice.DeviceType.Axis:
                        retVal = new AlbyAxis(retVal);
                        break;
                    case AlbyDevice.DeviceType.Counter:
                        retVal = new AlbyCounter(retVal);
                        break;
                    case AlbyDevice.DeviceType.DigitalInput:
                        retVal = new AlbyDigitalInput(retVal);
                        break;
                    case AlbyDevice.DeviceType.DigitalOutput:
                        retVal = new AlbyDigitalOutput(retVal);
                        break;
                    case AlbyDevice.DeviceType.FlagBit:
                        retVal = new AlbyFlagBit(retVal);
                        break;
                    case AlbyDevice.DeviceType.FlagPort:
                        retVal = new AlbyFlagPort(retVal);
                        break;
                    case AlbyDevice.DeviceType.FlagSwitch:
                        retVal = new AlbyFlagSwitch(retVal);
                        break;
                    case AlbyDevice.DeviceType.GPLFunction:
                        retVal = new AlbyFunction(retVal);
                        break;
                    case AlbyDevice.DeviceType.InputNibble:
                        retVal = new AlbyInputNibble(retVal);
                        break;
                    case AlbyDevice.DeviceType.InputPort:
                        retVal = new AlbyInputPort(retVal);
                        break;
                    case AlbyDevice.DeviceType.OutputNibble:
                        retVal = new AlbyOutputNibble(retVal);
                        break;
                    case AlbyDevice.DeviceType.OutputPort:
                        retVal = new AlbyOutputPort(retVal);
                        break;
                    case AlbyDevice.DeviceType.Matrix:
                        retVal = new Variables.AlbyMatrix(retVal);
                        break;
                    case AlbyDevice.DeviceType.Timer:
                        retVal = new AlbyTimer(retVal);
                        break;
                    case AlbyDevice.DeviceType.Variable:
                        // Variables need a second lookup: the AlbySimpleVariable is built only to
                        // read its data type, and the final wrapper is built from it.
                        Variables.AlbySimpleVariable simpleVar = new Variables.AlbySimpleVariable(retVal);
                        switch (simpleVar.Type) {
                            case AlbyVar.DataType.Char:
                                retVal = new Variables.AlbySimpleVariable.Char(simpleVar);
                                break;
                            case AlbyVar.DataType.Integer:
                                retVal = new Variables.AlbySimpleVariable.Integer(simpleVar);
                                break;
                            case AlbyVar.DataType.Float:
                                retVal = new Variables.AlbySimpleVariable.Float(simpleVar);
                                break;
                            case AlbyVar.DataType.Double:
                                retVal = new Variables.AlbySimpleVariable.Double(simpleVar);
                                break;
                            case AlbyVar.DataType.String:
                                retVal = new Variables.AlbySimpleVariable.String(simpleVar);
                                break;
                        }
                        // If the data type matches no inner case, retVal remains the plain
                        // AlbyDevice, not the intermediate simpleVar.
                        break;
                    case AlbyDevice.DeviceType.Vector:
                        // Vectors follow the same two-step pattern, picking the typed vector class
                        // from the data type.
                        Variables.AlbyVector vector = new Variables.AlbyVector(retVal);
                        switch (vector.Type) {
                            case AlbyVar.DataType.Char:
                                retVal = new Variables.AlbyVector.CharVector(vector);
                                break;
                            case AlbyVar.DataType.Integer:
                                retVal = new Variables.AlbyVector.IntegerVector(vector);
                                break;
                            case AlbyVar.DataType.Float:
                                retVal = new Variables.AlbyVector.FloatVector(vector);
                                break;
                            case AlbyVar.DataType.Double:
                                retVal = new Variables.AlbyVector.DoubleVector(vector);
                                break;
                            case AlbyVar.DataType.String:
                                retVal = new Variables.AlbyVector.StringVector(vector);
                                break;
                        }
                        break;
                }
                // Nothing is cached, so two reads of the same index return two distinct objects.
                return retVal;
            }
        }

        #region IEnumerable<AlbyDevice> Membri di

        /// <summary>
        /// Permette l'enumerazione dei devices contenuti nella lista.
        /// </summary>
        /// <returns>Restituisce l'enumeratore della lista
        /// dei device.</returns>
        public IEnumerator<AlbyDevice> GetEnumerator() {
            // This public method is the one foreach uses, which makes it the normal way to
            // enumerate the list.
            return new AlbyAlbyDevicesEnumerator(this);            
        }

        /// <summary>
        /// Enumeratore dei device "espositi" tramite questa lista.
        /// Usa l'indicizzatore.
        /// </summary>
        public sealed class AlbyAlbyDevicesEnumerator :
            IEnumerator<AlbyDevice> {

            // il proprietario
            private AlbyDevicesList ownerDevicesExposer;
            
            // enumeratore corrente
            private int currentAlbyDeviceIndex;

            internal AlbyAlbyDevicesEnumerator(AlbyDevicesList ownerDevicesExposer) {
                this.ownerDevicesExposer = ownerDevicesExposer;

                // Starting at -1 puts the enumerator before the first element, so the first
                // MoveNext moves it to index 0.
                this.currentAlbyDeviceIndex = -1;
            }

            #region IEnumerator<AlbyDevice> Components

            /// <summary>
            /// Restituisce il prossimo device della lista.
            /// </summary>
            /// <returns></returns>
            public bool MoveNext() {
                // The index is incremented before the comparison. With Count 2, the calls return
                // true at 0, true at 1 and false at 2; with Count 0, the first call returns false.
                return ++this.currentAlbyDeviceIndex < this.ownerDevicesExposer.Count;
            }

            /// <summary>
            /// Restituisce l'AlbyDevice corrente.
            /// </summary>
            /// <exception cref="InvalidOperationException">
            /// Se l'enumeratore non è correntemente
            /// posizionato su un elemento valido
            /// </exception>
            public AlbyDevice Current {
                get {
                    // Count is checked again on each read, so Current throws both before the first
                    // MoveNext and once the index has run past the end.
                    if (this.currentAlbyDeviceIndex < 0 || this.currentAlbyDeviceIndex >= this.ownerDevicesExposer.Count) {
                        throw new InvalidOperationException();
                    }
                    // Each read of Current goes through the indexer, so reading it twice at the
                    // same position gives two separate objects.
                    return (this.ownerDevicesExposer[(ushort)this.currentAlbyDeviceIndex]);
                }
            }

            #endregion

            #region IEnumerator<AlbyDevice> Explicit Components
            /// <summary>
            /// The explicit generic member repeats the public Current logic, so both give the same
            /// result.
            /// </summary>
            AlbyDevice IEnumerator<AlbyDevice>.Current {
                get {
                    // v. sopra
                    if (this.currentAlbyDeviceIndex < 0 || this.currentAlbyDeviceIndex >= this.ownerDevicesExposer.Count) {
                        throw new InvalidOperationException();
                    }
                    return (this.ownerDevicesExposer[(ushort)this.currentAlbyDeviceIndex]);
                }
            }

            /// <summary>
            /// The non-generic Current always throws, which means code that sees this enumerator
            /// only as IEnumerator cannot read elements.
            /// </summary>
            object IEnumerator.Current {
                get { throw new NotImplementedException("Non dovrebbe mai venire chiamata..."); }
            }

            #endregion

            #region IEnumerator<AlbyDevice> Membri di

            /// <summary>
            /// Ripristina la posizione dell'enumeratore.
            /// </summary>
            /// <remarks>Il comportamento di questo metodo è
            /// indefinito nella circostanza in cui la lista
            /// viene modificata dall'ultima chiamata a MoveNext()</remarks>
            public void Reset() {
                // Resetting to -1 restores the state set by the constructor, so the next MoveNext
                // starts again from index 0.
                this.currentAlbyDeviceIndex = -1;
            }

            /// <summary>
            /// Metodo non implementato.
            /// </summary>
            public void Dispose() {
                // nothing to do...
            }

            #endregion
        }

        #endregion

        #region IEnumerable Membri di

        /// <summary>
        /// Non implementato.
        /// </summary>
        /// <remarks>Non dovrebbe mai venire chiamato.</remarks>
        /// <exception cref="NotImplementedException">Sempre.</exception>
        IEnumerator IEnumerable.GetEnumerator() {
            // Enumerating through the non-generic IEnumerable interface always throws this
            // exception.
            throw new NotImplementedException("Non dovrebbe mai venire chiamata...");
        }

        #endregion

        /// <summary>
        /// Proprietà per ottenere la lista degli assi contenuti
        /// nel container.<br/>
        /// Inizializzazione lenta.
        /// </summary>
        public AlbyAxesList Axes {
            get {
                // The axes list is built only once, so devices that the subgroup reports after
                // this first read do not appear in it.
                if (this.albyAxesList == null) {
                    this.albyAxesList = new AlbyAxesList(this);
                }
                return this.albyAxesList;
            }
        }

        /// <summary>
        /// Lista degli assi contenuti nel container.
        /// </summary>
        public sealed class AlbyAxesList : IEnumerable<AlbyAxis> {
            private AlbyDevicesList containerAlbyDevicesList;
            private List<AlbyAxis> albyAxesInternalList;

            internal  AlbyAxesList(AlbyDevicesList containerAlbyDevicesList) {
                this.containerAlbyDevicesList = containerAlbyDevicesList;
                // The device list's internal list is filled the first time any axes list is
                // created for it, and only then.
                if (this.containerAlbyDevicesList.albyDevicesInternalList == null) {
                    this.containerAlbyDevicesList.CreateAndFillAlbyDevicesInternalList();
                }

                this.albyAxesInternalList = new List<AlbyAxis>();
                // This foreach goes through GetEnumerator and the indexer, creating a new wrapper
                // for every device; the as cast keeps only those built as AlbyAxis.
                foreach (AlbyDevice device in containerAlbyDevicesList) {
                    AlbyAxis axis = device as AlbyAxis;
                    if (axis != null) {
                        this.albyAxesInternalList.Add(axis);
                    }
                }
            }

            /// <summary>
            /// Numero degli assi contenuti nel container.
            /// </summary>
            public ushort Count {
                get {
                    // The count comes from the snapshot taken in the constructor, without a new
                    // query to the subgroup.
                    return (ushort)this.albyAxesInternalList.Count;
                }
            }

            /// <summary>
            /// Indicizzatore.
            /// </summary>
            public AlbyAxis this[ushort axisIndex] {
                get {
                    // The index is passed straight to List<T>, so an index at or above Count
                    // throws ArgumentOutOfRangeException.
                    return this.albyAxesInternalList[axisIndex];
                }
            }

            #region IEnumerable<AlbyAxis> Membri di

            /// <summary>
            /// The iterator yields the stored instances in device order, so repeated enumerations
            /// return the same objects.
            /// </summary>
            public IEnumerator<AlbyAxis> GetEnumerator() {
                foreach (AlbyAxis axis in this.albyAxesInternalList) {
                    yield return axis;
                }
            }
            #endregion

            #region IEnumerable Membri di

            IEnumerator IEnumerable.GetEnumerator() {
                // As with the device list, enumerating through the non-generic interface always
                // throws.
                throw new NotImplementedException("Non dovrebbe mai venire chiamata...");
            }

            #endregion
        }
    }


}
