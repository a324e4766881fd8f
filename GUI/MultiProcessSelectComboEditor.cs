/*
 * Wraps a multi-select process combo with a text box that holds the chosen process names as one
 * semicolon-separated string. Picks made in the combo are copied into the box as text, and callers
 * read and write that text through SetProcesses and GetProcesses rather than through the combo's
 * checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;

using VALSALOR.Tools.ProcessMonitoring.ProcessExtensions;

namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI.GUI
{
    public partial class MultiProcessSelectComboEditor : UserControl
    {
        public MultiProcessSelectComboEditor()
        {
            InitializeComponent();

            // Both events copy the combo's checked-item text into the box, so the box follows
            // picks made while the list is open and again after it closes.
            AdditionalProcessesSelectDropbox.SelectionChanged  += (s, e) => AdditionalProcessesSelect.Text = AdditionalProcessesSelectDropbox.Text;
            AdditionalProcessesSelectDropbox.AfterCloseUp += (s, e) => AdditionalProcessesSelect.Text = AdditionalProcessesSelectDropbox.Text;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Sizes the box once at creation, since Resize need not have fired by then.
            MultiProcessSelectComboEditorResize(this, new EventArgs());
        }

        void MultiProcessSelectComboEditorResize(object sender, EventArgs e)
        {
            // Leaves the rightmost 20 pixels of the combo, which sits under the box, uncovered.
            AdditionalProcessesSelect.Width = AdditionalProcessesSelectDropbox.Width - 20;
        }

        public void SetProcesses(IEnumerable<string> processNames)
        {
            if (processNames == null) { return; }

            var sb = new System.Text.StringBuilder();
            // Joins with "; " and no trailing separator, so a and b give "a; b"; an empty sequence
            // empties the box, while null leaves it unchanged.
            foreach (var proc in processNames)
            {
                if (sb.Length > 0) { sb.Append("; "); }
                sb.Append(proc);
            }

            AdditionalProcessesSelect.Text = sb.ToString();
        }

        public IEnumerable<string> GetProcesses()
        {
            // Splits at each ';' without trimming, so the pieces keep any spaces around them.
            return AdditionalProcessesSelect.Text.Split(';');
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
