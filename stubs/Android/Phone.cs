// Stand-in for Android (Mono.Android): the phone's host side, not an Android API. It launches the app's
// MainLauncher activity, runs the main thread, keeps the back stack, shows dialogs, toasts and the browser,
// prints each screen as text and takes the phone's commands (see README).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
    /// <summary>
    /// Building a Phone makes it Current, which every Android stub calls back into, so it must
    /// exist before any activity is made. Run posts an action to MainThread and waits for its
    /// pending count to drop to zero or for a 60-second wait to lapse. It then renders the top
    /// activity's visible views, dialog and queued messages as text, numbering views so Command can
    /// name them as #n. Ids resolve through the app's nested Resource classes by reflection.
    /// </summary>
    public class Phone
    {
        private readonly MainThread main;
        private readonly List<Activity> stack = new List<Activity>();
        private readonly List<string> messages = new List<string>();
        private readonly List<View> shown = new List<View>();
        private Assembly app;
        private Type resource;

        public Phone(int apiLevel = 19)
        {
            ApiLevel = apiLevel;
            Current = this;
            main = new MainThread(Crash);
        }

        public static Phone Current { get; private set; }
        public int ApiLevel { get; }
        public bool Closed { get; private set; }
        public Activity Top => stack.LastOrDefault();
        internal AlertDialog Dialog { get; set; }
        internal string AppDirectory => Path.GetDirectoryName(app.Location);

        // Runs the action on the main thread, waits until the app is idle, and returns the screen.
        public string Run(Action action)
        {
            main.Post(_ => action(), null);
            main.WaitIdle();
            return Screen();
        }

        // Shows the first screen as the app starts, then the screen once the app is idle.
        public string Launch(Assembly appAssembly)
        {
            string first = null;
            string last = Run(() =>
            {
                StartApp(appAssembly);
                first = Screen();
            });
            return first == last ? last : first + last;
        }

        public void StartApp(Assembly appAssembly)
        {
            app = appAssembly;
            resource = app.GetTypes().First(t => t.Name == "Resource" && t.DeclaringType == null);
            Closed = false;
            StartActivity(new Intent(null, app.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)));
        }

        public void Back()
        {
            if (!Closed && Dialog == null)
            {
                Top.OnBackPressed();
            }
        }

        // tap X, type X text, check X, item X N, back, ok, screen
        public string Command(string line)
        {
            var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return Screen();
            }
            if (words.Length == 1 && (words[0] == "back" || words[0] == "ok" || words[0] == "screen"))
            {
                return Run(words[0] == "back" ? Back : words[0] == "ok" ? Ok : () => { });
            }
            var view = words.Length > 1 ? FindShown(words[1]) : null;
            if (view == null)
            {
                return "? " + (words.Length > 1 ? "no view " + words[1] + " on the screen" : "tap X | type X text | check X | item X N | back | ok | screen | quit") + "\n";
            }
            switch (words[0])
            {
                case "tap":
                    return Run(() => view.PerformClick());
                case "type" when view is TextView text:
                    return Run(() => text.Text = words.Length > 2 ? words[2] : "");
                case "check" when view is CompoundButton box:
                    return Run(() => box.Checked = !box.Checked);
                case "item" when view is ListView list && words.Length > 2 && int.TryParse(words[2], out int n) && n >= 0 && n < list.Adapter.Count:
                    return Run(() => list.PerformItemClick(list, n, list.Adapter.GetItemId(n)));
                default:
                    return "? " + line + "\n";
            }
        }

        public string Screen()
        {
            var text = new StringBuilder();
            shown.Clear();
            if (Closed)
            {
                text.AppendLine("(app closed)");
            }
            else if (Top != null)
            {
                text.AppendLine("== " + Top.GetType().GetCustomAttribute<ActivityAttribute>()?.Label + " ==");
                if (Top.ActionBar.ShowCustom)
                {
                    Print(Top.ActionBar.CustomView, 1, text);
                }
                Print(Top.ContentView, 1, text);
            }
            if (Dialog != null)
            {
                text.AppendLine($"[Dialog] {Dialog.Title}: {Dialog.Message} [{Dialog.NeutralText}]");
            }
            lock (messages)
            {
                messages.ForEach(m => text.AppendLine(m));
                messages.Clear();
            }
            return text.ToString();
        }

        internal void Show(string message)
        {
            lock (messages)
            {
                messages.Add(message);
            }
        }

        internal void StartActivity(Intent intent)
        {
            if (intent.Action == Intent.ActionView)
            {
                Show("Browser: " + intent.Data);
                return;
            }
            if (Closed)
            {
                return;
            }
            var previous = Top;
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            stack.Add(activity);
            activity.Create();
            if (previous != null && previous.GetType().GetCustomAttribute<ActivityAttribute>().NoHistory)
            {
                stack.Remove(previous);
            }
            if (Top == activity)
            {
                activity.Resume();
            }
        }

        internal void Finish(Activity activity)
        {
            bool wasTop = Top == activity;
            stack.Remove(activity);
            if (stack.Count == 0)
            {
                Closed = true;
            }
            else if (wasTop)
            {
                Top.Resume();
            }
        }

        internal int? ResourceId(string kind, string name) =>
            (int?)ResourceClass(kind)?.GetField(name)?.GetValue(null);

        internal string LayoutFile(int id) => Path.Combine(AppDirectory, "Resources", "layout", ResourceName("Layout", id) + ".axml");

        internal string DrawableFile(int id)
        {
            string name = ResourceName("Drawable", id);
            var dir = Path.Combine(AppDirectory, "Resources", "drawable");
            return (name == null || !Directory.Exists(dir) ? null : Directory.GetFiles(dir, name + ".*").FirstOrDefault())
                ?? throw new Resources.NotFoundException($"Resource ID #0x{id:x}");
        }

        private void Ok()
        {
            var dialog = Dialog;
            Dialog = null;
            dialog?.Neutral?.Invoke(dialog, new DialogClickEventArgs());
        }

        private void Crash(Exception e)
        {
            Show("FATAL EXCEPTION: main\n" + e);
            stack.Clear();
            Closed = true;
        }

        private Type ResourceClass(string kind) => resource.GetNestedType(kind);

        private string ResourceName(string kind, int id) => ResourceClass(kind)?.GetFields().FirstOrDefault(f => (int)f.GetValue(null) == id)?.Name;

        private View FindShown(string name)
        {
            Screen();
            if (name.StartsWith("#") && int.TryParse(name.Substring(1), out int n))
            {
                return n > 0 && n <= shown.Count ? shown[n - 1] : null;
            }
            int? id = ResourceId("Id", name);
            return shown.FirstOrDefault(v => v.Id == id);
        }

        private void Print(View view, int depth, StringBuilder text, string prefix = "")
        {
            if (view == null || view.Visibility != ViewStates.Visible)
            {
                return;
            }
            shown.Add(view);
            text.Append(new string(' ', depth * 2)).Append($"{prefix}#{shown.Count} {view.GetType().Name}");
            if (view.Id != 0)
            {
                text.Append(' ').Append(ResourceName("Id", view.Id));
            }
            if (view is CompoundButton box)
            {
                text.Append(box.Checked ? " [x]" : " [ ]");
            }
            if (view is TextView label)
            {
                text.Append($" \"{label.Text}\"");
            }
            if (view is ProgressBar)
            {
                text.Append(" (working...)");
            }
            text.AppendLine();
            if (view is ListView list && list.Adapter != null)
            {
                for (int i = 0; i < list.Adapter.Count; i++)
                {
                    Print(list.Adapter.GetView(i, null, list), depth + 1, text, $"[{i}] ");
                }
            }
            else if (view is ViewGroup group)
            {
                group.Children.ForEach(child => Print(child, depth + 1, text));
            }
        }

        // The main thread: one thread under a SynchronizationContext, so that await comes back to it.
        // It counts queued work and outstanding async-void work, so that the host can wait until all is done.
        private class MainThread : SynchronizationContext
        {
            private readonly BlockingCollection<(SendOrPostCallback, object)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
            private readonly object gate = new object();
            private readonly Action<Exception> crash;
            private int pending;

            public MainThread(Action<Exception> crash)
            {
                this.crash = crash;
                new Thread(Loop) { IsBackground = true, Name = "main" }.Start();
            }

            /// <summary>
            /// Unlike the base SynchronizationContext, which hands work to the thread pool, this
            /// queues it for the one main thread and counts it as pending.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state)
            {
                Change(1);
                queue.Add((d, state));
            }

            /// <summary>
            /// The base methods do nothing; here they count async-void work so WaitIdle also waits
            /// for it.
            /// </summary>
            public override void OperationStarted() => Change(1);

            public override void OperationCompleted() => Change(-1);

            /// <summary>
            /// Returns this instance, not a fresh context as the base does, so copies share the
            /// queue and count.
            /// </summary>
            public override SynchronizationContext CreateCopy() => this;

            public void WaitIdle()
            {
                lock (gate)
                {
                    while (pending > 0 && Monitor.Wait(gate, TimeSpan.FromSeconds(60)))
                    {
                    }
                }
            }

            private void Loop()
            {
                SetSynchronizationContext(this);
                foreach (var (callback, state) in queue.GetConsumingEnumerable())
                {
                    try
                    {
                        callback(state);
                    }
                    catch (Exception e)
                    {
                        crash(e);
                    }
                    Change(-1);
                }
            }

            private void Change(int delta)
            {
                lock (gate)
                {
                    pending += delta;
                    if (pending == 0)
                    {
                        Monitor.PulseAll(gate);
                    }
                }
            }
        }
    }
}
