// RalneVo.CadEditControl.v2: the product's own edit controls, which no part of the tree holds.
// Written from what 017, 035 and 079 call: enum members are the names the callers use.
using System;

namespace RalneVo.CadEditControl.v2
{
    /// <summary>What a field accepts: numbers (integer or decimal), yes/no, a list, or text.</summary>
    public enum Mask
    {
        String, Stringa, Text, Testo, STRINGS, EditText, EditLabel, TextBoxNoMask, MaskedTextBox, PropertyString,
        Ascii, ALL, ALPHANUM, Letter, EnChar, CHAR_TEXT, Formula, NonEdit, Special, Option, EditConList, NumberList,
        GroupVisible, MASK_UDM,
        Integer, Int, INTEGER, EditInteger, IntegerTextbox, IntegerValue, NumberInt, EnInteger, posIntNumber,
        Decimal, Double, RealNumber, Number, NUMBER, Numeric, PropertyNumeric, Cad_Decimal, EnFloat, CHAR_NUMERIC,
        Bool, Boolean, CheckBox, CHAR_CHECK,
    }

    /// <summary>How a field is edited: text box, list, check box, read-only text, or text with a browse button.</summary>
    public enum MaskEditor
    {
        None, Normal, Edit, EditBox, Editor, TextBox, Stringa, StringaEdit, StringaMultiline, EditNumeric, Quota,
        IntegerPicker, Ascii, MaskStr, EmptyBox, CHAR_EDIT, OneClick,
        List, AsList, ListSel, SelectList, ComboList, StringaCombo,
        AsDropDown, EditDropDown, ComboListEdit,
        CheckBox, Checkbox, Bool, Boolean, BooleanYesNo, CHAR_CHECK,
        EditReadOnly, LabelEx, Text, Image, Warning, CHAR_CAPTION, MASKED_READONLY, MASKED_EDITABLE_READONLY,
        Browser, File, EditFile, DIR, CustomButton, EditorCustom, Man, EditColor,
    }

    /// <summary>Which characters a text field lets in.</summary>
    public enum MaskString
    {
        NoMask, Qualsiasi, Text, Ascii, Test, Custom, Expression, Formula, Machine, usCulture, GenericoObbligatorio,
        AlfaNumeric, Alphanumeric_Dot, Numeric, Decimal, IntPos, FileName, DirectoryOnly,
    }

    public enum DecimalSeparator { Dot, Point, Period, DOT, CharPoint, Comma, COMMA, CharComma }

    [Flags]
    public enum eTaskDialogButtons
    {
        None = 0, OK = 1, Yes = 2, No = 4, Cancel = 8, Close = 16, TdcbfVerification = 32,
        OKCancel = OK | Cancel, YesNo = Yes | No, YesNoCancel = Yes | No | Cancel, yesnocancel = YesNoCancel,
    }

    public enum eSysIcons { None, Information, Question, Warning, Error, Security, Shield }

    /// <summary>Names of the parameter kinds. No file of the tree gives them, so it holds none and a
    /// kind's name reads empty (callers then show its number).</summary>
    public enum CAD_SubKind { }

    /// <summary>The key that opens a field's editor from the list.</summary>
    public enum ActiveEditorKeys { AEK_VALUE, AEK_HOME, F2Key }
}
