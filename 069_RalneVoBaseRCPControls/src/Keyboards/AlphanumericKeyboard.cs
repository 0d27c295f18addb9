/*
 * Implements an on-screen keyboard as a WinForms user control: a grid of four-corner character
 * buttons, plus Shift, AltGr, Caps, Space, Backspace, arrow and Enter buttons, edits a read-only
 * text box. At construction, the layout for the current input language is loaded into _table,
 * keyed by the digit suffix of each button name, and copied onto the buttons' corner characters;
 * some languages also fill _postSymbols with dead-key combinations. A key press resolves the
 * button's suffix, picks a corner from the one-shot Shift and AltGr flags and Caps Lock, may merge
 * the result with a pending dead key, and inserts it at _selectionIndex, the caret position the
 * control keeps for itself. Physical keys pressed in the text box are routed to the same actions
 * or offered to the buttons. Enter copies the display into Text and raises Confirm; Escape raises
 * Cancel_Escape.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RalneVo.Base.RCPControls.Buttons;
using RalneVo.Base.RCPControls.Properties;


namespace RalneVo.Base.RCPControls.Keyboards
{
	/// <summary>
	/// Summary description for AplhanumericKeyboard.
	/// </summary>
	public class AlphanumericKeyboard : UserControl
	{
		/// <summary>
		/// Shared signature for both public events; only the sender is passed, so handlers read the
		/// result back through Text or GetActualText.
		/// </summary>
		public delegate void ErroreEventHandler(object sender);
        /// <summary>
        /// Raised by ProcessEnter, from the Enter button's MouseUp or the Return key, after the
        /// display text has been copied into _currentText, so Text already holds the confirmed
        /// value when handlers run.
        /// </summary>
        public event ErroreEventHandler Confirm;
        /// <summary>
        /// Raised by ProcessEscape, which only the Escape key in textBox_KeyDown reaches; no
        /// on-screen button raises it, and _currentText is not updated, so Text still holds the
        /// value from the last confirm.
        /// </summary>
        public event ErroreEventHandler Cancel_Escape;

        /// <summary>
        /// Snapshot returned by Text; only ProcessEnter writes it, so it stays empty until the
        /// first confirm and ignores later edits until the next one.
        /// </summary>
        private string _currentText = "";
        /// <summary>
        /// True until the first edit or arrow movement. While true, the next character key, space
        /// or backspace empties the display and moves the caret to 0, so text preset through
        /// InitiallyDisplayedText is replaced rather than appended to; the arrow keys clear the
        /// flag without emptying, keeping the preset text for editing.
        /// </summary>
        private bool _bFirstMod = true;
        /// <summary>
        /// Indexes into the four-string arrays of _table. LoadSymbols draws index 0 bottom-left, 1
        /// top-left, 2 top-right and 3 bottom-right; GetCharToInsert picks 0 with no modifier, 1
        /// with Shift, 3 with AltGr and 2 with both.
        /// </summary>
        private const int DOWN_LEFT = 0;
        private const int UP_LEFT = 1;
        private const int UP_RIGHT = 2;
        private const int DOWN_RIGHT = 3;
        /// <summary>
        /// Caret position the control tracks itself; every insert and removal uses it instead of
        /// textBox.SelectionStart, and ResetSelection forces the text box back onto it after mouse
        /// actions. ProcessLeft and ProcessRight keep it within 0..Text.Length.
        /// </summary>
        private int _selectionIndex;
        /// <summary>
        /// Distance between upper and lower case in both ASCII and the Latin-1 accented block, e.g.
        /// 'E' (69) + 32 = 'e' (101) and 'È' (200) + 32 = 'è' (232); GetCharToInsert adds or
        /// subtracts it to apply Caps Lock.
        /// </summary>
        private const int OFFSET_CHAR_LETTER = 32;
        /// <summary>
        /// Drawn on a corner whose table entry is empty, and used as the default out value of
        /// GetCharToInsert.
        /// </summary>
        private const char SpaceChar = ' ';
        /// <summary>
        /// One-shot modifiers: set by ProcessAltGR and ProcessShift, and cleared, together with
        /// their button images, by the next character key, space or backspace.
        /// </summary>
        private bool _altGr;
        private bool _shift;
        /// <summary>
        /// Caps Lock state; unlike Shift and AltGr it persists until ProcessCaps toggles it again.
        /// </summary>
        private bool _capsLoc;
        /// <summary>
        /// Backing flag of MinVersion, recorded after the layout has been switched.
        /// </summary>
        private bool _minimum;
        /// <summary>
        /// Active layout: the key is the digit suffix of a button name ("011" for btn011), the
        /// value a four-string array indexed by the corner constants; an empty string means that
        /// corner has no character. InitHashTables replaces it before a language is loaded.
        /// </summary>
        private Hashtable _table = new Hashtable();
        /// <summary>
        /// Dead-key table: the key is the dead character as a one-letter string, the value a
        /// Hashtable from the following char to the combined char. Only the French, Spanish and
        /// German loaders fill it, so the other layouts never hold a key back.
        /// </summary>
        private Hashtable _postSymbols = new Hashtable();
        /// <summary>
        /// Dead key waiting for the next character, or empty when none is pending; set by
        /// ManagePostSymbols and cleared in Keys_MouseDown once the next character is inserted.
        /// </summary>
        private string _actualPost = "";

        #region Constants for designer view coordinates for normal size

        /// <summary>
        /// Y coordinate given to btnLeft and btnRight by ResizeMin; it equals LEFT_Y_MIN and
        /// RIGHT_Y_MIN.
        /// </summary>
        private const int OFFSET = 2;
        /// <summary>
        /// Each control has a group of normal-size values that repeat the geometry set in
        /// InitializeComponent (Caps at 3,263 with size 100x56) and a _MIN group that ResizeMin
        /// applies; the minimum layout shrinks most keys from 56 to 52 pixels.
        /// </summary>
        private const int CAPS_X = 3;
        private const int CAPS_Y = 263;
        private const int CAPS_W = 100;
        private const int CAPS_H = 56;

        // minimum
        private const int CAPS_X_MIN = 2;
        /// <summary>
        /// Minimum rows sit at y 55, 109, 163, 217 and 271: each step of 54 is a 52-pixel key plus
        /// a 2-pixel gap. ResizeMin passes these row values as literals next to the _X_MIN
        /// constants.
        /// </summary>
        private const int CAPS_Y_MIN = 217;
        private const int CAPS_W_MIN = 90;
        private const int CAPS_H_MIN = 52;

        /// <summary>
        /// Left Shift; it shares the btnShift_MouseDown handler with the right Shift, so both light
        /// up together.
        /// </summary>
        private const int SHIFT2_X = 3;
        private const int SHIFT2_Y = 325;
        private const int SHIFT2_W = 118;
        private const int SHIFT2_H = 56;
        private const int SHIFT2_X_MIN = 2;
        private const int SHIFT2_Y_MIN = 271;
        private const int SHIFT2_W_MIN = 100;
        private const int SHIFT2_H_MIN = 52;



        private const int SHIFT_X = 747;
        private const int SHIFT_Y = 325;
        private const int SHIFT_W = 118;
        private const int SHIFT_H = 56;
        private const int SHIFT_X_MIN = 668;
        private const int SHIFT_Y_MIN = 271;
        private const int SHIFT_W_MIN = 100;
        private const int SHIFT_H_MIN = 52;

        private const int RIGHT_X = 809;
        private const int RIGHT_Y = 8;
        private const int RIGHT_W = 56;
        private const int RIGHT_H = 56;
        private const int RIGHT_X_MIN = 717;
        private const int RIGHT_Y_MIN = 2;
        private const int RIGHT_W_MIN = 52;
        private const int RIGHT_H_MIN = 52;

        private const int LEFT_X = 747;
        private const int LEFT_Y = 8;
        private const int LEFT_W = 56;
        private const int LEFT_H = 56;
        private const int LEFT_X_MIN = 663;
        private const int LEFT_Y_MIN = 2;
        private const int LEFT_W_MIN = 52;
        private const int LEFT_H_MIN = 52;

        private const int ALTGR_X = 623;
        private const int ALTGR_Y = 325;
        private const int ALTGR_W = 118;
        private const int ALTGR_H = 56;
        private const int ALTGR_X_MIN = 566;
        private const int ALTGR_Y_MIN = 271;
        private const int ALTGR_W_MIN = 100;
        private const int ALTGR_H_MIN = 52;

        /// <summary>
        /// In the minimum layout the space bar runs from x 104 to 564, leaving a 2-pixel gap before
        /// AltGr at 566.
        /// </summary>
        private const int BTNSPACE_X = 127;
        private const int BTNSPACE_Y = 325;
        private const int BTNSPACE_W = 490;
        private const int BTNSPACE_H = 56;
        private const int BTNSPACE_X_MIN = 104;
        private const int BTNSPACE_Y_MIN = 271;
        private const int BTNSPACE_W_MIN = 460;
        private const int BTNSPACE_H_MIN = 52;

        /// <summary>
        /// Key 30 is narrower than its row neighbours at normal size (45 pixels) but gets the
        /// common 52-pixel width in the minimum layout.
        /// </summary>
        private const int BTN30_X = 109;
        private const int BTN30_Y = 263;
        private const int BTN30_W = 45;
        private const int BTN30_H = 56;
        private const int BTN30_X_MIN = 94;
        private const int BTN30_Y_MIN = 217;
        private const int BTN30_W_MIN = 52;
        private const int BTN30_H_MIN = 52;

        private const int BTN31_X = 160;
        private const int BTN31_Y = 263;
        private const int BTN31_W = 56;
        private const int BTN31_H = 56;
        private const int BTN31_X_MIN = 148;
        private const int BTN31_Y_MIN = 217;
        private const int BTN31_W_MIN = 52;
        private const int BTN31_H_MIN = 52;

        private const int BTN20_X = 3;
        private const int BTN20_Y = 201;
        private const int BTN20_W = 56;
        private const int BTN20_H = 56;
        private const int BTN20_X_MIN = 2;
        private const int BTN20_Y_MIN = 163;
        private const int BTN20_W_MIN = 52;
        private const int BTN20_H_MIN = 52;

        private const int BTN32_X = 222;
        private const int BTN32_Y = 263;
        private const int BTN32_W = 56;
        private const int BTN32_H = 56;
        private const int BTN32_X_MIN = 202;
        private const int BTN32_Y_MIN = 217;
        private const int BTN32_W_MIN = 52;
        private const int BTN32_H_MIN = 52;

        private const int BTN11_X = 98;
        private const int BTN11_Y = 139;
        private const int BTN11_W = 56;
        private const int BTN11_H = 56;
        private const int BTN11_X_MIN = 93;
        private const int BTN11_Y_MIN = 109;
        private const int BTN11_W_MIN = 52;
        private const int BTN11_H_MIN = 52;

        private const int BTN33_X = 284;
        private const int BTN33_Y = 263;
        private const int BTN33_W = 56;
        private const int BTN33_H = 56;
        private const int BTN33_X_MIN = 256;
        private const int BTN33_Y_MIN = 217;
        private const int BTN33_W_MIN = 52;
        private const int BTN33_H_MIN = 52;

        private const int BTN21_X = 65;
        private const int BTN21_Y = 201;
        private const int BTN21_W = 56;
        private const int BTN21_H = 56;
        private const int BTN21_X_MIN = 56;
        private const int BTN21_Y_MIN = 163;
        private const int BTN21_W_MIN = 52;
        private const int BTN21_H_MIN = 52;

        private const int BTN34_X = 346;
        private const int BTN34_Y = 263;
        private const int BTN34_W = 56;
        private const int BTN34_H = 56;
        private const int BTN34_X_MIN = 310;
        private const int BTN34_Y_MIN = 217;
        private const int BTN34_W_MIN = 52;
        private const int BTN34_H_MIN = 52;

        /// <summary>
        /// Key 10 is wider than the letter keys (89 pixels) in both layouts, so in the minimum
        /// layout the row's next key starts at x 93 = 2 + 89 + 2.
        /// </summary>
        private const int BTN10_X = 3;
        private const int BTN10_Y = 139;
        private const int BTN10_W = 89;
        private const int BTN10_H = 56;
        private const int BTN10_X_MIN = 2;
        private const int BTN10_Y_MIN = 109;
        private const int BTN10_W_MIN = 89;
        private const int BTN10_H_MIN = 52;

        private const int BTN35_X = 408;
        private const int BTN35_Y = 263;
        private const int BTN35_W = 56;
        private const int BTN35_H = 56;
        private const int BTN35_X_MIN = 364;
        private const int BTN35_Y_MIN = 217;
        private const int BTN35_W_MIN = 52;
        private const int BTN35_H_MIN = 52;

        private const int BTN22_X = 127;
        private const int BTN22_Y = 201;
        private const int BTN22_W = 56;
        private const int BTN22_H = 56;
        private const int BTN22_X_MIN = 110;
        private const int BTN22_Y_MIN = 163;
        private const int BTN22_W_MIN = 52;
        private const int BTN22_H_MIN = 52;

        private const int BTN36_X = 470;
        private const int BTN36_Y = 263;
        private const int BTN36_W = 56;
        private const int BTN36_H = 56;
        private const int BTN36_X_MIN = 418;
        private const int BTN36_Y_MIN = 217;
        private const int BTN36_W_MIN = 52;
        private const int BTN36_H_MIN = 52;

        private const int BTN12_X = 160;
        private const int BTN12_Y = 139;
        private const int BTN12_W = 56;
        private const int BTN12_H = 56;
        private const int BTN12_X_MIN = 147;
        private const int BTN12_Y_MIN = 109;
        private const int BTN12_W_MIN = 52;
        private const int BTN12_H_MIN = 52;

        private const int BTN37_X = 532;
        private const int BTN37_Y = 263;
        private const int BTN37_W = 56;
        private const int BTN37_H = 56;
        private const int BTN37_X_MIN = 472;
        private const int BTN37_Y_MIN = 217;
        private const int BTN37_W_MIN = 52;
        private const int BTN37_H_MIN = 52;

        private const int BTN23_X = 189;
        private const int BTN23_Y = 201;
        private const int BTN23_W = 56;
        private const int BTN23_H = 56;
        private const int BTN23_X_MIN = 164;
        private const int BTN23_Y_MIN = 163;
        private const int BTN23_W_MIN = 52;
        private const int BTN23_H_MIN = 52;

        private const int BTN38_X = 594;
        private const int BTN38_Y = 263;
        private const int BTN38_W = 56;
        private const int BTN38_H = 56;
        private const int BTN38_X_MIN = 526;
        private const int BTN38_Y_MIN = 217;
        private const int BTN38_W_MIN = 52;
        private const int BTN38_H_MIN = 52;

        private const int BTN01_X = 3;
        private const int BTN01_Y = 77;
        private const int BTN01_W = 56;
        private const int BTN01_H = 56;
        private const int BTN01_X_MIN = 2;
        private const int BTN01_Y_MIN = 55;
        private const int BTN01_W_MIN = 52;
        private const int BTN01_H_MIN = 52;

        private const int BTN39_X = 656;
        private const int BTN39_Y = 263;
        private const int BTN39_W = 56;
        private const int BTN39_H = 56;
        private const int BTN39_X_MIN = 580;
        private const int BTN39_Y_MIN = 217;
        private const int BTN39_W_MIN = 52;
        private const int BTN39_H_MIN = 52;

        private const int BTN24_X = 251;
        private const int BTN24_Y = 201;
        private const int BTN24_W = 56;
        private const int BTN24_H = 56;
        private const int BTN24_X_MIN = 218;
        private const int BTN24_Y_MIN = 163;
        private const int BTN24_W_MIN = 52;
        private const int BTN24_H_MIN = 52;

        private const int BTN310_X = 718;
        private const int BTN310_Y = 263;
        private const int BTN310_W = 56;
        private const int BTN310_H = 56;
        private const int BTN310_X_MIN = 634;
        private const int BTN310_Y_MIN = 217;
        private const int BTN310_W_MIN = 52;
        private const int BTN310_H_MIN = 52;

        private const int BTN25_X = 313;
        private const int BTN25_Y = 201;
        private const int BTN25_W = 56;
        private const int BTN25_H = 56;
        private const int BTN25_X_MIN = 272;
        private const int BTN25_Y_MIN = 163;
        private const int BTN25_W_MIN = 52;
        private const int BTN25_H_MIN = 52;

        private const int BTN13_X = 222;
        private const int BTN13_Y = 139;
        private const int BTN13_W = 56;
        private const int BTN13_H = 56;
        private const int BTN13_X_MIN = 201;
        private const int BTN13_Y_MIN = 109;
        private const int BTN13_W_MIN = 52;
        private const int BTN13_H_MIN = 52;

        private const int BTN26_X = 375;
        private const int BTN26_Y = 201;
        private const int BTN26_W = 56;
        private const int BTN26_H = 56;
        private const int BTN26_X_MIN = 326;
        private const int BTN26_Y_MIN = 163;
        private const int BTN26_W_MIN = 52;
        private const int BTN26_H_MIN = 52;

        private const int BTN02_X = 65;
        private const int BTN02_Y = 77;
        private const int BTN02_W = 56;
        private const int BTN02_H = 56;
        private const int BTN02_X_MIN = 56;
        private const int BTN02_Y_MIN = 55;
        private const int BTN02_W_MIN = 52;
        private const int BTN02_H_MIN = 52;

        private const int BTN27_X = 437;
        private const int BTN27_Y = 201;
        private const int BTN27_W = 56;
        private const int BTN27_H = 56;
        private const int BTN27_X_MIN = 380;
        private const int BTN27_Y_MIN = 163;
        private const int BTN27_W_MIN = 52;
        private const int BTN27_H_MIN = 52;

        private const int BTN14_X = 285;
        private const int BTN14_Y = 139;
        private const int BTN14_W = 56;
        private const int BTN14_H = 56;
        private const int BTN14_X_MIN = 255;
        private const int BTN14_Y_MIN = 109;
        private const int BTN14_W_MIN = 52;
        private const int BTN14_H_MIN = 52;

        private const int BTN28_X = 499;
        private const int BTN28_Y = 201;
        private const int BTN28_W = 56;
        private const int BTN28_H = 56;
        private const int BTN28_X_MIN = 434;
        private const int BTN28_Y_MIN = 163;
        private const int BTN28_W_MIN = 52;
        private const int BTN28_H_MIN = 52;

        private const int BTN03_X = 127;
        private const int BTN03_Y = 77;
        private const int BTN03_W = 56;
        private const int BTN03_H = 56;
        private const int BTN03_X_MIN = 110;
        private const int BTN03_Y_MIN = 55;
        private const int BTN03_W_MIN = 52;
        private const int BTN03_H_MIN = 52;

        private const int BTN29_X = 561;
        private const int BTN29_Y = 201;
        private const int BTN29_W = 56;
        private const int BTN29_H = 56;
        private const int BTN29_X_MIN = 488;
        private const int BTN29_Y_MIN = 163;
        private const int BTN29_W_MIN = 52;
        private const int BTN29_H_MIN = 52;

        private const int BTN15_X = 346;
        private const int BTN15_Y = 139;
        private const int BTN15_W = 56;
        private const int BTN15_H = 56;
        private const int BTN15_X_MIN = 309;
        private const int BTN15_Y_MIN = 109;
        private const int BTN15_W_MIN = 52;
        private const int BTN15_H_MIN = 52;

        private const int BTN210_X = 623;
        private const int BTN210_Y = 201;
        private const int BTN210_W = 71;
        private const int BTN210_H = 56;
        private const int BTN210_X_MIN = 542;
        private const int BTN210_Y_MIN = 163;
        private const int BTN210_W_MIN = 71;
        private const int BTN210_H_MIN = 52;

        private const int BTN04_X = 189;
        private const int BTN04_Y = 77;
        private const int BTN04_W = 56;
        private const int BTN04_H = 56;
        private const int BTN04_X_MIN = 164;
        private const int BTN04_Y_MIN = 55;
        private const int BTN04_W_MIN = 52;
        private const int BTN04_H_MIN = 52;

        private const int BTN211_X = 700;
        private const int BTN211_Y = 201;
        private const int BTN211_W = 74;
        private const int BTN211_H = 56;
        private const int BTN211_X_MIN = 615;
        private const int BTN211_Y_MIN = 163;
        private const int BTN211_W_MIN = 71;
        private const int BTN211_H_MIN = 52;

        private const int BTN16_X = 408;
        private const int BTN16_Y = 139;
        private const int BTN16_W = 56;
        private const int BTN16_H = 56;
        private const int BTN16_X_MIN = 363;
        private const int BTN16_Y_MIN = 109;
        private const int BTN16_W_MIN = 52;
        private const int BTN16_H_MIN = 52;

        private const int BTN17_X = 470;
        private const int BTN17_Y = 139;
        private const int BTN17_W = 56;
        private const int BTN17_H = 56;
        private const int BTN17_X_MIN = 417;
        private const int BTN17_Y_MIN = 109;
        private const int BTN17_W_MIN = 52;
        private const int BTN17_H_MIN = 52;

        private const int BTN05_X = 251;
        private const int BTN05_Y = 77;
        private const int BTN05_W = 56;
        private const int BTN05_H = 56;
        private const int BTN05_X_MIN = 218;
        private const int BTN05_Y_MIN = 55;
        private const int BTN05_W_MIN = 52;
        private const int BTN05_H_MIN = 52;

        private const int BTN18_X = 532;
        private const int BTN18_Y = 139;
        private const int BTN18_W = 56;
        private const int BTN18_H = 56;
        private const int BTN18_X_MIN = 471;
        private const int BTN18_Y_MIN = 109;
        private const int BTN18_W_MIN = 52;
        private const int BTN18_H_MIN = 52;

        private const int BTN06_X = 313;
        private const int BTN06_Y = 77;
        private const int BTN06_W = 56;
        private const int BTN06_H = 56;
        private const int BTN06_X_MIN = 272;
        private const int BTN06_Y_MIN = 55;
        private const int BTN06_W_MIN = 52;
        private const int BTN06_H_MIN = 52;

        private const int BTN19_X = 594;
        private const int BTN19_Y = 139;
        private const int BTN19_W = 56;
        private const int BTN19_H = 56;
        private const int BTN19_X_MIN = 525;
        private const int BTN19_Y_MIN = 109;
        private const int BTN19_W_MIN = 52;
        private const int BTN19_H_MIN = 52;

        private const int BTN07_X = 375;
        private const int BTN07_Y = 77;
        private const int BTN07_W = 56;
        private const int BTN07_H = 56;
        private const int BTN07_X_MIN = 326;
        private const int BTN07_Y_MIN = 55;
        private const int BTN07_W_MIN = 52;
        private const int BTN07_H_MIN = 52;

        private const int BTN110_X = 656;
        private const int BTN110_Y = 139;
        private const int BTN110_W = 56;
        private const int BTN110_H = 56;
        private const int BTN110_X_MIN = 579;
        private const int BTN110_Y_MIN = 109;
        private const int BTN110_W_MIN = 52;
        private const int BTN110_H_MIN = 52;

        private const int BTN08_X = 437;
        private const int BTN08_Y = 77;
        private const int BTN08_W = 56;
        private const int BTN08_H = 56;
        private const int BTN08_X_MIN = 380;
        private const int BTN08_Y_MIN = 55;
        private const int BTN08_W_MIN = 52;
        private const int BTN08_H_MIN = 52;

        private const int BTN111_X = 718;
        private const int BTN111_Y = 139;
        private const int BTN111_W = 70;
        private const int BTN111_H = 56;
        private const int BTN111_X_MIN = 633;
        private const int BTN111_Y_MIN = 109;
        private const int BTN111_W_MIN = 67;
        private const int BTN111_H_MIN = 52;

        private const int BTN09_X = 499;
        private const int BTN09_Y = 77;
        private const int BTN09_W = 56;
        private const int BTN09_H = 56;
        private const int BTN09_X_MIN = 434;
        private const int BTN09_Y_MIN = 55;
        private const int BTN09_W_MIN = 52;
        private const int BTN09_H_MIN = 52;

        private const int BTN112_X = 794;
        private const int BTN112_Y = 139;
        private const int BTN112_W = 71;
        private const int BTN112_H = 56;
        private const int BTN112_X_MIN = 702;
        private const int BTN112_Y_MIN = 109;
        private const int BTN112_W_MIN = 67;
        private const int BTN112_H_MIN = 52;

        private const int BTN010_X = 561;
        private const int BTN010_Y = 77;
        private const int BTN010_W = 56;
        private const int BTN010_H = 56;
        private const int BTN010_X_MIN = 488;
        private const int BTN010_Y_MIN = 55;
        private const int BTN010_W_MIN = 52;
        private const int BTN010_H_MIN = 52;

        private const int BTN011_X = 623;
        private const int BTN011_Y = 77;
        private const int BTN011_W = 56;
        private const int BTN011_H = 56;
        private const int BTN011_X_MIN = 542;
        private const int BTN011_Y_MIN = 55;
        private const int BTN011_W_MIN = 52;
        private const int BTN011_H_MIN = 52;

        private const int BTN012_X = 685;
        private const int BTN012_Y = 77;
        private const int BTN012_W = 56;
        private const int BTN012_H = 56;
        private const int BTN012_X_MIN = 596;
        private const int BTN012_Y_MIN = 55;
        private const int BTN012_W_MIN = 52;
        private const int BTN012_H_MIN = 52;

        /// <summary>
        /// Backspace is about two key widths wide: 118 pixels in both layouts.
        /// </summary>
        private const int BACKSP_X = 747;
        private const int BACKSP_Y = 77;
        private const int BACKSP_W = 118;
        private const int BACKSP_H = 56;
        private const int BACKSP_X_MIN = 650;
        private const int BACKSP_Y_MIN = 55;
        private const int BACKSP_W_MIN = 118;
        private const int BACKSP_H_MIN = 52;

        /// <summary>
        /// Frame around the text box. ResizeMin places the frame at the TEXTBOX_*_MIN coordinates
        /// and sizes it with RCP_W_MIN and RCP_H_MIN.
        /// </summary>
        private const int RCP_X = 3;
        private const int RCP_Y = 13;
        private const int RCP_W = 738;
        private const int RCP_H = 52;
        private const int RCP_X_MIN = 5;
        private const int RCP_Y_MIN = 5;
        private const int RCP_W_MIN = 654;
        private const int RCP_H_MIN = 48;

        /// <summary>
        /// The text box lives inside textBoxSupportPanel, so these coordinates are relative to that
        /// panel, not to the keyboard.
        /// </summary>
        private const int TEXTBOX_X = 5;
        private const int TEXTBOX_Y = 5;
        private const int TEXTBOX_W = 728;
        private const int TEXTBOX_H = 38;
        private const int TEXTBOX_X_MIN = 5;
        private const int TEXTBOX_Y_MIN = 5;
        private const int TEXTBOX_W_MIN = 640;
        private const int TEXTBOX_H_MIN = 38;

        /// <summary>
        /// Enter covers two rows: the minimum height 106 = 52 + 2 + 52 spans the rows at y 163 and
        /// 217, and the normal height 118 = 56 + 6 + 56 spans the rows at y 201 and 263.
        /// </summary>
        private const int ENTER_X = 780;
        private const int ENTER_Y = 201;
        private const int ENTER_W = 85;
        private const int ENTER_H = 118;
        private const int ENTER_X_MIN = 688;
        private const int ENTER_Y_MIN = 163;
        private const int ENTER_W_MIN = 80;
        private const int ENTER_H_MIN = 106;
        #endregion

        #region Designer control declaration

        /// <summary>
        /// Designer container, disposed in Dispose when non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hosts textBox, so the text box is a child of this panel and not of the keyboard's own
        /// Controls collection.
        /// </summary>
        private RoundedCornersPanel textBoxSupportPanel;

        // control declaration
        private TextBox textBox;
        /// <summary>
        /// Arrow buttons move _selectionIndex and the visible caret through ProcessLeft and
        /// ProcessRight.
        /// </summary>
        private RCPImageButton btnLeft;
        private RCPImageButton btnRight;
        /// <summary>
        /// Image buttons; Backspace reacts on MouseDown and Enter on MouseUp.
        /// </summary>
        private RCPImageButton btnBackSpace;
        private RCPImageButton btnEnter;

        /// <summary>
        /// Character keys. The first digit of each name is the row (0 to 3) and the remaining
        /// digits the column, and the whole digit suffix is the key into _table, so renaming a
        /// button breaks its lookup in LoadSymbols and Keys_MouseDown.
        /// </summary>
        private RCPFourCharacterButton btn01;
        private RCPFourCharacterButton btn02;
        private RCPFourCharacterButton btn03;
        private RCPFourCharacterButton btn04;
        private RCPFourCharacterButton btn05;
        private RCPFourCharacterButton btn06;
        private RCPFourCharacterButton btn07;
        private RCPFourCharacterButton btn08;
        private RCPFourCharacterButton btn09;
        private RCPFourCharacterButton btn010;
        private RCPFourCharacterButton btn011;
        private RCPFourCharacterButton btn012;
        private RCPFourCharacterButton btn10;
        private RCPFourCharacterButton btn11;
        private RCPFourCharacterButton btn12;
        private RCPFourCharacterButton btn13;
        private RCPFourCharacterButton btn14;
        private RCPFourCharacterButton btn15;
        private RCPFourCharacterButton btn16;
        private RCPFourCharacterButton btn17;
        private RCPFourCharacterButton btn18;
        private RCPFourCharacterButton btn19;
        private RCPFourCharacterButton btn110;
        private RCPFourCharacterButton btn111;
        private RCPFourCharacterButton btn112;
        private RCPFourCharacterButton btn20;
        private RCPFourCharacterButton btn21;
        private RCPFourCharacterButton btn22;
        private RCPFourCharacterButton btn23;
        private RCPFourCharacterButton btn24;
        private RCPFourCharacterButton btn25;
        private RCPFourCharacterButton btn26;
        private RCPFourCharacterButton btn27;
        private RCPFourCharacterButton btn28;
        private RCPFourCharacterButton btn29;
        private RCPFourCharacterButton btn210;
        private RCPFourCharacterButton btn211;
        private RCPFourCharacterButton btn30;
        private RCPFourCharacterButton btn31;
        private RCPFourCharacterButton btn32;
        private RCPFourCharacterButton btn33;
        private RCPFourCharacterButton btn34;
        private RCPFourCharacterButton btn35;
        private RCPFourCharacterButton btn36;
        private RCPFourCharacterButton btn37;
        private RCPFourCharacterButton btn38;
        private RCPFourCharacterButton btn39;
        private RCPFourCharacterButton btn310;

        /// <summary>
        /// Space inserts through ProcessSpace, not through the dead-key path of Keys_MouseDown.
        /// </summary>
        private RCPImageButton btnSpace;
        /// <summary>
        /// Modifier buttons; their ImageStatus shows whether the matching flag is set, and the code
        /// switches it on and off together with the flag.
        /// </summary>
        private RCPTextAndImageButton btnAltGr;
        private RCPTextAndImageButton btnShiftDx;
        private RCPTextAndImageButton btnShiftSx;
        private RCPTextAndImageButton btnCaps;
        #endregion


        /// <summary>
        /// Order matters: InitializeComponent creates the buttons that later steps use,
        /// InitHashTables gives fresh tables for the loader to Add into, and LoadSymbols must
        /// follow the loader because it copies _table onto the buttons.
        /// </summary>
        public AlphanumericKeyboard()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            InitHashTables();
            // The layout is chosen once, from the input language active when the control is built;
            // switching language afterwards does not reload it.
            LoadHashTablesForCurentLanguage();
            // Overwrites the corner characters set in InitializeComponent with those of the loaded
            // layout.
            LoadSymbols();

            // Add any constructor code after InitializeComponent call
            SwitchLowerUpper();
        }


        #region public properties

        // This property should be used for the first display only
        /// <summary>
        /// Sets the text of the internal display to this value at first time of
        /// display. This property should not be used for other purposes.
        /// Use the Text property for setting the value to the display if required.
        /// </summary>
        public string InitiallyDisplayedText
        {
            set
            {
                // The preset text is shown fully selected; while _bFirstMod is still true the
                // first character key, space or backspace discards it, while an arrow key keeps
                // it.
                this.textBox.Text = value;
                this.textBox.SelectionStart = 0;
                this.textBox.SelectionLength = this.textBox.Text.Length;
            }
        }


		/// <summary>
		/// Switches between the normal and minimum layout; setting true runs ResizeMin, setting
		/// false runs ResizeMax.
		/// </summary>
		public bool MinVersion
		{
			get{ return this._minimum; }
			set
			{
				// Acts only on a real change, so assigning the current value again leaves
				// positions untouched.
				if(this._minimum != value)
				{
					if(value == true)
					{
						ResizeMin();
					}
					else
					{
						ResizeMax();
					}

					// Recorded after the resize, so the getter reflects the layout already
					// applied.
					this._minimum = value;
				}
			}
		}

        /// <summary>
        /// Only the getter is overridden; it returns the snapshot taken at the last Enter. An
        /// assignment to Text goes to the inherited setter, which touches neither the display nor
        /// _currentText.
        /// </summary>
        public override string Text
        {
            get
            {
                return this._currentText;
            }
        }


		#endregion

		#region public methods

        // This should be called by control users only when necessary,
        // because mnually setting the Text property
        // causes a reset in text box selection spot
        /// <summary>
        /// Returns the internal displayed text that is current, as it is
        /// maintained by being continuously updated, opposed to Text without
        /// the BeginModification/EndModification mechanism.
        /// </summary>
        /// <remarks>
        /// This should be called by control users only when necessary,
        /// because manually setting the Text property
        /// causes a reset in text box selection spot
        /// </remarks>
        public string GetActualText()
        {
            // Reads the display directly, so the result includes edits not yet confirmed with
            // Enter.
            return this.textBox.Text;
        }


        /// <summary>
        /// Clears the alphanumeric display text.
        /// </summary>
        public void ClearText()
        {
            // Empties the display and returns the caret to 0; _bFirstMod is left as it is, and a
            // pending dead key or modifier stays pending.
            this.textBox.Text = "";
            this._selectionIndex = 0;
        }


		#endregion

		#region private methods

        /// <summary>
        /// Moves and resizes each control to its _MIN geometry and shrinks the keyboard itself; the
        /// row Y values are literals matching the *_Y_MIN constants.
        /// </summary>
        private void ResizeMin()
        {
            // The frame takes the text box's minimum coordinates for its position but the RCP
            // minimum size.
            this.textBoxSupportPanel.Location = new Point(TEXTBOX_X_MIN, TEXTBOX_Y_MIN);
            this.textBoxSupportPanel.Size = new Size(RCP_W_MIN, RCP_H_MIN);
            this.textBox.Location = new Point(TEXTBOX_X_MIN, TEXTBOX_Y_MIN);
            this.textBox.Size = new Size(TEXTBOX_W_MIN, TEXTBOX_H_MIN);
            this.btnLeft.Location = new Point(LEFT_X_MIN, OFFSET);
            this.btnLeft.Size = new Size(LEFT_W_MIN, LEFT_H_MIN);
            this.btnRight.Location = new Point(RIGHT_X_MIN, OFFSET);
            this.btnRight.Size = new Size(RIGHT_W_MIN, RIGHT_H_MIN);

            this.btn01.Location = new Point(BTN01_X_MIN, 55);
            this.btn01.Size = new Size(BTN01_W_MIN, BTN01_H_MIN);
            this.btn02.Location = new Point(BTN02_X_MIN, 55);
            this.btn02.Size = new Size(BTN02_W_MIN, BTN02_H_MIN);
            this.btn03.Location = new Point(BTN03_X_MIN, 55);
            this.btn03.Size = new Size(BTN03_W_MIN, BTN03_H_MIN);
            this.btn04.Location = new Point(BTN04_X_MIN, 55);
            this.btn04.Size = new Size(BTN04_W_MIN, BTN04_H_MIN);
            this.btn05.Location = new Point(BTN05_X_MIN, 55);
            this.btn05.Size = new Size(BTN05_W_MIN, BTN05_H_MIN);
            this.btn06.Location = new Point(BTN06_X_MIN, 55);
            this.btn06.Size = new Size(BTN06_W_MIN, BTN06_H_MIN);
            this.btn07.Location = new Point(BTN07_X_MIN, 55);
            this.btn07.Size = new Size(BTN07_W_MIN, BTN07_H_MIN);
            this.btn08.Location = new Point(BTN08_X_MIN, 55);
            this.btn08.Size = new Size(BTN08_W_MIN, BTN08_H_MIN);
            this.btn09.Location = new Point(BTN09_X_MIN, 55);
            this.btn09.Size = new Size(BTN09_W_MIN, BTN09_H_MIN);
            this.btn010.Location = new Point(BTN010_X_MIN, 55);
            this.btn010.Size = new Size(BTN010_W_MIN, BTN010_H_MIN);
            this.btn011.Location = new Point(BTN011_X_MIN, 55);
            this.btn011.Size = new Size(BTN011_W_MIN, BTN011_H_MIN);
            this.btn012.Location = new Point(BTN012_X_MIN, 55);
            this.btn012.Size = new Size(BTN012_W_MIN, BTN012_H_MIN);
            this.btnBackSpace.Location = new Point(BACKSP_X_MIN, 55);
            this.btnBackSpace.Size = new Size(BACKSP_W_MIN, BACKSP_H_MIN);

            this.btn10.Location = new Point(BTN10_X_MIN, 109);
            this.btn10.Size = new Size(BTN10_W_MIN, BTN10_H_MIN);
            this.btn11.Location = new Point(BTN11_X_MIN, 109);
            this.btn11.Size = new Size(BTN11_W_MIN, BTN11_H_MIN);
            this.btn12.Location = new Point(BTN12_X_MIN, 109);
            this.btn12.Size = new Size(BTN12_W_MIN, BTN12_H_MIN);
            this.btn13.Location = new Point(BTN13_X_MIN, 109);
            this.btn13.Size = new Size(BTN13_W_MIN, BTN13_H_MIN);
            this.btn14.Location = new Point(BTN14_X_MIN, 109);
            this.btn14.Size = new Size(BTN14_W_MIN, BTN14_H_MIN);
            this.btn15.Location = new Point(BTN15_X_MIN, 109);
            this.btn15.Size = new Size(BTN15_W_MIN, BTN15_H_MIN);
            this.btn16.Location = new Point(BTN16_X_MIN, 109);
            this.btn16.Size = new Size(BTN16_W_MIN, BTN16_H_MIN);
            this.btn17.Location = new Point(BTN17_X_MIN, 109);
            this.btn17.Size = new Size(BTN17_W_MIN, BTN17_H_MIN);
            this.btn18.Location = new Point(BTN18_X_MIN, 109);
            this.btn18.Size = new Size(BTN18_W_MIN, BTN18_H_MIN);
            this.btn19.Location = new Point(BTN19_X_MIN, 109);
            this.btn19.Size = new Size(BTN19_W_MIN, BTN19_H_MIN);
            this.btn110.Location = new Point(BTN110_X_MIN, 109);
            this.btn110.Size = new Size(BTN110_W_MIN, BTN110_H_MIN);
            this.btn111.Location = new Point(BTN111_X_MIN, 109);
            this.btn111.Size = new Size(BTN111_W_MIN, BTN111_H_MIN);
            this.btn112.Location = new Point(BTN112_X_MIN, 109);
            this.btn112.Size = new Size(BTN112_W_MIN, BTN112_H_MIN);

            this.btn20.Location = new Point(BTN20_X_MIN, 163);
            this.btn20.Size = new Size(BTN20_W_MIN, BTN20_H_MIN);
            this.btn21.Location = new Point(BTN21_X_MIN, 163);
            this.btn21.Size = new Size(BTN21_W_MIN, BTN21_H_MIN);
            this.btn22.Location = new Point(BTN22_X_MIN, 163);
            this.btn22.Size = new Size(BTN22_W_MIN, BTN22_H_MIN);
            this.btn23.Location = new Point(BTN23_X_MIN, 163);
            this.btn23.Size = new Size(BTN23_W_MIN, BTN23_H_MIN);
            this.btn24.Location = new Point(BTN24_X_MIN, 163);
            this.btn24.Size = new Size(BTN24_W_MIN, BTN24_H_MIN);
            this.btn25.Location = new Point(BTN25_X_MIN, 163);
            this.btn25.Size = new Size(BTN25_W_MIN, BTN25_H_MIN);
            this.btn26.Location = new Point(BTN26_X_MIN, 163);
            this.btn26.Size = new Size(BTN26_W_MIN, BTN26_H_MIN);
            this.btn27.Location = new Point(BTN27_X_MIN, 163);
            this.btn27.Size = new Size(BTN27_W_MIN, BTN27_H_MIN);
            this.btn28.Location = new Point(BTN28_X_MIN, 163);
            this.btn28.Size = new Size(BTN28_W_MIN, BTN28_H_MIN);
            this.btn29.Location = new Point(BTN29_X_MIN, 163);
            this.btn29.Size = new Size(BTN29_W_MIN, BTN29_H_MIN);
            this.btn210.Location = new Point(BTN210_X_MIN, 163);
            this.btn210.Size = new Size(BTN210_W_MIN, BTN210_H_MIN);
            this.btn211.Location = new Point(BTN211_X_MIN, 163);
            this.btn211.Size = new Size(BTN211_W_MIN, BTN211_H_MIN);

            this.btnCaps.Location = new Point(CAPS_X_MIN,217);
            this.btnCaps.Size = new Size(CAPS_W_MIN,CAPS_H_MIN);
            this.btn30.Location = new Point(BTN30_X_MIN, 217);
            this.btn30.Size = new Size(BTN30_W_MIN, BTN30_H_MIN);
            this.btn31.Location = new Point(BTN31_X_MIN, 217);
            this.btn31.Size = new Size(BTN31_W_MIN, BTN31_H_MIN);
            this.btn32.Location = new Point(BTN32_X_MIN, 217);
            this.btn32.Size = new Size(BTN32_W_MIN, BTN32_H_MIN);
            this.btn33.Location = new Point(BTN33_X_MIN, 217);
            this.btn33.Size = new Size(BTN33_W_MIN, BTN33_H_MIN);
            this.btn34.Location = new Point(BTN34_X_MIN, 217);
            this.btn34.Size = new Size(BTN34_W_MIN, BTN34_H_MIN);
            this.btn35.Location = new Point(BTN35_X_MIN, 217);
            this.btn35.Size = new Size(BTN35_W_MIN, BTN35_H_MIN);
            this.btn36.Location = new Point(BTN36_X_MIN, 217);
            this.btn36.Size = new Size(BTN36_W_MIN, BTN36_H_MIN);
            this.btn37.Location = new Point(BTN37_X_MIN, 217);
            this.btn37.Size = new Size(BTN37_W_MIN, BTN37_H_MIN);
            this.btn38.Location = new Point(BTN38_X_MIN, 217);
            this.btn38.Size = new Size(BTN38_W_MIN, BTN38_H_MIN);
            this.btn39.Location = new Point(BTN39_X_MIN, 217);
            this.btn39.Size = new Size(BTN39_W_MIN, BTN39_H_MIN);
            this.btn310.Location = new Point(BTN310_X_MIN, 217);
            this.btn310.Size = new Size(BTN310_W_MIN, BTN310_H_MIN);
            // Enter is placed on the third-row line (163), and its 106-pixel height reaches down
            // through the fourth row.
            this.btnEnter.Location = new Point(ENTER_X_MIN,163);
            this.btnEnter.Size = new Size(ENTER_W_MIN, ENTER_H_MIN);
            this.btnShiftSx.Location = new Point(SHIFT2_X_MIN, 271);
            this.btnShiftSx.Size = new Size(SHIFT2_W_MIN, SHIFT2_H_MIN);
            this.btnSpace.Location = new Point(BTNSPACE_X_MIN, 271);
            this.btnSpace.Size = new Size(BTNSPACE_W_MIN, BTNSPACE_H_MIN);
            this.btnAltGr.Location = new Point(ALTGR_X_MIN, 271);
            this.btnAltGr.Size = new Size(ALTGR_W_MIN, ALTGR_H_MIN);
            this.btnShiftDx.Location = new Point(SHIFT_X_MIN, 271);
            this.btnShiftDx.Size = new Size(SHIFT_W_MIN, SHIFT_H_MIN);

            // 770x325 encloses the widest and lowest minimum controls: btnRight ends at 717 + 52 =
            // 769 and the bottom row at 271 + 52 = 323.
            this.Size = new Size(770, 325);

        }

        private void ResizeMax()
        {
        }

        /// <summary>
        /// Copies the loaded layout onto the buttons: for each character button among the control's
        /// direct children, the entry under its name suffix sets the four corner characters.
        /// </summary>
        private void LoadSymbols()
        {
            string actualCode;
            string[] t;

            foreach (Control c in this.Controls)
            {
                // Non-character children are skipped, and so is the text box, which sits inside
                // its panel.
                RCPFourCharacterButton r = c as RCPFourCharacterButton;
                if (r != null)
                {
                    // A name without a numeric suffix yields false, and the button is left as
                    // designed.
                    if (this.GetButtonID(r.Name, out actualCode))
                    {

                        try
                        {
                            // If the suffix is not a key of _table, the lookup gives null, the
                            // indexing below throws, and the catch leaves that button's designer
                            // characters in place.
                            t = (string[]) _table[actualCode];

                            // An empty entry is drawn as a space; otherwise only the first
                            // character of the string is used.
                            if (t[0] == "")
                                r.Chars.BL.Character = SpaceChar;
                            else
                                r.Chars.BL.Character = t[0][0];

                            if (t[1] == "")
                                r.Chars.TL.Character = SpaceChar;
                            else
                                r.Chars.TL.Character = t[1][0];

                            if (t[2] == "")
                                r.Chars.TR.Character = SpaceChar;
                            else
                                r.Chars.TR.Character = t[2][0];

                            if (t[3] == "")
                                r.Chars.BR.Character = SpaceChar;
                            else
                                r.Chars.BR.Character = t[3][0];

                            // A button with no character in any corner is disabled, e.g. key 30 in
                            // the English layout.
                            if (t[1] == "" && t[2] == "" && t[0] == "" && t[3] == "")
                                r.Enabled = false;
                        }
                        catch
                        {
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Extracts the trailing run of digits from a control name. Trace for "btn011": the loop
        /// checks indexes 5, 4 and 3 (digits), then 2 ('n'), after which pointer is 1; adding 2
        /// gives 3, so the code is "011" with length 3.
        /// </summary>
        private bool GetButtonID(string buttonName, out string code)
        {
            bool exit = false;
            int pointer = buttonName.Length - 1;

            while (!exit)
            {
                if (pointer >= 0)
                {
                    // The post-decrement moves pointer one past the character just tested, so when
                    // a non-digit stops the loop it sits two places before the first digit, which
                    // is why 2 is added below.
                    if (Char.IsNumber(buttonName[pointer--]))
                        continue;
                }
                exit = true;
            }
            pointer += 2;

            int charLenght = buttonName.Length - pointer;

            // No trailing digits, as in "btnCaps": pointer lands on the end of the name and the
            // length is 0.
            if (charLenght == 0)
            {
                code = "";
                return false;
            }

            // A negative length, for an empty name, makes Substring throw; the catch turns that
            // into false as well.
            try
            {
                code = buttonName.Substring(pointer, charLenght);
                // int.Parse also throws when the digit run is too long for an int, or holds
                // characters Char.IsNumber accepts but int.Parse does not, and either case yields
                // false.
                int.Parse(code); //For controlling that is composite by character that all its characters are numbers
                return true;
            }
            catch
            {
                code = "";
                return false;
            }
        }

        /// <summary>
        /// Decides whether a character is a dead key of the current layout. If it is, it is stored
        /// in _actualPost and true tells Keys_MouseDown to insert nothing yet; otherwise
        /// _actualPost is emptied.
        /// </summary>
        private bool ManagePostSymbols(char charChoose)
        {
            try
            {
                // The Hashtable indexer gives null for a missing key rather than throwing.
                if (_postSymbols[charChoose.ToString()] == null)
                {
                    _actualPost = "";
                    return false;
                }
                else
                {
                    _actualPost = charChoose.ToString();
                    return true;
                }
            }
            catch
            {
                _actualPost = "";
                return false;
            }
        }

        /// <summary>
        /// Chooses the character a key produces from the modifier flags, Caps Lock and the key's
        /// four table entries. Returns false when the chosen corner is empty; Shift and AltGr are
        /// cleared even then, so the modifier press is used up.
        /// </summary>
        private bool GetCharToInsert(string code, out char charChoose)
        {
            charChoose = SpaceChar;
            int corner = 0;

            string[] t = (string[]) _table[code];
            // Shift with AltGr selects the top-right entry, e.g. '{' on Italian key 111.
            if (_altGr && _shift)
            {
                corner = UP_RIGHT;
                _altGr = _shift = false;
                this.btnShiftDx.ImageStatus = RCPTextAndImageButton.ImageActivationStatus.OFF;
                // Both Shift buttons and AltGr are switched off together with their flags.
                this.btnShiftSx.ImageStatus = RCPTextAndImageButton.ImageActivationStatus.OFF;
                this.btnAltGr.ImageStatus = RCPTextAndImageButton.ImageActivationStatus.OFF;
                if (t[corner] != "")
                    charChoose = t[corner][0];
                else
                    return false;
            }
            else if (_altGr)
            {
                // AltGr alone selects the bottom-right entry, e.g. '[' on Italian key 111 or '@'
                // on Italian key 29.
                corner = DOWN_RIGHT;
                _altGr = false;
                this.btnAltGr.ImageStatus = RCPTextAndImageButton.ImageActivationStatus.OFF;
                if (t[corner] != "")
                    charChoose = t[corner][0];
                else
                    return false;
            }
            else if (_shift)
            {
                // Shift selects the top-left entry. Letter keys store only an uppercase A to Z
                // bottom-left entry, so an empty top-left falls back to that letter, with its case
                // inverted when Caps Lock is on.
                corner = UP_LEFT;
                _shift = false;
                this.btnShiftDx.ImageStatus = RCPTextAndImageButton.ImageActivationStatus.OFF;
                this.btnShiftSx.ImageStatus = RCPTextAndImageButton.ImageActivationStatus.OFF;
                // '@' and '[' bound A to Z exclusively. Example: English key 13 holds "E"; Shift
                // with Caps off inserts 'E', and with Caps on 69 + 32 gives 'e'.
                if (t[corner] == "" && t[DOWN_LEFT][0] > '@' && t[DOWN_LEFT][0] < '[')    // lettera
                {
                    if (!_capsLoc)
                        charChoose = t[DOWN_LEFT][0];
                    else
                        charChoose = (char) (t[DOWN_LEFT][0] + OFFSET_CHAR_LETTER);

                }
                else if (t[corner] != "")
                    charChoose = t[corner][0];
                else
                    return false;
            }
            else
            {
                // No modifier: the bottom-left entry, case-adjusted when it is a letter. This
                // branch reads its first character before any empty check, so it needs a non-empty
                // bottom-left entry; LoadSymbols disables a key whose entries are all empty.
                corner = DOWN_LEFT;
                // Uppercase A to Z or Latin-1 192 to 221. With Caps off 32 is added, e.g. Italian
                // key 111 'È' (200) becomes 'è' (232) and Spanish 'Ñ' (209) becomes 'ñ' (241).
                if (t[corner][0] > '@' && t[corner][0] < '[' || t[corner][0] > 191 && t[corner][0] < 222)
                {
                    if (!_capsLoc)
                        charChoose = (char) (t[corner][0] + OFFSET_CHAR_LETTER);
                    else
                        charChoose = t[corner][0];
                }
                else if (t[corner][0] > '`' && t[corner][0] < '{' || t[corner][0] > 223 && t[corner][0] < 254)
                {
                    // Lowercase a to z or Latin-1 224 to 253 is kept with Caps off and shifted
                    // down with Caps on, e.g. French key 02 'é' (233) becomes 'É' (201).
                    // Characters outside both ranges, such as German 'ß' (223), are inserted
                    // unchanged.
                    if (!_capsLoc)
                        charChoose = t[corner][0];
                    else
                        charChoose = (char) (t[corner][0] - OFFSET_CHAR_LETTER);
                }
                else if (t[corner] != "")
                    charChoose = t[corner][0];
                else
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Combines the pending dead key with charChoose. A dead key without a table, or a
        /// character missing from it, makes the cast or the indexing throw and yields false,
        /// leaving charChoose unchanged.
        /// </summary>
        private bool TryConversion(ref char charChoose)
        {
            try
            {
                // Example with the French layout after '^': looking up 'e' in the "^" table gives
                // 'ê'.
                char temp = (char) ((Hashtable) this._postSymbols[_actualPost])[charChoose];
                charChoose = temp;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Moves the caret left, then returns focus to the text box so physical key presses keep
        /// reaching textBox_KeyDown and textBox_KeyPress.
        /// </summary>
        private void btnLeft_MouseDown(object sender, MouseEventArgs e)
        {
            ProcessLeft();
            this.textBox.Focus();
        }

        /// <summary>
        /// Same as btnLeft_MouseDown, one place to the right.
        /// </summary>
        private void btnRight_MouseDown(object sender, MouseEventArgs e)
        {
            ProcessRight();
            this.textBox.Focus();
        }

        /// <summary>
        /// Wired to both Shift buttons.
        /// </summary>
        private void btnShift_MouseDown(object sender, MouseEventArgs e)
        {
            ProcessShift();
        }

        private void btnAltGr_MouseDown(object sender, MouseEventArgs e)
        {
            ProcessAltGR();
        }

        /// <summary>
        /// Calls SwitchLowerUpper on every character button; it runs once at construction and again
        /// on each Caps toggle.
        /// </summary>
        private void SwitchLowerUpper()
        {
            this.btn01.SwitchLowerUpper();
            this.btn02.SwitchLowerUpper();
            this.btn03.SwitchLowerUpper();
            this.btn04.SwitchLowerUpper();
            this.btn05.SwitchLowerUpper();
            this.btn06.SwitchLowerUpper();
            this.btn07.SwitchLowerUpper();
            this.btn08.SwitchLowerUpper();
            this.btn09.SwitchLowerUpper();
            this.btn010.SwitchLowerUpper();
            this.btn011.SwitchLowerUpper();
            this.btn012.SwitchLowerUpper();

            this.btn10.SwitchLowerUpper();
            this.btn11.SwitchLowerUpper();
            this.btn12.SwitchLowerUpper();
            this.btn13.SwitchLowerUpper();
            this.btn14.SwitchLowerUpper();
            this.btn15.SwitchLowerUpper();
            this.btn16.SwitchLowerUpper();
            this.btn17.SwitchLowerUpper();
            this.btn18.SwitchLowerUpper();
            this.btn19.SwitchLowerUpper();
            this.btn110.SwitchLowerUpper();
            this.btn111.SwitchLowerUpper();
            this.btn112.SwitchLowerUpper();

            this.btn20.SwitchLowerUpper();
            this.btn21.SwitchLowerUpper();
            this.btn22.SwitchLowerUpper();
            this.btn23.SwitchLowerUpper();
            this.btn24.SwitchLowerUpper();
            this.btn25.SwitchLowerUpper();
            this.btn26.SwitchLowerUpper();
            this.btn27.SwitchLowerUpper();
            this.btn28.SwitchLowerUpper();
            this.btn29.SwitchLowerUpper();
            this.btn210.SwitchLowerUpper();
            this.btn211.SwitchLowerUpper();

            this.btn30.SwitchLowerUpper();
            this.btn31.SwitchLowerUpper();
            this.btn32.SwitchLowerUpper();
            this.btn33.SwitchLowerUpper();
            this.btn34.SwitchLowerUpper();
            this.btn35.SwitchLowerUpper();
            this.btn36.SwitchLowerUpper();
            this.btn37.SwitchLowerUpper();
            this.btn38.SwitchLowerUpper();
            this.btn39.SwitchLowerUpper();
            this.btn310.SwitchLowerUpper();
        }

        /// <summary>
        /// ProcessCaps returns focus to the text box itself.
        /// </summary>
        private void btnCaps_MouseDown(object sender, MouseEventArgs e)
        {
            ProcessCaps();
        }

        /// <summary>
        /// Focus returns to the text box here, because ProcessBackSpace itself does not set it.
        /// </summary>
        private void btnBackSpace_MouseDown(object sender, MouseEventArgs e)
        {
            ProcessBackSpace();
            this.textBox.Focus();
        }

        /// <summary>
        /// Enter acts on release, unlike the other keys, which act on press.
        /// </summary>
        private void btnEnter_MouseUp(object sender, MouseEventArgs e)
        {
            ProcessEnter();
        }

        /// <summary>
        /// Shared MouseDown handler of the character buttons. The button's name suffix selects its
        /// _table entry, GetCharToInsert picks the character, and a pending dead key is merged with
        /// it before the result goes in at _selectionIndex.
        /// </summary>
        private void Keys_MouseDown(object sender, MouseEventArgs e)
        {
            char charChoose;
            string actualCode;
            string toInsert;

            // Direct cast: this handler is only attached to RCPFourCharacterButton instances.
            RCPFourCharacterButton actualButton = (RCPFourCharacterButton) sender;

            // A name without a digit suffix inserts nothing but still refocuses the text box.
            if (GetButtonID(actualButton.Name, out actualCode))
            {
                // Nothing to insert for this corner; any Shift or AltGr was already cleared.
                if (!GetCharToInsert(actualCode, out charChoose)) return;

                // A dead key is pending: the new character is combined with it when the dead key's
                // table has an entry.
                if (_actualPost != "")
                {
                    if (TryConversion(ref charChoose))
                    {
                        toInsert = charChoose.ToString();
                    }
                    else
                    {
                        // No combination exists, so both characters go in, e.g. French '^' then
                        // 'z' inserts "^z" and the caret moves by 2.
                        toInsert = _actualPost + charChoose;
                    }
                    // The dead key is used up whichever way the merge went.
                    _actualPost = "";
                }
                else
                {
                    toInsert = charChoose.ToString();
                    // The character is itself a dead key: hold it in _actualPost and insert
                    // nothing until the next key. Example: French key 111 gives '^', which waits;
                    // key 13 then gives 'e', and the two merge into 'ê'.
                    if (ManagePostSymbols(charChoose))
                    {
                        return;
                    }
                }

                // First edit: discard the preset text and start from an empty display.
                if (_bFirstMod)
                {
                    _bFirstMod = false;
                    textBox.Text = "";
                    textBox.SelectionStart = 0;
                    _selectionIndex = 0;
                }

                this.textBox.Text = this.textBox.Text.Insert(_selectionIndex, toInsert);
                // Advances by the inserted length, 1 or 2, keeping _selectionIndex and the visible
                // caret together.
                this.textBox.SelectionStart = _selectionIndex += toInsert.Length;
            }
            this.textBox.Focus();
        }

        /// <summary>
        /// ProcessSpace sets focus itself, so no extra Focus call is needed here.
        /// </summary>
        private void btnSpace_MouseDown(object sender, MouseEventArgs e)
        {
            ProcessSpace();
        }

        /// <summary>
        /// Puts the text box caret back at _selectionIndex with nothing selected, undoing any caret
        /// move or selection made with the mouse.
        /// </summary>
        private void ResetSelection()
        {
            this.textBox.SelectionStart = _selectionIndex;
            this.textBox.SelectionLength = 0;
        }

        /// <summary>
        /// Mouse actions on the text box cannot move the caret or select text; each one snaps back
        /// to _selectionIndex.
        /// </summary>
        private void textBox_MouseDown(object sender, MouseEventArgs e)
        {
            ResetSelection();
        }

        private void textBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ResetSelection();
        }

        private void textBox_MouseUp(object sender, MouseEventArgs e)
        {
            ResetSelection();
        }

        /// <summary>
        /// Mouse moves reset the caret only after editing began, so while _bFirstMod is true the
        /// full selection shown by InitiallyDisplayedText survives a hover.
        /// </summary>
        private void textBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_bFirstMod)
                ResetSelection();
        }

        /// <summary>
        /// Maps physical keys onto the same actions as the on-screen buttons, with Ctrl standing in
        /// for AltGr; character keys are handled in textBox_KeyPress instead.
        /// </summary>
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Back)
            {
                ProcessBackSpace();
            }
            else if (e.KeyCode == Keys.Space)
            {
                this.ProcessSpace();
            }
            else if (e.KeyCode == Keys.Capital)
            {
                ProcessCaps();
            }
            else if (e.KeyCode == Keys.ShiftKey)
            {
                ProcessShift();
            }
            else if (e.KeyCode == Keys.ControlKey) //ctrl = altgr in other language keyboards
            {
                ProcessAltGR();
            }
            else if (e.KeyCode == Keys.Return)
            {
                ProcessEnter();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                ProcessEscape();
            }
            else if (e.KeyCode == Keys.Left)
            {
                // Unlike ProcessLeft, only the tracked index is updated here;
                // textBox.SelectionStart is not set.
                this._bFirstMod = false;

                this._selectionIndex = (this._selectionIndex != 0) ? --this._selectionIndex : 0;
            }
            else if (e.KeyCode == Keys.Right)
            {
                this._bFirstMod = false;
                // With text selected, as after InitiallyDisplayedText, Right jumps to the end of
                // the text.
                if (this.textBox.SelectionLength > 0)
                {
                    this._selectionIndex = this.textBox.Text.Length;
                }
                else
                {
                    // Same clamp as ProcessRight, applied to the tracked index only.
                    this._selectionIndex = (this._selectionIndex != this.textBox.Text.Length) ? ++this._selectionIndex : this._selectionIndex;
                }
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Passes typed characters to the buttons, forced to upper case when Caps Lock is on and to
        /// lower case otherwise, so the case the physical keyboard produced is overridden.
        /// </summary>
        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_capsLoc)
            {
                ProcessCharInput(Char.ToUpper(e.KeyChar));
            }
            else
            {
                ProcessCharInput(Char.ToLower(e.KeyChar));
            }
        }

        /// <summary>
        /// Moves the caret one place left, stopping at 0, and collapses any selection; it also ends
        /// the first-edit state, so the preset text survives.
        /// </summary>
        private void ProcessLeft()
        {
            this._bFirstMod = false;

            // At 0 the index stays 0; otherwise it is decremented, e.g. 3 becomes 2.
            this._selectionIndex = (this._selectionIndex != 0) ? --this._selectionIndex : 0;

            this.textBox.SelectionStart = this._selectionIndex;
            this.textBox.SelectionLength = 0;
        }

        /// <summary>
        /// Moves the caret one place right, stopping at the text length, or jumps to the end when
        /// text is selected.
        /// </summary>
        private void ProcessRight()
        {
            this._bFirstMod = false;
            if (this.textBox.SelectionLength > 0)
            {
                this._selectionIndex = this.textBox.Text.Length;
            }
            else
            {
                // Stops at the text length: with "abc" and the caret at 3 the index stays 3;
                // otherwise it moves up by one.
                this._selectionIndex = (this._selectionIndex != this.textBox.Text.Length) ? ++this._selectionIndex : this._selectionIndex;
            }

            this.textBox.SelectionStart = this._selectionIndex;
            this.textBox.SelectionLength = 0;
        }

        /// <summary>
        /// Removes the character before the caret. Shift and AltGr are cancelled first; on the
        /// first edit the whole preset text is cleared instead, leaving the caret at 0, so nothing
        /// more is removed.
        /// </summary>
        private void ProcessBackSpace()
        {
            this._altGr = false;
            this._shift = false;
            this.btnAltGr.ImageStatus = RCPTextAndImageButton.ImageActivationStatus.OFF;
            this.btnShiftDx.ImageStatus = RCPTextAndImageButton.ImageActivationStatus.OFF;
            this.btnShiftSx.ImageStatus = RCPTextAndImageButton.ImageActivationStatus.OFF;
            if (_bFirstMod)
            {
                _bFirstMod = false;
                textBox.Text = "";
                textBox.SelectionStart = 0;
                _selectionIndex = 0;
            }

            // Nothing to remove at the start of the text. Example: with "abc" and the caret at 2,
            // 'b' is removed and the caret moves to 1.
            if (_selectionIndex > 0)
            {
                this.textBox.Text = this.textBox.Text.Remove(this._selectionIndex - 1, 1);
                this.textBox.SelectionStart = --this._selectionIndex;
            }
        }

        /// <summary>
        /// Inserts a space at the caret after cancelling Shift and AltGr; on the first edit the
        /// preset text is cleared first.
        /// </summary>
        private void ProcessSpace()
        {
            this._altGr = false;
            this._shift = false;
            this.btnAltGr.ImageStatus = RCPTextAndImageButton.ImageActivationStatus.OFF;
            this.btnShiftDx.ImageStatus = RCPTextAndImageButton.ImageActivationStatus.OFF;
            this.btnShiftSx.ImageStatus = RCPTextAndImageButton.ImageActivationStatus.OFF;
            if (_bFirstMod)
            {
                _bFirstMod = false;
                textBox.Text = "";
                textBox.SelectionStart = 0;
                _selectionIndex = 0;
            }

            this.textBox.Text = this.textBox.Text.Insert(this._selectionIndex, " ");
            // The caret moves past the inserted space; a pending dead key is not touched by space.
            this.textBox.SelectionStart = ++this._selectionIndex;
            this.textBox.Focus();

        }

        /// <summary>
        /// Sets Shift rather than toggling it, so a second press keeps it on; the next character
        /// key, space or backspace clears it.
        /// </summary>
        private void ProcessShift()
        {
            this._shift = true;
            this.btnShiftDx.ImageStatus = RCPTextAndImageButton.ImageActivationStatus.ON;
            this.btnShiftSx.ImageStatus = RCPTextAndImageButton.ImageActivationStatus.ON;
            this.textBox.Focus();
        }

        /// <summary>
        /// Same one-shot behaviour as ProcessShift, for the AltGr flag and its button.
        /// </summary>
        private void ProcessAltGR()
        {
            this._altGr = true;
            this.btnAltGr.ImageStatus = RCPTextAndImageButton.ImageActivationStatus.ON;
            this.textBox.Focus();
        }

        /// <summary>
        /// Caps Lock toggles and persists, and the character buttons are told to switch case each
        /// time.
        /// </summary>
        private void ProcessCaps()
        {
            this._capsLoc = !this._capsLoc;
            this.btnCaps.ImageStatus = this._capsLoc ? RCPTextAndImageButton.ImageActivationStatus.ON : RCPTextAndImageButton.ImageActivationStatus.OFF;
            SwitchLowerUpper();
            this.textBox.Focus();
        }

        /// <summary>
        /// Commits the display into _currentText before raising Confirm, so handlers reading Text
        /// see the confirmed value.
        /// </summary>
        private void ProcessEnter()
        {
            this._currentText = textBox.Text;

            // Without subscribers the text is still committed to _currentText.
            if (this.Confirm != null)
            {
                this.Confirm(this);
            }
        }

        private void ProcessEscape()
        {
            // Without subscribers Escape does nothing.
            if (this.Cancel_Escape != null)
            {
                this.Cancel_Escape(this);
            }
        }

        /// <summary>
        /// Offers a typed character to the character buttons in row order; the || chain stops at
        /// the first button returning true, and the result says whether any did.
        /// </summary>
        private bool ProcessCharInput(char key)
        {
            // This special key is not managed in RCPFourCharacterButton and generates exceptions
            Type t = typeof (System.Windows.Forms.Keys);
            // Enum.Parse of the numeric code converts the char to a Keys value, so ' ' (32) maps
            // to Keys.Space and is dropped here; textBox_KeyDown has already inserted the space
            // through ProcessSpace.
            if ((System.Windows.Forms.Keys) Enum.Parse(t, ((int)key).ToString()) == Keys.Space)
            {
                return false;
            }
            // End of special key

            return this.btn01.ProcessCharInput(key) || this.btn02.ProcessCharInput(key) || this.btn03.ProcessCharInput(key) || this.btn04.ProcessCharInput(key) || this.btn05.ProcessCharInput(key) || this.btn06.ProcessCharInput(key) || this.btn07.ProcessCharInput(key) || this.btn08.ProcessCharInput(key) || this.btn09.ProcessCharInput(key) || this.btn010.ProcessCharInput(key) || this.btn011.ProcessCharInput(key) || this.btn012.ProcessCharInput(key) || this.btn10.ProcessCharInput(key) || this.btn11.ProcessCharInput(key) || this.btn12.ProcessCharInput(key) || this.btn13.ProcessCharInput(key) || this.btn14.ProcessCharInput(key) || this.btn15.ProcessCharInput(key) || this.btn16.ProcessCharInput(key) || this.btn17.ProcessCharInput(key) || this.btn18.ProcessCharInput(key) || this.btn19.ProcessCharInput(key) || this.btn110.ProcessCharInput(key) || this.btn111.ProcessCharInput(key) || this.btn112.ProcessCharInput(key) || this.btn20.ProcessCharInput(key) || this.btn21.ProcessCharInput(key) || this.btn22.ProcessCharInput(key) || this.btn23.ProcessCharInput(key) || this.btn24.ProcessCharInput(key) || this.btn25.ProcessCharInput(key) || this.btn26.ProcessCharInput(key) || this.btn27.ProcessCharInput(key) || this.btn28.ProcessCharInput(key) || this.btn29.ProcessCharInput(key) || this.btn210.ProcessCharInput(key) || this.btn211.ProcessCharInput(key) || this.btn30.ProcessCharInput(key) || this.btn31.ProcessCharInput(key) || this.btn32.ProcessCharInput(key) || this.btn33.ProcessCharInput(key) || this.btn34.ProcessCharInput(key) || this.btn35.ProcessCharInput(key) || this.btn36.ProcessCharInput(key) || this.btn37.ProcessCharInput(key) || this.btn38.ProcessCharInput(key) || this.btn39.ProcessCharInput(key) || this.btn310.ProcessCharInput(key);
        }

        /// <summary>
        /// Starts from empty tables, so the language loader's Add calls cannot collide with earlier
        /// entries; Hashtable.Add throws on a duplicate key.
        /// </summary>
        private void InitHashTables()
        {
            _table = new Hashtable();
            _postSymbols = new Hashtable();
        }

        /// <summary>
        /// Selects the layout by the culture LCID of the current input language; any language not
        /// listed gets the English table.
        /// </summary>
        private void LoadHashTablesForCurentLanguage()
        {
            //1033	0x0409	en-US
            //1040	0x0410	it-IT
            //1036	0x040C	fr-FR
            //3082	0x0C0A	es-ES
            //1031	0x0407	de-DE

            switch(InputLanguage.CurrentInputLanguage.Culture.LCID)
            {
                case 1033:
                    LoadHashTablesForEng();
                    break;

                case 1040:
                    LoadHashTablesForIta();
                    break;

                case 1036:
                    LoadHashTablesForFra();
                    break;

                case 3082:
                    LoadHashTablesForSpa();
                    break;

                case 1031:
                    LoadHashTablesForDeu();
                    break;

                default:
                    // English is the default layout
                    LoadHashTablesForEng();
                    break;
            }
        }

        /// <summary>
        /// English layout: letters are stored only as uppercase in the bottom-left entry, digits
        /// carry their symbols top-left, and no dead keys are defined.
        /// </summary>
        private void LoadHashTablesForEng()
        {
            // Digits are outside the letter ranges, so Caps Lock does not affect them; their
            // symbols need Shift.
            this._table.Add("01", new string[] {"1", "!", "", ""});
            this._table.Add("02", new string[] {"2", "@", "", ""});
            this._table.Add("03", new string[] {"3", "#", "", ""});
            this._table.Add("04", new string[] {"4", "$", "", ""});
            this._table.Add("05", new string[] {"5", "%", "", ""});
            this._table.Add("06", new string[] {"6", "^", "", ""});
            this._table.Add("07", new string[] {"7", "&", "", ""});
            this._table.Add("08", new string[] {"8", "*", "", ""});
            this._table.Add("09", new string[] {"9", "(", "", ""});
            this._table.Add("010", new string[] {"0", ")", "", ""});
            this._table.Add("011", new string[] {"-", "_", "", ""});
            this._table.Add("012", new string[] {"=", "+", "", ""});

            // *** 1
            this._table.Add("10", new string[] {"`", "~", "", ""});
            // Letter keys have no Shift entry; GetCharToInsert derives the shifted form from the
            // bottom-left letter.
            this._table.Add("11", new string[] {"Q", "", "", ""});
            this._table.Add("12", new string[] {"W", "", "", ""});
            this._table.Add("13", new string[] {"E", "", "", ""});
            this._table.Add("14", new string[] {"R", "", "", ""});
            this._table.Add("15", new string[] {"T", "", "", ""});
            this._table.Add("16", new string[] {"Y", "", "", ""});
            this._table.Add("17", new string[] {"U", "", "", ""});
            this._table.Add("18", new string[] {"I", "", "", ""});
            this._table.Add("19", new string[] {"O", "", "", ""});
            this._table.Add("110", new string[] {"P", "", "", ""});
            this._table.Add("111", new string[] {"[", "{", "", ""});
            this._table.Add("112", new string[] {"]", "}", "", ""});

            // *** 2
            this._table.Add("20", new string[] {"A", "", "", ""});
            this._table.Add("21", new string[] {"S", "", "", ""});
            this._table.Add("22", new string[] {"D", "", "", ""});
            this._table.Add("23", new string[] {"F", "", "", ""});
            this._table.Add("24", new string[] {"G", "", "", ""});
            this._table.Add("25", new string[] {"H", "", "", ""});
            this._table.Add("26", new string[] {"J", "", "", ""});
            this._table.Add("27", new string[] {"K", "", "", ""});
            this._table.Add("28", new string[] {"L", "", "", ""});
            this._table.Add("29", new string[] {";", ":", "", ""});
            this._table.Add("210", new string[] {"'", "\"", "", ""});
            this._table.Add("211", new string[] {"\\", "|", "", ""});

            // *** 3
            this._table.Add("30", new string[] {"", "", "", ""});
            this._table.Add("31", new string[] {"Z", "", "", ""});
            this._table.Add("32", new string[] {"X", "", "", ""});
            this._table.Add("33", new string[] {"C", "", "", ""});
            this._table.Add("34", new string[] {"V", "", "", ""});
            this._table.Add("35", new string[] {"B", "", "", ""});
            this._table.Add("36", new string[] {"N", "", "", ""});
            this._table.Add("37", new string[] {"M", "", "", ""});
            this._table.Add("38", new string[] {",", "<", "", ""});
            this._table.Add("39", new string[] {".", ">", "", ""});
            this._table.Add("310", new string[] {"/", "?", "", ""});

        }

        /// <summary>
        /// Italian layout: some keys use the AltGr corners, and no dead keys are defined, so every
        /// character is inserted at once.
        /// </summary>
        private void LoadHashTablesForIta()
        {
            this._table.Add("01", new string[] {"1", "!", "", ""});
            this._table.Add("02", new string[] {"2", "\"", "", ""});
            this._table.Add("03", new string[] {"3", "£", "", ""});
            this._table.Add("04", new string[] {"4", "$", "", ""});
            this._table.Add("05", new string[] {"5", "%", "", ""});
            this._table.Add("06", new string[] {"6", "&", "", ""});
            this._table.Add("07", new string[] {"7", "/", "", ""});
            this._table.Add("08", new string[] {"8", "(", "", ""});
            this._table.Add("09", new string[] {"9", ")", "", ""});
            this._table.Add("010", new string[] {"0", "=", "", ""});
            this._table.Add("011", new string[] {"'", "?", "", ""});
            // 'Ì' (204) is lowercased to 'ì' (236) with Caps off; Shift gives '^', which goes in
            // directly since this layout defines no dead keys.
            this._table.Add("012", new string[] {"Ì", "^", "", ""});


            // *** 1
            this._table.Add("10", new string[] {"\\", "|", "", ""});
            this._table.Add("11", new string[] {"Q", "", "", ""});
            this._table.Add("12", new string[] {"W", "", "", ""});
            this._table.Add("13", new string[] {"E", "", "€", ""});
            this._table.Add("14", new string[] {"R", "", "", ""});
            this._table.Add("15", new string[] {"T", "", "", ""});
            this._table.Add("16", new string[] {"Y", "", "", ""});
            this._table.Add("17", new string[] {"U", "", "", ""});
            this._table.Add("18", new string[] {"I", "", "", ""});
            this._table.Add("19", new string[] {"O", "", "", ""});
            this._table.Add("110", new string[] {"P", "", "", ""});
            // No modifier gives 'è' with Caps off, Shift gives 'É', Shift with AltGr '{' and AltGr
            // alone '['.
            this._table.Add("111", new string[] {"È", "É", "{", "["});
            this._table.Add("112", new string[] {"+", "*", "}", "]"});

            // *** 2
            this._table.Add("20", new string[] {"A", "", "", ""});
            this._table.Add("21", new string[] {"S", "", "", ""});
            this._table.Add("22", new string[] {"D", "", "", ""});
            this._table.Add("23", new string[] {"F", "", "", ""});
            this._table.Add("24", new string[] {"G", "", "", ""});
            this._table.Add("25", new string[] {"H", "", "", ""});
            this._table.Add("26", new string[] {"J", "", "", ""});
            this._table.Add("27", new string[] {"K", "", "", ""});
            this._table.Add("28", new string[] {"L", "", "", ""});
            // AltGr gives '@'; the top-right entry is empty, so Shift with AltGr inserts nothing.
            this._table.Add("29", new string[] {"Ò", "Ç", "", "@"});
            this._table.Add("210", new string[] {"À", "°", "", "#"});
            this._table.Add("211", new string[] {"Ù", "§", "", ""});

            // *** 3
            this._table.Add("30", new string[] {"<", ">", "", ""});
            this._table.Add("31", new string[] {"Z", "", "", ""});
            this._table.Add("32", new string[] {"X", "", "", ""});
            this._table.Add("33", new string[] {"C", "", "", ""});
            this._table.Add("34", new string[] {"V", "", "", ""});
            this._table.Add("35", new string[] {"B", "", "", ""});
            this._table.Add("36", new string[] {"N", "", "", ""});
            this._table.Add("37", new string[] {"M", "", "", ""});
            this._table.Add("38", new string[] {",", ";", "", ""});
            this._table.Add("39", new string[] {".", ":", "", ""});
            this._table.Add("310", new string[] {"-", "_", "", ""});
        }

        /// <summary>
        /// French layout: digits are on Shift, accented lowercase letters sit in the bottom-left
        /// entries, and three dead keys are defined below.
        /// </summary>
        private void LoadHashTablesForFra()
        {
            this._table.Add("01", new string[] {"&", "1", "", ""});
            // 'é' (233) is in the lowercase Latin-1 range, so Caps Lock turns it into 'É' (201);
            // AltGr gives '~', which is a dead key.
            this._table.Add("02", new string[] {"é", "2", "", "~"});
            this._table.Add("03", new string[] {"\"", "3", "", "#"});
            this._table.Add("04", new string[] {"'", "4", "", "{"});
            this._table.Add("05", new string[] {"(", "5", "", "["});
            this._table.Add("06", new string[] {"-", "6", "", "|"});
            this._table.Add("07", new string[] {"è", "7", "", "`"});
            this._table.Add("08", new string[] {"_", "8", "", "\\"});
            this._table.Add("09", new string[] {"ç", "9", "", "^"});
            this._table.Add("010", new string[] {"à", "0", "", "@"});
            this._table.Add("011", new string[] {")", "°", "", "]"});
            this._table.Add("012", new string[] {"=", "+", "", "}"});

            // *** 1
            this._table.Add("10", new string[] {"\\", "|", "", ""});
            this._table.Add("11", new string[] {"A", "", "", ""});
            this._table.Add("12", new string[] {"Z", "", "", ""});
            this._table.Add("13", new string[] {"E", "", "", "€"});
            this._table.Add("14", new string[] {"R", "", "", ""});
            this._table.Add("15", new string[] {"T", "", "", ""});
            this._table.Add("16", new string[] {"Y", "", "", ""});
            this._table.Add("17", new string[] {"U", "", "", ""});
            this._table.Add("18", new string[] {"I", "", "", ""});
            this._table.Add("19", new string[] {"O", "", "", ""});
            this._table.Add("110", new string[] {"P", "", "", ""});
            // Both entries are dead keys: '^' unshifted and '¨' with Shift, each held back until
            // the next character.
            this._table.Add("111", new string[] {"^", "¨", "", ""});
            this._table.Add("112", new string[] {"$", "£", "", "¤"});

            // *** 2
            this._table.Add("20", new string[] {"Q", "", "", ""});
            this._table.Add("21", new string[] {"S", "", "", ""});
            this._table.Add("22", new string[] {"D", "", "", ""});
            this._table.Add("23", new string[] {"F", "", "", ""});
            this._table.Add("24", new string[] {"G", "", "", ""});
            this._table.Add("25", new string[] {"H", "", "", ""});
            this._table.Add("26", new string[] {"J", "", "", ""});
            this._table.Add("27", new string[] {"K", "", "", ""});
            this._table.Add("28", new string[] {"L", "", "", ""});
            this._table.Add("29", new string[] {"M", "", "", ""});
            this._table.Add("210", new string[] {"Ù", "%", "", ""});
            this._table.Add("211", new string[] {"*", "µ", "", ""});

            // *** 3
            this._table.Add("30", new string[] {"<", ">", "", ""});
            this._table.Add("31", new string[] {"W", "", "", ""});
            this._table.Add("32", new string[] {"X", "", "", ""});
            this._table.Add("33", new string[] {"C", "", "", ""});
            this._table.Add("34", new string[] {"V", "", "", ""});
            this._table.Add("35", new string[] {"B", "", "", ""});
            this._table.Add("36", new string[] {"N", "", "", ""});
            this._table.Add("37", new string[] {",", "?", "", ""});
            this._table.Add("38", new string[] {";", ".", "", ""});
            this._table.Add("39", new string[] {":", "/", "", ""});
            this._table.Add("310", new string[] {"!", "§", "", ""});

            // Combinations after '~', reachable with AltGr on key 02. Example: '~' then 'n'
            // inserts 'ñ'.
            Hashtable hashtable = new Hashtable();
            hashtable.Add('a', 'ã');
            hashtable.Add('o', 'õ');
            hashtable.Add('n', 'ñ');
            hashtable.Add('A', 'Ã');
            hashtable.Add('O', 'Õ');
            hashtable.Add('N', 'Ñ');
            _postSymbols.Add("~", hashtable);

            // Combinations after '^', the unshifted entry of key 111.
            hashtable = new Hashtable();
            hashtable.Add('a', 'â');
            hashtable.Add('e', 'ê');
            hashtable.Add('i', 'î');
            hashtable.Add('o', 'ô');
            hashtable.Add('u', 'û');
            hashtable.Add('A', 'Â');
            hashtable.Add('E', 'Ê');
            hashtable.Add('U', 'Û');
            hashtable.Add('I', 'Î');
            hashtable.Add('O', 'Ô');
            _postSymbols.Add("^", hashtable);

            // Combinations after '¨', the Shift entry of key 111; in this layout it is the only
            // table that maps 'y'.
            hashtable = new Hashtable();
            hashtable.Add('a', 'ä');
            hashtable.Add('e', 'ë');
            hashtable.Add('i', 'ï');
            hashtable.Add('o', 'ö');
            hashtable.Add('u', 'ü');
            hashtable.Add('y', 'ÿ');
            hashtable.Add('A', 'Ä');
            hashtable.Add('E', 'Ë');
            hashtable.Add('U', 'Ü');
            hashtable.Add('I', 'Ï');
            hashtable.Add('O', 'Ö');

            _postSymbols.Add("¨", hashtable);
        }

        /// <summary>
        /// Spanish layout with five dead keys: '~' (AltGr on key 04), '`' and '^' (key 111), and
        /// '´' and '¨' (key 210).
        /// </summary>
        private void LoadHashTablesForSpa()
        {
            this._table.Add("01", new string[] {"1", "!", "", "|"});
            this._table.Add("02", new string[] {"2", "\"", "", "@"});
            this._table.Add("03", new string[] {"3", ".", "", "#"});
            this._table.Add("04", new string[] {"4", "$", "", "~"});
            this._table.Add("05", new string[] {"5", "%", "", "€"});
            this._table.Add("06", new string[] {"6", "&", "", "¬"});
            this._table.Add("07", new string[] {"7", "/", "", ""});
            this._table.Add("08", new string[] {"8", "(", "", ""});
            this._table.Add("09", new string[] {"9", ")", "", ""});
            this._table.Add("010", new string[] {"0", "=", "", ""});
            this._table.Add("011", new string[] {"'", "?", "", ""});
            this._table.Add("012", new string[] {"¡", "¿", "", ""});
            this._table.Add("10", new string[] {"º", "ª", "", "\\"});
            this._table.Add("11", new string[] {"Q", "", "", ""});
            this._table.Add("12", new string[] {"W", "", "", ""});
            this._table.Add("13", new string[] {"E", "", "", ""});
            this._table.Add("14", new string[] {"R", "", "", ""});
            this._table.Add("15", new string[] {"T", "", "", ""});
            this._table.Add("16", new string[] {"Y", "", "", ""});
            this._table.Add("17", new string[] {"U", "", "", ""});
            this._table.Add("18", new string[] {"I", "", "", ""});
            this._table.Add("19", new string[] {"O", "", "", ""});
            this._table.Add("110", new string[] {"P", "", "", ""});
            this._table.Add("111", new string[] {"`", "^", "", "["});
            this._table.Add("112", new string[] {"+", "*", "", "]"});
            this._table.Add("20", new string[] {"A", "", "", ""});
            this._table.Add("21", new string[] {"S", "", "", ""});
            this._table.Add("22", new string[] {"D", "", "", ""});
            this._table.Add("23", new string[] {"F", "", "", ""});
            this._table.Add("24", new string[] {"G", "", "", ""});
            this._table.Add("25", new string[] {"H", "", "", ""});
            this._table.Add("26", new string[] {"J", "", "", ""});
            this._table.Add("27", new string[] {"K", "", "", ""});
            this._table.Add("28", new string[] {"L", "", "", ""});
            // 'Ñ' (209) is lowercased to 'ñ' (241) with Caps off; the Shift entry also holds 'ñ'.
            this._table.Add("29", new string[] {"Ñ", "ñ", "", ""});
            this._table.Add("210", new string[] {"´", "¨", "", "{"});
            this._table.Add("211", new string[] {"Ç", "ç", "", "}"});
            this._table.Add("30", new string[] {"<", ">", "", ""});
            this._table.Add("31", new string[] {"Z", "", "", ""});
            this._table.Add("32", new string[] {"X", "", "", ""});
            this._table.Add("33", new string[] {"C", "", "", ""});
            this._table.Add("34", new string[] {"V", "", "", ""});
            this._table.Add("35", new string[] {"B", "", "", ""});
            this._table.Add("36", new string[] {"N", "", "", ""});
            this._table.Add("37", new string[] {"M", "", "", ""});
            this._table.Add("38", new string[] {",", ";", "", ""});
            this._table.Add("39", new string[] {".", ":", "", ""});
            this._table.Add("310", new string[] {"-", "_", "", ""});

            // Same '~' combinations as the French layout, reached here with AltGr on key 04.
            Hashtable hashtable = new Hashtable();
            hashtable.Add('a', 'ã');
            hashtable.Add('o', 'õ');
            hashtable.Add('n', 'ñ');
            hashtable.Add('O', 'Õ');
            hashtable.Add('A', 'Ã');
            hashtable.Add('N', 'Ñ');
            _postSymbols.Add("~", hashtable);

            hashtable = new Hashtable();
            hashtable.Add('a', 'â');
            hashtable.Add('e', 'ê');
            hashtable.Add('i', 'î');
            hashtable.Add('o', 'ô');
            hashtable.Add('u', 'û');
            hashtable.Add('E', 'Ê');
            hashtable.Add('U', 'Û');
            hashtable.Add('I', 'Î');
            hashtable.Add('O', 'Ô');
            hashtable.Add('A', 'Â');
            _postSymbols.Add("^", hashtable);

            hashtable = new Hashtable();
            hashtable.Add('a', 'ä');
            hashtable.Add('e', 'ë');
            hashtable.Add('i', 'ï');
            hashtable.Add('o', 'ö');
            hashtable.Add('u', 'ü');
            hashtable.Add('y', 'ÿ');
            hashtable.Add('E', 'Ë');
            hashtable.Add('U', 'Ü');
            hashtable.Add('I', 'Ï');
            hashtable.Add('O', 'Ö');
            hashtable.Add('A', 'Ä');
            _postSymbols.Add("¨", hashtable);

            // Combinations after '`'. Its key's bottom-left entry is exactly '`' (96), which the
            // strict > '`' test does not treat as a letter, so GetCharToInsert returns it
            // unchanged and Keys_MouseDown then holds it as a dead key.
            hashtable = new Hashtable();
            hashtable.Add('a', 'à');
            hashtable.Add('e', 'è');
            hashtable.Add('i', 'ì');
            hashtable.Add('o', 'ò');
            hashtable.Add('u', 'ù');
            hashtable.Add('E', 'È');
            hashtable.Add('U', 'Ù');
            hashtable.Add('I', 'Ì');
            hashtable.Add('O', 'Ò');
            hashtable.Add('A', 'À');
            _postSymbols.Add("`", hashtable);

            // Combinations after '´', the bottom-left entry of key 210. Example: '´' then key 13
            // with Caps on gives 'E', which merges into 'É'.
            hashtable = new Hashtable();
            hashtable.Add('a', 'á');
            hashtable.Add('e', 'é');
            hashtable.Add('i', 'í');
            hashtable.Add('o', 'ó');
            hashtable.Add('u', 'ú');
            hashtable.Add('y', 'ý');
            hashtable.Add('E', 'É');
            hashtable.Add('Y', 'Ý');
            hashtable.Add('U', 'Ú');
            hashtable.Add('I', 'Í');
            hashtable.Add('O', 'Ó');
            hashtable.Add('A', 'Á');
            _postSymbols.Add("´", hashtable);
        }

        /// <summary>
        /// German layout: Z on key 16 and Y on key 31, the umlauts on their own keys, AltGr symbols
        /// in the bottom-right entries, and dead keys '^', '`' and '´'.
        /// </summary>
        private void LoadHashTablesForDeu()
        {
            this._table.Add("01", new string[] {"1", "!", "", ""});
            this._table.Add("02", new string[] {"2", "\"", "", "²"});
            this._table.Add("03", new string[] {"3", "§", "", "³"});
            this._table.Add("04", new string[] {"4", "$", "", ""});
            this._table.Add("05", new string[] {"5", "%", "", ""});
            this._table.Add("06", new string[] {"6", "&", "", ""});
            this._table.Add("07", new string[] {"7", "/", "", "{"});
            this._table.Add("08", new string[] {"8", "(", "", "["});
            this._table.Add("09", new string[] {"9", ")", "", "]"});
            this._table.Add("010", new string[] {"0", "=", "", "}"});
            // 'ß' (223) falls outside both case ranges in GetCharToInsert, so it is inserted
            // unchanged whatever the Caps state.
            this._table.Add("011", new string[] {"ß", "?", "", "\\"});
            // Both entries of this key are dead keys: '´' unshifted and '`' with Shift.
            this._table.Add("012", new string[] {"´", "`", "", ""});
            // '^' on key 10 is a dead key in this layout.
            this._table.Add("10", new string[] {"^", "°", "", ""});
            this._table.Add("11", new string[] {"Q", "", "", "@"});
            this._table.Add("12", new string[] {"W", "", "", ""});
            this._table.Add("13", new string[] {"E", "", "", "€"});
            this._table.Add("14", new string[] {"R", "", "", ""});
            this._table.Add("15", new string[] {"T", "", "", ""});
            this._table.Add("16", new string[] {"Z", "", "", ""});
            this._table.Add("17", new string[] {"U", "", "", ""});
            this._table.Add("18", new string[] {"I", "", "", ""});
            this._table.Add("19", new string[] {"O", "", "", ""});
            this._table.Add("110", new string[] {"P", "", "", ""});
            this._table.Add("111", new string[] {"Ü", "ü", "", ""});
            // '~' is not a dead key here because this layout's _postSymbols has no "~" table, so
            // AltGr on this key inserts it at once.
            this._table.Add("112", new string[] {"+", "*", "", "~"});
            this._table.Add("20", new string[] {"A", "", "", ""});
            this._table.Add("21", new string[] {"S", "", "", ""});
            this._table.Add("22", new string[] {"D", "", "", ""});
            this._table.Add("23", new string[] {"F", "", "", ""});
            this._table.Add("24", new string[] {"G", "", "", ""});
            this._table.Add("25", new string[] {"H", "", "", ""});
            this._table.Add("26", new string[] {"J", "", "", ""});
            this._table.Add("27", new string[] {"K", "", "", ""});
            this._table.Add("28", new string[] {"L", "", "", ""});
            this._table.Add("29", new string[] {"Ö", "ö", "", ""});
            this._table.Add("210", new string[] {"Ä", "ä", "", ""});
            this._table.Add("211", new string[] {"#", "'", "", ""});
            this._table.Add("30", new string[] {"<", ">", "", ""});
            this._table.Add("31", new string[] {"Y", "", "", ""});
            this._table.Add("32", new string[] {"X", "", "", ""});
            this._table.Add("33", new string[] {"C", "", "", ""});
            this._table.Add("34", new string[] {"V", "", "", ""});
            this._table.Add("35", new string[] {"B", "", "", ""});
            this._table.Add("36", new string[] {"N", "", "", ""});
            this._table.Add("37", new string[] {"M", "", "", "µ"});
            this._table.Add("38", new string[] {",", ";", "", ""});
            this._table.Add("39", new string[] {".", ":", "", ""});
            this._table.Add("310", new string[] {"-", "_", "", ""});

            // Combinations after '^'. Example: '^' then 'a' inserts 'â'.
            Hashtable hashtable = new Hashtable();
            hashtable.Add('a', 'â');
            hashtable.Add('e', 'ê');
            hashtable.Add('i', 'î');
            hashtable.Add('o', 'ô');
            hashtable.Add('u', 'û');
            hashtable.Add('E', 'Ê');
            hashtable.Add('U', 'Û');
            hashtable.Add('I', 'Î');
            hashtable.Add('O', 'Ô');
            hashtable.Add('A', 'Â');
            _postSymbols.Add("^", hashtable);

            // Combinations after '`', the Shift entry of key 012.
            hashtable = new Hashtable();
            hashtable.Add('a', 'à');
            hashtable.Add('e', 'è');
            hashtable.Add('i', 'ì');
            hashtable.Add('o', 'ò');
            hashtable.Add('u', 'ù');
            hashtable.Add('E', 'È');
            hashtable.Add('U', 'Ù');
            hashtable.Add('I', 'Ì');
            hashtable.Add('O', 'Ò');
            hashtable.Add('A', 'À');
            _postSymbols.Add("`", hashtable);

            // Combinations after '´', the unshifted entry of key 012.
            hashtable = new Hashtable();
            hashtable.Add('a', 'á');
            hashtable.Add('e', 'é');
            hashtable.Add('i', 'í');
            hashtable.Add('o', 'ó');
            hashtable.Add('u', 'ú');
            hashtable.Add('y', 'ý');
            hashtable.Add('E', 'É');
            hashtable.Add('U', 'Ú');
            hashtable.Add('I', 'Í');
            hashtable.Add('O', 'Ó');
            hashtable.Add('A', 'Á');
            hashtable.Add('Y', 'Ý');
            _postSymbols.Add("´", hashtable);
        }

		#endregion	

		#region Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, then lets the base class release the control and
            // its children.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlphanumericKeyboard));
			this.btnCaps = new RalneVo.Base.RCPControls.Buttons.RCPTextAndImageButton();
			this.btnShiftSx = new RalneVo.Base.RCPControls.Buttons.RCPTextAndImageButton();
			this.btnShiftDx = new RalneVo.Base.RCPControls.Buttons.RCPTextAndImageButton();
			this.btnRight = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
			this.btnLeft = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
			this.btnAltGr = new RalneVo.Base.RCPControls.Buttons.RCPTextAndImageButton();
			this.btnSpace = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
			this.btn30 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn31 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn20 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn32 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn11 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn33 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn21 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn34 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn10 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn35 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn22 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn36 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn12 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn37 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn23 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn38 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn01 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn39 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn24 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn310 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn25 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn13 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn26 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn02 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn27 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn14 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn28 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn03 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn29 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn15 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn210 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn04 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn211 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn16 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn17 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn05 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn18 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn06 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn19 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn07 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn110 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn08 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn111 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn09 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn112 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn010 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn011 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btn012 = new RalneVo.Base.RCPControls.Buttons.RCPFourCharacterButton();
			this.btnBackSpace = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
			this.textBoxSupportPanel = new RalneVo.Base.RCPControls.RoundedCornersPanel();
			this.textBox = new System.Windows.Forms.TextBox();
			this.btnEnter = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
			this.textBoxSupportPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCaps
			// 
			this.btnCaps.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btnCaps.Background.Color2 = System.Drawing.Color.Navy;
			this.btnCaps.DisabledButtonImage = ((System.Drawing.Image)(resources.GetObject("btnCaps.DisabledButtonImage")));
			this.btnCaps.ImageStatus = RalneVo.Base.RCPControls.Buttons.RCPTextAndImageButton.ImageActivationStatus.OFF;
			this.btnCaps.IsON = false;
			this.btnCaps.Location = new System.Drawing.Point(3, 263);
			this.btnCaps.Name = "btnCaps";
			this.btnCaps.OFFImage = RalneVo.Base.RCPControls.Properties.Resources.Grey;
			this.btnCaps.ONImage = RalneVo.Base.RCPControls.Properties.Resources.Green;
			this.btnCaps.Padding = new System.Windows.Forms.Padding(2);
			this.btnCaps.Size = new System.Drawing.Size(100, 56);
			this.btnCaps.TabIndex = 4;
			this.btnCaps.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnCaps.TextContent = "Caps";
			this.btnCaps.TextFont = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCaps.TextLocation = new System.Drawing.Point(51, 17);
			this.btnCaps.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCaps_MouseDown);
			// 
			// btnShiftSx
			// 
			this.btnShiftSx.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btnShiftSx.Background.Color2 = System.Drawing.Color.Navy;
			this.btnShiftSx.DisabledButtonImage = ((System.Drawing.Image)(resources.GetObject("btnShiftSx.DisabledButtonImage")));
			this.btnShiftSx.ImageStatus = RalneVo.Base.RCPControls.Buttons.RCPTextAndImageButton.ImageActivationStatus.OFF;
			this.btnShiftSx.IsON = false;
			this.btnShiftSx.Location = new System.Drawing.Point(3, 325);
			this.btnShiftSx.Name = "btnShiftSx";
			this.btnShiftSx.OFFImage = RalneVo.Base.RCPControls.Properties.Resources.Grey;
			this.btnShiftSx.ONImage = RalneVo.Base.RCPControls.Properties.Resources.Green;
			this.btnShiftSx.Padding = new System.Windows.Forms.Padding(2);
			this.btnShiftSx.Size = new System.Drawing.Size(118, 56);
			this.btnShiftSx.TabIndex = 3;
			this.btnShiftSx.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnShiftSx.TextContent = "Shift";
			this.btnShiftSx.TextFont = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnShiftSx.TextLocation = new System.Drawing.Point(70, 17);
			this.btnShiftSx.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnShift_MouseDown);
			// 
			// btnShiftDx
			// 
			this.btnShiftDx.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btnShiftDx.Background.Color2 = System.Drawing.Color.Navy;
			this.btnShiftDx.DisabledButtonImage = ((System.Drawing.Image)(resources.GetObject("btnShiftDx.DisabledButtonImage")));
			this.btnShiftDx.ImageStatus = RalneVo.Base.RCPControls.Buttons.RCPTextAndImageButton.ImageActivationStatus.OFF;
			this.btnShiftDx.IsON = false;
			this.btnShiftDx.Location = new System.Drawing.Point(747, 325);
			this.btnShiftDx.Name = "btnShiftDx";
			this.btnShiftDx.OFFImage = RalneVo.Base.RCPControls.Properties.Resources.Grey;
			this.btnShiftDx.ONImage = RalneVo.Base.RCPControls.Properties.Resources.Green;
			this.btnShiftDx.Padding = new System.Windows.Forms.Padding(2);
			this.btnShiftDx.Size = new System.Drawing.Size(118, 56);
			this.btnShiftDx.TabIndex = 2;
			this.btnShiftDx.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnShiftDx.TextContent = "Shift";
			this.btnShiftDx.TextFont = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnShiftDx.TextLocation = new System.Drawing.Point(70, 17);
			this.btnShiftDx.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnShift_MouseDown);
			// 
			// btnRight
			// 
			this.btnRight.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btnRight.Background.Color2 = System.Drawing.Color.Navy;
			this.btnRight.Image = global::RalneVo.Base.RCPControls.Properties.Resources.Right;
			this.btnRight.Location = new System.Drawing.Point(809, 8);
			this.btnRight.Name = "btnRight";
			this.btnRight.Padding = new System.Windows.Forms.Padding(2);
			this.btnRight.Size = new System.Drawing.Size(56, 56);
			this.btnRight.TabIndex = 8;
			this.btnRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnRight_MouseDown);
			// 
			// btnLeft
			// 
			this.btnLeft.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btnLeft.Background.Color2 = System.Drawing.Color.Navy;
			this.btnLeft.Image = global::RalneVo.Base.RCPControls.Properties.Resources.Left;
			this.btnLeft.Location = new System.Drawing.Point(747, 8);
			this.btnLeft.Name = "btnLeft";
			this.btnLeft.Padding = new System.Windows.Forms.Padding(2);
			this.btnLeft.Size = new System.Drawing.Size(56, 56);
			this.btnLeft.TabIndex = 7;
			this.btnLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnLeft_MouseDown);
			// 
			// btnAltGr
			// 
			this.btnAltGr.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btnAltGr.Background.Color2 = System.Drawing.Color.Navy;
			this.btnAltGr.DisabledButtonImage = ((System.Drawing.Image)(resources.GetObject("btnAltGr.DisabledButtonImage")));
			this.btnAltGr.ImageStatus = RalneVo.Base.RCPControls.Buttons.RCPTextAndImageButton.ImageActivationStatus.OFF;
			this.btnAltGr.IsON = false;
			this.btnAltGr.Location = new System.Drawing.Point(623, 325);
			this.btnAltGr.Name = "btnAltGr";
			this.btnAltGr.OFFImage = RalneVo.Base.RCPControls.Properties.Resources.Grey;
			this.btnAltGr.ONImage = RalneVo.Base.RCPControls.Properties.Resources.Green;
			this.btnAltGr.Padding = new System.Windows.Forms.Padding(2);
			this.btnAltGr.Size = new System.Drawing.Size(118, 56);
			this.btnAltGr.TabIndex = 1;
			this.btnAltGr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnAltGr.TextContent = "AltGr";
			this.btnAltGr.TextFont = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnAltGr.TextLocation = new System.Drawing.Point(66, 17);
			this.btnAltGr.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAltGr_MouseDown);
			// 
			// btnSpace
			// 
			this.btnSpace.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btnSpace.Background.Color2 = System.Drawing.Color.Navy;
			this.btnSpace.Location = new System.Drawing.Point(127, 325);
			this.btnSpace.Name = "btnSpace";
			this.btnSpace.Padding = new System.Windows.Forms.Padding(2);
			this.btnSpace.PressedButtonImageReductionFactor = 0.9D;
			this.btnSpace.ReleasedButtonImageReductionFactor = 0.8D;
			this.btnSpace.Size = new System.Drawing.Size(490, 56);
			this.btnSpace.TabIndex = 61;
			this.btnSpace.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSpace_MouseDown);
			// 
			// btn30
			// 
			this.btn30.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn30.Background.Color2 = System.Drawing.Color.Navy;
			this.btn30.Chars.BL.Character = '<';
			this.btn30.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn30.Chars.BR.Character = '\0';
			this.btn30.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn30.Chars.TL.Character = '\0';
			this.btn30.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn30.Chars.TR.Character = '>';
			this.btn30.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn30.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn30.Location = new System.Drawing.Point(109, 263);
			this.btn30.Name = "btn30";
			this.btn30.Padding = new System.Windows.Forms.Padding(2);
			this.btn30.Size = new System.Drawing.Size(45, 56);
			this.btn30.TabIndex = 60;
			this.btn30.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn31
			// 
			this.btn31.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn31.Background.Color2 = System.Drawing.Color.Navy;
			this.btn31.Chars.BL.Character = 'Z';
			this.btn31.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn31.Chars.BR.Character = '\0';
			this.btn31.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn31.Chars.TL.Character = '\0';
			this.btn31.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn31.Chars.TR.Character = '\0';
			this.btn31.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn31.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn31.Location = new System.Drawing.Point(160, 263);
			this.btn31.Name = "btn31";
			this.btn31.Padding = new System.Windows.Forms.Padding(2);
			this.btn31.Size = new System.Drawing.Size(56, 56);
			this.btn31.TabIndex = 56;
			this.btn31.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn20
			// 
			this.btn20.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn20.Background.Color2 = System.Drawing.Color.Navy;
			this.btn20.Chars.BL.Character = 'A';
			this.btn20.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn20.Chars.BR.Character = '\0';
			this.btn20.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn20.Chars.TL.Character = '\0';
			this.btn20.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn20.Chars.TR.Character = '\0';
			this.btn20.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn20.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn20.Location = new System.Drawing.Point(3, 201);
			this.btn20.Name = "btn20";
			this.btn20.Padding = new System.Windows.Forms.Padding(2);
			this.btn20.Size = new System.Drawing.Size(56, 56);
			this.btn20.TabIndex = 48;
			this.btn20.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn32
			// 
			this.btn32.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn32.Background.Color2 = System.Drawing.Color.Navy;
			this.btn32.Chars.BL.Character = 'X';
			this.btn32.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn32.Chars.BR.Character = '\0';
			this.btn32.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn32.Chars.TL.Character = '\0';
			this.btn32.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn32.Chars.TR.Character = '\0';
			this.btn32.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn32.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn32.Location = new System.Drawing.Point(222, 263);
			this.btn32.Name = "btn32";
			this.btn32.Padding = new System.Windows.Forms.Padding(2);
			this.btn32.Size = new System.Drawing.Size(56, 56);
			this.btn32.TabIndex = 55;
			this.btn32.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn11
			// 
			this.btn11.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn11.Background.Color2 = System.Drawing.Color.Navy;
			this.btn11.Chars.BL.Character = 'Q';
			this.btn11.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn11.Chars.BR.Character = '\0';
			this.btn11.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn11.Chars.TL.Character = '\0';
			this.btn11.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn11.Chars.TR.Character = '\0';
			this.btn11.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn11.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn11.Location = new System.Drawing.Point(98, 139);
			this.btn11.Name = "btn11";
			this.btn11.Padding = new System.Windows.Forms.Padding(2);
			this.btn11.Size = new System.Drawing.Size(56, 56);
			this.btn11.TabIndex = 36;
			this.btn11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn33
			// 
			this.btn33.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn33.Background.Color2 = System.Drawing.Color.Navy;
			this.btn33.Chars.BL.Character = 'C';
			this.btn33.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn33.Chars.BR.Character = '\0';
			this.btn33.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn33.Chars.TL.Character = '\0';
			this.btn33.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn33.Chars.TR.Character = '\0';
			this.btn33.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn33.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn33.Location = new System.Drawing.Point(284, 263);
			this.btn33.Name = "btn33";
			this.btn33.Padding = new System.Windows.Forms.Padding(2);
			this.btn33.Size = new System.Drawing.Size(56, 56);
			this.btn33.TabIndex = 57;
			this.btn33.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn21
			// 
			this.btn21.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn21.Background.Color2 = System.Drawing.Color.Navy;
			this.btn21.Chars.BL.Character = 'S';
			this.btn21.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn21.Chars.BR.Character = '\0';
			this.btn21.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn21.Chars.TL.Character = '\0';
			this.btn21.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn21.Chars.TR.Character = '\0';
			this.btn21.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn21.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn21.Location = new System.Drawing.Point(65, 201);
			this.btn21.Name = "btn21";
			this.btn21.Padding = new System.Windows.Forms.Padding(2);
			this.btn21.Size = new System.Drawing.Size(56, 56);
			this.btn21.TabIndex = 44;
			this.btn21.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn34
			// 
			this.btn34.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn34.Background.Color2 = System.Drawing.Color.Navy;
			this.btn34.Chars.BL.Character = 'V';
			this.btn34.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn34.Chars.BR.Character = '\0';
			this.btn34.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn34.Chars.TL.Character = '\0';
			this.btn34.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn34.Chars.TR.Character = '\0';
			this.btn34.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn34.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn34.Location = new System.Drawing.Point(346, 263);
			this.btn34.Name = "btn34";
			this.btn34.Padding = new System.Windows.Forms.Padding(2);
			this.btn34.Size = new System.Drawing.Size(56, 56);
			this.btn34.TabIndex = 59;
			this.btn34.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn10
			// 
			this.btn10.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn10.Background.Color2 = System.Drawing.Color.Navy;
			this.btn10.Chars.BL.Character = '\\';
			this.btn10.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn10.Chars.BR.Character = '\0';
			this.btn10.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn10.Chars.TL.Character = '\0';
			this.btn10.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn10.Chars.TR.Character = '|';
			this.btn10.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn10.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn10.Location = new System.Drawing.Point(3, 139);
			this.btn10.Name = "btn10";
			this.btn10.Padding = new System.Windows.Forms.Padding(2);
			this.btn10.Size = new System.Drawing.Size(89, 56);
			this.btn10.TabIndex = 25;
			this.btn10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn35
			// 
			this.btn35.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn35.Background.Color2 = System.Drawing.Color.Navy;
			this.btn35.Chars.BL.Character = 'B';
			this.btn35.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn35.Chars.BR.Character = '\0';
			this.btn35.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn35.Chars.TL.Character = '\0';
			this.btn35.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn35.Chars.TR.Character = '\0';
			this.btn35.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn35.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn35.Location = new System.Drawing.Point(408, 263);
			this.btn35.Name = "btn35";
			this.btn35.Padding = new System.Windows.Forms.Padding(2);
			this.btn35.Size = new System.Drawing.Size(56, 56);
			this.btn35.TabIndex = 58;
			this.btn35.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn22
			// 
			this.btn22.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn22.Background.Color2 = System.Drawing.Color.Navy;
			this.btn22.Chars.BL.Character = 'D';
			this.btn22.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn22.Chars.BR.Character = '\0';
			this.btn22.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn22.Chars.TL.Character = '\0';
			this.btn22.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn22.Chars.TR.Character = '\0';
			this.btn22.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn22.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn22.Location = new System.Drawing.Point(127, 201);
			this.btn22.Name = "btn22";
			this.btn22.Padding = new System.Windows.Forms.Padding(2);
			this.btn22.Size = new System.Drawing.Size(56, 56);
			this.btn22.TabIndex = 43;
			this.btn22.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn36
			// 
			this.btn36.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn36.Background.Color2 = System.Drawing.Color.Navy;
			this.btn36.Chars.BL.Character = 'N';
			this.btn36.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn36.Chars.BR.Character = '\0';
			this.btn36.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn36.Chars.TL.Character = '\0';
			this.btn36.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn36.Chars.TR.Character = '\0';
			this.btn36.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn36.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn36.Location = new System.Drawing.Point(470, 263);
			this.btn36.Name = "btn36";
			this.btn36.Padding = new System.Windows.Forms.Padding(2);
			this.btn36.Size = new System.Drawing.Size(56, 56);
			this.btn36.TabIndex = 54;
			this.btn36.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn12
			// 
			this.btn12.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn12.Background.Color2 = System.Drawing.Color.Navy;
			this.btn12.Chars.BL.Character = 'W';
			this.btn12.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn12.Chars.BR.Character = '\0';
			this.btn12.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn12.Chars.TL.Character = '\0';
			this.btn12.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn12.Chars.TR.Character = '\0';
			this.btn12.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn12.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn12.Location = new System.Drawing.Point(160, 139);
			this.btn12.Name = "btn12";
			this.btn12.Padding = new System.Windows.Forms.Padding(2);
			this.btn12.Size = new System.Drawing.Size(56, 56);
			this.btn12.TabIndex = 32;
			this.btn12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn37
			// 
			this.btn37.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn37.Background.Color2 = System.Drawing.Color.Navy;
			this.btn37.Chars.BL.Character = 'M';
			this.btn37.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn37.Chars.BR.Character = '\0';
			this.btn37.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn37.Chars.TL.Character = '\0';
			this.btn37.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn37.Chars.TR.Character = '\0';
			this.btn37.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn37.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn37.Location = new System.Drawing.Point(532, 263);
			this.btn37.Name = "btn37";
			this.btn37.Padding = new System.Windows.Forms.Padding(2);
			this.btn37.Size = new System.Drawing.Size(56, 56);
			this.btn37.TabIndex = 51;
			this.btn37.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn23
			// 
			this.btn23.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn23.Background.Color2 = System.Drawing.Color.Navy;
			this.btn23.Chars.BL.Character = 'F';
			this.btn23.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn23.Chars.BR.Character = '\0';
			this.btn23.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn23.Chars.TL.Character = '\0';
			this.btn23.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn23.Chars.TR.Character = '\0';
			this.btn23.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn23.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn23.Location = new System.Drawing.Point(189, 201);
			this.btn23.Name = "btn23";
			this.btn23.Padding = new System.Windows.Forms.Padding(2);
			this.btn23.Size = new System.Drawing.Size(56, 56);
			this.btn23.TabIndex = 45;
			this.btn23.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn38
			// 
			this.btn38.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn38.Background.Color2 = System.Drawing.Color.Navy;
			this.btn38.Chars.BL.Character = ',';
			this.btn38.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn38.Chars.BR.Character = '\0';
			this.btn38.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn38.Chars.TL.Character = '\0';
			this.btn38.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn38.Chars.TR.Character = ';';
			this.btn38.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn38.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn38.Location = new System.Drawing.Point(594, 263);
			this.btn38.Name = "btn38";
			this.btn38.Padding = new System.Windows.Forms.Padding(2);
			this.btn38.Size = new System.Drawing.Size(56, 56);
			this.btn38.TabIndex = 50;
			this.btn38.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn01
			// 
			this.btn01.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn01.Background.Color2 = System.Drawing.Color.Navy;
			this.btn01.Chars.BL.Character = '1';
			this.btn01.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn01.Chars.BR.Character = '\0';
			this.btn01.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn01.Chars.TL.Character = '\0';
			this.btn01.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn01.Chars.TR.Character = '!';
			this.btn01.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn01.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn01.Location = new System.Drawing.Point(3, 77);
			this.btn01.Name = "btn01";
			this.btn01.Padding = new System.Windows.Forms.Padding(2);
			this.btn01.Size = new System.Drawing.Size(56, 56);
			this.btn01.TabIndex = 24;
			this.btn01.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn39
			// 
			this.btn39.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn39.Background.Color2 = System.Drawing.Color.Navy;
			this.btn39.Chars.BL.Character = '.';
			this.btn39.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn39.Chars.BR.Character = '\0';
			this.btn39.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn39.Chars.TL.Character = '\0';
			this.btn39.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn39.Chars.TR.Character = ':';
			this.btn39.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn39.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn39.Location = new System.Drawing.Point(656, 263);
			this.btn39.Name = "btn39";
			this.btn39.Padding = new System.Windows.Forms.Padding(2);
			this.btn39.Size = new System.Drawing.Size(56, 56);
			this.btn39.TabIndex = 53;
			this.btn39.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn24
			// 
			this.btn24.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn24.Background.Color2 = System.Drawing.Color.Navy;
			this.btn24.Chars.BL.Character = 'G';
			this.btn24.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn24.Chars.BR.Character = '\0';
			this.btn24.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn24.Chars.TL.Character = '\0';
			this.btn24.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn24.Chars.TR.Character = '\0';
			this.btn24.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn24.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn24.Location = new System.Drawing.Point(251, 201);
			this.btn24.Name = "btn24";
			this.btn24.Padding = new System.Windows.Forms.Padding(2);
			this.btn24.Size = new System.Drawing.Size(56, 56);
			this.btn24.TabIndex = 47;
			this.btn24.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn310
			// 
			this.btn310.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn310.Background.Color2 = System.Drawing.Color.Navy;
			this.btn310.Chars.BL.Character = '-';
			this.btn310.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn310.Chars.BR.Character = '\0';
			this.btn310.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn310.Chars.TL.Character = '\0';
			this.btn310.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn310.Chars.TR.Character = '_';
			this.btn310.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn310.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn310.Location = new System.Drawing.Point(718, 263);
			this.btn310.Name = "btn310";
			this.btn310.Padding = new System.Windows.Forms.Padding(2);
			this.btn310.Size = new System.Drawing.Size(56, 56);
			this.btn310.TabIndex = 52;
			this.btn310.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn25
			// 
			this.btn25.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn25.Background.Color2 = System.Drawing.Color.Navy;
			this.btn25.Chars.BL.Character = 'H';
			this.btn25.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn25.Chars.BR.Character = '\0';
			this.btn25.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn25.Chars.TL.Character = '\0';
			this.btn25.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn25.Chars.TR.Character = '\0';
			this.btn25.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn25.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn25.Location = new System.Drawing.Point(313, 201);
			this.btn25.Name = "btn25";
			this.btn25.Padding = new System.Windows.Forms.Padding(2);
			this.btn25.Size = new System.Drawing.Size(56, 56);
			this.btn25.TabIndex = 46;
			this.btn25.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn13
			// 
			this.btn13.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn13.Background.Color2 = System.Drawing.Color.Navy;
			this.btn13.Chars.BL.Character = 'E';
			this.btn13.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn13.Chars.BR.Character = '\0';
			this.btn13.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn13.Chars.TL.Character = '\0';
			this.btn13.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn13.Chars.TR.Character = '\0';
			this.btn13.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn13.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn13.Location = new System.Drawing.Point(222, 139);
			this.btn13.Name = "btn13";
			this.btn13.Padding = new System.Windows.Forms.Padding(2);
			this.btn13.Size = new System.Drawing.Size(56, 56);
			this.btn13.TabIndex = 31;
			this.btn13.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn26
			// 
			this.btn26.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn26.Background.Color2 = System.Drawing.Color.Navy;
			this.btn26.Chars.BL.Character = 'J';
			this.btn26.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn26.Chars.BR.Character = '\0';
			this.btn26.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn26.Chars.TL.Character = '\0';
			this.btn26.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn26.Chars.TR.Character = '\0';
			this.btn26.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn26.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn26.Location = new System.Drawing.Point(375, 201);
			this.btn26.Name = "btn26";
			this.btn26.Padding = new System.Windows.Forms.Padding(2);
			this.btn26.Size = new System.Drawing.Size(56, 56);
			this.btn26.TabIndex = 42;
			this.btn26.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn02
			// 
			this.btn02.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn02.Background.Color2 = System.Drawing.Color.Navy;
			this.btn02.Chars.BL.Character = '2';
			this.btn02.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn02.Chars.BR.Character = '\0';
			this.btn02.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn02.Chars.TL.Character = '\0';
			this.btn02.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn02.Chars.TR.Character = '"';
			this.btn02.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn02.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn02.Location = new System.Drawing.Point(65, 77);
			this.btn02.Name = "btn02";
			this.btn02.Padding = new System.Windows.Forms.Padding(2);
			this.btn02.Size = new System.Drawing.Size(56, 56);
			this.btn02.TabIndex = 23;
			this.btn02.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn27
			// 
			this.btn27.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn27.Background.Color2 = System.Drawing.Color.Navy;
			this.btn27.Chars.BL.Character = 'K';
			this.btn27.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn27.Chars.BR.Character = '\0';
			this.btn27.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn27.Chars.TL.Character = '\0';
			this.btn27.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn27.Chars.TR.Character = '\0';
			this.btn27.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn27.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn27.Location = new System.Drawing.Point(437, 201);
			this.btn27.Name = "btn27";
			this.btn27.Padding = new System.Windows.Forms.Padding(2);
			this.btn27.Size = new System.Drawing.Size(56, 56);
			this.btn27.TabIndex = 39;
			this.btn27.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn14
			// 
			this.btn14.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn14.Background.Color2 = System.Drawing.Color.Navy;
			this.btn14.Chars.BL.Character = 'R';
			this.btn14.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn14.Chars.BR.Character = '\0';
			this.btn14.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn14.Chars.TL.Character = '\0';
			this.btn14.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn14.Chars.TR.Character = '\0';
			this.btn14.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn14.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn14.Location = new System.Drawing.Point(284, 139);
			this.btn14.Name = "btn14";
			this.btn14.Padding = new System.Windows.Forms.Padding(2);
			this.btn14.Size = new System.Drawing.Size(56, 56);
			this.btn14.TabIndex = 33;
			this.btn14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn28
			// 
			this.btn28.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn28.Background.Color2 = System.Drawing.Color.Navy;
			this.btn28.Chars.BL.Character = 'L';
			this.btn28.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn28.Chars.BR.Character = '\0';
			this.btn28.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn28.Chars.TL.Character = '\0';
			this.btn28.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn28.Chars.TR.Character = '\0';
			this.btn28.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn28.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn28.Location = new System.Drawing.Point(499, 201);
			this.btn28.Name = "btn28";
			this.btn28.Padding = new System.Windows.Forms.Padding(2);
			this.btn28.Size = new System.Drawing.Size(56, 56);
			this.btn28.TabIndex = 38;
			this.btn28.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn03
			// 
			this.btn03.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn03.Background.Color2 = System.Drawing.Color.Navy;
			this.btn03.Chars.BL.Character = '3';
			this.btn03.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn03.Chars.BR.Character = '\0';
			this.btn03.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn03.Chars.TL.Character = '\0';
			this.btn03.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn03.Chars.TR.Character = '£';
			this.btn03.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn03.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn03.Location = new System.Drawing.Point(127, 77);
			this.btn03.Name = "btn03";
			this.btn03.Padding = new System.Windows.Forms.Padding(2);
			this.btn03.Size = new System.Drawing.Size(56, 56);
			this.btn03.TabIndex = 23;
			this.btn03.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn29
			// 
			this.btn29.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn29.Background.Color2 = System.Drawing.Color.Navy;
			this.btn29.Chars.BL.Character = 'Ò';
			this.btn29.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn29.Chars.BR.Character = '\0';
			this.btn29.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn29.Chars.TL.Character = '\0';
			this.btn29.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn29.Chars.TR.Character = 'Ç';
			this.btn29.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn29.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn29.Location = new System.Drawing.Point(561, 201);
			this.btn29.Name = "btn29";
			this.btn29.Padding = new System.Windows.Forms.Padding(2);
			this.btn29.Size = new System.Drawing.Size(56, 56);
			this.btn29.TabIndex = 41;
			this.btn29.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn15
			// 
			this.btn15.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn15.Background.Color2 = System.Drawing.Color.Navy;
			this.btn15.Chars.BL.Character = 'T';
			this.btn15.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn15.Chars.BR.Character = '\0';
			this.btn15.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn15.Chars.TL.Character = '\0';
			this.btn15.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn15.Chars.TR.Character = '\0';
			this.btn15.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn15.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn15.Location = new System.Drawing.Point(346, 139);
			this.btn15.Name = "btn15";
			this.btn15.Padding = new System.Windows.Forms.Padding(2);
			this.btn15.Size = new System.Drawing.Size(56, 56);
			this.btn15.TabIndex = 35;
			this.btn15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn210
			// 
			this.btn210.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn210.Background.Color2 = System.Drawing.Color.Navy;
			this.btn210.Chars.BL.Character = 'À';
			this.btn210.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn210.Chars.BR.Character = '\0';
			this.btn210.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn210.Chars.TL.Character = '\0';
			this.btn210.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn210.Chars.TR.Character = '°';
			this.btn210.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn210.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn210.Location = new System.Drawing.Point(623, 201);
			this.btn210.Name = "btn210";
			this.btn210.Padding = new System.Windows.Forms.Padding(2);
			this.btn210.Size = new System.Drawing.Size(71, 56);
			this.btn210.TabIndex = 40;
			this.btn210.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn04
			// 
			this.btn04.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn04.Background.Color2 = System.Drawing.Color.Navy;
			this.btn04.Chars.BL.Character = '4';
			this.btn04.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn04.Chars.BR.Character = '\0';
			this.btn04.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn04.Chars.TL.Character = '\0';
			this.btn04.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn04.Chars.TR.Character = '$';
			this.btn04.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn04.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn04.Location = new System.Drawing.Point(189, 77);
			this.btn04.Name = "btn04";
			this.btn04.Padding = new System.Windows.Forms.Padding(2);
			this.btn04.Size = new System.Drawing.Size(56, 56);
			this.btn04.TabIndex = 23;
			this.btn04.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn211
			// 
			this.btn211.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn211.Background.Color2 = System.Drawing.Color.Navy;
			this.btn211.Chars.BL.Character = 'Ù';
			this.btn211.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn211.Chars.BR.Character = '2';
			this.btn211.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn211.Chars.TL.Character = '3';
			this.btn211.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn211.Chars.TR.Character = '§';
			this.btn211.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn211.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn211.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn211.Location = new System.Drawing.Point(700, 201);
			this.btn211.Name = "btn211";
			this.btn211.Padding = new System.Windows.Forms.Padding(2);
			this.btn211.Size = new System.Drawing.Size(74, 56);
			this.btn211.TabIndex = 37;
			this.btn211.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn16
			// 
			this.btn16.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn16.Background.Color2 = System.Drawing.Color.Navy;
			this.btn16.Chars.BL.Character = 'Y';
			this.btn16.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn16.Chars.BR.Character = '\0';
			this.btn16.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn16.Chars.TL.Character = '\0';
			this.btn16.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn16.Chars.TR.Character = '\0';
			this.btn16.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn16.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn16.Location = new System.Drawing.Point(408, 139);
			this.btn16.Name = "btn16";
			this.btn16.Padding = new System.Windows.Forms.Padding(2);
			this.btn16.Size = new System.Drawing.Size(56, 56);
			this.btn16.TabIndex = 34;
			this.btn16.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn17
			// 
			this.btn17.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn17.Background.Color2 = System.Drawing.Color.Navy;
			this.btn17.Chars.BL.Character = 'U';
			this.btn17.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn17.Chars.BR.Character = '\0';
			this.btn17.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn17.Chars.TL.Character = '\0';
			this.btn17.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn17.Chars.TR.Character = '\0';
			this.btn17.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn17.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn17.Location = new System.Drawing.Point(470, 139);
			this.btn17.Name = "btn17";
			this.btn17.Padding = new System.Windows.Forms.Padding(2);
			this.btn17.Size = new System.Drawing.Size(56, 56);
			this.btn17.TabIndex = 30;
			this.btn17.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn05
			// 
			this.btn05.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn05.Background.Color2 = System.Drawing.Color.Navy;
			this.btn05.Chars.BL.Character = '5';
			this.btn05.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn05.Chars.BR.Character = '\0';
			this.btn05.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn05.Chars.TL.Character = '\0';
			this.btn05.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn05.Chars.TR.Character = '%';
			this.btn05.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn05.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn05.Location = new System.Drawing.Point(251, 77);
			this.btn05.Name = "btn05";
			this.btn05.Padding = new System.Windows.Forms.Padding(2);
			this.btn05.Size = new System.Drawing.Size(56, 56);
			this.btn05.TabIndex = 23;
			this.btn05.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn18
			// 
			this.btn18.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn18.Background.Color2 = System.Drawing.Color.Navy;
			this.btn18.Chars.BL.Character = 'I';
			this.btn18.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn18.Chars.BR.Character = '\0';
			this.btn18.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn18.Chars.TL.Character = '\0';
			this.btn18.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn18.Chars.TR.Character = '\0';
			this.btn18.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn18.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn18.Location = new System.Drawing.Point(532, 139);
			this.btn18.Name = "btn18";
			this.btn18.Padding = new System.Windows.Forms.Padding(2);
			this.btn18.Size = new System.Drawing.Size(56, 56);
			this.btn18.TabIndex = 27;
			this.btn18.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn06
			// 
			this.btn06.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn06.Background.Color2 = System.Drawing.Color.Navy;
			this.btn06.Chars.BL.Character = '6';
			this.btn06.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn06.Chars.BR.Character = '\0';
			this.btn06.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn06.Chars.TL.Character = '\0';
			this.btn06.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn06.Chars.TR.Character = '&';
			this.btn06.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn06.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn06.Location = new System.Drawing.Point(313, 77);
			this.btn06.Name = "btn06";
			this.btn06.Padding = new System.Windows.Forms.Padding(2);
			this.btn06.Size = new System.Drawing.Size(56, 56);
			this.btn06.TabIndex = 23;
			this.btn06.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn19
			// 
			this.btn19.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn19.Background.Color2 = System.Drawing.Color.Navy;
			this.btn19.Chars.BL.Character = 'O';
			this.btn19.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn19.Chars.BR.Character = '\0';
			this.btn19.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn19.Chars.TL.Character = '\0';
			this.btn19.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn19.Chars.TR.Character = '\0';
			this.btn19.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn19.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn19.Location = new System.Drawing.Point(594, 139);
			this.btn19.Name = "btn19";
			this.btn19.Padding = new System.Windows.Forms.Padding(2);
			this.btn19.Size = new System.Drawing.Size(56, 56);
			this.btn19.TabIndex = 26;
			this.btn19.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn07
			// 
			this.btn07.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn07.Background.Color2 = System.Drawing.Color.Navy;
			this.btn07.Chars.BL.Character = '7';
			this.btn07.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn07.Chars.BR.Character = '\0';
			this.btn07.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn07.Chars.TL.Character = '\0';
			this.btn07.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn07.Chars.TR.Character = '/';
			this.btn07.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn07.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn07.Location = new System.Drawing.Point(375, 77);
			this.btn07.Name = "btn07";
			this.btn07.Padding = new System.Windows.Forms.Padding(2);
			this.btn07.Size = new System.Drawing.Size(56, 56);
			this.btn07.TabIndex = 23;
			this.btn07.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn110
			// 
			this.btn110.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn110.Background.Color2 = System.Drawing.Color.Navy;
			this.btn110.Chars.BL.Character = 'P';
			this.btn110.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn110.Chars.BR.Character = '\0';
			this.btn110.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn110.Chars.TL.Character = '¿';
			this.btn110.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn110.Chars.TR.Character = '\0';
			this.btn110.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn110.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn110.Location = new System.Drawing.Point(656, 139);
			this.btn110.Name = "btn110";
			this.btn110.Padding = new System.Windows.Forms.Padding(2);
			this.btn110.Size = new System.Drawing.Size(56, 56);
			this.btn110.TabIndex = 29;
			this.btn110.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn08
			// 
			this.btn08.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn08.Background.Color2 = System.Drawing.Color.Navy;
			this.btn08.Chars.BL.Character = '8';
			this.btn08.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn08.Chars.BR.Character = '\0';
			this.btn08.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn08.Chars.TL.Character = '\0';
			this.btn08.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn08.Chars.TR.Character = '(';
			this.btn08.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn08.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn08.Location = new System.Drawing.Point(437, 77);
			this.btn08.Name = "btn08";
			this.btn08.Padding = new System.Windows.Forms.Padding(2);
			this.btn08.Size = new System.Drawing.Size(56, 56);
			this.btn08.TabIndex = 22;
			this.btn08.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn111
			// 
			this.btn111.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn111.Background.Color2 = System.Drawing.Color.Navy;
			this.btn111.Chars.BL.Character = 'È';
			this.btn111.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn111.Chars.BR.Character = '\0';
			this.btn111.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn111.Chars.TL.Character = '\0';
			this.btn111.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn111.Chars.TR.Character = 'É';
			this.btn111.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn111.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn111.Location = new System.Drawing.Point(718, 139);
			this.btn111.Name = "btn111";
			this.btn111.Padding = new System.Windows.Forms.Padding(2);
			this.btn111.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.btn111.Size = new System.Drawing.Size(70, 56);
			this.btn111.TabIndex = 28;
			this.btn111.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn09
			// 
			this.btn09.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn09.Background.Color2 = System.Drawing.Color.Navy;
			this.btn09.Chars.BL.Character = '9';
			this.btn09.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn09.Chars.BR.Character = '\0';
			this.btn09.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn09.Chars.TL.Character = '\0';
			this.btn09.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn09.Chars.TR.Character = ')';
			this.btn09.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn09.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn09.Location = new System.Drawing.Point(499, 77);
			this.btn09.Name = "btn09";
			this.btn09.Padding = new System.Windows.Forms.Padding(2);
			this.btn09.Size = new System.Drawing.Size(56, 56);
			this.btn09.TabIndex = 22;
			this.btn09.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn112
			// 
			this.btn112.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn112.Background.Color2 = System.Drawing.Color.Navy;
			this.btn112.Chars.BL.Character = '+';
			this.btn112.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn112.Chars.BR.Character = '\0';
			this.btn112.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn112.Chars.TL.Character = '\0';
			this.btn112.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn112.Chars.TR.Character = '*';
			this.btn112.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn112.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn112.Location = new System.Drawing.Point(794, 139);
			this.btn112.Name = "btn112";
			this.btn112.Padding = new System.Windows.Forms.Padding(2);
			this.btn112.Size = new System.Drawing.Size(71, 56);
			this.btn112.TabIndex = 25;
			this.btn112.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn010
			// 
			this.btn010.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn010.Background.Color2 = System.Drawing.Color.Navy;
			this.btn010.Chars.BL.Character = '0';
			this.btn010.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn010.Chars.BR.Character = '\0';
			this.btn010.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn010.Chars.TL.Character = '\0';
			this.btn010.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn010.Chars.TR.Character = '=';
			this.btn010.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn010.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn010.Location = new System.Drawing.Point(561, 77);
			this.btn010.Name = "btn010";
			this.btn010.Padding = new System.Windows.Forms.Padding(2);
			this.btn010.Size = new System.Drawing.Size(56, 56);
			this.btn010.TabIndex = 22;
			this.btn010.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn011
			// 
			this.btn011.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn011.Background.Color2 = System.Drawing.Color.Navy;
			this.btn011.Chars.BL.Character = '\'';
			this.btn011.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn011.Chars.BR.Character = '\0';
			this.btn011.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn011.Chars.TL.Character = '\0';
			this.btn011.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn011.Chars.TR.Character = '?';
			this.btn011.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn011.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn011.Location = new System.Drawing.Point(623, 77);
			this.btn011.Name = "btn011";
			this.btn011.Padding = new System.Windows.Forms.Padding(2);
			this.btn011.Size = new System.Drawing.Size(56, 56);
			this.btn011.TabIndex = 22;
			this.btn011.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btn012
			// 
			this.btn012.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btn012.Background.Color2 = System.Drawing.Color.Navy;
			this.btn012.Chars.BL.Character = 'Ì';
			this.btn012.Chars.BL.ReleasedButtonCharColor = System.Drawing.Color.White;
			this.btn012.Chars.BR.Character = '\0';
			this.btn012.Chars.BR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn012.Chars.TL.Character = '\0';
			this.btn012.Chars.TL.ReleasedButtonCharColor = System.Drawing.Color.LightGray;
			this.btn012.Chars.TR.Character = '^';
			this.btn012.Chars.TR.ReleasedButtonCharColor = System.Drawing.Color.Gray;
			this.btn012.CharsCommonFont = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn012.Location = new System.Drawing.Point(685, 77);
			this.btn012.Name = "btn012";
			this.btn012.Padding = new System.Windows.Forms.Padding(2);
			this.btn012.Size = new System.Drawing.Size(56, 56);
			this.btn012.TabIndex = 21;
			this.btn012.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Keys_MouseDown);
			// 
			// btnBackSpace
			// 
			this.btnBackSpace.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btnBackSpace.Background.Color2 = System.Drawing.Color.Navy;
			this.btnBackSpace.Image = global::RalneVo.Base.RCPControls.Properties.Resources.Cancel;
			this.btnBackSpace.Location = new System.Drawing.Point(747, 77);
			this.btnBackSpace.Name = "btnBackSpace";
			this.btnBackSpace.Padding = new System.Windows.Forms.Padding(2);
			this.btnBackSpace.Size = new System.Drawing.Size(118, 56);
			this.btnBackSpace.TabIndex = 6;
			this.btnBackSpace.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnBackSpace_MouseDown);
			// 
			// textBoxSupportPanel
			// 
			this.textBoxSupportPanel.Background.Color1 = System.Drawing.Color.Gray;
			this.textBoxSupportPanel.Border.Color = System.Drawing.SystemColors.WindowFrame;
			this.textBoxSupportPanel.Controls.Add(this.textBox);
			this.textBoxSupportPanel.Location = new System.Drawing.Point(3, 13);
			this.textBoxSupportPanel.Name = "textBoxSupportPanel";
			this.textBoxSupportPanel.RoundedCornerRadiusOfCurvature = 5;
			this.textBoxSupportPanel.Size = new System.Drawing.Size(738, 48);
			this.textBoxSupportPanel.TabIndex = 20;
			// 
			// textBox
			// 
			this.textBox.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.textBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox.BackColor = System.Drawing.Color.Black;
			this.textBox.CausesValidation = false;
			this.textBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBox.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.textBox.Location = new System.Drawing.Point(5, 5);
			this.textBox.Name = "textBox";
			this.textBox.ReadOnly = true;
			this.textBox.Size = new System.Drawing.Size(728, 38);
			this.textBox.TabIndex = 0;
			this.textBox.Text = "ŧ œ ௸";
			this.textBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.textBox_MouseMove);
			this.textBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
			this.textBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.textBox_MouseDoubleClick);
			this.textBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBox_MouseDown);
			this.textBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
			this.textBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBox_MouseUp);
			// 
			// btnEnter
			// 
			this.btnEnter.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this.btnEnter.Background.Color2 = System.Drawing.Color.Navy;
			this.btnEnter.Image = global::RalneVo.Base.RCPControls.Properties.Resources.Check;
			this.btnEnter.Location = new System.Drawing.Point(780, 201);
			this.btnEnter.Name = "btnEnter";
			this.btnEnter.Padding = new System.Windows.Forms.Padding(2);
			this.btnEnter.Size = new System.Drawing.Size(85, 118);
			this.btnEnter.TabIndex = 3;
			this.btnEnter.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnEnter_MouseUp);
			// 
			// AlphanumericKeyboard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.btnCaps);
			this.Controls.Add(this.btnShiftSx);
			this.Controls.Add(this.btnShiftDx);
			this.Controls.Add(this.btnRight);
			this.Controls.Add(this.btnLeft);
			this.Controls.Add(this.btnAltGr);
			this.Controls.Add(this.btnSpace);
			this.Controls.Add(this.btn30);
			this.Controls.Add(this.btn31);
			this.Controls.Add(this.btn20);
			this.Controls.Add(this.btn32);
			this.Controls.Add(this.btn11);
			this.Controls.Add(this.btn33);
			this.Controls.Add(this.btn21);
			this.Controls.Add(this.btn34);
			this.Controls.Add(this.btn10);
			this.Controls.Add(this.btn35);
			this.Controls.Add(this.btn22);
			this.Controls.Add(this.btn36);
			this.Controls.Add(this.btn12);
			this.Controls.Add(this.btn37);
			this.Controls.Add(this.btn23);
			this.Controls.Add(this.btn38);
			this.Controls.Add(this.btn01);
			this.Controls.Add(this.btn39);
			this.Controls.Add(this.btn24);
			this.Controls.Add(this.btn310);
			this.Controls.Add(this.btn25);
			this.Controls.Add(this.btn13);
			this.Controls.Add(this.btn26);
			this.Controls.Add(this.btn02);
			this.Controls.Add(this.btn27);
			this.Controls.Add(this.btn14);
			this.Controls.Add(this.btn28);
			this.Controls.Add(this.btn03);
			this.Controls.Add(this.btn29);
			this.Controls.Add(this.btn15);
			this.Controls.Add(this.btn210);
			this.Controls.Add(this.btn04);
			this.Controls.Add(this.btn211);
			this.Controls.Add(this.btn16);
			this.Controls.Add(this.btn17);
			this.Controls.Add(this.btn05);
			this.Controls.Add(this.btn18);
			this.Controls.Add(this.btn06);
			this.Controls.Add(this.btn19);
			this.Controls.Add(this.btn07);
			this.Controls.Add(this.btn110);
			this.Controls.Add(this.btn08);
			this.Controls.Add(this.btn111);
			this.Controls.Add(this.btn09);
			this.Controls.Add(this.btn112);
			this.Controls.Add(this.btn010);
			this.Controls.Add(this.btn011);
			this.Controls.Add(this.btn012);
			this.Controls.Add(this.btnBackSpace);
			this.Controls.Add(this.textBoxSupportPanel);
			this.Controls.Add(this.btnEnter);
			this.DoubleBuffered = true;
			this.Name = "AlphanumericKeyboard";
			this.Size = new System.Drawing.Size(869, 384);
			this.textBoxSupportPanel.ResumeLayout(false);
			this.textBoxSupportPanel.PerformLayout();
			this.ResumeLayout(false);

        }
		#endregion
	}
}
