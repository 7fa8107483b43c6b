/*
 * Keeps at most one open form per form type. The first request for a type creates the form with
 * the given constructor arguments, records it and sets its owner; later requests return the
 * recorded form. When that form closes, its handler unhooks itself and drops the entry, so the
 * next request builds a fresh form.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Mitero.Library.Components
{
    class SingletonFormProvider
    {
        static Dictionary<System.Type, System.Windows.Forms.Form> mTypeFormLookup = new Dictionary<System.Type, System.Windows.Forms.Form>();
        public static T GetInstance<T>(System.Windows.Forms.Form owner) where T : System.Windows.Forms.Form
        {
            // A null args array makes Activator.CreateInstance use the parameterless constructor.
            return GetInstance<T>(owner, null);
        }
        public static T GetInstance<T>(System.Windows.Forms.Form owner, params object[] args) where T : System.Windows.Forms.Form
        {
            if (!mTypeFormLookup.ContainsKey(typeof(T)))
            {
                System.Windows.Forms.Form newform = (System.Windows.Forms.Form)System.Activator.CreateInstance(typeof(T), args);
                mTypeFormLookup.Add(typeof(T), newform);
                // The owner is applied only when the form is created; owners passed on later calls
                // are ignored.
                newform.Owner = owner;
                newform.FormClosed += new FormClosedEventHandler(remover);

            }
            return (T)mTypeFormLookup[typeof(T)];
        }

        static void remover(object sender, FormClosedEventArgs e)
        {
            System.Windows.Forms.Form f = sender as System.Windows.Forms.Form;
            if (f == null)
                return;
            f.FormClosed -= new FormClosedEventHandler(remover);
            // The form was created from typeof(T), so its runtime type matches the dictionary key.
            mTypeFormLookup.Remove(f.GetType());
        }
    }
}
