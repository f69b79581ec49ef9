using System.Collections.Generic;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;
using Rewired;

/// <summary>
/// Holds items as instantiated children under the Weapons, Offhands, QuestItems, Upgrades,
/// Abilities and Keys containers. It keeps lists of their components and tracks ammo and the
/// equipped weapon.
/// </summary>
public class PlayerInventory : MonoBehaviour
{
    [SerializeField]
    public List<WeaponInventoryItem> weapons = new List<WeaponInventoryItem>();
    [SerializeField]
    public List<OffhandInventoryItem> offhands = new List<OffhandInventoryItem>();
    [SerializeField]
    public List<QuestInventoryItem> questItems = new List<QuestInventoryItem>();
    [SerializeField]
    public List<UpgradeInventoryItem> upgrades = new List<UpgradeInventoryItem>();
    [SerializeField]
    public List<AbilityInventoryItem> abilities = new List<AbilityInventoryItem>();
    [SerializeField]
    public List<KeyInventoryItem> keys = new List<KeyInventoryItem>();

    /// <summary>
    /// One slot per AmmoType. GiveBaselineAmmo relies on SetInitialLoadout's order: Light, Heavy,
    /// Shells, Energy, Explosive.
    /// </summary>
    public AmmoType[] ammo = new AmmoType[5]; 
    
    public BaseWeapon currentWeapon;
    int currentWeaponIndex;
    public int currentLumenite;
    public int currentScrap;

    public HealingFlask flaskInstance; 

    public GameObject pickaxePrefab;
    public GameObject handgunPrefab;
    public GameObject riflePrefab;
    public GameObject shotgunPrefab;
    public GameObject peggleGunPrefab;

    PlayerController pc;

    private void Awake() //we instantiate them at load because we don't want them to stay in game when we swap scenes, plus we can turn them off with ease.
    {
        // GameController.Instance and its pc must already exist when this Awake runs.
        pc = GameController.Instance.pc;

        // The loadout must come first. The weapons are then all unequipped and the Pistol-type one
        // equipped; if none exists, EquipWeapon only logs and returns false.
        SetInitialLoadout();
            foreach (WeaponInventoryItem item in weapons)
            {
                item.weapon.OnUnEquip();
            }
            EquipWeapon(BaseWeapon.WeaponType.Pistol);
    }
    void Update()
    {
        HandleInput();
    }
    private void HandleInput()
    {
        // GetKeyDown and GetButtonDown are true only on the press frame, so a held key acts once.
        // The first pressed key in this order wins.
        if (currentWeapon.currentState != BaseWeapon.WeaponState.Reloading)
        {
            if (Input.GetKeyDown(KeyCode.Alpha1))
            {
                EquipWeapon(BaseWeapon.WeaponType.Pickaxe);
            }
            else if (Input.GetKeyDown(KeyCode.Alpha2))
            {
                EquipWeapon(BaseWeapon.WeaponType.Pistol);
            }
            else if (Input.GetKeyDown(KeyCode.Alpha3))
            {
                EquipWeapon(BaseWeapon.WeaponType.Rifle);
            }
            else if (Input.GetKeyDown(KeyCode.Alpha4))
            {
                EquipWeapon(BaseWeapon.WeaponType.Shotgun);
            }
            else if (Input.GetKeyDown(KeyCode.Alpha5))
            {
                EquipWeapon(BaseWeapon.WeaponType.PeggleGun);
            }
            else if (pc.rewiredPlayer.GetButtonDown("Next Weapon"))
            {
                EquipNextWeapon();
            }
            else if (pc.rewiredPlayer.GetButtonDown("Previous Weapon"))
            {
                EquipPreviousWeapon();
            }
        }
    }

    void SetInitialLoadout()
    {
        // The second arguments match what GiveBaselineAmmo restores, so keep the two in step.
        ammo[0] = new AmmoType(AmmoType.AmmoTypes.Light, 100, 250); //set all the ammo types to what you start with.
        ammo[1] = new AmmoType(AmmoType.AmmoTypes.Heavy, 50, 250);
        ammo[2] = new AmmoType(AmmoType.AmmoTypes.Shells, 60, 200);
        ammo[3] = new AmmoType(AmmoType.AmmoTypes.Energy, 50, 250);
        ammo[4] = new AmmoType(AmmoType.AmmoTypes.Explosive, 15, 100);
        
        // Appended in order, so with an empty list the pickaxe takes slot 0 and the handgun slot
        // 1.
        AddWeaponToInventory(pickaxePrefab);
        AddWeaponToInventory(handgunPrefab);
    }

    public void GiveBaselineAmmo() //this gives ammo to the player for when they leave space, so that the enemies in the gauntlet are always killable
    {        
        // Sets rather than adds, so a larger stock drops back to these numbers.
        ammo[0].currentAmmo = 100; //set them back to what they start with                
        ammo[1].currentAmmo = 50;
        ammo[2].currentAmmo = 60;
        ammo[3].currentAmmo = 50;
        ammo[4].currentAmmo = 15;
    }

    /// <summary>
    /// weaponSlot must index weapons or the list throws. The old weapon is unequipped first, so an
    /// empty slot leaves nothing equipped and currentWeaponIndex unchanged.
    /// </summary>
    public bool EquipWeapon(int weaponSlot) //use this method to equip weapons from one weapon to the next
    {
        if (currentWeapon != null)
        {
            currentWeapon.OnUnEquip();
        }
        currentWeapon = weapons[weaponSlot].weapon; 

        if (currentWeapon == null)
        {
            Debug.Log("No weapon in slot:" + weaponSlot);
            return false;
        }

        currentWeaponIndex = weaponSlot;
        currentWeapon.OnEquip();

        return true;
    }

    /// <summary>
    /// Takes the first weapon of that type and unequips the old one only on a match, so a failed
    /// call keeps the current weapon.
    /// </summary>
    public bool EquipWeapon(BaseWeapon.WeaponType type)
    {
        for (int i = 0; i < weapons.Count; i++)
        {
            if (weapons[i].weapon.type == type)
            {
                if (currentWeapon != null)
                {
                    currentWeapon.OnUnEquip();
                }
                currentWeapon = weapons[i].weapon;
                currentWeaponIndex = i;
                currentWeapon.OnEquip();
                return true;
            }
        }
        Debug.Log("Weapon not found!");
        return false;
    }

    public void EquipNextWeapon() //cycles from the last weapon in the weapon inventory back to the first.
    {
        // Wraps around: with three weapons, next from index 2 gives 0 and previous from 0 gives 2.
        if (currentWeaponIndex == weapons.Count - 1)
        {
            EquipWeapon(0);
        }
        else
        {
            EquipWeapon(currentWeaponIndex + 1);
        }
    }

    public void EquipPreviousWeapon() //cycles from first in the weapon inventory back to the last.
    {
        if (currentWeaponIndex == 0)
        {
            EquipWeapon(weapons.Count - 1);
        }
        else
        {
            EquipWeapon(currentWeaponIndex - 1);
        }
    }


    public void AddAbilityToInventory(GameObject abilityPrefab)
    {
        for (int i = 0; i < abilities.Count; i++) //look through inventory for object
        {
            if (abilities[i].name == abilityPrefab.name) //if it already exists, no reason to add it twice, so just return out of here.
            {
                return;
            }
        }
        //instantiate the prefab at the ability inventory spot, and give a reference of that to the inventory so it can be used with things like equipping/dropping
        var objectInstance = Instantiate<GameObject>(abilityPrefab, this.transform.Find("Abilities"));
        // Cutting 7 characters strips the "(Clone)" that Instantiate appends, so "Rifle(Clone)"
        // becomes "Rifle". The name lookups below depend on this.
        var strNum = objectInstance.name.Length;
        objectInstance.name = objectInstance.name.Substring(0, strNum - 7);
        abilities.Add(objectInstance.GetComponent<AbilityInventoryItem>());
        // Abilities, offhands, quest items and upgrades are equipped on pickup. Weapons are added
        // unequipped and wait for EquipWeapon.
        objectInstance.GetComponent<BaseAbility>().OnEquip();
    }

    public AbilityInventoryItem GetAbilityFromInventory(string name)
    {
        for (int i = 0; i < abilities.Count; i++)
        {
            // Matches the GameObject name, so pass the prefab name without "(Clone)". The first
            // match wins.
            if (abilities[i].name == name) { return abilities[i]; }
        }
        // Returns null when the item is absent, so callers must check before use.
        Debug.Log("Item not found in inventory! Can't get a reference.");
        return null;
    }
    public void RemoveAbilityFromInventory(AbilityInventoryItem ability)
    {

    }

    public void AddWeaponToInventory(GameObject weaponPrefab)
    {
        for (int i = 0; i < weapons.Count; i++) //look through inventory for object
        {
            if (weapons[i].name == weaponPrefab.name) //if it already exists, no reason to add it twice, so just return out of here.
            {
                return;
            }
        }
        //instantiate the prefab at the weapon inventory spot, and give a reference of that to the inventory so it can be used with things like equipping/dropping
        var weaponInstance = Instantiate<GameObject>(weaponPrefab, this.transform.Find("Weapons"));
        var strNum = weaponInstance.name.Length;
        weaponInstance.name = weaponInstance.name.Substring(0, strNum - 7);
        weapons.Add(weaponInstance.GetComponent<WeaponInventoryItem>());
        weaponInstance.GetComponent<BaseWeapon>().OnUnEquip();
    }

    public void RemoveWeaponFromInventory(WeaponInventoryItem weapon)
    {

    }

    public void AddOffhandToInventory(GameObject offhandPrefab)
    {
        for (int i = 0; i < offhands.Count; i++) //look through inventory for object
        {
            if (offhands[i].name == offhandPrefab.name) //if it already exists, no reason to add it twice, so just return out of here.
            {
                return;
            }
        }
        //instantiate the prefab at the offhand inventory spot, and give a reference of that to the inventory so it can be used with things like equipping/dropping
        var objectInstance = Instantiate<GameObject>(offhandPrefab, this.transform.Find("Offhands"));
        var strNum = objectInstance.name.Length;
        objectInstance.name = objectInstance.name.Substring(0, strNum - 7);
        offhands.Add(objectInstance.GetComponent<OffhandInventoryItem>());
        objectInstance.GetComponent<BaseOffhandItem>().OnEquip();
    }

    public void RemoveOffhandFromInventory(OffhandInventoryItem offhand)
    {

    }

    public void AddQuestItemToInventory(GameObject questItemPrefab)
    {
        for (int i = 0; i < this.transform.childCount; i++) //look through inventory for object
        {
            if (this.transform.GetChild(i).gameObject == questItemPrefab) //if it already exists, no reason to add it twice, so just return out of here.
            {
                return;
            }
        }
        //instantiate the prefab at the quest item inventory spot, and give a reference of that to the inventory so it can be used with things like equipping/dropping
        var objectInstance = Instantiate<GameObject>(questItemPrefab, this.transform.Find("QuestItems"));
        var strNum = objectInstance.name.Length;
        objectInstance.name = objectInstance.name.Substring(0, strNum - 7);
        questItems.Add(objectInstance.GetComponent<QuestInventoryItem>());
        objectInstance.GetComponent<BaseQuestItem>().OnEquip();
    }

    public QuestInventoryItem GetQuestItemFromInventory(string name)
    {
        for (int i = 0; i < questItems.Count; i++)
        {
            if (questItems[i].name == name) { return questItems[i]; }
        }
        Debug.Log("Item not found in inventory! Can't get a reference.");
        return null;
    }

    public void RemoveQuestItemFromInventory(string name)
    {
        for (int i = 0; i < questItems.Count; i++)
        {
            QuestInventoryItem tempItem = questItems[i];
            if (tempItem.name == name)
            {
                // Removing while iterating works here because the method returns right after.
                // Destroy takes effect at the end of the frame.
                questItems.Remove(tempItem);
                Destroy(tempItem.gameObject);
                return;
            }
        }
        Debug.Log("Item not found in inventory! Can't remove.");
    }

    public void AddUpgradeItemToInventory(GameObject upgradePrefab)
    {
        for (int i = 0; i < this.transform.childCount; i++) //look through inventory for object
        {
            if (this.transform.GetChild(i).gameObject == upgradePrefab) //if it already exists, no reason to add it twice, so just return out of here.
            {
                return;
            }
        }
        //instantiate the prefab at the upgrade inventory spot, and give a reference of that to the inventory so it can be used with things like equipping/dropping
        var upgradeInstance = Instantiate<GameObject>(upgradePrefab, this.transform.Find("Upgrades"));
        var strNum = upgradeInstance.name.Length;
        upgradeInstance.name = upgradeInstance.name.Substring(0, strNum - 7);
        upgrades.Add(upgradeInstance.GetComponent<UpgradeInventoryItem>());
        upgradeInstance.GetComponent<BaseUpgrade>().OnEquip();        
    }

    public void RemoveUpgradeItemFromInventory(UpgradeInventoryItem upgrade)
    {

    }

    public void AddKeyToInventory(GameObject keyPrefab, string name)
    {
        for (int i = 0; i < this.transform.childCount; i++) //look through inventory for object
        {
            if (this.transform.GetChild(i).gameObject == keyPrefab) //if it already exists, no reason to add it twice, so just return out of here.
            {
                return;
            }
        }
        // Keys are only stored, never equipped.
        var KeyObj = Instantiate<GameObject>(keyPrefab, this.transform.Find("Keys")); //find the container of where the key should go
        var strNum = KeyObj.name.Length;
        KeyObj.name = KeyObj.name.Substring(0, strNum - 7);

        var inventoryKey = KeyObj.GetComponent<KeyInventoryItem>(); //get a reference to the thing that should be put in the inventory
        // HasKey matches this keyName, not the object's name.
        inventoryKey.keyName = name; //set its name so that we can check it in the puzzle door
        keys.Add(inventoryKey); //and add it to the list.
    }

    public bool HasAbility(string name)
    {
        for (int i = 0; i < abilities.Count; i++)
        {
            if (abilities[i].name == name)
            {
                return true;
            }
        }
        return false;
    }

    public bool HasQuestItem(string name)
    {
        for (int i = 0; i < questItems.Count; i++)
        {
            if (questItems[i].name == name)
            {
                return true;
            }
        }
        return false;

    }

    /// <summary>
    /// Each Has method returns on the first match, and an empty list gives false.
    /// </summary>
    public bool HasKey(string name)
    {
        for (int i = 0; i < keys.Count; i++)
        {
            if (keys[i].keyName == name)
            {
                return true;
            }
        }
        return false;
    }
}
