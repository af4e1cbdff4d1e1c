/*
 * A combo box that maps each added item's integer value to its list position, so callers can
 * select and read items by value instead of by index. Items and the map stay in step only while
 * they are filled through AddItem and emptied together through ClearItems.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ComboItems;

namespace ComboBoxes
{
    internal class ListItemSink : ComboBox
    {
        private Hashtable ItemList;

        public ListItemSink()
        {
            ItemList = new Hashtable();
        }

        public void ClearItems()
        {
            Items.Clear();
            ItemList.Clear();
        }

        public void AddItem(string text, int value)
        {
            int index = Items.Add(new ComboItem(text, value));
            // With duplicate values the first item's position is kept, so SelectByValue picks the
            // earliest match.
            if (!ItemList.Contains(value))
            {
                ItemList.Add(value, index);
            }
        }

        public void SelectByValue(int value)
        {
            bool found = false;
            int index = 0;
            if (ItemList.ContainsKey(value) && int.TryParse(ItemList[value].ToString(), out index) && index < Items.Count)
            {
                found = true;
            }
            if (found)
            {
                base.SelectedIndex = index;
                return;
            }
            // For an unknown value it falls back to the first item, or to no selection when the
            // list is empty.
            if (Items.Count > 0)
            {
                base.SelectedIndex = 0;
                return;
            }
            base.SelectedIndex = -1;
        }

        public int GetSelectedValue()
        {
            if (SelectedItem is ComboItem item)
            {
                return Convert.ToInt32(item.Value);
            }
            // 0 is also returned when no ComboItem is selected.
            return 0;
        }
    }
}
