using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SQLGeneration.Tests
{
    /// <summary>
    /// Test helper: a shown main window with its own Mono registry folder and temp folder, its
    /// private members reached by reflection, and modal dialogs answered from a timer.
    /// </summary>
    public sealed class Harness : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "sqlgen-" + Guid.NewGuid().ToString("N"));
        public SQLGeneration Form;
        /// <summary>Title and message of each dialog seen, in order.</summary>
        public readonly List<string> Dialogs = new List<string>();
        readonly Queue<Func<Form, DialogResult>> answers = new Queue<Func<Form, DialogResult>>();
        readonly Timer timer = new Timer { Interval = 50 };

        public Harness(bool open = true)
        {
            Directory.CreateDirectory(Dir);
            // Mono reads MONO_REGISTRY_PATH once; pointing its cached store at a new folder gives
            // each test an empty registry.
            string registry = Path.Combine(Dir, "reg");
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
            Type handler = typeof(Registry).Assembly.GetType("Microsoft.Win32.KeyHandler");
            handler.GetField("machine_store", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, registry);
            foreach (string cache in new[] { "key_to_handler", "dir_to_handler" })
            {
                ((System.Collections.Hashtable)handler.GetField(cache, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
            }
            Registry.LocalMachine.CreateSubKey("Software").Close();
            ProgramFolder(Dir);
            timer.Tick += Tick;
            timer.Start();
            if (open)
            {
                Open();
            }
        }

        [DllImport("__Internal")]
        static extern int mono_runtime_set_main_args(int argc, string[] argv);

        /// <summary>
        /// Application.StartupPath is the folder of the process's first argument, the test host's;
        /// this makes it the given folder, where the program keeps its files.
        /// </summary>
        public static void ProgramFolder(string dir)
        {
            mono_runtime_set_main_args(1, new[] { Path.Combine(dir, "SQLGeneration.exe") });
        }

        public void Open()
        {
            Form = new SQLGeneration();
            Form.Show();
            Application.DoEvents();
        }

        [DllImport("libX11.so.6")]
        static extern IntPtr XOpenDisplay(string name);
        [DllImport("libX11.so.6")]
        static extern UIntPtr XStringToKeysym(string name);
        [DllImport("libX11.so.6")]
        static extern byte XKeysymToKeycode(IntPtr display, UIntPtr keysym);
        [DllImport("libX11.so.6")]
        static extern int XFlush(IntPtr display);
        [DllImport("libXtst.so.6")]
        static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, UIntPtr delay);
        [DllImport("libXtst.so.6")]
        static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, UIntPtr delay);
        [DllImport("libXtst.so.6")]
        static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, bool press, UIntPtr delay);
        static readonly IntPtr display = XOpenDisplay(null);

        /// <summary>Clicks the control at the point with the X server's pointer (XTEST).</summary>
        public void Click(Control control, int x, int y)
        {
            System.Drawing.Point p = control.PointToScreen(new System.Drawing.Point(x, y));
            XTestFakeMotionEvent(display, -1, p.X, p.Y, UIntPtr.Zero);
            XTestFakeButtonEvent(display, 1, true, UIntPtr.Zero);
            XTestFakeButtonEvent(display, 1, false, UIntPtr.Zero);
            Pump();
        }

        /// <summary>Presses the X keys together and lets them go, as a keyboard does: "Control_L", "c".</summary>
        public void Press(params string[] keysyms)
        {
            foreach (bool press in new[] { true, false })
            {
                foreach (string keysym in press ? keysyms : keysyms.Reverse())
                {
                    XTestFakeKeyEvent(display, XKeysymToKeycode(display, XStringToKeysym(keysym)), press, UIntPtr.Zero);
                }
            }
            Pump();
        }

        /// <summary>Lets the window handle what is queued: input, paints, posted calls.</summary>
        public static void Pump()
        {
            XFlush(display);
            for (DateTime end = DateTime.Now.AddMilliseconds(300); DateTime.Now < end; System.Threading.Thread.Sleep(10))
            {
                Application.DoEvents();
            }
        }

        public T Get<T>(string name) { return (T)Field(name).GetValue(Form); }
        public void Set(string name, object value) { Field(name).SetValue(Form, value); }
        FieldInfo Field(string name) { return typeof(SQLGeneration).GetField(name, Any); }

        /// <summary>Calls a private method; with no arguments, a handler's (null, EventArgs.Empty).</summary>
        public object Call(string name, params object[] args)
        {
            MethodInfo method = typeof(SQLGeneration).GetMethod(name, Any);
            if (args.Length == 0 && method.GetParameters().Length == 2)
            {
                args = new object[] { null, EventArgs.Empty };
            }
            try
            {
                return method.Invoke(Form, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        public ListBox List { get { return Get<ListBox>("listBoxCommand"); } }
        public TextBox Editor { get { return Get<TextBox>("CommandContent"); } }
        public List<string> Rows { get { return List.Items.Cast<object>().Select(o => o.ToString()).ToList(); } }
        public List<bool> Marks { get { return Get<System.Collections.ArrayList>("MarkList").Cast<bool>().ToList(); } }
        public static readonly System.Text.Encoding ShiftJis = System.Text.Encoding.GetEncoding("Shift-JIS");

        public string[] Items(string combo)
        {
            return Get<ComboBox>(combo).Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        /// <summary>Types DataBase名, UserID, Passward and Server'sIP.</summary>
        public void Login(string db, string user, string password, string server)
        {
            Get<ComboBox>("DataBasename").Text = db;
            Get<ComboBox>("UserName").Text = user;
            Get<TextBox>("PasswardName").Text = password;
            Get<ComboBox>("m_ServerIP").Text = server;
        }

        /// <summary>DataBase名, UserID, Passward and Server'sIP as shown, joined with "/".</summary>
        public string LoginFields
        {
            get { return Get<ComboBox>("DataBasename").Text + "/" + Get<ComboBox>("UserName").Text + "/" + Get<TextBox>("PasswardName").Text + "/" + Get<ComboBox>("m_ServerIP").Text; }
        }

        /// <summary>Types the SQL into the editor and presses 一覧追加.</summary>
        public void AddRow(string sql)
        {
            Editor.Text = sql;
            Call("buttonAdd2List_Click");
        }

        public void Select(params int[] rows)
        {
            List.ClearSelected();
            foreach (int row in rows)
            {
                List.SetSelected(row, true);
            }
        }

        /// <summary>Picks a schema without the database query that picking one starts.</summary>
        public void Schema(string name)
        {
            ComboBox schema = Get<ComboBox>("m_SchemaComboBox");
            EventHandler query = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), Form, "SchemaSelectedIndexChanged");
            schema.SelectedIndexChanged -= query;
            schema.SelectedIndex = schema.Items.Add(name);
            schema.SelectedIndexChanged += query;
        }

        /// <summary>Queues the answer for the next modal dialog; the function may also act on it.</summary>
        public void Answer(Func<Form, DialogResult> answer) { answers.Enqueue(answer); }
        public void Answer(params DialogResult[] results)
        {
            foreach (DialogResult r in results)
            {
                answers.Enqueue(f => r);
            }
        }

        /// <summary>
        /// Answers a file dialog by typing the path and pressing its accept button; with a title,
        /// a dialog of another title is cancelled instead.
        /// </summary>
        public void AnswerFile(string path, string title = null)
        {
            Answer(f =>
            {
                if (title != null && f.Text != title)
                {
                    return DialogResult.Cancel;
                }
                Control box = f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList);
                box.Text = path;
                ((IButtonControl)f.AcceptButton).PerformClick();
                return DialogResult.None;
            });
        }

        static IEnumerable<Control> Descendants(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Descendants(x)));
        }

        void Tick(object sender, EventArgs e)
        {
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            if (dialog == null || dialog.Tag as string == "answered")
            {
                return;
            }
            dialog.Tag = "answered";
            FieldInfo text = dialog.GetType().GetField("msgbox_text", Any);
            string body = text != null ? (string)text.GetValue(dialog)
                : string.Join(" ", Descendants(dialog).Select(c => c.Text).Where(t => t != ""));
            Dialogs.Add(dialog.Text + ": " + body);
            DialogResult result = answers.Count > 0 ? answers.Dequeue()(dialog) : DialogResult.OK;
            if (result != DialogResult.None)
            {
                dialog.DialogResult = result;
            }
        }

        public void Dispose()
        {
            if (Form != null && !Form.IsDisposed)
            {
                // Closing runs SQLGeneration_Closed; its questions get the default answer.
                Form.Close();
            }
            timer.Stop();
            try
            {
                Directory.Delete(Dir, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
