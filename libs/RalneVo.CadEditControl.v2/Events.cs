// RalneVo.CadEditControl.v2: event data and handler types the callers subscribe with.
using System;
using System.ComponentModel;

namespace RalneVo.CadEditControl.v2
{
    /// <summary>A field's value is about to change: the handler may alter NewValue or set Cancel.</summary>
    public class ValueEventArgs : CancelEventArgs
    {
        public ValueEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }

    /// <summary>The browse button was pressed: FillWidth comes in as the field's text and goes out as its new text.</summary>
    public class BrowserEventArg : EventArgs
    {
        public BrowserEventArg(string text) { FillWidth = text; }
        public string FillWidth { get; set; }
    }

    public delegate void PropertyValueChangedHeader(object sender, ValueEventArgs e);
    public delegate void PropertyBrowserHeader(object sender, BrowserEventArg e);
}
