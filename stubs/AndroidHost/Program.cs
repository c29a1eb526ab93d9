// The launcher (stands in for the phone): loads the app (AndroidGUI.dll) with its references,
// creates its [Application] class and starts its MainLauncher Activity, then reads the user's
// actions from standard input, one a line, runs each on the UI thread and prints the screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace AndroidHost
{
    /// <summary>An action the screen does not allow (no such view, nothing takes a scan ...).</summary>
    class UserError : Exception
    {
        public UserError(string message) : base(message) { }
    }

    /// <summary>The launcher in process (the tests' AppHarness makes it in an AppDomain of its own, as
    /// the app has statics): the app runs on a UI thread of its own; Act feeds an action and gives
    /// back what was printed until the launcher asks for the next one. The app's data folder is the
    /// process's Personal folder (HOME, which Mono reads once at start).</summary>
    public class InProcess : MarshalByRefObject
    {
        readonly System.Collections.Concurrent.BlockingCollection<string> m_actions = new System.Collections.Concurrent.BlockingCollection<string>();
        readonly SemaphoreSlim m_asked = new SemaphoreSlim(0);
        readonly StringWriter m_printed = new StringWriter();
        TextWriter m_out;

        public string Start(string appPath, string dataFolder)
        {
            string home = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            if (Path.GetFullPath(home).TrimEnd('/') != Path.GetFullPath(dataFolder).TrimEnd('/'))
                throw new InvalidOperationException("The app's data folder is this process's HOME (" + home + "), not " + dataFolder + ".");
            Console.SetOut(m_out = TextWriter.Synchronized(m_printed));
            new Thread(() => { try { Program.Start(appPath, new Feed(this)); } finally { m_asked.Release(); } }) { IsBackground = true, Name = "main" }.Start();
            return Printed();
        }

        public string Act(string line)
        {
            m_actions.Add(line);
            return Printed();
        }

        string Printed()
        {
            if (!m_asked.Wait(TimeSpan.FromMinutes(3)))
                throw new TimeoutException("the launcher did not ask for the next action in 3 minutes");
            lock (m_out)
            {
                string text = m_printed.ToString();
                m_printed.GetStringBuilder().Clear();
                return text;
            }
        }

        public override object InitializeLifetimeService() { return null; }

        sealed class Feed : TextReader
        {
            readonly InProcess m_phone;
            public Feed(InProcess phone) { m_phone = phone; }
            public override string ReadLine() { m_phone.m_asked.Release(); return m_phone.m_actions.Take(); }
        }
    }

    static class Program
    {
        static Assembly s_app;

        static int Main(string[] args)
        {
            // --data DIR: the app's data folder (SpecialFolder.Personal). Mono reads HOME once at start,
            // so the launcher runs itself again with HOME=DIR.
            if (args.Length >= 2 && args[0] == "--data")
            {
                Directory.CreateDirectory(args[1]);
                var self = new System.Diagnostics.ProcessStartInfo(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName,
                    string.Join(" ", new[] { Assembly.GetEntryAssembly().Location }.Concat(args.Skip(2)).Select(a => "\"" + a + "\""))) { UseShellExecute = false };
                self.EnvironmentVariables["HOME"] = Path.GetFullPath(args[1]);
                var child = System.Diagnostics.Process.Start(self);
                child.WaitForExit();
                return child.ExitCode;
            }
            string path = FindApp(args);
            if (path == null)
            {
                Console.Error.WriteLine("usage: AndroidHost [--data DIR] [path/AndroidGUI.dll] < actions");
                return 2;
            }
            Start(path, Console.In);
            Console.Out.Flush();
            System.Environment.Exit(0);
            return 0;
        }

        /// <summary>Starts the app at path on this thread (the UI thread) and runs the actions read from
        /// actions, printing the screen after each to Console.Out; returns at their end or at quit.</summary>
        internal static void Start(string path, TextReader actions)
        {
            MainThread.Attach();
            Load(path);
            AppDomain.CurrentDomain.UnhandledException += (s, e) => Console.WriteLine("crash: " + e.ExceptionObject);
            RegisterPhoneApps();

            Run(() =>
            {
                var appType = Types().First(t => typeof(Application).IsAssignableFrom(t) && t.IsDefined(typeof(ApplicationAttribute), false));
                var ctor = appType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null);
                var app = (Application)(ctor != null ? ctor.Invoke(new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer }) : Activator.CreateInstance(appType, true));
                app.OnCreate();
                var main = Types().First(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttributes(typeof(ActivityAttribute), false).Cast<ActivityAttribute>().Any(a => a.MainLauncher));
                app.StartActivity(new Intent(app, main).AddFlags(ActivityFlags.NewTask));
            });
            Settle();
            PrintScreen();

            string line;
            while ((line = actions.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                Console.WriteLine("> " + line);
                if (line == "quit") break;
                Run(() => Act(line));
                Settle();
                PrintScreen();
            }
        }

        /// <summary>The app's assembly: the argument, or AndroidGUI.dll beside the launcher or in AndroidGUI/bin/Debug.</summary>
        static string FindApp(string[] args)
        {
            var candidates = args.Length > 0 ? new[] { args[0] } : new[]
            {
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AndroidGUI.dll"),
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../AndroidGUI/bin/Debug/AndroidGUI.dll"),
                "../../AndroidGUI/bin/Debug/AndroidGUI.dll",
            };
            return candidates.Where(File.Exists).Select(Path.GetFullPath).FirstOrDefault();
        }

        /// <summary>Loads the app and its references from its folder; its folder is the phone's app folder.</summary>
        static void Load(string path)
        {
            string folder = Path.GetDirectoryName(path);
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string file = Path.Combine(folder, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
            s_app = Assembly.LoadFrom(path);
            var seen = new HashSet<string>();
            var todo = new Queue<Assembly>(new[] { s_app });
            while (todo.Count > 0)
                foreach (var name in todo.Dequeue().GetReferencedAssemblies())
                    if (seen.Add(name.Name))
                        try { todo.Enqueue(Assembly.Load(name)); } catch (FileNotFoundException) { }

            Context.AppFolder = folder;
            AssetManager.AssetsFolder = Path.Combine(folder, "Assets");
            Resources.AppResourceType = AppResourceType();
            // As Xamarin's runtime does: the app's Resource class gives its ids to the libraries' Resource classes.
            var update = Resources.AppResourceType == null ? null : Resources.AppResourceType.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.Static);
            if (update != null) update.Invoke(null, null);
        }

        /// <summary>The app's Resource class: the one [assembly: ResourceDesigner] names, else APP.Resource.</summary>
        static Type AppResourceType()
        {
            var designer = (ResourceDesignerAttribute)s_app.GetCustomAttributes(typeof(ResourceDesignerAttribute), false).FirstOrDefault();
            string name = designer != null ? designer.FullName : s_app.GetName().Name + ".Resource";
            return s_app.GetType(name) ?? s_app.GetTypes().FirstOrDefault(t => t.Name == "Resource" && !t.IsNested);
        }

        static IEnumerable<Type> Types()
        {
            return AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a =>
            {
                try { return a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
            });
        }

        /// <summary>Runs an action on the UI thread (this one); a crash is printed and the phone goes on.</summary>
        static void Run(Action action)
        {
            try { action(); }
            catch (UserError e) { Console.WriteLine("(" + e.Message + ")"); }
            catch (Exception e) { Console.WriteLine("crash: " + (e is TargetInvocationException ? e.InnerException : e)); }
        }

        /// <summary>Lets the UI thread run what is queued until nothing more comes for a moment (at most 3 s).</summary>
        static void Settle()
        {
            var end = DateTime.UtcNow.AddSeconds(3);
            while (DateTime.UtcNow < end)
            {
                int ran = 0;
                Run(() => ran = MainThread.RunPending());
                if (ran > 0) continue;
                MainThread.WaitForWork(100);
                if (MainThread.NextDelay() != 0) break;
            }
        }

        static void Wait(int millis)
        {
            var end = DateTime.UtcNow.AddMilliseconds(millis);
            while (DateTime.UtcNow < end)
            {
                Run(() => MainThread.RunPending());
                MainThread.WaitForWork((int)Math.Max(1, Math.Min(50, (end - DateTime.UtcNow).TotalMilliseconds)));
            }
        }

        static void Act(string line)
        {
            var parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            string verb = parts[0], arg = parts.Length > 1 ? parts[1] : null, rest = parts.Length > 2 ? parts[2] : null;
            switch (verb)
            {
                case "tap":
                    Touch(Find(line.Substring(4).Trim()));
                    break;
                case "type":
                    var box = (TextView)Find(arg);
                    box.RequestFocus();
                    box.Text = rest ?? "";
                    break;
                case "select":
                    ((AdapterView)Find(arg)).SetSelection(int.Parse(rest));
                    break;
                case "item":
                    var list = (AdapterView)Find(arg);
                    int position = int.Parse(rest);
                    // A tap on a row: the row is touched; a row with a click listener of its own takes the click, else the list does.
                    var row = list.GetChildAt(position);
                    if (row != null) Touch(row);
                    if (row == null || !row.Clickable)
                        list.PerformItemClick(null, position, list.GetItemIdAtPosition(position));
                    break;
                case "back":
                    var dialog = Dialog.Showing.LastOrDefault();
                    if (dialog != null) dialog.OnBackPressed();
                    else if (Activity.ExternalIntent != null) Activity.AnswerExternal(Result.Canceled, null);
                    else if (Activity.Top != null) Activity.Top.OnBackPressed();
                    break;
                case "menu":
                    var top = Activity.Top;
                    var menu = new MenuBuilder();
                    top.OnCreateOptionsMenu(menu);
                    string title = line.Substring(5).Trim();
                    var item = Enumerable.Range(0, menu.Size()).Select(menu.GetItem).FirstOrDefault(i => i.TitleFormatted.ToString() == title);
                    if (item == null) throw new UserError("no menu item " + title);
                    top.OnOptionsItemSelected(item);
                    break;
                case "sign":
                    if (!DeviceFeeds.Feed(verb, arg == null ? new string[0] : new[] { arg }))
                        Sign(arg);
                    break;
                case "push":
                    Push(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Skip(1));
                    break;
                case "wait":
                    Wait(int.Parse(arg));
                    break;
                case "waitfor":
                    // waitfor TEXT [SECONDS]: until the screen as printed holds TEXT (at most 120 s, or SECONDS).
                    var words = line.Substring(7).Trim().Split(' ');
                    int seconds;
                    if (words.Length < 2 || !int.TryParse(words[words.Length - 1], out seconds)) seconds = 120;
                    else words = words.Take(words.Length - 1).ToArray();
                    string awaited = string.Join(" ", words);
                    var until = DateTime.UtcNow.AddSeconds(seconds);
                    while (!ScreenText().Contains(awaited))
                    {
                        if (DateTime.UtcNow > until) throw new UserError(awaited + " did not show in " + seconds + " s");
                        Wait(250);
                    }
                    break;
                case "notification":
                    // A tap on the notification #N in the status bar: its content intent is sent.
                    Notification shown;
                    lock (NotificationManager.Shown) NotificationManager.Active.TryGetValue(int.Parse(arg), out shown);
                    if (shown == null || shown.ContentIntent == null) throw new UserError("no notification #" + arg + " that opens something");
                    shown.ContentIntent.Send();
                    break;
                case "screen":
                    break;
                default:
                    // scan, gps, photo and whatever else a device stand-in takes (see DeviceFeeds).
                    if (!DeviceFeeds.Feed(verb, line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Skip(1).ToArray()))
                        throw new UserError("nothing on the phone takes " + verb + " now");
                    break;
            }
        }

        /// <summary>A finger on the view: a touch down and up go to its touch listener and Touch event
        /// (PIControl.MouseDown/MouseUp), and the up is the click (View.OnTouchEvent), as on a phone.</summary>
        static void Touch(View view)
        {
            long down = SystemClock.UptimeMillis();
            view.DispatchTouchEvent(MotionEvent.Obtain(down, down, MotionEventActions.Down, 1, 1, 0));
            view.DispatchTouchEvent(MotionEvent.Obtain(down, down + 100, MotionEventActions.Up, 1, 1, 0));
        }

        /// <summary>The user signs with a finger: a stroke of touches on the view ID, or on the first one whose id names a signature.</summary>
        static void Sign(string id)
        {
            var pad = id != null ? Find(id) : Visible(Activity.Top.ContentFrame).FirstOrDefault(v => (IdName(v) ?? "").IndexOf("sign", StringComparison.OrdinalIgnoreCase) >= 0);
            if (pad == null) throw new UserError("no signature pad on the screen");
            long down = SystemClock.UptimeMillis();
            pad.DispatchTouchEvent(MotionEvent.Obtain(down, down, MotionEventActions.Down, 20, 60, 0));
            for (int i = 1; i <= 8; i++)
                pad.DispatchTouchEvent(MotionEvent.Obtain(down, down + i * 20, MotionEventActions.Move, 20 + i * 30, i % 2 == 0 ? 60 : 20, 0));
            pad.DispatchTouchEvent(MotionEvent.Obtain(down, down + 200, MotionEventActions.Up, 260, 60, 0));
        }

        /// <summary>A push message: the app's messaging service gets it on a worker thread, as from Firebase.</summary>
        static void Push(IEnumerable<string> pairs)
        {
            var data = pairs.Select(p => p.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : "");
            var service = Types().First(t => t.IsSubclassOf(typeof(Firebase.Messaging.FirebaseMessagingService)) && !t.IsAbstract);
            Exception failure = null;
            var worker = new Thread(() => { try { Firebase.Messaging.FirebaseMessagingService.Deliver(service, data); } catch (Exception e) { failure = e; } });
            worker.Start();
            while (!worker.Join(20)) MainThread.RunPending();
            if (failure != null) throw failure;
        }

        /// <summary>The other apps of the phone that answer the app's intents: the barcode scanner app
        /// (an intent naming another app's component) and the camera.</summary>
        static void RegisterPhoneApps()
        {
            DeviceFeeds.Register("scan", args =>
            {
                var intent = Activity.ExternalIntent;
                if (intent == null || intent.Component == null) return false;
                Activity.AnswerExternal(Result.Ok, new Intent().PutExtra("value", string.Join(" ", args)));
                return true;
            });
            DeviceFeeds.Register("photo", args =>
            {
                var intent = Activity.ExternalIntent;
                if (intent == null || intent.Action != Android.Provider.MediaStore.ActionImageCapture) return false;
                var output = intent.Extras == null ? null : intent.Extras.Get(Android.Provider.MediaStore.ExtraOutput) as Android.Net.Uri;
                if (output != null)
                    using (var picture = new System.Drawing.Bitmap(640, 480))
                    using (var g = System.Drawing.Graphics.FromImage(picture))
                    {
                        g.Clear(System.Drawing.Color.White);
                        g.DrawString(DateTime.Now.ToString("s"), System.Drawing.SystemFonts.DefaultFont, System.Drawing.Brushes.Black, 10, 10);
                        Directory.CreateDirectory(Path.GetDirectoryName(output.Path));
                        picture.Save(output.Path, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                Activity.AnswerExternal(Result.Ok, null);
                return true;
            });
        }

        // ---- the screen ----

        /// <summary>The view the user means: by id name, else by text or image name; in the top dialog if one shows, else in the top activity.</summary>
        static View Find(string key)
        {
            var roots = Dialog.Showing.Reverse().Select(d => d.Window.DecorView).ToList();
            if (Activity.Top != null) roots.Add(Activity.Top.ContentFrame);
            foreach (var root in roots.Take(1))
            {
                var views = Visible(root).ToList();
                var found = views.FirstOrDefault(v => IdName(v) == key)
                    ?? views.FirstOrDefault(v => v is TextView && ((TextView)v).Text == key)
                    ?? views.FirstOrDefault(v => v is TextView && string.Equals(((TextView)v).Text, key, StringComparison.OrdinalIgnoreCase))
                    ?? views.FirstOrDefault(v => ImageName(v) == key);
                if (found != null) return found;
            }
            throw new UserError("no view " + key + " on the screen");
        }

        static IEnumerable<View> Visible(View view)
        {
            if (view.Visibility != ViewStates.Visible) yield break;
            yield return view;
            var group = view as ViewGroup;
            for (int i = 0; group != null && i < group.ChildCount; i++)
                foreach (var v in Visible(group.GetChildAt(i)))
                    yield return v;
        }

        static string IdName(View v)
        {
            return v.Id == 0 || v.Id == -1 ? null : Resources.NameOf(v.Id, "id") ?? "#" + v.Id;
        }

        /// <summary>The drawable an image view shows, by name.</summary>
        static string ImageName(View v)
        {
            var image = v as ImageView;
            return image == null || image.ImageResourceId == 0 ? null : Resources.NameOf(image.ImageResourceId, "drawable");
        }

        static void PrintScreen()
        {
            Console.Write(ScreenText());
            foreach (var record in DeviceFeeds.TakeRecords())
                Console.WriteLine(record.Key + ": " + record.Value);
        }

        /// <summary>The screen as printed: the top activity's visible views, another app open, the dialogs.</summary>
        static string ScreenText()
        {
            var o = new StringWriter();
            var top = Activity.Top;
            if (top == null)
                o.WriteLine("== (no activity)");
            else
            {
                var linked = top.GetType().GetCustomAttributesData().FirstOrDefault(a => a.AttributeType.Name == "LinkedPIForm");
                var form = linked == null ? null : linked.NamedArguments.Where(n => n.MemberName == "PIForm").Select(n => n.TypedValue.Value).FirstOrDefault();
                o.WriteLine("== " + top.GetType().FullName + (form != null ? " [" + form + "]" : ""));
                for (int i = 0; i < top.ContentFrame.ChildCount; i++)
                    PrintViews(top.ContentFrame.GetChildAt(i), 1, o);
            }
            if (Activity.ExternalIntent != null)
            {
                var intent = Activity.ExternalIntent;
                o.WriteLine("== other app open: " + (intent.Component != null ? intent.Component.ToString() : intent.Action) + (intent.Data != null ? " " + intent.Data : "") + " (scan/photo answer it, back closes it)");
            }
            foreach (var dialog in Dialog.Showing)
            {
                var alert = dialog as AlertDialog;
                var progress = dialog as ProgressDialog;
                o.WriteLine("-- dialog" + (dialog.Title != null ? " \"" + dialog.Title + "\"" : "")
                    + (alert != null && alert.Message != null ? ": " + alert.Message : "")
                    + (progress != null ? " [progress " + progress.Progress + "/" + progress.Max + "]" : ""));
                PrintViews(dialog.Window.DecorView, 1, o);
            }
            return o.ToString();
        }

        /// <summary>Prints the visible views; layouts without an id of the app only indent nothing and pass on their children.</summary>
        static void PrintViews(View view, int depth, TextWriter o)
        {
            if (view.Visibility != ViewStates.Visible) return;
            var group = view as ViewGroup;
            string id = IdName(view);
            bool plainLayout = group != null && id == null && view.GetType().Namespace.StartsWith("Android.") && !(view is AdapterView);
            if (!plainLayout)
            {
                var line = new System.Text.StringBuilder(new string(' ', depth * 2));
                line.Append(id ?? "-").Append(' ').Append(view.GetType().Name);
                var text = view as TextView;
                if (text != null)
                {
                    if (!string.IsNullOrEmpty(text.Text)) line.Append(" \"").Append(text.Text).Append('"');
                    else if (!string.IsNullOrEmpty(text.Hint)) line.Append(" hint \"").Append(text.Hint).Append('"');
                }
                if (ImageName(view) != null) line.Append(" image ").Append(ImageName(view));
                var web = view as Android.Webkit.WebView;
                if (web != null && web.Url != null) line.Append(" url ").Append(web.Url);
                var compound = view as CompoundButton;
                if (compound != null) line.Append(compound.Checked ? " [x]" : " [ ]");
                var adapter = view as AdapterView;
                if (adapter != null) line.Append(" items ").Append(adapter.Count).Append(adapter.SelectedItemPosition >= 0 ? " selected " + adapter.SelectedItemPosition : "");
                if (!view.Enabled) line.Append(" disabled");
                o.WriteLine(line);
                depth++;
            }
            for (int i = 0; group != null && i < group.ChildCount; i++)
                PrintViews(group.GetChildAt(i), depth, o);
        }
    }
}
