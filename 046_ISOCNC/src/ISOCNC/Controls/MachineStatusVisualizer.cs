/*
 * Gathers a machine's status readouts into one Windows Forms panel: a feed gauge, a spindle value
 * display, a head/tool-holder/tool gauge, a register panel, a G status view and an M-function
 * view. Callers do not touch the child controls directly. Three nested helper objects, each
 * holding a back-reference to this control, forward writes to them: OutfitStatus to the head/tool
 * gauge, RegistersValues to the register panel and ActiveMValues to the M view. SetAllValuesToZero
 * resets registers, outfit numbers, feed and spindle through these same paths.
 */
namespace ISOCNC.Controls
{
    using App.ValueDisplays;
    using GaugeControls;
    using GaugePanels;
    using ISOCNC.ConfigXML;
    using ISOCNC.ISO;
    using RegisterPanels;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class MachineStatusVisualizer : UserControl
    {
        /// <summary>
        /// The three helpers are assigned only in the constructor, so Outfit, Registers and ActiveM
        /// return the same instances for the control's lifetime.
        /// </summary>
        private OutfitStatus outfit;
        private RegistersValues registers;
        private ActiveMValues activeMValues;
        /// <summary>
        /// Set to true by the constructor and otherwise read or written only through Initializable.
        /// </summary>
        private bool initializable;
        private System.ComponentModel.IContainer components;
        private ActiveMVisualizer ucActiveM;
        private ActiveGsVisualizer vGs;
        private RegisterPanel ucActiveGs;
        private GaugePanel ucActiveMs;
        private NumericGaugePanel ucFAngle;
        private ValueDisplay ucSAngle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MachineStatusVisualizer()
        {
            this.initializable = true;
            this.InitializeComponent();
            // Set after InitializeComponent, so the count of 30 replaces whatever the designer
            // setup left in the panel. Registers.Length still reads its value back from the panel
            // rather than from this number.
            this.ucActiveGs.RegisterCount = 30;
            // The helpers are created after InitializeComponent because their setters dereference
            // ucActiveM, ucActiveMs and ucActiveGs, which must already exist.
            this.outfit = new OutfitStatus(this);
            this.registers = new RegistersValues(this);
            this.activeMValues = new ActiveMValues(this);
        }
        /// <summary>
        /// Designer-style layout with sizes in hex; for example, the whole control is 0x300 by
        /// 0xc3, which is 768 by 195 pixels. Children are added in reverse, so ucSAngle, added
        /// first, sits on top of the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucActiveM = new ActiveMVisualizer();
            this.vGs = new ActiveGsVisualizer();
            this.ucActiveGs = new RegisterPanel();
            this.ucActiveMs = new GaugePanel();
            this.ucFAngle = new NumericGaugePanel();
            this.ucSAngle = new ValueDisplay();
            base.SuspendLayout();
            this.ucActiveM.Location = new System.Drawing.Point(7, 160);
            this.ucActiveM.Name = "ucActiveM";
            this.ucActiveM.Size = new System.Drawing.Size(0xff, 0x20);
            this.ucActiveM.TabIndex = 10;
            this.vGs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.vGs.Location = new System.Drawing.Point(7, 0x80);
            this.vGs.Name = "vGs";
            this.vGs.Size = new System.Drawing.Size(0xd8, 0x20);
            this.vGs.TabIndex = 0x59;
            this.ucActiveGs.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            this.ucActiveGs.BackColor = System.Drawing.Color.Transparent;
            this.ucActiveGs.Location = new System.Drawing.Point(0x10c, 5);
            this.ucActiveGs.Name = "ucActiveGs";
            this.ucActiveGs.SetRegisterString("1; 0");   // "1.0" is no register list ("a; b"): the constructor threw
            this.ucActiveGs.Size = new System.Drawing.Size(0x1f1, 0xbb);
            this.ucActiveGs.TabIndex = 90;
            this.ucActiveMs.BackColor = System.Drawing.Color.Transparent;
            this.ucActiveMs.DisplayFont = new System.Drawing.Font("Microsoft Sans Serif", 24f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.ucActiveMs.DisplayText = "0-0-0";
            this.ucActiveMs.Location = new System.Drawing.Point(3, 0x55);
            this.ucActiveMs.Name = "ucActiveMs";
            this.ucActiveMs.Size = new System.Drawing.Size(0xee, 40);
            this.ucActiveMs.TabIndex = 0x5b;
            this.ucFAngle.BackColor = System.Drawing.Color.Transparent;
            this.ucFAngle.DisplayFont = new System.Drawing.Font("Microsoft Sans Serif", 24f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.ucFAngle.DisplayText = "0.000";
            this.ucFAngle.Location = new System.Drawing.Point(3, 5);
            this.ucFAngle.Name = "ucFAngle";
            this.ucFAngle.Size = new System.Drawing.Size(0xf1, 0x27);
            this.ucFAngle.TabIndex = 0x5c;
            this.ucSAngle.BackColor = System.Drawing.Color.Transparent;
            this.ucSAngle.DisplayFont = new System.Drawing.Font("Microsoft Sans Serif", 24f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.ucSAngle.DisplayText = "300";
            this.ucSAngle.Location = new System.Drawing.Point(3, 0x2d);
            this.ucSAngle.Name = "ucSAngle";
            this.ucSAngle.Size = new System.Drawing.Size(0xb8, 0x26);
            this.ucSAngle.TabIndex = 0x5d;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Red;
            base.Controls.Add(this.ucSAngle);
            base.Controls.Add(this.ucFAngle);
            base.Controls.Add(this.ucActiveMs);
            base.Controls.Add(this.ucActiveGs);
            base.Controls.Add(this.vGs);
            base.Controls.Add(this.ucActiveM);
            base.Margin = new System.Windows.Forms.Padding(1);
            base.Name = "MachineStatusVisualizer";
            base.Size = new System.Drawing.Size(0x300, 0xc3);
            base.ResumeLayout(false);
        }
        public MachineStatusVisualizer.OutfitStatus Outfit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.outfit;
            }
        }
        public MachineStatusVisualizer.RegistersValues Registers
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.registers;
            }
        }
        public MachineStatusVisualizer.ActiveMValues ActiveM
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.activeMValues;
            }
        }
        public ActiveMVisualizer ActiveMVisualizer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ucActiveM;
            }
        }
        /// <summary>
        /// Returns the status object of vGs on each call instead of a copy held here.
        /// </summary>
        public ActiveGsVisualizer.ActiveGsStatus ActiveGsStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.vGs.Status;
            }
        }
        /// <summary>
        /// Write-only: the value goes straight to the indicator of ucFAngle, and nothing is stored
        /// in this control.
        /// </summary>
        public double FeedRate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ucFAngle.SetIndicatorValue(value);
            }
        }
        /// <summary>
        /// Write-only: the value goes to ucSAngle.SetValue, and nothing is stored here.
        /// </summary>
        public double SpindleSpeed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ucSAngle.SetValue(value);
            }
        }
        public bool Initializable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.initializable;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.initializable = value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Inizialize()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAllValuesToZero()
        {
            // Clears every register index the panel reports, from 0 up to Registers.Length - 1.
            for (ushort i = 0; i < this.Registers.Length; i = (ushort) (i + 1))
            {
                this.Registers[i] = 0.0;
            }
            // These assignments go through the OutfitStatus overrides, so the head/tool gauge is
            // updated along with the base values.
            this.Outfit.HeadNumber = 0;
            this.Outfit.ToolHolderNumber = 0;
            this.Outfit.ToolNumber = 0;
            this.FeedRate = 0.0;
            this.SpindleSpeed = 0.0;
        }

        /// <summary>
        /// The string passes unchanged to and from the register panel; no parsing happens here, so
        /// its format rules belong to the panel.
        /// </summary>
        public string RegistersIndexValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ucActiveGs.GetRegisterString();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ucActiveGs.SetRegisterString(value);
            }
        }
        /// <summary>
        /// RelocateMVisualizer runs after InizializeMGroup, so relocation works on the groups that
        /// were just loaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetFunctionMGroups(ISOCNCConfigFile.MGroupsDataList groups)
        {
            this.ucActiveM.InizializeMGroup(groups);
            this.ucActiveM.RelocateMVisualizer();
        }
        /// <summary>
        /// Disposes components only when disposing is true and components is not null, then calls
        /// the base Dispose, which also disposes the child controls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both setters share UpdateMValue and differ only in the flag. For example, setting
        /// ActiveM to 3 calls UpdateMValue(3, true), and setting DeactiveM to 3 calls
        /// UpdateMValue(3, false).
        /// </summary>
        public class ActiveMValues
        {
            private MachineStatusVisualizer owner;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal ActiveMValues(MachineStatusVisualizer owner)
            {
                this.owner = owner;
            }

            public uint ActiveM
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    this.owner.ucActiveM.UpdateMValue(value, true);
                }
            }
            public uint DeactiveM
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    this.owner.ucActiveM.UpdateMValue(value, false);
                }
            }
        }

        /// <summary>
        /// Each override first stores the number in the base class and then mirrors it to the
        /// gauge. If the base setter throws, the exception is dropped and the gauge still receives
        /// the value, so the display can show a number the base did not store.
        /// </summary>
        public class OutfitStatus : OutfitSelectorValue
        {
            private MachineStatusVisualizer owner;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal OutfitStatus(MachineStatusVisualizer owner)
            {
                this.owner = owner;
            }

            public override ushort HeadNumber
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    try
                    {
                        base.HeadNumber = value;
                        this.owner.ucActiveMs.Values.SetMachineHeadValue(value);
                    }
                    catch (Exception)
                    {
                        this.owner.ucActiveMs.Values.SetMachineHeadValue(value);
                    }
                }
            }

            public override ushort ToolHolderNumber
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    try
                    {
                        base.ToolHolderNumber = value;
                        this.owner.ucActiveMs.Values.SetToolHolderValue(value);
                    }
                    catch (Exception)
                    {
                        this.owner.ucActiveMs.Values.SetToolHolderValue(value);
                    }
                }
            }

            public override ushort ToolNumber
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    try
                    {
                        base.ToolNumber = value;
                        this.owner.ucActiveMs.Values.SetToolValue(value);
                    }
                    catch (Exception)
                    {
                        this.owner.ucActiveMs.Values.SetToolValue(value);
                    }
                }
            }
        }

        /// <summary>
        /// The static constructor sets Initialized to true on the first access to this class.
        /// </summary>
        protected static class DebugInfo
        {
            internal static bool Initialized;

            [MethodImpl(MethodImplOptions.NoInlining)]
            static DebugInfo()
            {
                Initialized = true;
            }
        }

        /// <summary>
        /// The indexer is write-only. Registers[5] = 1.5 becomes SetRegistryValue(5, 1.5), and any
        /// range check on the number is left to the panel.
        /// </summary>
        public class RegistersValues
        {
            private MachineStatusVisualizer owner;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal RegistersValues(MachineStatusVisualizer owner)
            {
                this.owner = owner;
            }

            public double this[ushort number]
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    this.owner.ucActiveGs.Values.SetRegistryValue(number, value);
                }
            }

            public int Length
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The length is reported by the panel itself, and SetAllValuesToZero clears
                    // that many registers.
                    return this.owner.ucActiveGs.Values.GetRegistryValuesLength();
                }
            }
        }
    }
}
