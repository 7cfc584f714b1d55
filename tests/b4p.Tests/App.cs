using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dbasic;
using Dbasic.EnhancedControls;

namespace b4p.Tests
{
    /// <summary>
    /// Starts the program the way Main does (the b4p constructor on an STA thread) and acts on its
    /// screens as a user would, on the program's own UI thread.
    /// </summary>
    sealed class App : IDisposable
    {
        public Dbasic.b4p Program;
        private readonly Thread thread;
        private readonly Form ui;

        public App()
        {
            thread = new Thread(() => new Dbasic.b4p(new string[0]));
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            CEnhancedForm form = null;
            Until(() => (form = Application.OpenForms.OfType<CEnhancedForm>().FirstOrDefault(f => !f.IsDisposed)) != null);
            Program = (Dbasic.b4p)typeof(CEnhancedForm).GetField("b", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Until(() => Program.shownForm != null && Program.shownForm.IsHandleCreated);
            ui = Program.mainForm;
            Do(() => { });
        }

        public static void Until(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!Safe(done))
            {
                if (DateTime.Now > end) throw new TimeoutException();
                Thread.Sleep(20);
            }
        }

        private static bool Safe(Func<bool> done)
        {
            try { return done(); }
            catch (InvalidOperationException) { return false; }
        }

        public void Do(Action action)
        {
            ui.Invoke(action);
        }

        public T Get<T>(Func<T> read)
        {
            T value = default(T);
            Do(() => value = read());
            return value;
        }

        public object this[string name]
        {
            get { return Program.htControls[name]; }
        }

        public string Text(string name)
        {
            return Get(() => ((Control)this[name]).Text);
        }

        public bool Visible(string name)
        {
            return Get(() => ((Control)this[name]).Visible);
        }

        /// <summary>Runs it on the UI thread without waiting, for a tap that opens a message box.</summary>
        public void Later(Action action)
        {
            ui.BeginInvoke(action);
        }

        /// <summary>Taps a button, picture, form or menu item, as the user does.</summary>
        public void Click(string name)
        {
            Do(() => Tap(this[name]));
        }

        private static void Tap(object target)
        {
            MenuItem item = target as MenuItem;
            if (item != null) { item.PerformClick(); return; }
            string method = target is PictureBox ? "OnClick" : "OnMouseUp";
            object args = method == "OnClick" ? EventArgs.Empty : new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new[] { args });
        }

        /// <summary>Picks row "row" of the list by tapping its first cell.</summary>
        public void PickRow(string name, int row, bool later = false)
        {
            object table = this[name];
            Action pick = () => typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(table, new object[] { new DataGridViewCellEventArgs(0, row) });
            if (later) Later(pick);
            else Do(pick);
        }

        /// <summary>Types the keys into the box, each as the character message a key press sends.</summary>
        public void Type(string name, string keys)
        {
            Control box = (Control)this[name];
            MethodInfo wndProc = box.GetType().GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (char key in keys)
            {
                Do(() => wndProc.Invoke(box, new object[] { Message.Create(box.Handle, 0x0102, (IntPtr)key, IntPtr.Zero) }));
            }
        }

        /// <summary>Waits for a message box, and returns its caption and text after pressing the button.</summary>
        public string Answer(string button)
        {
            Form box = null;
            Until(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is CEnhancedForm) && f.Visible)) != null);
            string shown = (string)box.Invoke((Func<string>)(() => box.Text + ": " + string.Join(" ", box.GetType()
                .GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)))));
            box.Invoke((Action)(() => box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick()));
            return shown;
        }

        /// <summary>True once the program has ended, as Main would return.</summary>
        public bool Ended(int seconds = 20)
        {
            return thread.Join(TimeSpan.FromSeconds(seconds));
        }

        public void Dispose()
        {
            if (thread.IsAlive) ui.BeginInvoke((Action)(() => Program.mainForm.Close()));
            thread.Join(TimeSpan.FromSeconds(10));
        }
    }
}
