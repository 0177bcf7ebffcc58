namespace CLIP.eForm.UI.Parts.DropDown
{
    /// <summary>
    /// Drop-down item: the text shown, the value stored, and the post parameters that a related
    /// drop-down sends when this item is chosen.
    /// </summary>
    public class Item
    {
        public Item(string itemText, string itemValue)
            : this(itemText, itemValue, string.Empty)
        {
        }

        public Item(string itemText, string itemValue, string relatePostParam)
        {
            ItemText = itemText;
            ItemValue = itemValue;
            RelatePostParam = relatePostParam;
        }

        public string ItemText { get; private set; }

        public string ItemValue { get; private set; }

        public string RelatePostParam { get; private set; }

        public override string ToString()
        {
            return ItemText;
        }
    }
}
