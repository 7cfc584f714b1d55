/*
 * Startup and event handlers for a table of breeds and its forms. App_start defines table1's
 * columns, fills the table, shows forms, wraps Form2 in a FormLib instance that it registers under
 * "__main_flb", centers the text of many controls, and resets two combo boxes. The other handlers
 * sort or filter the table's DefaultView, open or close forms, pass a code to the breed, size,
 * group or card display routines, or close the program. Each method catches any exception, reports
 * it through ShowError with its own name, and returns "" either way.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using FormLib;
namespace Dbasic {
	public partial class b4p {
	private string __main_app_start() {
		try {
			// Columns are defined before the call that fills the table. The last three get width
			// 0, and the sort and filter handlers in this file only use the Breed and Group
			// columns.
			__main_table1.AddCol(typeof(string), "Breed", 125, false);
			__main_table1.AddCol(typeof(string), "Group", 55, false);
			__main_table1.AddCol(typeof(string), "Size", 40, false);
			__main_table1.AddCol(typeof(string), "ccat", 0, false);
			__main_table1.AddCol(typeof(string), "csize", 0, false);
			__main_table1.AddCol(typeof(string), "Aa", 0, false);
			__main_fill_main_table();
			__main_form1.show();
			__main_form3.show();
			// Removing the key first lets the Add below succeed if the key is already present, for
			// a dictionary-style Add that rejects duplicate keys.
			htControls.Remove("__main_flb");
			// Form2 is looked up by module and control name, and the new wrapper also receives
			// this instance.
			__main_flb = new FormLib.FormLib((Form) CEnhancedObject.GetControlStringOrRef("main", "Form2"), this);
			htControls.Add("__main_flb", __main_flb);
			// The Contains check keeps the object-to-name entry from being added twice for the
			// same wrapper instance.
			if (!CEnhancedObject.htShemotAzamim.Contains(__main_flb)) {
				CEnhancedObject.htShemotAzamim.Add(__main_flb, "__main_flb");
			}

			// Each named control, including textbox2, has its text alignment set to the wrapper's
			// center constant, one call per control.
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "label1"), (int) __main_flb.alCenter);
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "label2"), (int) __main_flb.alCenter);
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "label3"), (int) __main_flb.alCenter);
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "label4"), (int) __main_flb.alCenter);
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "label5"), (int) __main_flb.alCenter);
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "label6"), (int) __main_flb.alCenter);
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "label7"), (int) __main_flb.alCenter);
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "label8"), (int) __main_flb.alCenter);
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "label9"), (int) __main_flb.alCenter);
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "label10"), (int) __main_flb.alCenter);
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "l1"), (int) __main_flb.alCenter);
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "l2"), (int) __main_flb.alCenter);
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "l3"), (int) __main_flb.alCenter);
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "l4"), (int) __main_flb.alCenter);
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "l5"), (int) __main_flb.alCenter);
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "l6"), (int) __main_flb.alCenter);
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "label12"), (int) __main_flb.alCenter);
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "textbox2"), (int) __main_flb.alCenter);
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "label13"), (int) __main_flb.alCenter);
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "label14"), (int) __main_flb.alCenter);
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "label15"), (int) __main_flb.alCenter);
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "label17"), (int) __main_flb.alCenter);
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "label18"), (int) __main_flb.alCenter);
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "label19"), (int) __main_flb.alCenter);
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "label20"), (int) __main_flb.alCenter);
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "label21"), (int) __main_flb.alCenter);
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "label22"), (int) __main_flb.alCenter);
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "label23"), (int) __main_flb.alCenter);
			// Index 0 selects the first item. If a combo box has no items, the exception goes to
			// the catch below and the rest of startup is skipped.
			__main_combobox2.SelectedIndex = 0;
			__main_combobox3.SelectedIndex = 0;
			// The input panel starts disabled and is enabled only by the textbox5 focus handler.
			inputPanel.Enabled = false;

			return "";
		} catch (Exception exc) {
			// The method name passed here identifies which handler failed. The caller gets ""
			// whether or not an error occurred.
			ShowError(exc, "__main_app_start");
			return "";
		}
	}

	private string __main_imagebutton17_buttonup() {
		try {
			// Setting Sort changes only the ordering of the default view, so a RowFilter already
			// set by a filter button still applies.
			__main_table1.dataTable.DefaultView.Sort = "Group ASC";

			return "";
		} catch (Exception exc) {
			ShowError(exc, "__main_imagebutton17_buttonup");
			return "";
		}
	}

	private string __main_menu50_click() {
		try {
			// If a main form exists, closing it is the exit path; CloseProgram is used only when
			// there is none. Menu items 44, 6, 41 and 2 use the same logic.
			if (mainForm != null) {
				mainForm.Close();
			} else {
				CloseProgram();
			}

			return "";
		} catch (Exception exc) {
			ShowError(exc, "__main_menu50_click");
			return "";
		}
	}

	private string __main_menu37_click() {
		try {
			// Closes form6, the form that the ib9 handler fills with group information and shows.
			__main_form6.close();

			return "";
		} catch (Exception exc) {
			ShowError(exc, "__main_menu37_click");
			return "";
		}
	}

	private string __main_imagebutton131_buttonup() {
		try {
			return "";
		} catch (Exception exc) {
			ShowError(exc, "__main_imagebutton131_buttonup");
			return "";
		}
	}

	private string __main_imagebutton16_buttonup() {
		try {
			__main_table1.dataTable.DefaultView.Sort = "Breed ASC";

			return "";
		} catch (Exception exc) {
			ShowError(exc, "__main_imagebutton16_buttonup");
			return "";
		}
	}

	private string __main_textbox5_gotfocus() {
		try {
			inputPanel.Enabled = true;

			return "";
		} catch (Exception exc) {
			ShowError(exc, "__main_textbox5_gotfocus");
			return "";
		}
	}

	private string __main_ib5_buttonup() {
		try {
			// The breed display routine receives the code as a string, here "5".
			__main_show_breed("5");

			return "";
		} catch (Exception exc) {
			ShowError(exc, "__main_ib5_buttonup");
			return "";
		}
	}

	private string __main_i4_buttonup() {
		string var__main_strTemp = "";

		try {
			// Takes the second "~"-separated field of l4's text and shows the card for it. For
			// example, "Beagle~17~x" yields "17".
			var__main_strTemp = __main_get_part(__main_l4.Text, "2", "~");
			__main_showcard(var__main_strTemp);

			return "";
		} catch (Exception exc) {
			ShowError(exc, "__main_i4_buttonup");
			return "";
		}
	}

	private string __main_menu22_click() {
		try {
			__main_form7.show();

			return "";
		} catch (Exception exc) {
			ShowError(exc, "__main_menu22_click");
			return "";
		}
	}

	private string __main_imagebutton20_buttonup() {
		try {
			// In a DataView filter, LIKE 'S*' matches values that start with S, so this view keeps
			// breeds that begin with a letter from S through Y.
			__main_table1.dataTable.DefaultView.RowFilter = "Breed LIKE 'S*' OR Breed LIKE 'T*' OR Breed LIKE 'U*' OR Breed LIKE 'V*' OR Breed LIKE 'W*' OR Breed LIKE 'X*' OR Breed LIKE 'Y*'";
			// Count is read after the filter is applied, so the title shows the filtered row
			// count, for example "Filter: S-Y (12)".
			__main_form4.Text = "Filter: S-Y (" + __main_table1.dataTable.DefaultView.Count.ToString(cul) + ")";
			return "";
		} catch (Exception exc) {
			ShowError(exc, "__main_imagebutton20_buttonup");
			return "";
		}
	}

	private string __main_ib7_buttonup() {
		try {
			__main_show_breed("7");

			return "";
		} catch (Exception exc) {
			ShowError(exc, "__main_ib7_buttonup");
			return "";
		}
	}

	/// <summary>
	/// Only the row value is passed on to the card display; the column name is ignored.
	/// </summary>
	private string __main_table1_selectionchanged(string  var__main_colname, string  var__main_row) {
		try {
			__main_showcard(var__main_row);

			return "";
		} catch (Exception exc) {
			ShowError(exc, "__main_table1_selectionchanged");
			return "";
		}
	}

	private string __main_textbox4_keypress(string  var__main_key) {
		try {
			// Every keypress is marked handled, whatever the key.
			__main_textbox4.handled = true;

			return "";
		} catch (Exception exc) {
			ShowError(exc, "__main_textbox4_keypress");
			return "";
		}
	}

	/// <summary>
	/// Returns field number n (counted from 1) of s, where w is the delimiter. It walks s one
	/// character at a time. strN holds the current field number and goes up at each delimiter, and
	/// characters in field n other than the delimiter are appended. Trace for s="a~bc~d", n="2",
	/// w="~": a is in field 1; "~" moves to field 2; b and c are appended; "~" moves to field 3; d
	/// is skipped; the result is "bc". An empty s, or an n past the last field, returns "".
	/// </summary>
	private string __main_get_part(string  var__main_s, string  var__main_n, string  var__main_w) {
		string var__main_strRet = "";
		string var__main_strI = "";
		string var__main_strN = "";
		string var__main_strB = "";
		double var__main_nStop;
		double var__main_nCounter;

		try {
			var__main_strRet = "";
			var__main_strI = "0";
			var__main_strN = "1";
			var__main_strB = "";
			// nStop is the last valid index. For an empty string it is -1, so the loop body never
			// runs.
			var__main_nStop = var__main_s.Length - 1d;
			var__main_nCounter = double.Parse(var__main_strI, cul);
			while (var__main_nCounter <= var__main_nStop) {
				// The loop index is kept both as a double and as the string strI, and strI is
				// parsed back with cul to index the string.
				var__main_strB = var__main_s[(int) (var__main_strI == "" ? 0d : double.Parse(var__main_strI, cul))].ToString(cul);
				if (CompareEqual(var__main_strN, var__main_n) && !CompareEqual(var__main_strB, var__main_w)) {
					var__main_strRet = var__main_strRet + var__main_strB;
				}

				if (CompareEqual(var__main_strB, var__main_w)) {
					// The field number is stored as text and increased by parsing, adding 1 and
					// formatting again.
					var__main_strN = ((var__main_strN == "" ? 0d : double.Parse(var__main_strN, cul)) + 1d).ToString(cul);
				}

				var__main_nCounter = var__main_nCounter + 1d;
				var__main_strI = var__main_nCounter.ToString(cul);
			}

			return var__main_strRet;
		} catch (Exception exc) {
			ShowError(exc, "__main_get_part");
			return "";
		}
	}

	private string __main_menu44_click() {
		try {
			if (mainForm != null) {
				mainForm.Close();
			} else {
				CloseProgram();
			}

			return "";
		} catch (Exception exc) {
			ShowError(exc, "__main_menu44_click");
			return "";
		}
	}

	private string __main_menu6_click() {
		try {
			if (mainForm != null) {
				mainForm.Close();
			} else {
				CloseProgram();
			}

			return "";
		} catch (Exception exc) {
			ShowError(exc, "__main_menu6_click");
			return "";
		}
	}

	private string __main_imagebutton19_buttonup() {
		try {
			__main_table1.dataTable.DefaultView.RowFilter = "Breed LIKE 'H*' OR Breed LIKE 'I*' OR Breed LIKE 'J*' OR Breed LIKE 'K*' OR Breed LIKE 'L*' OR Breed LIKE 'M*' OR Breed LIKE 'N*' OR Breed LIKE 'O*' OR Breed LIKE 'P*' OR Breed LIKE 'Q*' OR Breed LIKE 'R*'";
			// Same approach as the S-Y filter, here for breeds that begin with a letter from H
			// through R, with the filtered count in the title.
			__main_form4.Text = "Filter: H-R (" + __main_table1.dataTable.DefaultView.Count.ToString(cul) + ")";
			return "";
		} catch (Exception exc) {
			ShowError(exc, "__main_imagebutton19_buttonup");
			return "";
		}
	}

	private string __main_menu53_click() {
		try {
			__main_form7.show();

			return "";
		} catch (Exception exc) {
			ShowError(exc, "__main_menu53_click");
			return "";
		}
	}

	private string __main_ib3_buttonup() {
		try {
			__main_show_breed("3");

			return "";
		} catch (Exception exc) {
			ShowError(exc, "__main_ib3_buttonup");
			return "";
		}
	}

	private string __main_menu5_click() {
		try {
			__main_form7.show();

			return "";
		} catch (Exception exc) {
			ShowError(exc, "__main_menu5_click");
			return "";
		}
	}

	private string __main_ib9_buttonup() {
		try {
			__main_combobox1.SelectedIndex = 0;
			// The selected index is 0-based and the group code is 1-based, so index 0 gives group
			// "1".
			__main_group_info(((double) __main_combobox1.SelectedIndex + (1d)).ToString(cul));
			__main_form6.show();

			return "";
		} catch (Exception exc) {
			ShowError(exc, "__main_ib9_buttonup");
			return "";
		}
	}

	private string __main_menu42_click() {
		try {
			__main_form7.show();

			return "";
		} catch (Exception exc) {
			ShowError(exc, "__main_menu42_click");
			return "";
		}
	}

	private string __main_imagebutton10_buttonup() {
		try {
			// The size display routine receives the code "2".
			__main_show_size("2");

			return "";
		} catch (Exception exc) {
			ShowError(exc, "__main_imagebutton10_buttonup");
			return "";
		}
	}

	private string __main_menu41_click() {
		try {
			if (mainForm != null) {
				mainForm.Close();
			} else {
				CloseProgram();
			}

			return "";
		} catch (Exception exc) {
			ShowError(exc, "__main_menu41_click");
			return "";
		}
	}

	/// <summary>
	/// Maps size codes to letters: "1" to S, "2" to M, "3" to L. Any other code returns "".
	/// </summary>
	private string __main_add_size(string  var__main_what) {
		string var__main_new_size = "";

		try {
			bool matched = false;
			string selectValue = var__main_what;
			while (true) {

				if (selectValue == "1") {
					var__main_new_size = "S";
					matched = true;
				} else if (selectValue == "2") {
					var__main_new_size = "M";
					matched = true;
				} else if (selectValue == "3") {
					var__main_new_size = "L";
					matched = true;
				}

				// The loop runs at most twice. A non-empty or null code exits on the first pass.
				// An empty code is changed to "0", matches nothing on the second pass, and exits,
				// so both empty and unknown codes return "".
				if (matched || selectValue != "") break;
				selectValue = "0";
			}

			return var__main_new_size;
		} catch (Exception exc) {
			ShowError(exc, "__main_add_size");
			return "";
		}
	}

	private string __main_imagebutton23_buttonup() {
		try {
			return "";
		} catch (Exception exc) {
			ShowError(exc, "__main_imagebutton23_buttonup");
			return "";
		}
	}

	private string __main_menu2_click() {
		try {
			if (mainForm != null) {
				mainForm.Close();
			} else {
				CloseProgram();
			}

			return "";
		} catch (Exception exc) {
			ShowError(exc, "__main_menu2_click");
			return "";
		}
	}

	private string __main_menu7_click() {
		try {
			// Opens form11. Menu items 22, 53, 5 and 42 all open form7 instead.
			__main_form11.show();

			return "";
		} catch (Exception exc) {
			ShowError(exc, "__main_menu7_click");
			return "";
		}
	}

	private string __main_imagebutton22_buttonup() {
		try {
			return "";
		} catch (Exception exc) {
			ShowError(exc, "__main_imagebutton22_buttonup");
			return "";
		}
	}

	}
}
