using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace XML_Orders_Submitter_Tests
{
    /// <summary>
    /// Works a shown form as a user does: clicks its buttons, reads its controls, and answers the
    /// modal dialogs that open meanwhile (message boxes, the Add Item dialog).
    /// </summary>
    internal sealed class FormDriver : IDisposable
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly Timer timer = new Timer { Interval = 100 };
        private readonly List<Form> seen = new List<Form>();

        /// <summary>The text of each message box shown, in order.</summary>
        public readonly List<string> Messages = new List<string>();

        /// <summary>The answer given to message boxes.</summary>
        public DialogResult Answer = DialogResult.Yes;

        /// <summary>Run on any other dialog that opens.</summary>
        public Action<Form> OnDialog;

        public FormDriver()
        {
            timer.Tick += (sender, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !seen.Contains(f)).ToList())
                {
                    seen.Add(dialog);
                    if (dialog.GetType().Name == "MessageBoxForm")
                    {
                        Messages.Add((string)dialog.GetType().GetField("msgbox_text", Members).GetValue(dialog));
                        dialog.DialogResult = Answer;
                    }
                    else if (OnDialog != null)
                    {
                        OnDialog(dialog);
                    }
                }
            };
            timer.Start();
        }

        public static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Members).GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, Members).Invoke(owner, args);
        }

        /// <summary>The items grid's rows other than the new-item row, as "SKU xQty".</summary>
        public static string[] ItemsShown(Form form)
        {
            return Get<DataGridView>(form, "itemsGridView").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => r.Cells["SKU"].Value + " x" + r.Cells["Qty"].Value).ToArray();
        }

        public static void Click(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
            Application.DoEvents();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
