using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each Setup call adds another click listener, and earlier ones stay attached when a pooled slot
/// is reused.
/// </summary>
public class InventorySlotUI : MonoBehaviour
{
    public Button button;
    public Image icon;
    public BaseInventoryItem item;
    protected ItemScrollListUI scrollList;

    public virtual void Setup(BaseInventoryItem item, ItemScrollListUI scrollList)
    {
        this.item = item;
        this.icon.sprite = item.icon;
        this.scrollList = scrollList;

        button.onClick.AddListener(OnEntrySelected);
    }

    void OnEntrySelected()
    {
        scrollList.SelectSlot(this);
    }
}
