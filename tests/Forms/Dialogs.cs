using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests.Forms
{
    /// <summary>
    /// Answers the next modal dialog a handler shows, as the user would, once the window loop is idle.
    /// </summary>
    internal static class Dialogs
    {
        /// <summary>
        /// Fill gets the modal form on top, answers and closes it, and returns false while it is
        /// not the awaited one.
        /// </summary>
        public static void Answer(Func<Form, bool> Fill)
        {
            EventHandler Idle = null;
            bool Filling = false;
            Idle = (Sender, Arguments) =>
            {
                // Answering a dialog runs the window loop, which raises Idle again meanwhile.
                if (Filling)
                {
                    return;
                }
                Filling = true;
                Form Dialog = Application.OpenForms.Cast<Form>().LastOrDefault(Open => Open.Modal);
                if (Dialog != null && Fill(Dialog))
                {
                    Application.Idle -= Idle;
                }
                Filling = false;
            };
            Application.Idle += Idle;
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
}
