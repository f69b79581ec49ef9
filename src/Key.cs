using UnityEngine;

//all key functionality is contained within this component, attached to non pickup key prefab
//fairly dumb and all the logic is in the lockOrb swtich
public class Key : MonoBehaviour
{
    public KeyInventoryItem inventoryItem;

    public void Start(){
        inventoryItem = GetComponent<KeyInventoryItem>();
    }
}
