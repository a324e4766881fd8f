// Stand-in for the Infragistics combo editor: only the members that this project calls, built on
// the Windows Forms ComboBox. Check boxes show as "[x] " before an item's text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win
{
    public enum CheckStyle { None, CheckBox }

    public enum EditorWithComboValueSource { CheckedItems }

    public enum ItemCheckArea { Item }

    public enum ValueListSortStyle { None, AscendingByValue }

    public class ValueListItem
    {
        private readonly UltraComboEditor owner;

        internal ValueListItem(UltraComboEditor owner, object listObject, string displayText)
        {
            this.owner = owner;
            ListObject = listObject;
            DisplayText = displayText;
        }

        public object ListObject { get; }

        public string DisplayText { get; }

        public CheckState CheckState { get; set; }

        public override string ToString()
        {
            if (owner.CheckedListSettings.CheckBoxStyle == CheckStyle.None) { return DisplayText; }
            return (CheckState == CheckState.Checked ? "[x] " : "[ ] ") + DisplayText;
        }
    }
}

namespace Infragistics.Win.UltraWinEditors
{
    public class CheckedListSettings
    {
        public CheckStyle CheckBoxStyle { get; set; }

        public ContentAlignment CheckBoxAlignment { get; set; }

        public EditorWithComboValueSource EditorValueSource { get; set; }

        public ItemCheckArea ItemCheckArea { get; set; }

        public string ListSeparator { get; set; } = ", ";
    }

    /// <summary>
    /// Items come from DataSource, shown by DisplayMember. With check boxes, picking an item
    /// toggles its check, and Text is the checked items joined by the list separator.
    /// </summary>
    public class UltraComboEditor : ComboBox, ISupportInitialize
    {
        private object dataSource;
        private string displayMember;
        private ValueListSortStyle sortStyle;

        public CheckedListSettings CheckedListSettings { get; } = new CheckedListSettings();

        public new object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; FillItems(); }
        }

        public new string DisplayMember
        {
            get { return displayMember; }
            set { displayMember = value; FillItems(); }
        }

        public ValueListSortStyle SortStyle
        {
            get { return sortStyle; }
            set { sortStyle = value; FillItems(); }
        }

        public int DropDownListWidth
        {
            get { return DropDownWidth; }
            set { DropDownWidth = value; }
        }

        public new IEnumerable<ValueListItem> Items
        {
            get { return base.Items.Cast<ValueListItem>(); }
        }

        public List<ValueListItem> CheckedItems
        {
            get { return Items.Where(item => item.CheckState == CheckState.Checked).ToList(); }
        }

        public new ValueListItem SelectedItem
        {
            get { return (ValueListItem)base.SelectedItem; }
            set { base.SelectedItem = value; }
        }

        public override string Text
        {
            get
            {
                if (CheckedListSettings.CheckBoxStyle == CheckStyle.None) { return base.Text; }
                return string.Join(CheckedListSettings.ListSeparator, CheckedItems.Select(item => item.DisplayText));
            }
            set { base.Text = value; }
        }

        public event EventHandler SelectionChanged;

        public event EventHandler AfterCloseUp;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected virtual void OnBeforeDropDown(CancelEventArgs args)
        {
        }

        protected override void OnDropDown(EventArgs e)
        {
            // The Cancel flag that an override sets is ignored in this stub, so the list still
            // drops down. In Infragistics, cancelling BeforeDropDown keeps the list closed.
            OnBeforeDropDown(new CancelEventArgs());
            base.OnDropDown(e);
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            AfterCloseUp?.Invoke(this, e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            var item = SelectedItem;
            if (CheckedListSettings.CheckBoxStyle != CheckStyle.None)
            {
                // A pick toggles the item's check and leaves nothing selected.
                if (item == null) { return; }
                item.CheckState = item.CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
                SelectedIndex = -1;
            }

            SelectionChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Rebuilds the items from the data source. Text stays; the new items are unchecked.
        /// </summary>
        private void FillItems()
        {
            var text = base.Text;
            var items = ((IEnumerable)dataSource ?? new object[0]).Cast<object>()
                .Select(o => new ValueListItem(this, o, string.IsNullOrEmpty(displayMember) ? o.ToString() : Convert.ToString(TypeDescriptor.GetProperties(o)[displayMember].GetValue(o))));
            if (sortStyle != ValueListSortStyle.None) { items = items.OrderBy(item => item.DisplayText, StringComparer.CurrentCultureIgnoreCase); }

            BeginUpdate();
            base.Items.Clear();
            base.Items.AddRange(items.ToArray());
            EndUpdate();
            base.Text = text;
        }
    }
}
