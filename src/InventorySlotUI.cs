using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each Setup call replaces the click listener, so a reused pooled slot selects once per click.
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

        button.onClick.RemoveListener(OnEntrySelected);
        button.onClick.AddListener(OnEntrySelected);
    }

    void OnEntrySelected()
    {
        scrollList.SelectSlot(this);
    }
}
