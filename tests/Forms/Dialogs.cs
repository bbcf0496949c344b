using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit.Sdk;

[assembly: Tests.Forms.EndLookers]

namespace Tests.Forms
{
    /// <summary>
    /// Answers the next modal dialog a handler shows, as the user would, once the window loop is idle.
    /// </summary>
    internal static class Dialogs
    {
        /// <summary>
        /// The lookers started in the running test, stopped as it ends (EndLookersAttribute).
        /// </summary>
        private static readonly List<Timer> m_Lookers = new List<Timer>();

        /// <summary>
        /// Fill gets the modal form on top, answers and closes it, and returns false while it is
        /// not the awaited one. A timer looks for the dialog and posts Fill to the window loop, so
        /// Fill runs outside the tick (a tick inside a dialog's loop would not tick again). The
        /// timer is returned, to be stopped when the dialog need not come; it stops at the latest
        /// as the test ends.
        /// </summary>
        public static Timer Answer(Func<Form, bool> Fill)
        {
            var Poster = new Control();
            _ = Poster.Handle;
            bool Posted = false;
            var Looker = new Timer { Interval = 100 };
            Looker.Tick += (Sender, Arguments) =>
            {
                Form Dialog = Application.OpenForms.Cast<Form>().LastOrDefault(Open => Open.Modal);
                if (Posted || Dialog == null)
                {
                    return;
                }
                Posted = true;
                Poster.BeginInvoke((Action)(() =>
                {
                    if (Fill(Dialog))
                    {
                        Looker.Stop();
                    }
                    else
                    {
                        Posted = false;
                    }
                }));
            };
            Looker.Start();
            m_Lookers.Add(Looker);
            return Looker;
        }

        internal static void EndLookers()
        {
            m_Lookers.ForEach(Looker => Looker.Stop());
            m_Lookers.Clear();
        }

        /// <summary>
        /// Types ThePath into the next file dialog and clicks its Open/Save button (under Mono the
        /// dialog's window is a form that holds the dialog as its owner).
        /// </summary>
        public static void AnswerFile(string ThePath)
        {
            Answer(Dialog =>
            {
                object Owner = Field(Dialog, "owner");
                if (!(Owner is FileDialog))
                {
                    return false;
                }
                ((Control)Field(Owner, "fileNameComboBox")).Text = ThePath;
                ((Button)Field(Owner, "openSaveButton")).PerformClick();
                return true;
            });
        }

        private static object Field(object TheObject, string TheName)
        {
            for (Type Type = TheObject.GetType(); Type != null; Type = Type.BaseType)
            {
                FieldInfo Found = Type.GetField(TheName, BindingFlags.Instance | BindingFlags.NonPublic);
                if (Found != null)
                {
                    return Found.GetValue(TheObject);
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Stops the dialog lookers of each test as it ends, so that none answers a later test's dialog.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    internal sealed class EndLookersAttribute : BeforeAfterTestAttribute
    {
        public override void After(MethodInfo TheTest)
        {
            Dialogs.EndLookers();
        }
    }
}
