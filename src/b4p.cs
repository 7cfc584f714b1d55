/*
 * Runs a small Windows CE or desktop forms program that lets the user browse dog breeds loaded
 * from breeds.dat into one table, and read group text files. The constructor prepares shared
 * helpers and paths, runs startup, then hands the shown form to Application.Run. Event handlers
 * reach the data through the single default view of __main_table1: group buttons set a ccat row
 * filter and page through it six rows at a time, letter buttons replace that filter, and other
 * buttons change its sort. Numeric state is kept as invariant-culture strings, with "" read as 0.
 * Every handler returns "" and sends exceptions to ShowError, which shares htControls, htStreams
 * and quitFlag with CloseProgram.
 */
using Dbasic;
using Dbasic.EnhancedControls;
using FormLib;
using Microsoft.WindowsCE.Forms;
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Dbasic
{
    public partial class b4p
    {
        /// <summary>
        /// Closed by the quit menus and by ShowError when the user chooses to stop; CloseProgram
        /// deliberately leaves it out when it closes registered forms.
        /// </summary>
        public EnhancedControls.CEnhancedForm mainForm;
        /// <summary>
        /// Passed to Application.Run by the constructor; if it is still null after startup, no
        /// message loop runs. CloseProgram sets it back to null.
        /// </summary>
        public EnhancedControls.CEnhancedForm shownForm;
        public EnhancedControls.CEnhancedObject CEnhancedObject;
        public Color transColor = Color.Violet;
        public SolidBrush foreBrush = new SolidBrush(Color.Violet);
        public Hashtable htSubs = new Hashtable();
        /// <summary>
        /// Maps control names to control objects; AddRuntimeEvent looks controls up here, and
        /// ShowError and CloseProgram scan every entry for timers, forms and disposables.
        /// </summary>
        public Hashtable htControls = new Hashtable();
        public CaseInsensitiveComparer caseNotCompare;
        public Comparer caseCompare;
        public CCompareNumbers numbersCompare;
        public ASCIIEncoding ae = new ASCIIEncoding();
        public string sender = "";
        /// <summary>
        /// Open readers keyed by name, such as "_main_c1"; each sub that opens one removes it after
        /// reading, and CloseProgram closes whatever is still registered.
        /// </summary>
        public Hashtable htStreams = new Hashtable();
        /// <summary>
        /// Set by ShowError when the user declines to continue and by CloseProgram; once it is
        /// true, ShowError returns true at once without showing a prompt.
        /// </summary>
        public bool quitFlag = false;
        private Other Other;
        private String[] localVars;
        public String dateFormat;
        public String timeFormat;
        public String b4pdir;
        private String cPPC;
        private Random rnd = new Random();
        private InputPanel inputPanel = new InputPanel();
        /// <summary>
        /// Paging state for the group list, stored as number strings: current page, page count and
        /// matching record count; _globals resets them to "0".
        /// </summary>
        private String var__main_curpage = "";
        private String var__main_pages = "";
        /// <summary>
        /// Title text picked by __main_show_breed for group codes "1" to "8"; it keeps its old
        /// value when the code matches none of them.
        /// </summary>
        private String var__main_titlos = "";
        private String var__main_recs = "";
        public Thread tdRunning;
        public Exception lastError;
        private String[] var__main_args;
        private CEnhancedForm __main_form7;
        private CEnhancedTextBox __main_textbox2;
        private CEnhancedImage __main_image2;
        private CEnhancedMenu __main_menu47;
        private CEnhancedMenu __main_menu48;
        private CEnhancedMenu __main_menu49;
        private CEnhancedMenu __main_menu50;
        private CEnhancedMenu __main_menu46;
        private CEnhancedForm __main_form9;
        private CEnhancedTextBox __main_textbox3;
        private CEnhancedMenu __main_menu2;
        private CEnhancedMenu __main_menu11;
        private CEnhancedMenu __main_menu12;
        private CEnhancedMenu __main_menu13;
        private CEnhancedMenu __main_menu14;
        private CEnhancedForm __main_form4;
        private CEnhancedImageButton __main_imagebutton21;
        private CEnhancedImageButton __main_imagebutton20;
        private CEnhancedImageButton __main_imagebutton19;
        private CEnhancedImageButton __main_imagebutton15;
        private CEnhancedImageButton __main_imagebutton12;
        private CEnhancedImageButton __main_imagebutton18;
        private CEnhancedImageButton __main_imagebutton17;
        private CEnhancedImageButton __main_imagebutton16;
        private CEnhancedTable __main_table1;
        private CEnhancedMenu __main_menu7;
        private CEnhancedMenu __main_menu8;
        private CEnhancedForm __main_form11;
        private CEnhancedImage __main_image5;
        private CEnhancedImageButton __main_imagebutton25;
        private CEnhancedRadioBtn __main_radiobtn2;
        private CEnhancedRadioBtn __main_radiobtn1;
        private CEnhancedLabel __main_label18;
        private CEnhancedTextBox __main_textbox5;
        private CEnhancedLabel __main_label17;
        private CEnhancedMenu __main_menu20;
        private CEnhancedMenu __main_menu42;
        private CEnhancedMenu __main_menu43;
        private CEnhancedMenu __main_menu44;
        private CEnhancedMenu __main_menu21;
        private CEnhancedForm __main_form2;
        private CEnhancedLabel __main_label9;
        private CEnhancedImageButton __main_ib9;
        private CEnhancedLabel __main_label8;
        private CEnhancedLabel __main_label7;
        private CEnhancedLabel __main_label6;
        private CEnhancedLabel __main_label5;
        private CEnhancedImageButton __main_ib5;
        private CEnhancedImageButton __main_ib8;
        private CEnhancedImageButton __main_ib7;
        private CEnhancedImageButton __main_ib6;
        private CEnhancedLabel __main_label4;
        private CEnhancedLabel __main_label3;
        private CEnhancedLabel __main_label2;
        private CEnhancedLabel __main_label1;
        private CEnhancedImageButton __main_ib4;
        private CEnhancedImageButton __main_ib3;
        private CEnhancedImageButton __main_ib2;
        private CEnhancedImageButton __main_ib1;
        private CEnhancedMenu __main_menu4;
        private CEnhancedMenu __main_menu5;
        private CEnhancedMenu __main_menu25;
        private CEnhancedMenu __main_menu6;
        private CEnhancedMenu __main_menu3;
        private CEnhancedForm __main_form5;
        private CEnhancedImage __main_img0;
        private CEnhancedImageButton __main_imagebutton6;
        private CEnhancedImageButton __main_imagebutton5;
        private CEnhancedLabel __main_l6;
        private CEnhancedLabel __main_l5;
        private CEnhancedLabel __main_l4;
        private CEnhancedLabel __main_l3;
        private CEnhancedLabel __main_l2;
        private CEnhancedLabel __main_l1;
        private CEnhancedImageButton __main_i4;
        private CEnhancedImageButton __main_i3;
        private CEnhancedImageButton __main_i2;
        private CEnhancedImageButton __main_i1;
        private CEnhancedImageButton __main_i5;
        private CEnhancedImageButton __main_i6;
        private CEnhancedMenu __main_menu33;
        private CEnhancedMenu __main_menu34;
        private CEnhancedMenu __main_menu35;
        private CEnhancedMenu __main_menu36;
        private CEnhancedMenu __main_menu32;
        private CEnhancedForm __main_form6;
        private CEnhancedImage __main_image1;
        private CEnhancedLabel __main_label12;
        private CEnhancedTextBox __main_textbox1;
        private CEnhancedCombo __main_combobox1;
        private CEnhancedMenu __main_menu38;
        private CEnhancedMenu __main_menu39;
        private CEnhancedMenu __main_menu40;
        private CEnhancedMenu __main_menu41;
        private CEnhancedMenu __main_menu37;
        private CEnhancedForm __main_form8;
        private CEnhancedLabel __main_label15;
        private CEnhancedImageButton __main_imagebutton11;
        private CEnhancedLabel __main_label14;
        private CEnhancedImageButton __main_imagebutton10;
        private CEnhancedLabel __main_label13;
        private CEnhancedImageButton __main_imagebutton9;
        private CEnhancedMenu __main_menu51;
        private CEnhancedMenu __main_menu53;
        private CEnhancedMenu __main_menu54;
        private CEnhancedMenu __main_menu55;
        private CEnhancedMenu __main_menu52;
        private CEnhancedForm __main_form10;
        private CEnhancedTextBox __main_textbox4;
        private CEnhancedLabel __main_label16;
        private CEnhancedImage __main_image4;
        private CEnhancedMenu __main_menu15;
        private CEnhancedMenu __main_menu17;
        private CEnhancedMenu __main_menu18;
        private CEnhancedMenu __main_menu19;
        private CEnhancedMenu __main_menu16;
        private CEnhancedForm __main_form3;
        private CEnhancedLabel __main_label10;
        private CEnhancedImage __main_image3;
        private CEnhancedMenu __main_menu27;
        private CEnhancedMenu __main_menu28;
        private CEnhancedMenu __main_menu29;
        private CEnhancedMenu __main_menu30;
        private CEnhancedMenu __main_menu26;
        private CEnhancedForm __main_form1;
        private CEnhancedImageButton __main_imagebutton7;
        private CEnhancedImageButton __main_imagebutton27;
        private CEnhancedImageButton __main_imagebutton4;
        private CEnhancedImageButton __main_imagebutton3;
        private CEnhancedImageButton __main_imagebutton2;
        private CEnhancedImageButton __main_imagebutton1;
        private CEnhancedMenu __main_menu1;
        private CEnhancedMenu __main_menu22;
        private CEnhancedForm __main_form12;
        private CEnhancedCombo __main_combobox3;
        private CEnhancedCombo __main_combobox2;
        private CEnhancedLabel __main_label23;
        private CEnhancedLabel __main_label22;
        private CEnhancedLabel __main_label21;
        private CEnhancedImageButton __main_imagebutton8;
        private CEnhancedLabel __main_label20;
        private CEnhancedLabel __main_label19;
        private CEnhancedMenu __main_menu9;
        private CEnhancedMenu __main_menu23;
        private CEnhancedMenu __main_menu24;
        private CEnhancedMenu __main_menu31;
        private CEnhancedMenu __main_menu10;
        private FormLib.FormLib __main_flb;

        /// <summary>
        /// Invariant culture used for every number conversion here, so "2.5" parses and prints with
        /// a point whatever the device locale is.
        /// </summary>
        public static CultureInfo cul;

        /// <summary>
        /// Constructing b4p does all the work, the message loop included, so Main returns only
        /// after the program ends or startup fails.
        /// </summary>
        private static void Main(String[] args)
        {
            new Dbasic.b4p(args);
        }

        public b4p(String[] args)
        {
            try
            {
                // Set first because every later Convert and ToString call passes it.
                cul = CultureInfo.InvariantCulture;
                CEnhancedObject = new Dbasic.EnhancedControls.CEnhancedObject(this);
                Other = new Dbasic.Other(this);
                dateFormat = "MM/dd/yyyy";
                timeFormat = "HH:mm";
                // Records the thread that builds the program and later runs its message loop.
                tdRunning = Thread.CurrentThread;
                // Directory of the running assembly; breeds.dat and the groups folder are resolved
                // against it.
                b4pdir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
                cPPC = "true";
                // CodeBase comes back as a file URI on the desktop, and GetDirectoryName turns its
                // prefix into "file:\" on Windows and into "file:" before the root "/" under Mono;
                // "file:" and a backslash after it are removed here. Only in that case, and only
                // off Windows CE, is cPPC set to "false"; otherwise it stays "true".
                if (b4pdir.StartsWith("file:"))
                {
                    b4pdir = b4pdir.Remove(0, 5).TrimStart('\\');
                    if (Environment.OSVersion.Platform != PlatformID.WinCE) cPPC = "false";
                }

                var__main_args = args;
                // initialize, _globals and the start sub run in this order before any message
                // loop, so globals are already reset when the start sub runs.
                initialize();
                _globals();
                __main_app_start();
                // Application.Run blocks until the form closes; when startup leaves shownForm
                // null, the constructor simply returns and the program exits.
                if (shownForm != null) Application.Run(shownForm);
            }
            catch (Exception exc)
            {
                // Any exception that escapes startup or the message loop ends the program after
                // this single message box.
                MessageBox.Show("Error loading program.\n" + exc.Message, "Basic4ppc", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Controls that implement IEnhancedControl register the event themselves; any other object
        /// in htControls goes to CEnhancedObject together with its name. A name missing from
        /// htControls passes null down that second path.
        /// </summary>
        private void AddRuntimeEvent(String name, String eventName, String subName)
        {
            if (htControls[name] is IEnhancedControl) ((IEnhancedControl) htControls[name]).AddRunTimeEvent(eventName, subName);
            else CEnhancedObject.AddRunTimeEvent(htControls[name], name, eventName, subName);
        }

        /// <summary>
        /// Equality that treats "" and "0" as the same value in both directions, so an unset
        /// variable compares equal to zero; for example, CompareEqual("0", "") is true. Any other
        /// pair is compared as ordinary strings.
        /// </summary>
        public bool CompareEqual(String lSide, String rSide)
        {
            if ((lSide == "" && rSide == "0") || (lSide == "0" && rSide == "")) return true;
            return (lSide == rSide);
        }

        /// <summary>
        /// One-sided form of CompareEqual: only a left "" against a right "0" counts as equal.
        /// LCompareEqual("", "0") is true, while LCompareEqual("0", "") is false.
        /// </summary>
        public bool LCompareEqual(String lSide, String rSide)
        {
            if (lSide == "" && rSide == "0") return true;
            return (lSide == rSide);
        }

        /// <summary>
        /// Mirror of LCompareEqual: only a left "0" against a right "" counts as equal, so
        /// RCompareEqual("0", "") is true and RCompareEqual("", "0") is false.
        /// </summary>
        public bool RCompareEqual(String lSide, String rSide)
        {
            if (lSide == "0" && rSide == "") return true;
            return (lSide == rSide);
        }

        /// <summary>
        /// Reports an exception raised in the named sub and asks whether to continue. It returns
        /// true when the program is stopping and false when the user chose to go on; the callers
        /// shown here ignore the result.
        /// </summary>
        public bool ShowError(Exception ex, String subName)
        {
            Cursor.Current = Cursors.Default;
            // Once quitting has started, further errors are not reported, so a cascade of failures
            // during shutdown produces no chain of dialogs.
            if (quitFlag) return true;
            ArrayList tms = new ArrayList();
            Object ctl;

            // Timers that are running are paused and remembered, so they cannot fire while the
            // modal box is open; timers already disabled are not touched.
            foreach (DictionaryEntry entry in htControls)
            {
                ctl = entry.Value;
                if (ctl is System.Windows.Forms.Timer && ((System.Windows.Forms.Timer)ctl).Enabled)
                {
                    ((System.Windows.Forms.Timer)ctl).Enabled = false;
                    tms.Add(ctl);
                }
            }
            // Answering No stops the program by closing the main form when one exists. The paused
            // timers are left disabled in that case.
            if (MessageBox.Show("An error occurred on sub " + subName + ".\r\n\r\n" + ex.Message + "\r\nContinue?", "Basic4ppc", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1) == DialogResult.No)
            {
                quitFlag = true;
                if (mainForm != null) mainForm.Close();
                return true;
            }
            // Only the timers this call disabled are restarted, so timers that were off before the
            // error stay off.
            foreach (System.Windows.Forms.Timer tm in tms) tm.Enabled = true;
            return false;
        }

        /// <summary>
        /// Shuts everything down: registered streams are closed, registered controls are stopped
        /// and disposed, and both registries are emptied. Setting quitFlag first makes any error
        /// raised during this teardown return from ShowError silently.
        /// </summary>
        public void CloseProgram()
        {
            quitFlag = true;
            shownForm = null;

            // htShemotAzamim is emptied only when it exists.
            if (CEnhancedObject.htShemotAzamim != null) CEnhancedObject.htShemotAzamim.Clear();
            // Every stream still registered is closed before the map is cleared, including any
            // left behind by a sub that failed partway through reading.
            foreach (DictionaryEntry entry in htStreams)
                ((IStream)entry.Value).Close();
            htStreams.Clear();
            Object o;
            foreach (DictionaryEntry entry in htControls)
            {
                o = entry.Value;
                // Forms other than the main form are closed and timers disabled before disposal.
                // The main form is skipped here, but it is still disposed below if it is
                // registered and disposable.
                if (o is EnhancedControls.CEnhancedForm && o != (Object)mainForm) ((EnhancedControls.CEnhancedForm)o).Close();
                else if (o is System.Windows.Forms.Timer) ((System.Windows.Forms.Timer)o).Enabled = false;

                // An exception from Dispose is swallowed so one failing control does not stop the
                // rest from being processed.
                try
                {
                    if (o != null && o is IDisposable) ((IDisposable)o).Dispose();
                }
                catch { }
            }
            htControls.Clear();
            // Forces a collection after the maps are cleared so released controls and readers can
            // be reclaimed immediately.
            GC.Collect();
            Cursor.Current = Cursors.Default;
        }

        #region Sub _globals
        /// <summary>
        /// Resets page count, current page and record count to "0" and the title to "". The
        /// constructor calls it before the start sub.
        /// </summary>
        private String _globals()
        {
            var__main_pages = "0";
            var__main_curpage = "0";
            var__main_recs = "0";
            var__main_titlos = "";
            return "";
        }
        #endregion

        #region Sub __main_menu9_click
        /// <summary>
        /// Shows form7; menu39 does the same.
        /// </summary>
        private String __main_menu9_click()
        {

            try
            {
                __main_form7.show();
                return "";
            }
            catch (Exception exc)
            {
                ShowError(exc, "__main_menu9_click");
                return "";
            }
        }
        #endregion

        #region Sub __main_imagebutton18_buttonup
        /// <summary>
        /// Reorders the shared view by its Size column in ascending order, keeping whatever row
        /// filter is currently active.
        /// </summary>
        private String __main_imagebutton18_buttonup()
        {

            try
            {
                __main_table1.dataTable.DefaultView.Sort = "Size ASC";
                return "";
            }
            catch (Exception exc)
            {
                ShowError(exc, "__main_imagebutton18_buttonup");
                return "";
            }
        }
        #endregion

        #region Sub __main_fill_main_table
        /// <summary>
        /// Loads breeds.dat, if present, into __main_table1 one row per line, then sorts the view
        /// by Breed. If the file is missing, the table is left as it was, but the sort is still
        /// applied.
        /// </summary>
        private String __main_fill_main_table()
        {
            String var__main_vals = "";
            String var__main_txt = "";

            try
            {
                if (File.Exists(Path.Combine(b4pdir, "breeds.dat")))
                {
                    // The reader is registered in htStreams under "_main_c1" so CloseProgram can
                    // close it. Hashtable.Add throws if that key is already present, and the sub
                    // then ends through ShowError without loading any rows.
                    htStreams.Add("_main_c1", new CStreamReader(Path.Combine(b4pdir, "breeds.dat"), System.Text.Encoding.UTF8));
                    var__main_vals = ((StreamReader)htStreams["_main_c1"]).ReadLine();
                    // ReadLine gives null at end of stream, which becomes the "@eof@" sentinel;
                    // the right side is not "0", so LCompareEqual is plain equality here. An empty
                    // line is loaded as a row, and a line reading exactly "@eof@" also stops the
                    // load.
                    var__main_txt = var__main_vals == null ? "@eof@" : var__main_vals;
                    // The first line is read before the loop, and the loop reads the rest. Each
                    // line is split on ";" through __main_get_part with index strings "1" to "4".
                    // The six cells are field 1, field 2 through __main_add_cat, field 4 through
                    // __main_add_size, then raw fields 2, 4 and 3.
                    if (!LCompareEqual(var__main_txt, "@eof@")) __main_table1.AddRow(new object[] {__main_get_part(var__main_txt, "1", ";"), __main_add_cat(__main_get_part(var__main_txt, "2", ";")), __main_add_size(__main_get_part(var__main_txt, "4", ";")), __main_get_part(var__main_txt, "2", ";"), __main_get_part(var__main_txt, "4", ";"), __main_get_part(var__main_txt, "3", ";")});
                    while (!LCompareEqual(var__main_txt, "@eof@"))
                    {
                        var__main_vals = ((StreamReader)htStreams["_main_c1"]).ReadLine();
                        var__main_txt = var__main_vals == null ? "@eof@" : var__main_vals;
                        if (!LCompareEqual(var__main_txt, "@eof@")) __main_table1.AddRow(new object[] {__main_get_part(var__main_txt, "1", ";"), __main_add_cat(__main_get_part(var__main_txt, "2", ";")), __main_add_size(__main_get_part(var__main_txt, "4", ";")), __main_get_part(var__main_txt, "2", ";"), __main_get_part(var__main_txt, "4", ";"), __main_get_part(var__main_txt, "3", ";")});
                    }
                    // The reader is closed and unregistered only after a normal finish; the same
                    // key can then be reused by __main_group_info.
                    if (htStreams.Contains("_main_c1"))
                    {
                        ((IStream)htStreams["_main_c1"]).Close();
                        htStreams.Remove("_main_c1");
                        GC.Collect();
                    }
                }
                // Breed ascending is the default order after loading; the Size button
                // (imagebutton18) replaces it.
                __main_table1.dataTable.DefaultView.Sort = "Breed ASC";
                return "";
            }
            catch (Exception exc)
            {
                ShowError(exc, "__main_fill_main_table");
                return "";
            }
        }
        #endregion

        #region Sub __main_textbox3_keypress
        /// <summary>
        /// Sets the box's handled flag on every key press, whatever the key is; the key argument is
        /// never read. textbox1 and textbox2 use the same handler body.
        /// </summary>
        private String __main_textbox3_keypress(String var__main_key)
        {

            try
            {
                __main_textbox3.handled = true;
                return "";
            }
            catch (Exception exc)
            {
                ShowError(exc, "__main_textbox3_keypress");
                return "";
            }
        }
        #endregion

        #region Sub __main_textbox2_keypress
        private String __main_textbox2_keypress(String var__main_key)
        {

            try
            {
                __main_textbox2.handled = true;
                return "";
            }
            catch (Exception exc)
            {
                ShowError(exc, "__main_textbox2_keypress");
                return "";
            }
        }
        #endregion

        #region Sub __main_menu16_click
        /// <summary>
        /// Closes form10 without touching any other form.
        /// </summary>
        private String __main_menu16_click()
        {

            try
            {
                __main_form10.close();
                return "";
            }
            catch (Exception exc)
            {
                ShowError(exc, "__main_menu16_click");
                return "";
            }
        }
        #endregion

        #region Sub __main_menu30_click
        /// <summary>
        /// Closing the main form is preferred when one exists; otherwise CloseProgram tears
        /// everything down directly. menu36, menu13 and menu19 behave the same way.
        /// </summary>
        private String __main_menu30_click()
        {

            try
            {
                if (mainForm != null) mainForm.Close();
                else CloseProgram();
                return "";
            }
            catch (Exception exc)
            {
                ShowError(exc, "__main_menu30_click");
                return "";
            }
        }
        #endregion

        #region Sub __main_imagebutton9_buttonup
        /// <summary>
        /// Passes size code "1" to __main_show_size.
        /// </summary>
        private String __main_imagebutton9_buttonup()
        {

            try
            {
                __main_show_size(@"1");
                return "";
            }
            catch (Exception exc)
            {
                ShowError(exc, "__main_imagebutton9_buttonup");
                return "";
            }
        }
        #endregion

        #region Sub __main_imagebutton13_buttonup
        private String __main_imagebutton13_buttonup()
        {

            try
            {

                return "";
            }
            catch (Exception exc)
            {
                ShowError(exc, "__main_imagebutton13_buttonup");
                return "";
            }
        }
        #endregion

        #region Sub __main_imagebutton6_buttonup
        /// <summary>
        /// Moves to the next page of the current group if one exists. For example, with curpage "2"
        /// and pages "3", curpage becomes "3" and that page is filled; with curpage already equal
        /// to pages, nothing happens.
        /// </summary>
        private String __main_imagebutton6_buttonup()
        {

            try
            {

                // Both sides are parsed as doubles, with "" treated as 0, so "10" compares greater
                // than "9", which a string comparison would not.
                if ((var__main_curpage == "" ? 0 : Convert.ToDouble(var__main_curpage, cul)) < (var__main_pages == "" ? 0 : Convert.ToDouble(var__main_pages, cul)))
                {
                    // The new page number is stored back as an invariant string, such as "3",
                    // before it is passed to __main_fill_page.
                    var__main_curpage = ((var__main_curpage == "" ? 0 : Convert.ToDouble(var__main_curpage, cul)) + 1).ToString(cul);
                    __main_fill_page(var__main_curpage);
                }

                return "";
            }
            catch (Exception exc)
            {
                ShowError(exc, "__main_imagebutton6_buttonup");
                return "";
            }
        }
        #endregion

        #region Sub __main_imagebutton5_buttonup
        /// <summary>
        /// Moves to the previous page; page 1 is the floor, so pressing this on the first page, or
        /// while curpage is "0", does nothing.
        /// </summary>
        private String __main_imagebutton5_buttonup()
        {

            try
            {

                // With curpage "2", the check passes and curpage becomes "1"; with curpage "1",
                // the check fails.
                if ((var__main_curpage == "" ? 0 : Convert.ToDouble(var__main_curpage, cul)) > 1)
                {
                    var__main_curpage = ((var__main_curpage == "" ? 0 : Convert.ToDouble(var__main_curpage, cul)) - 1).ToString(cul);
                    __main_fill_page(var__main_curpage);
                }

                return "";
            }
            catch (Exception exc)
            {
                ShowError(exc, "__main_imagebutton5_buttonup");
                return "";
            }
        }
        #endregion

        #region Sub __main_menu36_click
        /// <summary>
        /// Quit menu; same behaviour as menu30.
        /// </summary>
        private String __main_menu36_click()
        {

            try
            {
                if (mainForm != null) mainForm.Close();
                else CloseProgram();
                return "";
            }
            catch (Exception exc)
            {
                ShowError(exc, "__main_menu36_click");
                return "";
            }
        }
        #endregion

        #region Sub __main_show_breed
        /// <summary>
        /// Filters the shared view to group code n, computes the record and page counts, picks the
        /// group title, fills page 1 and shows form5. It is called by the group buttons ib2, ib4
        /// and ib8 with codes "2", "4" and "8".
        /// </summary>
        private String __main_show_breed(String var__main_n)
        {

            bool var__main_ok;
            String var__main_sw0;

            try
            {
                // Builds the filter ccat='n', so code "4" becomes ccat='4'. This replaces any
                // letter filter set from form4, because both work on the same view.
                __main_table1.dataTable.DefaultView.RowFilter = ("ccat" + ("='" + (var__main_n + ("'" + "")))) + "";
                // DefaultView.Count reflects the new filter immediately, so recs is the number of
                // rows in this group.
                var__main_recs = __main_table1.dataTable.DefaultView.Count.ToString(cul);
                var__main_curpage = "1";
                // Pages are six rows each and rounded up. For 13 rows, 13/6 formats as "2.166...",
                // __main_myround gives "2", and the remainder 1 adds a page for "3". For 12 rows,
                // it is "2" with no remainder, and for 0 rows the page count is "0".
                var__main_pages = __main_myround(((var__main_recs == "" ? 0 : Convert.ToDouble(var__main_recs, cul)) / 6).ToString(cul));
                // The remainder test adds the extra page needed for a partly filled last page.
                if ((var__main_recs == "" ? 0 : Convert.ToDouble(var__main_recs, cul)) % 6 > 0) var__main_pages = ((var__main_pages == "" ? 0 : Convert.ToDouble(var__main_pages, cul)) + 1).ToString(cul);
                var__main_ok = false;
                var__main_sw0 = var__main_n;
                // Works like a select-case statement: at most two passes. When n is "", no case
                // matches and n is not non-empty, so the loop retries once with "0", which matches
                // nothing and then breaks. Any other unmatched code breaks after one pass.
                while (true)
                {
                    if (CompareEqual(var__main_sw0, @"1"))
                    {
                        var__main_titlos = "Sporting";
                        var__main_ok = true;
                    }
                    else if (CompareEqual(var__main_sw0, @"2"))
                    {
                        var__main_titlos = "Hound";
                        var__main_ok = true;
                    }
                    else if (CompareEqual(var__main_sw0, @"3"))
                    {
                        var__main_titlos = "Working";
                        var__main_ok = true;
                    }
                    else if (CompareEqual(var__main_sw0, @"4"))
                    {
                        var__main_titlos = "Terrier";
                        var__main_ok = true;
                    }
                    else if (CompareEqual(var__main_sw0, @"5"))
                    {
                        var__main_titlos = "Toy";
                        var__main_ok = true;
                    }
                    else if (CompareEqual(var__main_sw0, @"6"))
                    {
                        var__main_titlos = "Non Sporting";
                        var__main_ok = true;
                    }
                    else if (CompareEqual(var__main_sw0, @"7"))
                    {
                        var__main_titlos = "Herding";
                        var__main_ok = true;
                    }
                    else if (CompareEqual(var__main_sw0, @"8"))
                    {
                        var__main_titlos = "Misc. Class";
                        var__main_ok = true;
                    }
                    // CompareEqual also matches "" against "0" here, but no case label is "0", so
                    // the retry with "0" never selects a title.
                    if (var__main_ok || !LCompareEqual(var__main_sw0, "")) break;
                    var__main_sw0 = "0";
                }

                // Page 1 is filled before form5 is shown, so the form appears with its content
                // already in place.
                __main_fill_page(var__main_curpage);
                __main_form5.show();
                return "";
            }
            catch (Exception exc)
            {
                ShowError(exc, "__main_show_breed");
                return "";
            }
        }
        #endregion

        #region Sub __main_myround
        /// <summary>
        /// Truncates a number string toward zero and drops its sign. For "2.166...", the point is
        /// at index 1, so Other.SubString is called with 0 and 1, and "5" returns "5". An empty
        /// input makes var__main_what[0] throw, and the sub returns "" through ShowError.
        /// </summary>
        private String __main_myround(String var__main_what)
        {
            String var__main_pos = "";
            String var__main_lch = "";

            try
            {

                // Only a leading minus is removed, so "-2.5" is handled as "2.5" and the result
                // never carries a sign.
                var__main_lch = var__main_what[0].ToString(cul);
                if (LCompareEqual(var__main_lch, @"-")) var__main_what = var__main_what.Remove(0, 1);
                var__main_pos = var__main_what.IndexOf(".", 0).ToString(cul);
                // IndexOf gives -1 when there is no point, and the text is then returned whole;
                // the index is stored as a string and parsed back to an int for the call.
                if (!LCompareEqual(var__main_pos, (-1).ToString(cul))) return Other.SubString(var__main_what, 0, (var__main_pos == "" ? 0 : Convert.ToInt32(var__main_pos, cul)));
                else return var__main_what;
            }
            catch (Exception exc)
            {
                ShowError(exc, "__main_myround");
                return "";
            }
        }
        #endregion

        #region Sub __main_ib4_buttonup
        /// <summary>
        /// Shows the group with code "4"; see __main_show_breed.
        /// </summary>
        private String __main_ib4_buttonup()
        {

            try
            {
                __main_show_breed(@"4");
                return "";
            }
            catch (Exception exc)
            {
                ShowError(exc, "__main_ib4_buttonup");
                return "";
            }
        }
        #endregion

        #region Sub __main_imagebutton12_buttonup
        /// <summary>
        /// Replaces the row filter with breeds starting with A or B, discarding any group filter,
        /// and puts the matching count in form4's title, such as "Filter: A-B (12)".
        /// </summary>
        private String __main_imagebutton12_buttonup()
        {

            try
            {
                // In DataView expressions, a trailing * in LIKE matches any ending; whether case
                // matters follows the table's CaseSensitive setting.
                __main_table1.dataTable.DefaultView.RowFilter = "Breed LIKE 'A*' OR Breed LIKE 'B*'";
                __main_form4.Text = "Filter: A-B (" + __main_table1.dataTable.DefaultView.Count.ToString(cul) + ")";
                return "";
            }
            catch (Exception exc)
            {
                ShowError(exc, "__main_imagebutton12_buttonup");
                return "";
            }
        }
        #endregion

        #region Sub __main_imagebutton24_buttonup
        private String __main_imagebutton24_buttonup()
        {

            try
            {

                return "";
            }
            catch (Exception exc)
            {
                ShowError(exc, "__main_imagebutton24_buttonup");
                return "";
            }
        }
        #endregion

        #region Sub __main_imagebutton7_buttonup
        /// <summary>
        /// Shows form12.
        /// </summary>
        private String __main_imagebutton7_buttonup()
        {

            try
            {
                __main_form12.show();
                return "";
            }
            catch (Exception exc)
            {
                ShowError(exc, "__main_imagebutton7_buttonup");
                return "";
            }
        }
        #endregion

        #region Sub __main_imagebutton26_buttonup
        private String __main_imagebutton26_buttonup()
        {

            try
            {

                return "";
            }
            catch (Exception exc)
            {
                ShowError(exc, "__main_imagebutton26_buttonup");
                return "";
            }
        }
        #endregion

        #region Sub __main_ib2_buttonup
        /// <summary>
        /// Shows the group with code "2"; see __main_show_breed.
        /// </summary>
        private String __main_ib2_buttonup()
        {

            try
            {
                __main_show_breed(@"2");
                return "";
            }
            catch (Exception exc)
            {
                ShowError(exc, "__main_ib2_buttonup");
                return "";
            }
        }
        #endregion

        #region Sub __main_group_info
        /// <summary>
        /// Loads the image and the text for group n into form6's controls. The text box is cleared
        /// first, so a missing groups\n.dat leaves it empty rather than showing the previous
        /// group's text.
        /// </summary>
        private String __main_group_info(String var__main_n)
        {
            String var__main_tmp = "";
            String var__main_t = "";
            String var__main_txt = "";

            try
            {
                __main_textbox1.Text = "";
                var__main_tmp = "";
                // The bitmap path is relative, groups\n.jpg, and is given to
                // Other.GetBitmapFromString; the existence check below applies only to the .dat
                // file.
                __main_image1.MyBitmap = Other.GetBitmapFromString("groups\\" + var__main_n + ".jpg");
                if (File.Exists(Path.Combine(b4pdir, "groups\\" + var__main_n + ".dat")))
                {
                    // Uses the same "_main_c1" key as __main_fill_main_table, so only one of these
                    // readers can be registered at a time; Add throws if the key is still present.
                    htStreams.Add("_main_c1", new CStreamReader(Path.Combine(b4pdir, "groups\\" + var__main_n + ".dat"), System.Text.Encoding.UTF8));
                    var__main_t = ((StreamReader)htStreams["_main_c1"]).ReadLine();
                    var__main_txt = var__main_t == null ? "@eof@" : var__main_t;
                    if (!LCompareEqual(var__main_txt, @"@eof@"))
                    {
                        // Each line is appended with CR LF, so the text box shows the file's lines
                        // separately and the text ends with a line break.
                        var__main_tmp = var__main_tmp + var__main_txt + '\r'.ToString(cul) + '\n'.ToString(cul);
                    }
                    while (!LCompareEqual(var__main_txt, @"@eof@"))
                    {
                        var__main_t = ((StreamReader)htStreams["_main_c1"]).ReadLine();
                        var__main_txt = var__main_t == null ? "@eof@" : var__main_t;
                        if (!LCompareEqual(var__main_txt, @"@eof@"))
                        {
                            var__main_tmp = var__main_tmp + var__main_txt + '\r'.ToString(cul) + '\n'.ToString(cul);
                        }
                    }
                    if (htStreams.Contains("_main_c1"))
                    {
                        ((IStream)htStreams["_main_c1"]).Close();
                        htStreams.Remove("_main_c1");
                        GC.Collect();
                    }
                    // The text box is set once after the whole file has been read, not line by
                    // line.
                    __main_textbox1.Text = var__main_tmp;
                }

                return "";
            }
            catch (Exception exc)
            {
                ShowError(exc, "__main_group_info");
                return "";
            }
        }
        #endregion

        #region Sub __main_textbox1_keypress
        /// <summary>
        /// Sets the handled flag for every key, like the textbox2 and textbox3 handlers.
        /// </summary>
        private String __main_textbox1_keypress(String var__main_key)
        {

            try
            {
                __main_textbox1.handled = true;
                return "";
            }
            catch (Exception exc)
            {
                ShowError(exc, "__main_textbox1_keypress");
                return "";
            }
        }
        #endregion

        #region Sub __main_menu13_click
        /// <summary>
        /// Quit menu; same behaviour as menu30.
        /// </summary>
        private String __main_menu13_click()
        {

            try
            {
                if (mainForm != null) mainForm.Close();
                else CloseProgram();
                return "";
            }
            catch (Exception exc)
            {
                ShowError(exc, "__main_menu13_click");
                return "";
            }
        }
        #endregion

        #region Sub __main_menu10_click
        /// <summary>
        /// Closes form12, which imagebutton7 opens.
        /// </summary>
        private String __main_menu10_click()
        {

            try
            {
                __main_form12.close();
                return "";
            }
            catch (Exception exc)
            {
                ShowError(exc, "__main_menu10_click");
                return "";
            }
        }
        #endregion

        #region Sub __main_menu19_click
        /// <summary>
        /// Quit menu; same behaviour as menu30.
        /// </summary>
        private String __main_menu19_click()
        {

            try
            {
                if (mainForm != null) mainForm.Close();
                else CloseProgram();
                return "";
            }
            catch (Exception exc)
            {
                ShowError(exc, "__main_menu19_click");
                return "";
            }
        }
        #endregion

        #region Sub __main_imagebutton15_buttonup
        /// <summary>
        /// Same as the A-B filter, but for initials C through G; the title becomes "Filter: C-G
        /// (n)", with n taken from the filtered view.
        /// </summary>
        private String __main_imagebutton15_buttonup()
        {

            try
            {
                __main_table1.dataTable.DefaultView.RowFilter = ("Breed LIKE 'C*' OR Breed LIKE 'D*' OR Breed LIKE 'E*' OR Breed LIKE 'F*'" + " OR Breed LIKE 'G*'") + "";
                __main_form4.Text = "Filter: C-G (" + __main_table1.dataTable.DefaultView.Count.ToString(cul) + ")";
                return "";
            }
            catch (Exception exc)
            {
                ShowError(exc, "__main_imagebutton15_buttonup");
                return "";
            }
        }
        #endregion

        #region Sub __main_ib8_buttonup
        /// <summary>
        /// Shows the group with code "8", titled "Misc. Class" by __main_show_breed.
        /// </summary>
        private String __main_ib8_buttonup()
        {

            try
            {
                __main_show_breed(@"8");

                return "";
            }
            catch (Exception exc)
            {
                ShowError(exc, "__main_ib8_buttonup");
                return "";
            }
        }
        #endregion

        #region Sub __main_menu39_click
        /// <summary>
        /// Shows form7, the same form as menu9.
        /// </summary>
        private String __main_menu39_click()
        {

            try
            {
                __main_form7.show();
                return "";
            }
            catch (Exception exc)
            {
                ShowError(exc, "__main_menu39_click");
                return "";
            }
        }
        #endregion
    }
}
