/*
 * Shows a live table of the threads of a fixed set of processes, with one list group per process
 * and one row per thread giving its state and, for waiting threads, its wait reason. The
 * constructor builds the groups, then refreshes every 250 ms from a timer that runs on the form's
 * thread. Each refresh first drops rows whose thread has gone, then adds rows for new threads and
 * updates the state text in place. Three maps tie groups to processes and thread ids to rows, and
 * closing the form stops the timer and empties them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI.GUI
{
    public partial class ProcessInfo : Form
    {
        private readonly System.Timers.Timer refreshTimer;

        /// <summary>
        /// Keyed by the Process instances given to the constructor, so the sequence must yield the
        /// same objects each time it is enumerated.
        /// </summary>
        private readonly Dictionary<Process, ListViewGroup> processGroups = new Dictionary<Process, ListViewGroup>();
        private readonly Dictionary<ListViewGroup, Process> groupProcesses = new Dictionary<ListViewGroup, Process>();
        /// <summary>
        /// Keyed by thread id alone, across all groups.
        /// </summary>
        private readonly Dictionary<int, ListViewItem> threadItems = new Dictionary<int, ListViewItem>();

        public ProcessInfo(IEnumerable<Process> processes)
        {
            InitializeComponent();

            // Removes the sample groups and rows placed by the designer.
            ProcessInfoListView.Items.Clear();
            ProcessInfoListView.Groups.Clear();

            CreateProcessGroups(processes);

            // SynchronizingObject makes Elapsed run on the form's thread, where the list view may
            // be touched.
            refreshTimer = new System.Timers.Timer
            {
                AutoReset = true,
                Interval = 250,
                SynchronizingObject = this
            };
            refreshTimer.Elapsed += (s, e) => UpdateThreadInfo(processes);
            refreshTimer.Start();

            // Fills the table at once instead of waiting for the first tick.
            UpdateThreadInfo(processes);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // Stops the ticks so no refresh runs against the closed form.
            refreshTimer.Dispose();

            threadItems.Clear();
            groupProcesses.Clear();
            processGroups.Clear();
        }

        private void CreateProcessGroups(IEnumerable<Process> processes)
        {
            foreach (var process in processes)
            {
                var processGroup = new ListViewGroup(String.Format("Process: {0} / PID: {1}", process.ProcessName, process.Id));
                
                // Add throws if a process appears twice in the sequence.
                processGroups.Add(process, processGroup);
                groupProcesses.Add(processGroup, process);
                
                ProcessInfoListView.Groups.Add(processGroup);
            }
        }

        private void UpdateThreadInfo(IEnumerable<Process> processes)
        {
            // Drops each process's cached thread list, so every tick reads the threads as they are now.
            foreach (var process in processes) { process.Refresh(); }

            foreach (ListViewItem item in ProcessInfoListView.Items)
            {
                var group = item.Group;
                var process = groupProcesses[group];

                var found = false;
                foreach (ProcessThread thread in process.Threads)
                {
                    // A row with no Tag is matched as thread id 0.
                    if (thread.Id == (int)(item.Tag ?? 0))
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    threadItems.Remove((int)(item.Tag ?? 0));
                    item.Remove();
                }
            }

            foreach (var process in processes)
            {
                var processGroup = processGroups[process];

                foreach (ProcessThread thread in process.Threads)
                {
                    ListViewItem item;
                    if (!threadItems.TryGetValue(thread.Id, out item))
                    {
                        item = new ListViewItem(thread.Id.ToString(), processGroup) { Tag = thread.Id };
                        item.SubItems.Add("n/a");
                        item.SubItems.Add("n/a");
                        
                        threadItems.Add(thread.Id, item);

                        ProcessInfoListView.Items.Add(item);
                    }

                    var status = thread.ThreadState.ToString();
                    // Text is written only when it differs, so unchanged rows are left alone on
                    // each tick.
                    if (item.SubItems[1].Text != status) { item.SubItems[1].Text = status; }

                    // WaitReason is read only for threads in the Wait state, because the property
                    // throws for any other state.
                    var waitReason = thread.ThreadState == ThreadState.Wait ? thread.WaitReason.ToString() : "n/a";
                    if (item.SubItems[2].Text != waitReason) { item.SubItems[2].Text = waitReason; }
                }
            }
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
