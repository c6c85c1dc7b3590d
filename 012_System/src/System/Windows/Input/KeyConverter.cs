/*
 * Converts between the Key enumeration and other forms. StrToKey finds a Key by its enum name and
 * returns Key.None when no name matches. KeyToKeySym turns a Key plus a modifier set into an X11
 * keysym. Only the two modifier states None and Shift are translated. For shifted digits and
 * OemPlus it returns the already-shifted character's keysym and resets the caller's modifiers to
 * None through the ref parameter. Keys that have no mapping are logged as errors in both
 * translated states and yield XK_NONE.
 */
using System;
using System.Diagnostics;
using X11;

using XKeySym = X11.X11lib.XKeySym;

namespace System.Windows.Input
{
	//
	// Summary:
	//     Converts Xrw.Key values from and to other types.
	public class KeyConverter
	{
		//
		// Summary:
		//     Initializes a new instance of the System.Windows.Input.KeyConverter class using
		//     the specified type.
		public KeyConverter()
		{
		}
		
        /// <summary>
        /// Scans every value of Key and compares its ToString() name with str using ordinal,
        /// case-sensitive string equality. For example, "A" returns Key.A, while "a" or an unknown
        /// name returns Key.None. A null str matches nothing, because a value's ToString() is never
        /// null, so it also yields Key.None.
        /// </summary>
        public static Key StrToKey(String str) {
            Array arr = System.Enum.GetValues(typeof(Key));
            for (int i = 0; i < arr.Length; i++) {
                // This is a linear pass over all enum values on every call, and the first matching
                // value wins.
                if (arr.GetValue(i).ToString() == str) {
                    return (Key)arr.GetValue(i);
                }
            }
            // The result cannot tell an unknown name apart from the literal name "None", since
            // both give Key.None.
            return Key.None;
        }

        //
        // Summary:
        //     Converts the specified object to an instance of the X11lib.KeySym class.
        //
        // Parameters:
        //   key:
        //     The Key value associated with the instance of the X11lib.KeySym class you wish
        //    to create. Keep in mind that there is a XK key missing that wee have to simulate:
        //    If we specify a shift modifier combined with ampersand (&) we have to press
        //    Xrw.Key.Seven which results in shift+7, which, in turn is & as per the Unicode
        //    Reference Sheet. You can use minus (-) as complement leaving out the shift
        //    modifier. (Don't know why this doesn't work, because minus (-) should be underline
        //    (_) with shift-key.
		// 
		// Returns:
        //     The Key value associated with the specified X11lib.KeySym.
        //
        public static X11.X11lib.XKeySym KeyToKeySym(Key key, ref ModifierKeys modifiers) {
            // Branches on the exact modifier value, not on flags. Shift combined with any other
            // modifier therefore does not reach the Shift table and falls to the final else.
            if (modifiers == ModifierKeys.None){
                switch (key) {
                    // Key.None returns XK_NONE directly, without the error log that the default
                    // case writes.
                    case Key.None: return XKeySym.XK_NONE;              
                    case Key.D0: return XKeySym.XK_0;                   
                    case Key.D1: return XKeySym.XK_1;                   
                    case Key.D2: return XKeySym.XK_2;                   
                    case Key.D3: return XKeySym.XK_3;                  
                    case Key.D4: return XKeySym.XK_4;                   
                    case Key.D5: return XKeySym.XK_5;                  
                    case Key.D6: return XKeySym.XK_6;                   
                    case Key.D7: return XKeySym.XK_7;                  
                    case Key.D8: return XKeySym.XK_8;                   
                    case Key.D9: return XKeySym.XK_9;                  
                    // With no modifier, letter keys map to lowercase keysyms, so Key.A yields
                    // XK_lowercase_a.
                    case Key.A: return XKeySym.XK_lowercase_a;          
                    case Key.B: return XKeySym.XK_lowercase_b;          
                    case Key.C: return XKeySym.XK_lowercase_c;          
                    case Key.D: return XKeySym.XK_lowercase_d;          
                    case Key.E: return XKeySym.XK_lowercase_e;          
                    case Key.F: return XKeySym.XK_lowercase_f;          
                    case Key.G: return XKeySym.XK_lowercase_g;          
                    case Key.H: return XKeySym.XK_lowercase_h;          
                    case Key.I: return XKeySym.XK_lowercase_i;          
                    case Key.J: return XKeySym.XK_lowercase_j;          
                    case Key.K: return XKeySym.XK_lowercase_k;          
                    case Key.L: return XKeySym.XK_lowercase_l;          
                    case Key.M: return XKeySym.XK_lowercase_m;          
                    case Key.N: return XKeySym.XK_lowercase_n;          
                    case Key.O: return XKeySym.XK_lowercase_o;          
                    case Key.P: return XKeySym.XK_lowercase_p;          
                    case Key.Q: return XKeySym.XK_lowercase_q;          
                    case Key.R: return XKeySym.XK_lowercase_r;          
                    case Key.S: return XKeySym.XK_lowercase_s;          
                    case Key.T: return XKeySym.XK_lowercase_t;          
                    case Key.U: return XKeySym.XK_lowercase_u;          
                    case Key.V: return XKeySym.XK_lowercase_v;          
                    case Key.W: return XKeySym.XK_lowercase_w;          
                    case Key.X: return XKeySym.XK_lowercase_x;          
                    case Key.Y: return XKeySym.XK_lowercase_y;          
                    case Key.Z: return XKeySym.XK_lowercase_z;         
                    // Number-pad digits and operators map to keypad keysyms, which are distinct
                    // from the main-row digits that D0 to D9 produce above.
                    case Key.NumPad0: return XKeySym.XK_KP_0;         
                    case Key.NumPad1: return XKeySym.XK_KP_1;           
                    case Key.NumPad2: return XKeySym.XK_KP_2;           
                    case Key.NumPad3: return XKeySym.XK_KP_3;           
                    case Key.NumPad4: return XKeySym.XK_KP_4;           
                    case Key.NumPad5: return XKeySym.XK_KP_5;          
                    case Key.NumPad6: return XKeySym.XK_KP_6;          
                    case Key.NumPad7: return XKeySym.XK_KP_7;          
                    case Key.NumPad8: return XKeySym.XK_KP_8;          
                    case Key.NumPad9: return XKeySym.XK_KP_9;         
                    case Key.Multiply: return XKeySym.XK_KP_Multiply;  
                    case Key.Add: return XKeySym.XK_KP_Add;            
                    case Key.Separator: return XKeySym.XK_KP_Separator;
                    case Key.Subtract: return XKeySym.XK_KP_Subtract;   
                    case Key.Decimal: return XKeySym.XK_KP_Separator;  
                    case Key.Divide: return XKeySym.XK_KP_Divide;     
                    case Key.F1: return XKeySym.XK_F1;                  
                    case Key.F2: return XKeySym.XK_F2;                  
                    case Key.F3: return XKeySym.XK_F3;                  
                    case Key.F4: return XKeySym.XK_F4;                  
                    case Key.F5: return XKeySym.XK_F5;                 
                    case Key.F6: return XKeySym.XK_F6;                 
                    case Key.F7: return XKeySym.XK_F7;                  
                    case Key.F8: return XKeySym.XK_F8;                  
                    case Key.F9: return XKeySym.XK_F9;                 
                    case Key.F10: return XKeySym.XK_F10;               
                    case Key.F11: return XKeySym.XK_F11;              
                    case Key.F12: return XKeySym.XK_F12;               
                    case Key.F13: return XKeySym.XK_F13;               
                    case Key.F14: return XKeySym.XK_F14;               
                    case Key.F15: return XKeySym.XK_F15;               
                    case Key.F16: return XKeySym.XK_F16;               
                    case Key.F17: return XKeySym.XK_F17;               
                    case Key.F18: return XKeySym.XK_F18;               
                    case Key.F19: return XKeySym.XK_F19;               
                    case Key.F20: return XKeySym.XK_F20;               
                    case Key.F21: return XKeySym.XK_F21;               
                    case Key.F22: return XKeySym.XK_F22;               
                    case Key.F23: return XKeySym.XK_F23;               
                    case Key.F24: return XKeySym.XK_F24;               
                    // Modifier keys pressed as keys map to their own left or right keysyms, while
                    // the modifiers argument stays None.
                    case Key.LeftShift: return XKeySym.XK_Shift_L;     
                    case Key.RightShift: return XKeySym.XK_Shift_R;   
                    case Key.LeftCtrl: return XKeySym.XK_Control_L;    
                    case Key.RightCtrl: return XKeySym.XK_Control_R; 
                    case Key.LeftAlt: return XKeySym.XK_Alt_L;        
                    case Key.RightAlt: return XKeySym.XK_Alt_R;        
                    // Unshifted OemPlus yields the plus keysym; the Shift table below maps the
                    // same key to an asterisk instead.
                    case Key.OemPlus: return XKeySym.XK_lowercase_plus;
                    case Key.OemComma: return XKeySym.XK_comma;        
                    case Key.OemMinus: return XKeySym.XK_minus;       
                    default:
                        // The unmapped key is written to the error log by its enum name. The
                        // modifiers argument is not changed in this path.
                        SimpleLog.LogLine(TraceEventType.Error, "KeyConverter::KeyToKeySym () " +
                            "Unable to convert Windows key '" + key + "' to X11 KeySym. Fall back to XKeySym.XK_NONE.");
                        return XKeySym.XK_NONE;
                }
            }
            else if (modifiers == ModifierKeys.Shift) {
                // Every table entry except Key.None returns the keysym of the shifted character
                // itself rather than the base key. Each of these entries clears modifiers, so on
                // return the caller sees ModifierKeys.None paired with a keysym that already
                // includes the shift.
                switch (key) {
                    // Keep in mind that we are using key-code of German keyboard won't work on english keyboard!
                    case Key.None: return XKeySym.XK_NONE;              
                    // Example: Key.D0 with Shift returns XK_equal, and the caller's modifiers
                    // change from Shift to None.
                    case Key.D0: modifiers = ModifierKeys.None; return XKeySym.XK_equal;
                    case Key.D1: modifiers = ModifierKeys.None; return XKeySym.XK_exclam;
                    case Key.D2: modifiers = ModifierKeys.None; return XKeySym.XK_quotedbl;
                    case Key.D3: modifiers = ModifierKeys.None; return XKeySym.XK_section;
                    case Key.D4: modifiers = ModifierKeys.None; return XKeySym.XK_dollar;
                    case Key.D5: modifiers = ModifierKeys.None; return XKeySym.XK_percent;
                    // Key.D6 with Shift gives an ampersand and Key.D7 gives a slash, following the
                    // layout noted above rather than a US layout.
                    case Key.D6: modifiers = ModifierKeys.None; return XKeySym.XK_ampersand;
                    case Key.D7: modifiers = ModifierKeys.None; return XKeySym.XK_slash;
                    case Key.D8: modifiers = ModifierKeys.None; return XKeySym.XK_parenleft;
                    case Key.D9: modifiers = ModifierKeys.None; return XKeySym.XK_parenright;
                    // OemPlus with Shift yields an asterisk and also clears the modifiers.
                    case Key.OemPlus: modifiers = ModifierKeys.None; return XKeySym.XK_asterisk;
                    default: 
                        // Letters, function keys and anything else not listed here reach this
                        // error path, so Key.A with Shift returns XK_NONE. In this path the
                        // modifiers argument is left as Shift.
                        SimpleLog.LogLine(TraceEventType.Error, "KeyConverter::KeyToKeySym () " +
                            "Unable to convert Windows key '" + key + "' to X11 KeySym. Fall back to XKeySym.XK_NONE.");
                        return XKeySym.XK_NONE;
                }
            }
            else {
                // Any other modifier set, such as Control, Alt, or Shift combined with Control,
                // returns XK_NONE. This happens without logging and with the modifiers argument
                // unchanged.
                return XKeySym.XK_NONE;
            }
        }
	}
}
