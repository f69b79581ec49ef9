/*
 * An inventory slot that also writes the item's name into a label after the base setup assigns the
 * item, icon and click listener.
 */
using UnityEngine;
using TMPro;

public class ItemEntryUI : InventorySlotUI
{
    public TextMeshProUGUI label;

    public override void Setup(BaseInventoryItem item, ItemScrollListUI scrollList)
    {
        base.Setup(item, scrollList);
        this.label.text = item.name;
    }

    void OnEntrySelected()
    {
        scrollList.SelectSlot(this);
    }
}
