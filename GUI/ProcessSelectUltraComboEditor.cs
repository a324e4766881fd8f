/*
 * Extends an Infragistics combo editor to pick running processes, either one at a time or several
 * through check boxes. AllowMultiSelect switches between the modes, and the get and set methods
 * work in whichever mode is active, each single-value method deferring to its list counterpart in
 * multi mode and the reverse in single mode. Setting a selection reloads the process list first,
 * and every drop-down reloads it again while keeping the current picks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

using VALSALOR.Tools.ProcessMonitoring.ProcessExtensions;

namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI.GUI
{
    public class ProcessSelectUltraComboEditor : UltraComboEditor
    {
        public bool AllowMultiSelect
        {
            // Multi-select is on exactly when check boxes are shown.
            get { return CheckedListSettings.CheckBoxStyle != CheckStyle.None; }
            set { CheckedListSettings.CheckBoxStyle = value ? CheckStyle.CheckBox : CheckStyle.None; }
        }

        public ProcessNameAndId GetSelectedProcess()
        {
            if (AllowMultiSelect == false)
            {
                if (SelectedItem == null || SelectedItem.ListObject == null) { return ProcessNameAndId.Empty; }
                return (ProcessNameAndId)SelectedItem.ListObject;
            }

            var selectedProcessesEnum = GetSelectedProcesses().GetEnumerator();
            // In multi mode the first checked item is returned, or Empty when none is checked.
            if (selectedProcessesEnum.MoveNext()) { return selectedProcessesEnum.Current; }

            return ProcessNameAndId.Empty;
        }

        public void SetSelectedProcess(ProcessNameAndId processNameAndId)
        {
            if (AllowMultiSelect == false)
            {
                // Reloads first so that a process started since the last load can be found.
                RefreshProcessList();
                foreach (var item in Items)
                {
                    // Matching uses ProcessNameAndId.Equals; if nothing matches, this loop selects
                    // no item.
                    if (item.ListObject.Equals(processNameAndId))
                    {
                        SelectedItem = item;
                        break;
                    }
                }
            }
            else
            {
                SetSelectedProcesses(new List<ProcessNameAndId>(1) { processNameAndId });
            }
        }

        public IEnumerable<ProcessNameAndId> GetSelectedProcesses()
        {
            // Returns a filled list, not a lazy sequence, so the result stays valid after
            // RefreshProcessList replaces the items, which OnBeforeDropDown relies on.
            var processes = new List<ProcessNameAndId>(CheckedItems.Count); 

            if (AllowMultiSelect)
            {
                foreach (ValueListItem selected in CheckedItems)
                {
                    processes.Add((ProcessNameAndId)selected.ListObject);
                }
            }
            else
            {
                // In single mode this gives one element, Empty when nothing is selected;
                // GetSelectedProcess does not call back here in that mode, so the two never
                // recurse.
                processes.Add(GetSelectedProcess());
            }

            return processes;
        }

        public void SetSelectedProcesses(IEnumerable<ProcessNameAndId> processNameAndIds)
        {
            if (AllowMultiSelect == true)
            {
                RefreshProcessList();
                foreach (var item in Items)
                {
                    // Every item is unchecked first, so only the given processes end up checked;
                    // each item is compared with every given value.
                    item.CheckState = CheckState.Unchecked;

                    foreach (ProcessNameAndId processNameAndId in processNameAndIds)
                    {
                        if (item.ListObject.Equals(processNameAndId))
                        {
                            item.CheckState = CheckState.Checked;
                            break;
                        }
                    }
                }
            }
            else
            {
                // Only the first element is used, and an empty sequence leaves the selection as it
                // is.
                var processNameAndIdEnum = processNameAndIds.GetEnumerator();
                if (processNameAndIdEnum.MoveNext()) { SetSelectedProcess(processNameAndIdEnum.Current); }
                processNameAndIdEnum.Dispose();
            }
        }

        private void RefreshProcessList()
        {
            // Skipped in the designer, so no live process list is loaded at design time.
            if (DesignMode == false)
            {
                DataSource = ProcessExtensions.ProcessExtensions.GetProcessNamesAndIds(System.Diagnostics.Process.GetProcesses());
                DisplayMember = "DisplayText";
                SortStyle = ValueListSortStyle.AscendingByValue;
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            CheckedListSettings.CheckBoxAlignment = ContentAlignment.MiddleLeft;
            CheckedListSettings.EditorValueSource = EditorWithComboValueSource.CheckedItems;
            CheckedListSettings.ListSeparator = ";  ";
            CheckedListSettings.ItemCheckArea = ItemCheckArea.Item;
            MaxDropDownItems = 25;
            // Matches the list width to the control's width at creation; later resizes do not
            // change it.
            DropDownListWidth = Width;

            RefreshProcessList();
        }

        protected override void OnBeforeDropDown(CancelEventArgs args)
        {
            base.OnBeforeDropDown(args);

            // Reloads before every drop-down, so the list shows processes started since the last
            // one. The new items lose their checks and selection, so those are set again.
            SetSelectedProcesses(GetSelectedProcesses());
        }
    }
}
