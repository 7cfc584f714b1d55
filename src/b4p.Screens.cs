/*
 * Drives a breed browser built on one table, `__main_table1`, whose `DefaultView` filter and sort
 * are shared by all the screens. Size browsing works in a chain. `__main_show_size` filters the
 * view, stores the record count, current page, page count and title in shared fields, then calls
 * `__main_fill_page`. `__main_fill_page` fills six label/image slots. Each label ends with "~" and
 * its row index. The `i1`..`i6` handlers read that index back and pass it to `__main_showcard`,
 * which opens the detail form with the picture, details and an optional `.dat` text. The search
 * handler filters the same view by a LIKE pattern. Every method catches its exceptions, reports
 * them through `ShowError` and returns "".
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WindowsCE.Forms;
using System.Text;
using Dbasic;

namespace Dbasic
{
	public partial class b4p
	{
		/// <summary>
		/// Fills the six slots of the size-browse form for the 1-based page number `n`. It reads
		/// `var__main_recs`, `var__main_curpage`, `var__main_pages` and `var__main_titlos`, so
		/// `__main_show_size` or another caller must set those first.
		/// </summary>
		string __main_fill_page(string var__main_n)
		{
			string var_sid = "";
            string var_start = "";
            try {
				// First row index of the page is 6 * (n - 1). For example, page 3 gives start 12,
				// so the slots show view rows 12 to 17 where they exist.
				var_start = (6 * ( ((var__main_n=="") ? 0 : double.Parse(var__main_n, cul)) - 1)).ToString(cul);
				// The title shows the stored current page over the stored page count, such as
				// "Small (1/3)", not the `n` argument itself.
				__main_form5.Text = var__main_titlos + " (" + var__main_curpage + "/" + var__main_pages + ")";
				// Slot 1 is filled only when its row index is below the record count. Otherwise
				// its image is hidden and its label cleared. Example: with 14 records, page 3
				// (start 12) fills slots 1 and 2 and blanks slots 3 to 6.
				if (((var_start=="")?0:double.Parse(var_start, cul)) + 0 < ((var__main_recs=="")?0:double.Parse(var__main_recs, cul)))
                {
					// The "aa" cell is the id that names the picture file `breeds\<id>.jpg`.
					var_sid = (string)(__main_table1.GetCell("aa", (int) ((var_start== "") ? 0 : double.Parse(var_start, cul)) + 0, true));
					// Label layout is: breed name, two newline/return pairs, "~", then the view
					// row index. The image-button handlers split this text on "~" to get the row
					// back, so the index must stay after the "~".
					__main_l1.Text = (string)(__main_table1.GetCell("Breed", (int) ((var_start== "") ? 0 : double.Parse(var_start, cul)) + 0, true)) + '\n'.ToString(cul) + '\r'.ToString(cul) + '\n'.ToString(cul) + '\r'.ToString(cul) + "~" + (((var_start== "") ? 0 : double.Parse(var_start, cul)) + 0).ToString(cul);
					// `__main_img0` is a staging control reused by all six slots. The picture is
					// loaded there first, then a new Bitmap copied from it is given to the slot's
					// image button.
					__main_img0.MyBitmap = Other.GetBitmapFromString("breeds\\" + var_sid + ".jpg");
					__main_i1.MyBitmap = Other.GetBitmapFromString(new Bitmap(__main_img0.MyBitmap));
					__main_i1.Visible = true;
				}
                else {
					__main_i1.Visible = false;
					__main_l1.Text = "";
				}
				// Slot 2 repeats the slot 1 steps with row index start + 1. Slots 3 to 6 follow
				// with offsets 2 to 5.
				if (((var_start=="")?0:double.Parse(var_start, cul)) + 1 < ((var__main_recs=="")?0:double.Parse(var__main_recs, cul)))
                {
					var_sid = (string)(__main_table1.GetCell("aa", (int) ((var_start== "") ? 0 : double.Parse(var_start, cul)) + 1, true));
					__main_l2.Text = (string)(__main_table1.GetCell("Breed", (int) ((var_start== "") ? 0 : double.Parse(var_start, cul)) + 1, true)) + '\n'.ToString(cul) + '\r'.ToString(cul) + '\n'.ToString(cul) + '\r'.ToString(cul) + "~" + (((var_start== "") ? 0 : double.Parse(var_start, cul)) + 1).ToString(cul);
					__main_img0.MyBitmap = Other.GetBitmapFromString("breeds\\" + var_sid + ".jpg");
					__main_i2.MyBitmap = Other.GetBitmapFromString(new Bitmap(__main_img0.MyBitmap));
					__main_i2.Visible = true;
				} else {
					__main_i2.Visible = false;
					__main_l2.Text = "";
				}
				if (((var_start=="")?0:double.Parse(var_start, cul)) + 2 < ((var__main_recs=="")?0:double.Parse(var__main_recs, cul)))
                {
					var_sid = (string)(__main_table1.GetCell("aa", (int) ((var_start== "") ? 0 : double.Parse(var_start, cul)) + 2, true));
					__main_l3.Text = (string)(__main_table1.GetCell("Breed", (int) ((var_start== "") ? 0 : double.Parse(var_start, cul)) + 2, true)) + '\n'.ToString(cul) + '\r'.ToString(cul) + '\n'.ToString(cul) + '\r'.ToString(cul) + "~" + (((var_start== "") ? 0 : double.Parse(var_start, cul)) + 2).ToString(cul);
					__main_img0.MyBitmap = Other.GetBitmapFromString("breeds\\" + var_sid + ".jpg");
					__main_i3.MyBitmap = Other.GetBitmapFromString(new Bitmap(__main_img0.MyBitmap));
					__main_i3.Visible = true;
				} else {
					__main_i3.Visible = false;
					__main_l3.Text = "";
				}
				if (((var_start=="")?0:double.Parse(var_start, cul)) + 3 < ((var__main_recs=="")?0:double.Parse(var__main_recs, cul)))
                {
					var_sid = (string)(__main_table1.GetCell("aa", (int) ((var_start== "") ? 0 : double.Parse(var_start, cul)) + 3, true));
					__main_l4.Text = (string)(__main_table1.GetCell("Breed", (int) ((var_start== "") ? 0 : double.Parse(var_start, cul)) + 3, true)) + '\n'.ToString(cul) + '\r'.ToString(cul) + '\n'.ToString(cul) + '\r'.ToString(cul) + "~" + (((var_start== "") ? 0 : double.Parse(var_start, cul)) + 3).ToString(cul);
					__main_img0.MyBitmap = Other.GetBitmapFromString("breeds\\" + var_sid + ".jpg");
					__main_i4.MyBitmap = Other.GetBitmapFromString(new Bitmap(__main_img0.MyBitmap));
					__main_i4.Visible = true;
				} else {
					__main_i4.Visible = false;
					__main_l4.Text = "";
				}
				if (((var_start=="")?0:double.Parse(var_start, cul)) + 4 < ((var__main_recs=="")?0:double.Parse(var__main_recs, cul)))
                {
					var_sid = (string)(__main_table1.GetCell("aa", (int) ((var_start== "") ? 0 : double.Parse(var_start, cul)) + 4, true));
					__main_l5.Text = (string)(__main_table1.GetCell("Breed", (int) ((var_start== "") ? 0 : double.Parse(var_start, cul)) + 4, true)) + '\n'.ToString(cul) + '\r'.ToString(cul) + '\n'.ToString(cul) + '\r'.ToString(cul) + "~" + (((var_start== "") ? 0 : double.Parse(var_start, cul)) + 4).ToString(cul);
					__main_img0.MyBitmap = Other.GetBitmapFromString("breeds\\" + var_sid + ".jpg");
					__main_i5.MyBitmap = Other.GetBitmapFromString(new Bitmap(__main_img0.MyBitmap));
					__main_i5.Visible = true;
				} else {
					__main_i5.Visible = false;
					__main_l5.Text = "";
				}
				// Slot 6 uses offset 5, the last of the six rows per page. This matches the
				// divisor 6 in `__main_show_size`.
				if (((var_start=="")?0:double.Parse(var_start, cul)) + 5 < ((var__main_recs=="")?0:double.Parse(var__main_recs, cul)))
                {
					var_sid = (string)(__main_table1.GetCell("aa", (int) ((var_start== "") ? 0 : double.Parse(var_start, cul)) + 5, true));
					__main_l6.Text = (string)(__main_table1.GetCell("Breed", (int) ((var_start== "") ? 0 : double.Parse(var_start, cul)) + 5, true)) + '\n'.ToString(cul) + '\r'.ToString(cul) + '\n'.ToString(cul) + '\r'.ToString(cul) + "~" + (((var_start== "") ? 0 : double.Parse(var_start, cul)) + 5).ToString(cul);
					__main_img0.MyBitmap = Other.GetBitmapFromString("breeds\\" + var_sid + ".jpg");
					__main_i6.MyBitmap = Other.GetBitmapFromString(new Bitmap(__main_img0.MyBitmap));
					__main_i6.Visible = true;
				} else {
					__main_i6.Visible = false;
					__main_l6.Text = "";
				}
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_fill_page");
				return "";
			}
		}
		/// <summary>
		/// Removes any filter and updates the list form's title with the full row count. It does
		/// not show that form.
		/// </summary>
		string __main_imagebutton21_buttonup()
		{
			try {
				__main_table1.dataTable.DefaultView.RowFilter = "";
				__main_form4.Text = "By Name (" + __main_table1.dataTable.DefaultView.Count.ToString(cul) + ")";
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_imagebutton21_buttonup");
				return "";
			}
		}
		string __main_menu52_click()
		{
			try {
				__main_form8.close();
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_menu52_click");
				return "";
			}
		}
		string __main_menu28_click()
		{
			try {
				__main_form7.show();
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_menu28_click");
				return "";
			}
		}
		string __main_ib6_buttonup()
		{
			try {
				__main_show_breed("6");
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_ib6_buttonup");
				return "";
			}
		}
		string __main_imagebutton14_buttonup()
		{
			try {
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_imagebutton14_buttonup");
				return "";
			}
		}
		/// <summary>
		/// Applies the search text as a filter on the breed name. On success it closes the search
		/// form and shows the filtered list; on no match it asks the user to retry or cancel.
		/// </summary>
		string __main_imagebutton25_buttonup()
		{
			string var_k = "";
			try {
				if (__main_radiobtn1.Checked)
                {
					// Radio button 1 selects a prefix match ("Bull" gives `Breed LIKE 'Bull*'`).
					// Otherwise the text may occur anywhere (`Breed LIKE '*Bull*'`). Each single
					// quote is doubled so a quote in the input stays inside the filter's string
					// literal.
					__main_table1.dataTable.DefaultView.RowFilter = "Breed LIKE '" + __main_textbox5.Text.Replace("'", "''") + "*'";
				} else {
					__main_table1.dataTable.DefaultView.RowFilter = "Breed LIKE '*" + __main_textbox5.Text.Replace("'", "''") + "*'";
				}
				if (__main_table1.dataTable.DefaultView.Count.ToString(cul) == ("0")) {
					// The RetryCancel result is stored as the text of its integer value.
					var_k = ((int) MessageBox.Show("No records found that matched to your search criteria...", "Search", MessageBoxButtons.RetryCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)).ToString(cul);
					// Cancel clears the text and closes the search form. Retry clears the text and
					// returns focus to it for another try.
					if (LCompareEqual(var_k, ((int) DialogResult.Cancel).ToString(cul))) {
						__main_textbox5.Text = "";
						__main_form11.close();
					} else {
						__main_textbox5.Text = "";
						__main_textbox5.Focus();
					}
				} else {
					// At least one match: the title marks where the wildcard applied, with
					// "Filter: 'Bull..' (n)" for a prefix and "Filter: '..Bull..' (n)" for a
					// contains search.
					__main_form11.close();
					if (__main_radiobtn1.Checked) {
						__main_form4.Text = "Filter: '" + __main_textbox5.Text + "..' (" + __main_table1.dataTable.DefaultView.Count.ToString(cul) + ")";
					} else {
						__main_form4.Text = "Filter: '.." + __main_textbox5.Text + "..' (" + __main_table1.dataTable.DefaultView.Count.ToString(cul) + ")";
					}
					__main_form4.show();
				}
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_imagebutton25_buttonup");
				return "";
			}
		}
		/// <summary>
		/// Maps the group numbers "1" to "8" to short group names. Any other input, including "",
		/// returns "".
		/// </summary>
		string __main_add_cat(string var__main_what)
		{
			string var__main_add_cat = "";
			try {
				if (var__main_what == "1") {
					var__main_add_cat = "Sporting";
				} else if (var__main_what == "2") {
					var__main_add_cat = "Hound";
				} else if (var__main_what == "3") {
					var__main_add_cat = "Working";
				} else if (var__main_what == "4") {
					var__main_add_cat = "Terrier";
				} else if (var__main_what == "5") {
					var__main_add_cat = "Toy";
				} else if (var__main_what == "6") {
					var__main_add_cat = "Non Sport.";
				} else if (var__main_what == "7") {
					var__main_add_cat = "Herding";
				} else if (var__main_what == "8") {
					var__main_add_cat = "Misc.";
				}
				return var__main_add_cat;
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_add_cat");
				return "";
			}
		}
		string __main_menu57_click()
		{
			try {
				__main_form4.close();
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_menu57_click");
				return "";
			}
		}
		/// <summary>
		/// Computes a number from two dropdowns and shows it in `__main_label22`. Age indexes 0 to
		/// 7 map to fixed values (2, 6, 10, 12, 14, 16, 20, 24) whatever the size.
		/// </summary>
		string __main_imagebutton8_buttonup()
		{
			string var_steps = "";
			string var_age = "";
			string var_size = "";
			string var_years = "";
			String NextSelectCaseVariable;
			try {
				var_size = "0";
				var_years = "0";
				// Size index 0 to 3 becomes the code S, M, L or X, which only the age branches
				// above index 7 use.
				NextSelectCaseVariable = __main_combobox2.SelectedIndex.ToString(cul);
				if ((NextSelectCaseVariable == ("0"))) {
					var_size = "S";
				} else if ((NextSelectCaseVariable == ("1"))) {
					var_size = "M";
				} else if ((NextSelectCaseVariable == ("2"))) {
					var_size = "L";
				} else if ((NextSelectCaseVariable == ("3"))) {
					var_size = "X";
				}
				var_age = __main_combobox3.SelectedIndex.ToString(cul);
				if (LCompareEqual(var_age, ("0"))) {
					var_years = "2";
				} else if (LCompareEqual(var_age, ("1"))) {
					var_years = "6";
				} else if (LCompareEqual(var_age, ("2"))) {
					var_years = "10";
				} else if (LCompareEqual(var_age, ("3"))) {
					var_years = "12";
				} else if (LCompareEqual(var_age, ("4"))) {
					var_years = "14";
				} else if (LCompareEqual(var_age, ("5"))) {
					var_years = "16";
				} else if (LCompareEqual(var_age, ("6"))) {
					var_years = "20";
				} else if (LCompareEqual(var_age, ("7"))) {
					var_years = "24";
				} else {
					// Above index 7, each extra step adds 5 for size S or M, 6 for L and 7 for X,
					// on top of 24. Example: age index 9 with size L gives steps 2, so 24 + 6 * 2
					// = 36.
					var_steps = (__main_combobox3.SelectedIndex - 7).ToString(cul);
					// With no size selected, var_size stays "0", none of these branches match, and
					// the label shows 0.
					if (LCompareEqual(var_size, ("S")) || LCompareEqual(var_size, ("M"))) {
						var_years = (24 + ( 5 * ((var_steps == "") ? 0 : double.Parse(var_steps, cul)))).ToString(cul);
					}
					if (LCompareEqual(var_size, ("L"))) {
						var_years = (24 + ( 6 * ((var_steps == "") ? 0 : double.Parse(var_steps, cul)))).ToString(cul);
					}
					if (LCompareEqual(var_size, ("X"))) {
						var_years = (24 + ( 7 * ((var_steps == "") ? 0 : double.Parse(var_steps, cul)))).ToString(cul);
					}
				}
				__main_label22.Text = var_years;
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_imagebutton8_buttonup");
				return "";
			}
		}
		/// <summary>
		/// Starts paged browsing of the rows whose `csize` equals `n`. It sets the shared count,
		/// page and title fields that `__main_fill_page` reads, fills page 1 and shows the browse
		/// form.
		/// </summary>
		string __main_show_size(string var__main_n)
		{
			String NextSelectCaseVariable;
			try {
				// `n` is put into the filter text without quoting. The callers shown pass fixed
				// digits such as "3".
				__main_table1.dataTable.DefaultView.RowFilter = "csize='" + var__main_n + "'";
				var__main_recs = __main_table1.dataTable.DefaultView.Count.ToString(cul);
				var__main_curpage = ("1");
				// Page count starts from `__main_myround` applied to records / 6, and is raised by
				// one when records % 6 leaves a remainder.
				var__main_pages = __main_myround((((var__main_recs=="")?0:double.Parse(var__main_recs, cul)) / 6).ToString(cul));
				if (((var__main_recs=="")?0:double.Parse(var__main_recs, cul)) % 6 > 0) {
					var__main_pages = (((var__main_pages=="")?0:double.Parse(var__main_pages, cul)) + 1).ToString(cul);
				}
				NextSelectCaseVariable = var__main_n;
				if ((NextSelectCaseVariable == ("1"))) {
					// Only "1", "2" and "3" set a title. Any other value keeps the title from the
					// previous call.
					var__main_titlos = "Small";
				} else if ((NextSelectCaseVariable == ("2"))) {
					var__main_titlos = "Medium";
				} else if ((NextSelectCaseVariable == ("3"))) {
					var__main_titlos = "Large";
				}
				// The shared fields above must be set before this call, because `__main_fill_page`
				// uses them for the form title and the slot bounds.
				__main_fill_page(var__main_curpage);
				__main_form5.show();
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_show_size");
				return "";
			}
		}
		string __main_menu46_click()
		{
			try {
				__main_form7.close();
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_menu46_click");
				return "";
			}
		}
		string __main_imagebutton2_buttonup()
		{
			try {
				// The sort stays on the shared view, so the next form that reads the view also
				// sees breeds in ascending order.
				__main_table1.dataTable.DefaultView.Sort = "Breed ASC";
				__main_form2.show();
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_imagebutton2_buttonup");
				return "";
			}
		}
		/// <summary>
		/// Removes the search filter from the shared view before closing the search form.
		/// </summary>
		string __main_menu21_click()
		{
			try {
				__main_table1.dataTable.DefaultView.RowFilter = "";
				__main_form11.close();
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_menu21_click");
				return "";
			}
		}
		string __main_menu11_click()
		{
			try {
				__main_form7.show();
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_menu11_click");
				return "";
			}
		}
		string __main_menu14_click()
		{
			try {
				__main_form9.close();
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_menu14_click");
				return "";
			}
		}
		/// <summary>
		/// Closes the main form when one exists, otherwise ends the program directly. Two other
		/// menu handlers below repeat this.
		/// </summary>
		string __main_menu1_click()
		{
			try {
				if (mainForm != null) {
					mainForm.Close();
				} else {
					CloseProgram();
				}
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_menu1_click");
				return "";
			}
		}
		string __main_imagebutton4_buttonup()
		{
			try {
				__main_form9.show();
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_imagebutton4_buttonup");
				return "";
			}
		}
		string __main_menu34_click()
		{
			try {
				__main_form7.show();
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_menu34_click");
				return "";
			}
		}
		string __main_menu3_click()
		{
			try {
				__main_form2.close();
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_menu3_click");
				return "";
			}
		}
		string __main_menu17_click()
		{
			try {
				__main_form7.show();
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_menu17_click");
				return "";
			}
		}
		/// <summary>
		/// Reads the view row index stored after "~" in label 3 by `__main_fill_page`, then opens
		/// that row's card.
		/// </summary>
		string __main_i3_buttonup()
		{
			string var_t = "";
			try {
				var_t = __main_get_part(__main_l3.Text, ("2"), ("~"));
				__main_showcard(var_t);
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_i3_buttonup");
				return "";
			}
		}
		string __main_image3_click()
		{
			try {
				__main_form3.close();
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_image3_click");
				return "";
			}
		}
		/// <summary>
		/// Resets both filter and sort, so the list shows every breed in name order, with the total
		/// count in its title.
		/// </summary>
		string __main_imagebutton1_buttonup()
		{
			try {
				__main_table1.dataTable.DefaultView.RowFilter = "";
				__main_table1.dataTable.DefaultView.Sort = "Breed ASC";
				__main_form4.Text = "By Name (" + __main_table1.dataTable.DefaultView.Count.ToString(cul) + ")";
				__main_form4.show();
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_imagebutton1_buttonup");
				return "";
			}
		}
		string __main_imagebutton3_buttonup()
		{
			try {
				__main_table1.dataTable.DefaultView.Sort = "Breed ASC";
				__main_form8.show();
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_imagebutton3_buttonup");
				return "";
			}
		}
		string __main_menu26_click()
		{
			try {
				__main_form3.close();
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_menu26_click");
				return "";
			}
		}
		/// <summary>
		/// Shows the detail card for view row index `n`, the index taken from a slot label. It
		/// reads name, group, size and id from that row.
		/// </summary>
		string __main_showcard(string var__main_n)
		{
			string var_m = "";
			string var_card = "";
			string var_name = "";
			string var_group = "";
			string var_size = "";
			string var_sid = "";
			string var_line = "";
			try {
				var_name = (string)(__main_table1.GetCell("Breed", (int) (var__main_n== "" ? 0 : double.Parse(var__main_n, cul)), true));
				var_group = (string)(__main_table1.GetCell("Group", (int) (var__main_n== "" ? 0 : double.Parse(var__main_n, cul)), true));
				var_size = (string)(__main_table1.GetCell("Size", (int) (var__main_n== "" ? 0 : double.Parse(var__main_n, cul)), true));
				var_sid = (string)(__main_table1.GetCell("Aa", (int) (var__main_n== "" ? 0 : double.Parse(var__main_n, cul)), true));
				// Size codes S, M and L are expanded to words. Any other code, such as "X", is
				// shown unchanged.
				if (LCompareEqual(var_size, ("S"))) {
					var_size = "Small";
				} else if (LCompareEqual(var_size, ("M"))) {
					var_size = "Medium";
				} else if (LCompareEqual(var_size, ("L"))) {
					var_size = "Large";
				}
				__main_image4.MyBitmap = Other.GetBitmapFromString("breeds\\" + var_sid + ".jpg");
				__main_label16.Text = var_name + '\n'.ToString(cul) + '\r'.ToString(cul) + "Group: " + var_group + '\n'.ToString(cul) + '\r'.ToString(cul) + "Size: " + var_size;
				__main_textbox4.Text = "";
				var_card = "";
				// The text file `breeds\<id>.dat` is optional. When it is missing, the text box
				// stays empty and the form still opens.
				if (File.Exists(Path.Combine(b4pdir, "breeds\\" + var_sid + ".dat"))) {
					// The reader is registered in `htStreams` under "_main_c1". `Hashtable.Add`
					// throws if that key is already present, so it is removed again after each
					// card.
					htStreams.Add("_main_c1", new CStreamReader(Path.Combine(b4pdir, "breeds\\" + var_sid + ".dat"), Encoding.UTF8));
					var_m = ((CStreamReader)htStreams["_main_c1"]).ReadLine();
					// A null from `ReadLine` marks the end of the file and becomes the sentinel
					// "@eof@", which stops the loop. The first line is read before the loop; the
					// loop reads the rest.
					var_line = (var_m == null ? "@eof@" : var_m);
					if (!LCompareEqual(var_line, ("@eof@"))) {
						// Each line is appended with a return and newline so the text box keeps
						// the file's line breaks.
						var_card = var_card + var_line + '\r'.ToString(cul) + '\n'.ToString(cul);
					}
					while (!LCompareEqual(var_line, ("@eof@"))) {
						var_m = ((CStreamReader)htStreams["_main_c1"]).ReadLine();
						var_line = (var_m == null ? "@eof@" : var_m);
						if (!LCompareEqual(var_line, ("@eof@"))) {
							var_card = var_card + var_line + '\r'.ToString(cul) + '\n'.ToString(cul);
						}
					}
					// Closes the reader and frees the "_main_c1" key for the next card.
					if (htStreams.Contains("_main_c1")) {
						((IStream)htStreams["_main_c1"]).Close();
						htStreams.Remove("_main_c1");
						GC.Collect();
					}
					// The text box gets the card text only after the whole file has been read.
					__main_textbox4.Text = var_card;
				}
				__main_form10.show();
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_showcard");
				return "";
			}
		}
		/// <summary>
		/// Dropdown indexes start at 0 and the group numbers start at 1, so index 0 is passed on as
		/// "1".
		/// </summary>
		string __main_combobox1_selectionchanged(string var__main_index, string var__main_value)
		{
			try {
				__main_group_info(( ((var__main_index=="")?0:double.Parse(var__main_index, cul)) + 1).ToString(cul));
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_combobox1_selectionchanged");
				return "";
			}
		}
		string __main_menu23_click()
		{
			try {
				__main_form7.show();
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_menu23_click");
				return "";
			}
		}
		/// <summary>
		/// Same as the other slot handlers, using label 6.
		/// </summary>
		string __main_i6_buttonup()
		{
			string var_t = "";
			try {
				var_t = __main_get_part(__main_l6.Text, ("2"), ("~"));
				__main_showcard(var_t);
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_i6_buttonup");
				return "";
			}
		}
		string __main_imagebutton27_buttonup()
		{
			try {
				__main_form11.show();
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_imagebutton27_buttonup");
				return "";
			}
		}
		string __main_i1_buttonup()
		{
			string var_t = "";
			try {
				var_t = __main_get_part(__main_l1.Text, ("2"), ("~"));
				__main_showcard(var_t);
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_i1_buttonup");
				return "";
			}
		}
		/// <summary>
		/// Passes the fixed value "1" to `__main_show_breed`; `__main_ib6_buttonup` passes "6" the
		/// same way.
		/// </summary>
		string __main_ib1_buttonup()
		{
			try {
				__main_show_breed("1");
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_ib1_buttonup");
				return "";
			}
		}
		string __main_menu8_click()
		{
			try {
				__main_form4.close();
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_menu8_click");
				return "";
			}
		}
		string __main_i5_buttonup()
		{
			string var_t = "";
			try {
				var_t = __main_get_part(__main_l5.Text, ("2"), ("~"));
				__main_showcard(var_t);
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_i5_buttonup");
				return "";
			}
		}
		/// <summary>
		/// Browses the rows whose size value is "3", which `__main_show_size` titles "Large".
		/// </summary>
		string __main_imagebutton11_buttonup()
		{
			try {
				__main_show_size("3");
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_imagebutton11_buttonup");
				return "";
			}
		}
		string __main_menu32_click()
		{
			try {
				__main_form5.close();
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_menu32_click");
				return "";
			}
		}
		string __main_menu31_click()
		{
			try {
				if (mainForm != null) {
					mainForm.Close();
				} else {
					CloseProgram();
				}
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_menu31_click");
				return "";
			}
		}
		string __main_i2_buttonup()
		{
			string var_t = "";
			try {
				var_t = __main_get_part(__main_l2.Text, ("2"), ("~"));
				__main_showcard(var_t);
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_i2_buttonup");
				return "";
			}
		}
		string __main_menu55_click()
		{
			try {
				if (mainForm != null) {
					mainForm.Close();
				} else {
					CloseProgram();
				}
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_menu55_click");
				return "";
			}
		}
		/// <summary>
		/// A tap anywhere on this form closes it; the x and y arguments are ignored.
		/// </summary>
		string __main_form3_mouseup(string var__main_x, string var__main_y)
		{
			try {
				__main_form3.close();
				return "";
			}
            catch (Exception __dbasic_ex) {
				ShowError(__dbasic_ex, "__main_form3_mouseup");
				return "";
			}
		}
	}
}
