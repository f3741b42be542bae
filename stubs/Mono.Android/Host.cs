// Stand-in for the Android framework: the host that runs the app here, the stand-in's own API
// for the launcher and the tests. Not Android's code. It keeps one UI thread, the activity back
// stack, the app's resources (named through its Resource class, read from the Resources folder
// beside it) and the lines it reports: `screen: Name`, `sound: name`, `sound stopped: name`.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Android.App;
using Android.Views;
using Android.Widget;

namespace AndroidHost
{
    public static class Host
    {
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        static readonly List<Activity> stack = new List<Activity>();
        static readonly List<string> lines = new List<string>();
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        static readonly Dictionary<string, string> folders = new Dictionary<string, string>
        {
            ["Animation"] = "anim", ["Drawable"] = "drawable", ["Layout"] = "layout", ["Raw"] = "raw"
        };
        static Thread ui;
        static Type resource;

        /// <summary>Each reported line, as it happens.</summary>
        public static event Action<string> Reported;

        /// <summary>True once Back has finished the last activity.</summary>
        public static bool Ended { get; private set; }

        public static IReadOnlyList<string> Lines
        {
            get { lock (lines) return lines.ToArray(); }
        }

        public static Activity Current => Invoke(() => stack.LastOrDefault());

        /// <summary>
        /// Starts the app afresh with the given activity, or with the one marked MainLauncher in
        /// the assemblies beside this one.
        /// </summary>
        public static void Start(Type activity = null)
        {
            activity ??= FindLauncher();
            resource = activity.Assembly.GetTypes().First(t => t.Name == "Resource" && !t.IsNested);
            if (ui == null)
            {
                ui = new Thread(() =>
                {
                    foreach (Action action in queue.GetConsumingEnumerable()) Run(action);
                }) { IsBackground = true, Name = "UI" };
                ui.Start();
            }
            Invoke(() =>
            {
                stack.Clear();
                Ended = false;
                StartActivity(activity);
                return 0;
            });
        }

        /// <summary>Taps the view with that id name; false when it is not clickable.</summary>
        public static bool Tap(string id) =>
            Invoke(() => (View(id) ?? throw new ArgumentException("no view " + id)).Tap());

        public static void Back() => Invoke(() =>
        {
            stack.LastOrDefault()?.OnBackPressed();
            return 0;
        });

        /// <summary>The view with that id name on the current screen, or null.</summary>
        public static View View(string id)
        {
            FieldInfo field = resource.GetNestedType("Id").GetField(id);
            return field == null ? null : Invoke(() => stack.LastOrDefault()?.FindViewById<View>((int)field.GetValue(null)));
        }

        /// <summary>Waits until the condition, checked on the UI thread, holds.</summary>
        public static void WaitUntil(Func<bool> condition, double seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!Invoke(condition))
            {
                if (DateTime.Now > end) throw new TimeoutException("the condition did not hold in " + seconds + " s");
                Thread.Sleep(50);
            }
        }

        /// <summary>The current screen, one line a view in layout order.</summary>
        public static string Show() => Invoke(() =>
        {
            var text = new StringBuilder();
            void Write(View view)
            {
                text.Append(Name("Id", view.Id) ?? "-").Append(' ').Append(view.GetType().Name)
                    .Append(string.Format(CultureInfo.InvariantCulture, " alpha={0:0.##} x={1:0.#} y={2:0.#}", view.Alpha, view.X, view.Y));
                if (view is TextView textView) text.Append(" text=\"").Append(textView.Text.Replace("\n", "\\n")).Append('"');
                if (view is ImageView image && image.Drawable != 0) text.Append(" image=").Append(Name("Drawable", image.Drawable));
                text.Append(view.Clickable ? " clickable\n" : "\n");
                if (view is ViewGroup group) group.Children.ForEach(Write);
            }
            Activity current = stack.LastOrDefault();
            if (current?.Content != null) Write(current.Content);
            return text.ToString();
        });

        static T Invoke<T>(Func<T> function)
        {
            if (Thread.CurrentThread == ui) return function();
            var result = new TaskCompletionSource<T>();
            queue.Add(() =>
            {
                try { result.SetResult(function()); }
                catch (Exception e) { result.SetException(e); }
            });
            return result.Task.GetAwaiter().GetResult();
        }

        internal static void RunOnUiThread(Action action)
        {
            if (Thread.CurrentThread == ui) action();
            else queue.Add(action);
        }

        /// <summary>An exception that reaches the UI thread's loop is reported, as a crash.</summary>
        static void Run(Action action)
        {
            try { action(); }
            catch (Exception e) { Report("crash: " + e.GetType().Name + ": " + e.Message); }
        }

        internal static void Report(string line)
        {
            lock (lines) lines.Add(line);
            Reported?.Invoke(line);
        }

        /// <summary>
        /// Creates the activity and runs its OnCreate on the UI thread; a NoHistory activity below
        /// it leaves the back stack.
        /// </summary>
        internal static void StartActivity(Type type) => RunOnUiThread(() =>
        {
            Activity top = stack.LastOrDefault();
            if (top != null && top.GetType().GetCustomAttribute<ActivityAttribute>().NoHistory) stack.Remove(top);
            var activity = (Activity)Activator.CreateInstance(type);
            stack.Add(activity);
            Report("screen: " + type.Name);
            activity.Create();
        });

        internal static void Finish(Activity activity)
        {
            stack.Remove(activity);
            if (stack.Count > 0) return;
            Ended = true;
            Report("app ended");
        }

        /// <summary>
        /// The file of a resource id, found by its field name in the app's Resource class: a
        /// missing one throws, or gives null where <paramref name="required"/> is false.
        /// </summary>
        internal static string ResourceFile(string kind, int id, bool required = true)
        {
            string name = Name(kind, id);
            string file = name == null ? null : Directory.EnumerateFiles(
                Path.Combine(AppContext.BaseDirectory, "Resources", folders[kind]), name + ".*").FirstOrDefault();
            if (file == null && required) throw new FileNotFoundException("no " + kind + " resource " + (name ?? id.ToString()));
            return file;
        }

        static string Name(string kind, int id) => resource.GetNestedType(kind)?.GetFields()
            .FirstOrDefault(f => f.IsLiteral && (int)f.GetValue(null) == id)?.Name;

        /// <summary>
        /// Builds the layout's views: element names are the widget types, android:id takes the
        /// value of Resource.Id, layout_x and layout_y place a child.
        /// </summary>
        internal static View Inflate(int layout)
        {
            View Build(XElement element)
            {
                var view = (View)Activator.CreateInstance(typeof(View).Assembly.GetTypes()
                    .Single(t => t.Name == element.Name.LocalName && typeof(View).IsAssignableFrom(t)));
                string id = (string)element.Attribute(android + "id");
                if (id != null) view.Id = (int)resource.GetNestedType("Id").GetField(id.Substring(id.IndexOf('/') + 1)).GetValue(null);
                view.X = Position(element, "layout_x");
                view.Y = Position(element, "layout_y");
                if (view is ViewGroup group) foreach (XElement child in element.Elements()) group.Add(Build(child));
                return view;
            }
            return Build(XDocument.Load(ResourceFile("Layout", layout)).Root);
        }

        static float Position(XElement element, string name)
        {
            string value = (string)element.Attribute(android + name) ?? "0";
            return float.Parse(new string(value.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray()), CultureInfo.InvariantCulture);
        }

        static Type FindLauncher()
        {
            string android = typeof(Activity).Assembly.GetName().Name;
            foreach (string file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            {
                Assembly assembly;
                try { assembly = Assembly.LoadFrom(file); }
                catch (BadImageFormatException) { continue; }
                if (!assembly.GetReferencedAssemblies().Any(a => a.Name == android)) continue;
                Type launcher = assembly.GetTypes().FirstOrDefault(t =>
                    typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
                if (launcher != null) return launcher;
            }
            throw new InvalidOperationException("no activity is marked MainLauncher = true");
        }
    }
}
