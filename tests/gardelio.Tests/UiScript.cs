using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace gardelio.Tests
{
    /// <summary>
    /// Plays the user's part while a job shows its modal windows: the steps run one after another on
    /// a timer of the window loop, each tried again until it returns true. What a step does in a
    /// window is posted to that window's loop, so a window it opens runs its own loop while the
    /// script goes on. A step that throws, or a script that does not end in time, closes the open
    /// windows and fails the run.
    /// </summary>
    internal static class UiScript
    {
        private static Exception error;

        public static void Run(Action job, params Func<bool>[] steps)
        {
            var queue = new Queue<Func<bool>>(steps);
            error = null;
            var clock = Stopwatch.StartNew();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                try
                {
                    if (error == null && clock.Elapsed > TimeSpan.FromSeconds(60))
                    {
                        if (queue.Count == 0)
                            EndLoop();
                        throw new TimeoutException(queue.Count > 0
                            ? "The window script stopped at step " + (steps.Length - queue.Count + 1) + "."
                            : "The job did not end after the window script.");
                    }
                    if (error == null && queue.Count > 0 && queue.Peek()())
                        queue.Dequeue();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                if (error != null)
                    Fail(queue);
            };
            timer.Start();
            try
            {
                job();
                while (queue.Count > 0 && error == null)
                    Application.DoEvents();
            }
            finally
            {
                timer.Dispose();
            }
            if (error != null)
                throw new InvalidOperationException("The window script failed", error);
        }

        /// <summary>
        /// Ends a job's loop left running after the script with no window open, so that the run fails
        /// instead of waiting for ever. Mono ends a loop when its main window's handle goes, and that
        /// window is gone: a new window takes its place in the loop's context and goes.
        /// </summary>
        private static void EndLoop()
        {
            var thread = typeof(Application).GetNestedType("MWFThread", BindingFlags.NonPublic);
            var current = thread.GetProperty("Current", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
            var context = (ApplicationContext)thread.GetProperty("Context", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(current);
            var window = new Form();
            _ = window.Handle;
            context.MainForm = window;
            window.Dispose();
        }

        private static void Fail(Queue<Func<bool>> queue)
        {
            queue.Clear();
            foreach (var form in Application.OpenForms.Cast<Form>().Reverse().ToList())
                form.Close();
        }

        /// <summary>Runs an action in a window's loop, after the current step has returned.</summary>
        public static void Post(Control window, Action act)
        {
            window.BeginInvoke((MethodInvoker)(() =>
            {
                try
                {
                    act();
                }
                catch (Exception ex)
                {
                    error = error ?? ex;
                }
            }));
        }

        /// <summary>The open window of that type, or null.</summary>
        public static T Open<T>() where T : Form => Application.OpenForms.OfType<T>().LastOrDefault();

        /// <summary>A step that acts on the open window of that type once it is shown.</summary>
        public static Func<bool> On<T>(Action<T> act) where T : Form => () =>
        {
            var form = Open<T>();
            if (form == null || !form.Visible)
                return false;
            Post(form, () => act(form));
            return true;
        };

        /// <summary>The control or field a window keeps under that name.</summary>
        public static T Field<T>(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (var grandChild in All(child))
                    yield return grandChild;
            }
        }

        /// <summary>Clicks the button of a window that shows that text.</summary>
        public static void Click(Control parent, string text)
        {
            var button = All(parent).OfType<Button>().FirstOrDefault(b => b.Text == text && b.Visible && b.Enabled);
            if (button == null)
                throw new InvalidOperationException("No enabled button '" + text + "' in " + parent.Text);
            button.PerformClick();
        }

        /// <summary>Clicks the tool bar or menu item of a window that shows that text.</summary>
        public static void ClickItem(Control parent, string text)
        {
            var item = All(parent).OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).FirstOrDefault(i => i.Text == text && i.Enabled);
            if (item == null)
                throw new InvalidOperationException("No enabled item '" + text + "' in " + parent.Text);
            item.PerformClick();
        }

        /// <summary>A step that answers the open message box with the button of that text.</summary>
        public static Func<bool> Answer(string button) => () =>
        {
            var box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().FullName.Contains("MessageBox"));
            if (box == null || !box.Visible)
                return false;
            Post(box, () => Click(box, button));
            return true;
        };

        /// <summary>A step that picks a file in the open file dialog (the window Mono shows for it).</summary>
        public static Func<bool> PickFile(string fileName) => () =>
        {
            var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm");
            if (dialog == null || !dialog.Visible)
                return false;
            Post(dialog, () =>
            {
                All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                Click(dialog, All(dialog).OfType<Button>().Any(b => b.Text == "Open") ? "Open" : "Save");
            });
            return true;
        };
    }
}
