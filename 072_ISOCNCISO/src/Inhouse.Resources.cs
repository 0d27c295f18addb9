namespace ISOCNC.ISO
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0"), DebuggerNonUserCode]
    internal class Inhouse
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        [MethodImpl(MethodImplOptions.NoInlining), DebuggerNonUserCode]
        internal Inhouse()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced), DebuggerNonUserCode]
        internal static ResourceManager ResourceManager
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager("ISOCNC.ISO.Inhouse", typeof(Inhouse).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced), DebuggerNonUserCode]
        internal static CultureInfo Culture
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return resourceCulture;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                resourceCulture = value;
            }
        }

        [DebuggerNonUserCode]
        internal static string CanNotGoToUnregisteredLabel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("CanNotGoToUnregisteredLabel", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string CanNotGoToUndefinedLabel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("CanNotGoToUndefinedLabel", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string CanNotGoToLabel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("CanNotGoToLabel", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string CanNotJumpBecauseIsNotACraftAxis
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("CanNotJumpBecauseIsNotACraftAxis", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string CanNotCallBecauseWrongAbsoluteOrRelative
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("CanNotCallBecauseWrongAbsoluteOrRelative", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string OverScanningNotAllowedInThisContext
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("OverScanningNotAllowedInThisContext", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string Bad2DScanningNotAllowedInThisContext
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Bad2DScanningNotAllowedInThisContext", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string Bad3DScanningNotAllowedInThisContext
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Bad3DScanningNotAllowedInThisContext", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string OverSCSNScanningNotAllowedInThisContext
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("OverSCSNScanningNotAllowedInThisContext", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string NoActiveCSNeeded
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("NoActiveCSNeeded", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string NotOperableOnThisCS
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("NotOperableOnThisCS", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string ActiveCSIsNotBaseCS
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ActiveCSIsNotBaseCS", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string CanNotCreatePinByZeroOnPolar
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("CanNotCreatePinByZeroOnPolar", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string CanNotCreatePinByZeroOnPolarAxisWhenNoPolar
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("CanNotCreatePinByZeroOnPolarAxisWhenNoPolar", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string CanNotCreatePinByZeroNotOnPolar
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("CanNotCreatePinByZeroNotOnPolar", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string CanNotCreatePinByZeroOnPolarWhenPEteUndefined
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("CanNotCreatePinByZeroOnPolarWhenPEteUndefined", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string CanNotCreatePinByZeroOnPolarNotWhenPEteUndefined
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("CanNotCreatePinByZeroOnPolarNotWhenPEteUndefined", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string FuntionNameRequired
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("FuntionNameRequired", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string ErrOrWarnMsg1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ErrOrWarnMsg1", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string ErrOrWarnMsg2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ErrOrWarnMsg2", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string ErrOrWarnMsg3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ErrOrWarnMsg3", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string ErrOrWarnMsg4
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ErrOrWarnMsg4", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string ErrOrWarnMsg5
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ErrOrWarnMsg5", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string ThreadIdMsg
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ThreadIdMsg", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string MsgStart2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("MsgStart2", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string MsgStart1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("MsgStart1", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string MsgStartPoint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("MsgStartPoint", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string MsgFinalPoint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("MsgFinalPoint", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string MsgRanges
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("MsgRanges", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string MsgPhysicalAxisLegend
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("MsgPhysicalAxisLegend", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string StopPrematurelyToast
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("StopPrematurelyToast", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string StopPrematurelyCancel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("StopPrematurelyCancel", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string StopPrematurelyBackOk
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("StopPrematurelyBackOk", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string LocatedWindows
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("LocatedWindows", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string ResourceText35
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ResourceText35", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string ResourceText36
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ResourceText36", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string ResourceText37
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ResourceText37", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string ResourceText38
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ResourceText38", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string ResourceText39
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ResourceText39", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string ResourceText40
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ResourceText40", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string ResourceText41
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ResourceText41", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string ResourceText42
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ResourceText42", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string ResourceText43
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ResourceText43", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string ResourceText44
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ResourceText44", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string ResourceText45
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ResourceText45", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string ResourceText46
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ResourceText46", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string ResourceText47
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ResourceText47", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string ResourceText48
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ResourceText48", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string ResourceText49
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ResourceText49", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string ResourceText50
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ResourceText50", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string ResourceText51
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ResourceText51", resourceCulture);
            }
        }

        [DebuggerNonUserCode]
        internal static string ResourceText52
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ResourceText52", resourceCulture);
            }
        }
    }
}
