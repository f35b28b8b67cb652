using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    // Drives modal windows from a test: queued handlers run on the UI thread, inside the modal loop,
    // once a window of their type shows; message boxes are answered and their texts kept. The windows
    // seen are disposed at the next Reset, dialogs before their owners: left to Mono's finalizer, a
    // dialog may be disposed after its owner's images and the run ends in a GDI+ error.
    static class Ui
    {
        static readonly List<KeyValuePair<Type, Action<Form>>> pending = new List<KeyValuePair<Type, Action<Form>>>();
        static readonly Queue<DialogResult> answers = new Queue<DialogResult>();
        public static readonly List<string> Messages = new List<string>();
        static readonly List<Form> seen = new List<Form>();
        static Timer timer;

        /// <summary>Runs act on the next shown window of type T.</summary>
        public static void When<T>(Action<T> act) where T : Form
        {
            pending.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), f => act((T)f)));
            Start();
        }

        /// <summary>The answer to the next message box (otherwise OK or Yes).</summary>
        public static void Answer(DialogResult r) { answers.Enqueue(r); Start(); }

        public static void Reset() { DisposeForms(); pending.Clear(); answers.Clear(); Messages.Clear(); Start(); }

        public static void DisposeForms()
        {
            for (int i = seen.Count - 1; i >= 0; i--) seen[i].Dispose();
            seen.Clear();
        }

        /// <summary>A private field of a window, such as its text boxes and buttons.</summary>
        public static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        static void Start()
        {
            if (timer != null) return;
            timer = new Timer { Interval = 50 };
            timer.Tick += delegate { Tick(); };
            timer.Start();
        }

        static void Tick()
        {
            foreach (Form f in new List<Form>(EnumerateForms()))
            {
                if (!seen.Contains(f)) seen.Add(f);
                if (!f.Visible) continue;
                if (f.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
                    f.DialogResult = answers.Count > 0 ? answers.Dequeue() : DefaultAnswer(f);
                    return;
                }
                int i = pending.FindIndex(p => p.Key.IsInstanceOfType(f));
                if (i < 0) continue;
                Action<Form> act = pending[i].Value;
                pending.RemoveAt(i);
                act(f);
                return;
            }
        }

        static DialogResult DefaultAnswer(Form box)
        {
            var buttons = (MessageBoxButtons)box.GetType().GetField("msgbox_buttons", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
            return buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
        }

        static IEnumerable<Form> EnumerateForms()
        {
            foreach (Form f in Application.OpenForms) yield return f;
        }
    }
}
