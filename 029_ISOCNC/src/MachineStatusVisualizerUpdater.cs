using System;

using RalneVo.Base;
using static RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbyVector;
using static RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbySimpleVariable;

using ISOCNC.Controls;
using ISOCNC.ISO;
using static ISOCNC.ISOFluxes.FWManagedISOFlux;

namespace ISOCNC
{
	/// <summary>
    /// Updates the machine status visualizer from a set of albatros variables. Include registers, outfit and switches
	/// </summary>
	internal sealed class MachineStatusVisualizerUpdater : IDisposable
	{
		#region Private variables

		private MachineStatusVisualizer msV;
		private DoubleVector registersVector = null;
        private IntegerVector outfitStatusVector = null;
        private CharVector activeMVector = null;
        private RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbySimpleVariable.Double sVariable = null;
        private FValue fVariable = null;
        private ActiveGs activeGs = null;

		#endregion Private variables

		#region Constructors

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MachineStatusVisualizerUpdater(MachineStatusVisualizer msV, DoubleVector registersVector, 
        		CharVector activeMVector, IntegerVector outfitStatusVector,
			ActiveGs activeGs, RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbySimpleVariable.Double sVariable, 
			FValue fVariable)
                : base()
        {
            // Every source is dereferenced below to attach handlers, so none of the arguments may
            // be null.
            this.msV = msV;
            this.registersVector = registersVector;
            this.activeMVector = activeMVector;
            this.outfitStatusVector = outfitStatusVector;
            this.sVariable = sVariable;
            this.fVariable = fVariable;
            this.activeGs = activeGs;

			//Initialize MachineStatusVisualizer event listeners

			//registers
            for (ushort i = 0; i < this.registersVector.RowsCount; i++)
            {
                this.registersVector[i].Changed += new DoubleVector.DoubleVectorElement.ChangeEventHandler(this.UpdateRegistryValue);
            }

			//Active M values
			bool mMatch;
			int mDisplayerIdx;
            int mValuesIdx;
			// Each element of the active M vector gets a handler only if some M displayer lists
			// the M number equal to the row index plus one. For example, a displayer listing M 5
			// subscribes row 4. Rows that no displayer shows are never subscribed, so their
			// changes are ignored.
			for(ushort msActMVecIdx = 0; msActMVecIdx < activeMVector.RowsCount; msActMVecIdx++)
			{

				//Look through M Displayers
				for(mDisplayerIdx = 0; mDisplayerIdx < msV.ActiveMVisualizer.MDisplayers.Count; mDisplayerIdx++)
				{
			
					mMatch = false;
			
					//Look through current M Displayer m values
					for(mValuesIdx = 0; mValuesIdx < msV.ActiveMVisualizer.MDisplayers[mDisplayerIdx].MValues.Count; mValuesIdx++)
					{
				
						//Check if the register number and displayer number are the same (reg numbers starts from 1 while register array from 0)
						if((msV.ActiveMVisualizer.MDisplayers[mDisplayerIdx].MValues[mValuesIdx] - 1) == msActMVecIdx)
						{
							//Active M event listener
							this.activeMVector[msActMVecIdx].Changed += new CharVector.CharVectorElement.ChangeEventHandler(this.UpdateActiveMValue); 
							mMatch = true;
							break;
						}//End if register row is equal to M display value
					}//for m values

					// Stop at the first displayer that lists this M. If two displayers list the
					// same M number, carrying on would attach a second handler and every change
					// would be applied twice.
					if(mMatch) break;

				}//for mDisplayers

			}//for msActMVecIdx

			//Outfit: head, tool holder, tool
			this.outfitStatusVector[(ushort)0].Changed += new IntegerVector.IntegerVectorElement.ChangeEventHandler(this.outfit_HeadChanged);
			// Row 1 carries the tool holder number.
			this.outfitStatusVector[(ushort)1].Changed += new IntegerVector.IntegerVectorElement.ChangeEventHandler(this.outfit_ToolHolderChanged);
			// Row 2 carries the tool number.
			this.outfitStatusVector[(ushort)2].Changed += new IntegerVector.IntegerVectorElement.ChangeEventHandler(outfit_ToolChanged);

			//active g's
			activeGs.MotionGSet += new ActiveGs.MotionGSettingEventHandler(activeGs_MotionGSet);
			// The active G handlers are attached here; the Dispose method below removes them.
			activeGs.MotionGReset += new ActiveGs.MotionGResettingEventHandler(activeGs_MotionGReset);
			activeGs.MotionGChanged += new ActiveGs.MotionGChangeEventHandler(activeGs_MotionGChanged);
			activeGs.PlaneSelectionGChanged += new ActiveGs.PlaneSelectionGChangeEventHandler(activeGs_PlaneSelectionGChanged);
			activeGs.FaceCoordinateSystemGChanged += new ActiveGs.FaceCoordinateSystemGChangeEventHandler(activeGs_FaceCoordinateSystemGChanged);
			activeGs.FeedRateModeGChange += new ActiveGs.FeedRateModeGChangeEventHandler(activeGs_FeedRateModeGChange);
			activeGs.InterpolationTypeGChanged += new ActiveGs.InterpolationTypeGChangeEventHandler(activeGs_InterpolationTypeGChanged);
			activeGs.ProfileReductionGChanged += new ActiveGs.ProfileReductionGChangeEventHandler(activeGs_ProfileReductionGChanged);
			activeGs.ToolRadiusCompensationGChanged += new ActiveGs.ToolRadiusCompensationGChangeEventHandler(activeGs_ToolRadiusCompensationGChanged);
			activeGs.UnitsSystemGChanged += new ActiveGs.UnitsSystemGChangeEventHandler(activeGs_UnitsSystemGChanged);
			activeGs.DistanceModeGChanged += new ActiveGs.DistanceModeGChangeEventHandler(activeGs_DistanceModeGChanged);

            //S variable
            this.sVariable.Changed += new RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbySimpleVariable.Double.ChangeEventHandler(this.sVariable_Changed);

            //F variable
            this.fVariable.Changed += new FValue.ChangedEventHandler(this.fVariable_Changed);

        }//end Constructor

        #endregion Constructors

		#region IDisposable implementation

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Do NOT change this code: the generic dispose logic must be written
            // in the Dispose(bool) method.
            this.Dispose(true);
            // All handlers have already been detached, so the finalizer has nothing left to do and
            // is skipped.
            GC.SuppressFinalize(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Dispose(bool disposing)
        {
            // This guard makes repeated calls to Dispose do nothing after the first.
            if (!this.disposed)
            {
            	// If disposing equals true, dispose all managed  
                // and unmanaged resources.  
                if (disposing)
                {
					//registers
                    for (ushort i = 0; i < this.registersVector.RowsCount; i++)
                    {
                        // Removing through a freshly created delegate still detaches the handler,
                        // because delegates compare equal by target and method.
                        this.registersVector[i].Changed -= new DoubleVector.DoubleVectorElement.ChangeEventHandler(this.UpdateRegistryValue);
                    }

					//Active M values
					bool mMatch;
					int mDisplayerIdx;
					int mValuesIdx;
					// This repeats the constructor's matching exactly, so it detaches the same
					// rows it attached. It relies on the displayers' M values being unchanged
					// since construction; otherwise some handlers stay attached.
					for (ushort msActMVecIdx = 0; msActMVecIdx < this.activeMVector.RowsCount; msActMVecIdx++)
					{
						//Look through M Displayers
						for(mDisplayerIdx = 0; mDisplayerIdx < msV.ActiveMVisualizer.MDisplayers.Count; mDisplayerIdx++)
						{
					
							mMatch = false;
					
							//Look through current M Displayer m values
							for(mValuesIdx = 0; mValuesIdx < msV.ActiveMVisualizer.MDisplayers[mDisplayerIdx].MValues.Count; mValuesIdx++)
							{
				                
								//Check if the register number and displayer number are the same (reg numbers starts from 1 while register array from 0)
								if((msV.ActiveMVisualizer.MDisplayers[mDisplayerIdx].MValues[mValuesIdx] - 1) == msActMVecIdx)
								{
			    					// Only rows matched at construction were subscribed; removing
			    					// from the others would have no effect anyway.
			    					this.activeMVector[msActMVecIdx].Changed -= new CharVector.CharVectorElement.ChangeEventHandler(this.UpdateActiveMValue); 
									mMatch = true;
									break;
								}//End if register row is equal to M display value
							}//for m values

							if(mMatch) break;

						}//for mDisplayers

					}//for msActMVecIdx

					//Outfit: head, tool holder, tool
					this.outfitStatusVector[(ushort)0].Changed -= new IntegerVector.IntegerVectorElement.ChangeEventHandler(this.outfit_HeadChanged);
					this.outfitStatusVector[(ushort)1].Changed -= new IntegerVector.IntegerVectorElement.ChangeEventHandler(this.outfit_ToolHolderChanged);
					this.outfitStatusVector[(ushort)2].Changed -= new IntegerVector.IntegerVectorElement.ChangeEventHandler(outfit_ToolChanged);

                    //S variable
                    this.sVariable.Changed -= new RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbySimpleVariable.Double.ChangeEventHandler(this.sVariable_Changed);

                    //active g's
                    this.activeGs.MotionGSet -= new ActiveGs.MotionGSettingEventHandler(activeGs_MotionGSet);
                    this.activeGs.MotionGReset -= new ActiveGs.MotionGResettingEventHandler(activeGs_MotionGReset);
                    this.activeGs.MotionGChanged -= new ActiveGs.MotionGChangeEventHandler(activeGs_MotionGChanged);
                    this.activeGs.PlaneSelectionGChanged -= new ActiveGs.PlaneSelectionGChangeEventHandler(activeGs_PlaneSelectionGChanged);
                    this.activeGs.FaceCoordinateSystemGChanged -= new ActiveGs.FaceCoordinateSystemGChangeEventHandler(activeGs_FaceCoordinateSystemGChanged);
                    this.activeGs.FeedRateModeGChange -= new ActiveGs.FeedRateModeGChangeEventHandler(activeGs_FeedRateModeGChange);
                    this.activeGs.InterpolationTypeGChanged -= new ActiveGs.InterpolationTypeGChangeEventHandler(activeGs_InterpolationTypeGChanged);
                    this.activeGs.ProfileReductionGChanged -= new ActiveGs.ProfileReductionGChangeEventHandler(activeGs_ProfileReductionGChanged);
                    this.activeGs.ToolRadiusCompensationGChanged -= new ActiveGs.ToolRadiusCompensationGChangeEventHandler(activeGs_ToolRadiusCompensationGChanged);
                    this.activeGs.UnitsSystemGChanged -= new ActiveGs.UnitsSystemGChangeEventHandler(activeGs_UnitsSystemGChanged);
                    this.activeGs.DistanceModeGChanged -= new ActiveGs.DistanceModeGChangeEventHandler(activeGs_DistanceModeGChanged);

                    //F variable
                    this.fVariable.Changed -= new FValue.ChangedEventHandler(this.fVariable_Changed);
				}//end if disposing
                // Indicate that the instance has been disposed.
                this.disposed = true;
            }//end if !this.disposed
        }//end Dispose

        /// <summary>
        /// Finalizer: releases the instance if Dispose was not called.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        ~MachineStatusVisualizerUpdater()
        {
            // Do not re-create Dispose clean-up code here. 
            Dispose(false);
        }//end Destructor

        /// <summary>
        /// Set only after a Dispose call, from either Dispose or the finalizer; it is never reset.
        /// </summary>
        private bool disposed = false;

		#endregion IDisposable implementation

		#region MachineStatusVisualizer update methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateRegistryValue(object sender, RalneVo.Base.AlbatrosOLEInterface.Devices.DeviceEventArgs<double> doubleValueDeviceEA)
        {
            // The vector row index is used unchanged as the visualizer register index, so the
            // visualizer must hold at least as many registers as the vector has rows.
            ushort registerIdx = (ushort)(((DoubleVector.DoubleVectorElement)sender).RowIndex);
            this.msV.Registers[registerIdx] = doubleValueDeviceEA.NewValue;
        }//end UpdateRegistryValue

		/// <summary>
        /// Handles the Changed event of the Albatros variables related to active M values.
        /// Importat!!! The index of the register and the index of the m value must be the same
		/// </summary>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="charValueDeviceMA">Contains the event data.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateActiveMValue(object sender, RalneVo.Base.AlbatrosOLEInterface.Devices.DeviceEventArgs<char> charValueDeviceMA)
		{

            // Only 'A' (active) and 'R' (reset) change the display; any other character leaves the
            // active M state as it is.
            if (charValueDeviceMA.NewValue == 'A')
            {
                //M is active
                ushort mValueRegsiter = (ushort)(((CharVector.CharVectorElement)sender).RowIndex);
                // Row index to M number: row 4 is shown as M 5, the inverse of the minus one used
                // when subscribing.
                this.msV.ActiveM.ActiveM = mValueRegsiter + 1u; //add one to register value since register array starts from 0 while reg numbers from 1         
            }
            else if (charValueDeviceMA.NewValue == 'R')
            {
                ushort mValueRegsiter = (ushort)(((CharVector.CharVectorElement)sender).RowIndex);
                // The same row-to-M offset as above, applied on reset.
                this.msV.ActiveM.DeactiveM = mValueRegsiter + 1u; //add one to register value since register array starts from 0 while reg numbers from 1         
            }           

		}//end UpdateActiveMValue


        /// <summary>
        /// Handles the Changed event of the Albatros variables related to the currently selected outfit head.
        /// Eventually raises an UpdateHeadConfigurationEvent to show a new head configuration.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="intValueDeviceEA">Contains the event data.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void outfit_HeadChanged(object sender, RalneVo.Base.AlbatrosOLEInterface.Devices.DeviceEventArgs<int> intValueDeviceEA)
        {

			((OutfitSelectorValue)this.msV.Outfit).HeadNumber = (ushort)intValueDeviceEA.NewValue;

			//Check if a new headconfig notification is needed
			UpdateHeadConfigurationNotifierIfNeeded(((OutfitSelectorValue)this.msV.Outfit).HeadNumber);

        }//end outfit_HeadChanged

		/// <summary>
        /// Handles the Changed event of the Albatros variables related to the currently selected outfit tool holder.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="intValueDeviceEA">Contains the event data.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void outfit_ToolHolderChanged(object sender, RalneVo.Base.AlbatrosOLEInterface.Devices.DeviceEventArgs<int> intValueDeviceEA)
        {

			((OutfitSelectorValue)this.msV.Outfit).ToolHolderNumber = (ushort)intValueDeviceEA.NewValue;

        }//end outfit_ToolHolderChanged

		/// <summary>
        ///Handles the Changed event of the Albatros variables related to the currently selected outfit tool.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="intValueDeviceEA">Contains the event data.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void outfit_ToolChanged(object sender, RalneVo.Base.AlbatrosOLEInterface.Devices.DeviceEventArgs<int> intValueDeviceEA)
        {
            ((OutfitSelectorValue)this.msV.Outfit).ToolNumber = (ushort)intValueDeviceEA.NewValue;

        }//end outfit_ToolChanged

		/// <summary>
        /// Handles the MotionGSet event of the Active G's. Sets a new Motion G in the MachineStatusVisualizer
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="motionGSetEA">Contains the motion G that was set.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void activeGs_MotionGSet(object sender, ActiveGs.MotionGSettingEventArgs motionGSetEA)
        {
            // Both a set and a change write the same MotionG property, so whichever event arrives
            // last decides what is shown.
            this.msV.ActiveGsStatus.MotionG = motionGSetEA.SetG;
        }

		/// <summary>
        /// Handles the MotionGReset event of the Active G's. Resets motion G's in the MachineStatusVisualizer
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="motionGResetEA">Contains the event data.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void activeGs_MotionGReset(object sender, ActiveGs.MotionGResettingEventArgs motionGResetEA)
        {
            // A reset clears the motion G through the status object rather than by assigning a
            // value.
            this.msV.ActiveGsStatus.ResetGMotion();
        }
        
		/// <summary>
        /// Handles the MotionGChanged event of the Active G's. 
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="motionGChangedEA">Contains the old value and the new one</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void activeGs_MotionGChanged(object sender, ActiveGs.MotionGChangeEventArgs motionGChangedEA)
        {
            // This writes the same property as activeGs_MotionGSet; the old value carried by the
            // event is not used.
            this.msV.ActiveGsStatus.MotionG = motionGChangedEA.NewG;
        }//end activeGs_MotionGChanged

        /// <summary>
        /// Handles the updated plane selection G value
        /// </summary>
        /// <param name="sender">Event source: an ISO.ActiveGs instance</param>
        /// <param name="planeSelectionGChangedEA">Contains the old value and the new one</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void activeGs_PlaneSelectionGChanged(object sender, ActiveGs.PlaneSelectionGChangeEventArgs planeSelectionGChangedEA)
		{
			this.msV.ActiveGsStatus.PlaneSelectionG = planeSelectionGChangedEA.NewG;
		}//end activeGs_PlaneSelectionGChanged


		/// <summary>
        /// Handles the updated Gxx coordinate system selection. The basic coordinate system to the part coordinate system
        /// </summary>
        /// <param name="sender">Event source: an ISO.ActiveGs instance</param>
        /// <param name="faceCoordinateSystemGChangedEA">Contains the old value and the new one</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void activeGs_FaceCoordinateSystemGChanged(object sender, ActiveGs.FaceCoordinateSystemGChangeEventArgs faceCoordinateSystemGChangedEA)
		{
			this.msV.ActiveGsStatus.FaceCoordinateSystemG = faceCoordinateSystemGChangedEA.NewG;
		}//end activeGs_FaceCoordinateSystemGChanged


		/// <summary>
        /// Handles the updated FeedRateMode G value
        /// </summary>
        /// <param name="sender">Event source: an ISO.ActiveGs instance</param>
        /// <param name="feedRateModeGChangedEA">Contains the old value and the new one</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void activeGs_FeedRateModeGChange(object sender, ActiveGs.FeedRateModeGChangeEventArgs feedRateModeGChangedEA)
		{
			this.msV.ActiveGsStatus.FeedRateModeG = feedRateModeGChangedEA.NewG;
		}//end activeGs_FeedRateModeGChange


		/// <summary>
        /// Handles the updated Interpolation Type G value
        /// </summary>
        /// <param name="sender">Event source: an ISO.ActiveGs instance</param>
        /// <param name="interpolationTypeGChangedEA">Contains the old value and the new one</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void activeGs_InterpolationTypeGChanged(object sender, ActiveGs.InterpolationTypeGChangeEventArgs interpolationTypeGChangedEA)
		{
			this.msV.ActiveGsStatus.InterpolationTypeG = interpolationTypeGChangedEA.NewG;
		}//end activeGs_InterpolationTypeGChanged

		
		/// <summary>
        /// Handles the updated Profile Reduction G value
        /// </summary>
        /// <param name="sender">Event source: an ISO.ActiveGs instance</param>
        /// <param name="profileReductionGChangedEA">Contains the old value and the new one</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void activeGs_ProfileReductionGChanged(object sender, ActiveGs.ProfileReductionGChangeEventArgs profileReductionGChangedEA)
		{
			this.msV.ActiveGsStatus.ProfileReductionG = profileReductionGChangedEA.NewG;
		}//end activeGs_ProfileReductionGChanged
	
				
		/// <summary>
        /// Handles the updated Tool radius compensation G value
        /// </summary>
        /// <param name="sender">Event source: an ISO.ActiveGs instance</param>
        /// <param name="toolRadiusCompensationGChangedEA">Contains the old value and the new one</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void activeGs_ToolRadiusCompensationGChanged(object sender, ActiveGs.ToolRadiusCompensationGChangeEventArgs toolRadiusCompensationGChangedEA)
		{
			this.msV.ActiveGsStatus.ToolRadiusCompensationG = toolRadiusCompensationGChangedEA.NewG;
		}//end activeGs_ToolRadiusCompensationGChanged

		
		/// <summary>
        /// Handles the updated system units G value
        /// </summary>
        /// <param name="sender">Event source: an ISO.ActiveGs instance</param>
        /// <param name="unitsSystemGChangeEA">Contains the old value and the new one</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void activeGs_UnitsSystemGChanged(object sender, ActiveGs.UnitsSystemGChangeEventArgs unitsSystemGChangeEA)
		{
			this.msV.ActiveGsStatus.UnitsSystemG = unitsSystemGChangeEA.NewG;
		}//end activeGs_UnitsSystemGChanged

	
		/// <summary>
        /// Handles the DistanceModeGChanged of the Active G's.  
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="distanceModeChangedEA">Contains the old value and the new one</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void activeGs_DistanceModeGChanged(object sender, ActiveGs.DistanceModeGChangeEventArgs distanceModeChangedEA)
		{
			this.msV.ActiveGsStatus.DistanceModeG = distanceModeChangedEA.NewG;
		}//end activeGs_DistanceModeGChanged

        /// <summary>
        /// Handles value changed of albyvariable S
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="doubleValueDeviceEA">Contains the event data.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void sVariable_Changed(object sender, RalneVo.Base.AlbatrosOLEInterface.Devices.DeviceEventArgs<double> doubleValueDeviceEA) 
        {
            // The S value is shown as received, with no conversion or rounding.
            this.msV.SpindleSpeed = doubleValueDeviceEA.NewValue;
        }//end sVariable_Changed

        /// <summary>
        /// Handles value changed of albyvariable F
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="newValue">The new F value.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void fVariable_Changed(object sender, double newValue)
        {
            // The F value arrives as a plain double, not wrapped in device event args.
            this.msV.FeedRate = newValue;
        }//end fVariable_Changed

		#endregion MachineStatusVisualizer update methods

		#region UpdateHeadConfigurationEvent

		/// <summary>
		/// This explicit backing delegate lets UpdateHeadConfigurationNotifierIfNeeded test for
		/// subscribers and invoke them directly.
		/// </summary>
		private UpdateHeadConfigurationEventHandler updateHeadConfig;

		/// <summary>
		///  Occurs when a new head configuration should be shown
		/// </summary>
		public event UpdateHeadConfigurationEventHandler UpdateHeadConfig
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			add{ updateHeadConfig += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			remove{ updateHeadConfig -= value; }
		}//end event UpdateHeadConfigurationEventHandler UpdateHeadConfig

		/// <summary>
		/// Checks if the head configuration should be updated. 
		/// If so notifies the update
		/// </summary>
		/// <param name="head">The current head configuration.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void UpdateHeadConfigurationNotifierIfNeeded(int head)
		{
			// Without subscribers no event args are built; the head number is still stored on the
			// visualizer.
			if(this.updateHeadConfig != null)
			{	
				//Call the delegate with the current head
				UpdateHeadConfigurationEventArgs e = new UpdateHeadConfigurationEventArgs(head);     
				// The head passed on is the value read back after the cast to ushort, so a
				// negative controller value such as -1 arrives as 65535.
				this.updateHeadConfig(this, e);
			}
		}//end UpdateHeadConfigurationNotifierIfNeeded

		#endregion UpdateHeadConfigurationEvent

		#region Inner classes

		private static class DebugInfo
		{
			internal static bool General = true;
		}//end DebugInfo

		/// <summary>
		/// Specifies arguments for the event that triggers a head configuration update in the MachineStatusVisualizer.
		/// </summary>
		public sealed class UpdateHeadConfigurationEventArgs : EventArgs
		{
			#region Variables

			/// <summary>
			/// The head to be displayed in MachineStatusVisualizer.
			/// </summary>
            private int headNumber;

			#endregion Variables

			#region Properties

			/// <summary>
			/// Gets the head number to be displayed
			/// </summary>
			public int HeadNumber
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get{ return this.headNumber; }
			}//end property HeadNumber

			#endregion Properties

			#region Constructors

			/// <summary>
			/// Initializes a new instance of the UpdateHeadConfigurationEventArgs class.
			/// </summary>
			/// <param name="head">The head number.</param>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public UpdateHeadConfigurationEventArgs(int head) : base()
			{
				// The head number is fixed at construction; the event args expose it only through
				// a getter.
				this.headNumber = head;
			}//end Constructor

			#endregion Constructors
		}//end public sealed class UpdateHeadConfigurationEventArgs : EventArgs

		#endregion Inner classes

		#region Delegates

		/// <summary>
		/// This is the signature of the handlers that subscribe to UpdateHeadConfig.
		/// </summary>
		public delegate void UpdateHeadConfigurationEventHandler(object sender, UpdateHeadConfigurationEventArgs updEA);

		#endregion Delegates
	}//end internal sealed class MachineStatusVisualizerUpdater : IDisposable
}//end namespace ISOCNC
