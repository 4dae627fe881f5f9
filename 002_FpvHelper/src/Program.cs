/*
 * Starts the Windows Forms app and localizes its UI. A text file named after the current UI
 * culture is read as lines, and ImportTexts walks a form's control tree and looks up each
 * control's key in those lines. A key is the chain of braced control names joined by commas and
 * ending in "=". An optional "TT:" line right after an entry supplies that control's tooltip.
 * LoadLanguageFile returns null when no file can be read.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace FpvHelper
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }

        public static string[] LoadLanguageFile()
        {
            try
            {
                // The first attempt uses the full culture name from the startup folder, for
                // example "de-DE.txt".
                string langFile = Application.StartupPath + "\\" + System.Threading.Thread.CurrentThread.CurrentUICulture.Name + ".txt";
                string[] lines = File.ReadAllLines(langFile);
                return lines;
            }
            catch
            {
                try
                {
                    // The fallback uses only the first two letters of the culture name, so "de-DE"
                    // becomes "de.txt".
                    string langFile = Application.StartupPath + "\\" + System.Threading.Thread.CurrentThread.CurrentUICulture.Name.Substring(0, 2) + ".txt";
                    string[] lines = File.ReadAllLines(langFile);
                    return lines;
                }
                catch
                {

                }
            }
            return null;
        }

        public static void ExportTexts(Form form, ToolTip tt)
        {
            foreach (Control ctrl in form.Controls)
            {
                ExportTexts(ctrl, "{" + form.Name + "}", tt);
            }
        }

        public static void ExportTexts(Control ctrl, string prefix, ToolTip tt)
        {
            if (ctrl.Controls != null && ctrl.Controls.Count > 0)
            {
                foreach (Control subctrl in ctrl.Controls)
                {
                    ExportTexts(subctrl, prefix + ",{" + ctrl.Name + "}", tt);
                }
            }
        }

        public static void ImportTexts(Form form, string[] textDefinitions, ToolTip tt)
        {
            string toolTip;
            // The form's own entry has no prefix, for example "{Form1}=".
            form.Text = GetImportText(textDefinitions, "{" + form.Name + "}=", form.Text, out toolTip);

            foreach (Control ctrl in form.Controls)
            {
                ImportTexts(ctrl, "{" + form.Name + "}", textDefinitions, tt);
            }
        }

        public static void ImportTexts(Control ctrl, string prefix, string[] textDefinitions, ToolTip tt)
        {
            string toolTip;
            // A ComboBox keeps its current text, but the lookup still runs so it can get a
            // tooltip.
            if (ctrl.GetType() != typeof(ComboBox))
                ctrl.Text = GetImportText(textDefinitions, prefix + ",{" + ctrl.Name + "}=", ctrl.Text, out toolTip);
            else
                GetImportText(textDefinitions, prefix + ",{" + ctrl.Name + "}=", ctrl.Text, out toolTip);

            if (!String.IsNullOrEmpty(toolTip))
            {
                tt.SetToolTip(ctrl, toolTip);
            }

            if (ctrl.Controls != null && ctrl.Controls.Count > 0)
            {
                foreach (Control subctrl in ctrl.Controls)
                {
                    // Each level appends its own name, so a button "btnOk" inside panel "pnl" on
                    // "Form1" gets the key "{Form1},{pnl},{btnOk}=".
                    ImportTexts(subctrl, prefix + ",{" + ctrl.Name + "}", textDefinitions, tt);
                }

            }
        }

        public static string GetImportText(string[] textDefinitions, string lookup, string def, out string tooltip)
        {
            tooltip = "";
            for (int i = 0; i < textDefinitions.Length; i++)
            {
                string line = textDefinitions[i];
                // This is a prefix match, and the first matching line wins.
                if (line.StartsWith(lookup))
                {
                    // The tooltip comes only from the line immediately after the match, without
                    // its "TT:" marker.
                    if (i < textDefinitions.Length - 1)
                        if (textDefinitions[i + 1].StartsWith("TT:"))
                            tooltip = textDefinitions[i + 1].Substring(3);

                    return line.Substring(lookup.Length).Trim();
                }
            }
            // When no key matches, the caller's existing text is returned, so that text stays
            // unchanged.
            return def;
        }
    }
}
