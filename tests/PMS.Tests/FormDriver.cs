using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PMS.Tests
{
    /// <summary>
    /// Runs form code on an STA thread and answers each message box it opens, so no modal box is
    /// left waiting. The texts of the boxes are handed back in the order they were shown. Another
    /// form that opens meanwhile is handed, once, to OnDialog.
    /// </summary>
    public static class FormDriver
    {
        public static Action<Form> OnDialog;

        /// <summary>
        /// A private field of a form or control, such as one of its controls.
        /// </summary>
        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static List<string> Run(Action action, params DialogResult[] answers)
        {
            List<Form> seen = new List<Form>();
            List<string> texts = new List<string>();
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.GetType().Name != "MessageBoxForm" && !seen.Contains(f)).ToList())
                    {
                        seen.Add(dialog);
                        if (OnDialog != null)
                        {
                            dialog.BeginInvoke(OnDialog, dialog);
                        }
                    }
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        FieldInfo field = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        texts.Add(field == null ? box.Text : (string)field.GetValue(box));
                        box.DialogResult = answers.Length >= texts.Count ? answers[texts.Count - 1] : DialogResult.OK;
                    }
                };
                timer.Start();
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                timer.Stop();
                timer.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            OnDialog = null;
            if (error != null)
            {
                throw new Exception("Form code failed", error);
            }
            return texts;
        }
    }
}
