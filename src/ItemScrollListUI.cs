/*
 * Lists itemList entries as pooled ItemEntryUI objects under contentPanel. RefreshDisplay returns
 * every child to the pool, then builds one entry per item. A clicked slot's item description is
 * shown through the UIManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemScrollListUI : MonoBehaviour
{
    public UIManager ui;
    public List<BaseInventoryItem> itemList;
    public Transform contentPanel;
    public SimpleObjectPool entryObjectPool;
    public InventorySlotUI selectedSlot;

    public void Start()
    {
        RefreshDisplay();
    }

    public void RefreshDisplay()
    {
        ClearList();
        AddEntries();
    }

    public void ClearList()
    {
        RemoveEntries();
    }

    void AddEntries()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            BaseInventoryItem itemEntry = itemList[i];
            GameObject entryObject = entryObjectPool.GetObject();
            entryObject.transform.SetParent(contentPanel);
            // Resets the scale after reparenting, since SetParent keeps the world scale by
            // default.
            entryObject.transform.localScale = Vector3.one;

            // Pooled objects must carry an ItemEntryUI, or GetComponent returns null and Setup
            // throws.
            entryObject.GetComponent<ItemEntryUI>().Setup(itemEntry, this);
        }
    }

    void RemoveEntries()
    {
        // Always takes child 0, so the loop ends only if ReturnObject removes that child from
        // contentPanel.
        while (contentPanel.childCount > 0)
        {
            GameObject toRemove = contentPanel.GetChild(0).gameObject;
            entryObjectPool.ReturnObject(toRemove);
        }
    }

    void AddItem(BaseInventoryItem itemToAdd, ItemScrollListUI list)
    {
        list.itemList.Add(itemToAdd);
    }

    void RemoveItem(BaseInventoryItem itemToRemove, ItemScrollListUI list)
    {
        // Walks backward so RemoveAt does not skip the next element. Every occurrence of the item
        // is removed.
        for (int i = list.itemList.Count - 1; i >= 0; i--)
        {
            if (list.itemList[i] == itemToRemove)
            {
                list.itemList.RemoveAt(i);
            }
        }
    }

    public void SelectSlot(InventorySlotUI slot)
    {
        selectedSlot = slot;
        // The slot must have an item set by Setup, and ui must be assigned.
        ui.descriptionText.text = slot.item.description;
    }
}
