/*
 * Holds references to the HUD, prompt and inventory elements and switches them on and off in
 * groups. Dialogue, toast, sign, location, interact and inventory prompts each have enable,
 * disable and setter methods. DisableAllUIPrompts hides the prompts and power-orb timers, and
 * DisableAllUI also hides the HUD panels, crosshair and interact text. EnableGameplayUI re-enables
 * the HUD and crosshair. Update only advances the location banner timer, and opening the inventory
 * rebuilds its slots, scroll list and counters from PlayerInventory and PlayerStats.
 */
using Sirenix.OdinInspector;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    [Title("Fade To Black Canvas")]
    public Canvas fadeToBlackCanvas;
    public Image fadeToBlack;

    [Title("Dialogue Panel")]
    public Image dialoguePanel; //Small UI panel where dialogue takes place
    public TextMeshProUGUI nameText;
    public TextMeshProUGUI dialogueText;

    [Title("Toast Panel")]
    public Image toastPanel; //UI element that appears over head of the NPC
    public Image toastIconBG;
    public Image toastIcon;
    public TextMeshProUGUI toastText;
    public TextMeshProUGUI toastPrompt;

    [Title("Readable Sign Panel")]
    public TextMeshProUGUI signText;

    [Title("Location Name Panel")]
    public TextMeshProUGUI locationText;
    /// <summary>
    /// Seconds the location text has been visible. It is reset to zero whenever the text is shown
    /// or hidden.
    /// </summary>
    public float locationTimer;
    /// <summary>
    /// Seconds the location text stays up before UpdateLocationTimer hides it.
    /// </summary>
    public float totalLocationDisplayTime;

    [Title("Health Panel")]
    public Image healthPanel;
    public HealthUI healthUI;

    [Title("Shield Panel")]
    public Image shieldPanel;
    public ShieldUI shieldUI;    

    [Title("Flask Panel")]
    public Image flaskPanel;
    public FlaskUI flaskUI;

    [Title("Power Orb Timer")]
    public PowerOrbTimerUI powerOrbTimerUI;

    [Title("Ammo and Energy Panel")]
    public Image ammoPanel;
    public AmmoCounter ammoUI;
    public EnergyCounter energyUI;

    [Title("Crosshair")]
    public Image crosshair;

    [Title("Interact Text")]
    public TextMeshProUGUI interactText;

    [Title("Inventory UI")]
    public GameObject inventoryUI;
    public Image inventoryPanel;
    public Image healthIcon;
    public TextMeshProUGUI healthCounter;
    public Image shieldIcon;
    public TextMeshProUGUI shieldCounter;
    public Image flaskIcon;
    public TextMeshProUGUI flaskCounter;
    public Image offhandIcon;
    public Image questItemIcon;
    public Image keyIcon;
    public TextMeshProUGUI scrapCounter;
    public TextMeshProUGUI lumeniteCounter;
    /// <summary>
    /// Slots are matched by fixed index in InitializeInventory: abilities use indices 0 and 1, and
    /// weapons use 0 through 4. Each array needs at least that many entries.
    /// </summary>
    public InventorySlotUI[] abilitySlots;
    public InventorySlotUI[] weaponSlots;
    public TextMeshProUGUI descriptionText;
    public ItemScrollListUI itemScrollList;

    [Title("Player Component References")]
    public PlayerInventory playerInventory;
    public PlayerStats stats;


    // Start is called before the first frame update
    void Start()
    {
        // The game starts with every prompt hidden, and the health and shield UI are asked to
        // update their pip counts. The HUD panels keep their scene state.
        DisableAllUIPrompts();
        healthUI.UpdateNumberOfHealthPips();
        shieldUI.UpdateNumberOfShieldPips();
    }

    // Update is called once per frame
    void Update()
    {
        UpdateLocationTimer();
    }

    //General UI Methods
    public void DisableAllUIPrompts()
    {
        // This includes the inventory, so calling it also clears the item scroll list through
        // DisableInventoryUI.
        DisableDialogueUI();
        DisableSignUI();
        DisableToastUI();
        DisableLocationUI();
        DisableInventoryUI();
        powerOrbTimerUI.DisableAllPowerOrbTimerUI();
    }

    public void DisableAllUI()
    {
        // Prompts are hidden first, then the HUD. interactText is hidden only here, not by
        // DisableAllUIPrompts, and EnableGameplayUI does not turn it back on.
        DisableAllUIPrompts();

        healthPanel.enabled = false;
        healthUI.DisableAllHealthUI();
        shieldPanel.enabled = false;
        shieldUI.DisableAllShieldUI();
        flaskPanel.enabled = false;
        flaskUI.DisableAllFlaskUI();
        ammoPanel.enabled = false;
        ammoUI.DisableAllAmmoUI();
        energyUI.DisableAllEnergyUI();
        crosshair.enabled = false;
        interactText.enabled = false;
    }

    public void EnableGameplayUI()
    {
        // Restores only the HUD panels and crosshair. Prompts stay hidden until their own Enable
        // calls.
        healthPanel.enabled = true;
        healthUI.EnableHealthUI();
        shieldPanel.enabled = true;
        shieldUI.EnableShieldUI();
        flaskPanel.enabled = true;
        flaskUI.EnableFlaskUI();
        ammoPanel.enabled = true;
        ammoUI.EnableAmmoUI();
        energyUI.EnableEnergyUI();
        crosshair.enabled = true;
    }

    //Cutscene UI Prompts
    
    public IEnumerator FadeToBlack(float fadeLength)
    {
        // Color.Lerp clamps t to 1, so the loop exits on the first frame at or after fadeLength
        // seconds. For example, a fadeLength of 2 gives alpha 0.5 one second in. Time.time is
        // scaled, so a zero timeScale stalls the fade.
        float timeStarted = Time.time;
        Color start = new Color(0f, 0f, 0f, 0f);
        Color end = new Color(0f, 0f, 0f, 1f);
        fadeToBlack.color = start;
        while (fadeToBlack.color.a < 1)
        {
            float t = (Time.time - timeStarted) / fadeLength;
            Color newColor = Color.Lerp(start, end, t);
            fadeToBlack.color = newColor;
            yield return null;
        }        
    }

    public IEnumerator FadeFromBlack(float fadeLength)
    {
        float timeStarted = Time.time;
        Color start = new Color(0f, 0f, 0f, 1f);
        Color end = new Color(0f, 0f, 0f, 0f);
        // Mirrors FadeToBlack, snapping to opaque first. Unlike the main menu's fades, it never
        // changes the image's enabled flag.
        fadeToBlack.color = start;

        while (fadeToBlack.color.a > 0)
        {
            float t = (Time.time - timeStarted) / fadeLength;
            Color newColor = Color.Lerp(start, end, t);
            fadeToBlack.color = newColor;
            yield return null;
        }
    }

    //Dialogue UI Methods
    public void SetDialogueUIName(string name)
    {
        nameText.text = name;
    }

    public void SetDialogueUIText(string text)
    {
        dialogueText.text = text;
    }

    public void EnableDialogueUI()
    {
        dialoguePanel.enabled = true;
        nameText.enabled = true;
        dialogueText.enabled = true;
    }

    public void DisableDialogueUI()
    {
        dialoguePanel.enabled = false;
        nameText.enabled = false;
        dialogueText.enabled = false;
    }

    //Toast UI Methods
    public void SetToastIcon(Sprite sprite)
    {
        toastIcon.sprite = sprite;
    }

    public void SetToastText(string text)
    {
        toastText.text = text;
    }

    public void EnableToastUI()
    {
        // All five toast elements switch together. The icon and text keep whatever the setters
        // last assigned.
        toastPanel.enabled = true;
        toastIconBG.enabled = true;
        toastIcon.enabled = true;
        toastText.enabled = true;
        toastPrompt.enabled = true;
    }

    public void DisableToastUI()
    {
        toastPanel.enabled = false;
        toastIconBG.enabled = false;
        toastIcon.enabled = false;
        toastText.enabled = false;
        toastPrompt.enabled = false;
    }

    //Readable Sign UI
    public void EnableSignUI()
    {
        signText.enabled = true;
    }

    public void DisableSignUI()
    {
        signText.enabled = false;
    }

    public void SetSignUIText(string text)
    {
        signText.text = text;
    }

    //Location Name UI
    public void EnableLocationUI()
    {
        // Restarting the timer gives each newly shown location name the full
        // totalLocationDisplayTime.
        locationTimer = 0f;
        locationText.enabled = true;
    }

    public void DisableLocationUI()
    {
        locationTimer = 0f;
        locationText.enabled = false;
    }

    public void SetLocationUIText(string text)
    {
        locationText.text = text;
    }

    private void UpdateLocationTimer()
    {
        // The timer runs only while the text is visible. With a display time of 3, the first frame
        // on which the sum reaches 3 hides the text and resets the timer.
        if (locationText.enabled)
        {
            locationTimer += Time.deltaTime;
            if (locationTimer >= totalLocationDisplayTime)
            {
                DisableLocationUI();
            }
        }
    }

    //Interact Prompt UI
    public void EnableInteractUI()
    {
        interactText.enabled = true;
    }

    public void DisableInteractUI()
    {
        interactText.enabled = false;
    }

    public void SetInteractText(string text)
    {
        interactText.text = text;
    }

    //Inventory UI
    public void EnableInventoryUI()
    {
        // The root is activated before it is filled, and InitializeInventory rebuilds everything
        // each time the inventory opens.
        inventoryUI.SetActive(true);
        InitializeInventory();
    }

    public void DisableInventoryUI()
    {
        inventoryUI.SetActive(false);
        // Clearing the scroll list on close means the next open starts from an empty list.
        itemScrollList.ClearList();
    }

    private void InitializeInventory()
    {
        // All weapon icons are hidden first, so only the slots for owned weapon types end up
        // visible.
        foreach(var slot in weaponSlots)
        {
            slot.icon.enabled = false;
        }

        foreach (var weaponItem in playerInventory.weapons)
        {
            // Each weapon type maps to a fixed slot, and the slot is set up with its own stored
            // item. The inventory entry therefore decides only which slot appears. A duplicate
            // type repeats the same setup, and a type not listed shows nothing.
            switch (weaponItem.weapon.type)
            {
                case BaseWeapon.WeaponType.Pickaxe:
                    weaponSlots[0].Setup(weaponSlots[0].item, itemScrollList);
                    weaponSlots[0].icon.enabled = true;
                    break;
                case BaseWeapon.WeaponType.Pistol:
                    weaponSlots[1].Setup(weaponSlots[1].item, itemScrollList);
                    weaponSlots[1].icon.enabled = true;
                    break;
                case BaseWeapon.WeaponType.Rifle:
                    weaponSlots[2].Setup(weaponSlots[2].item, itemScrollList);
                    weaponSlots[2].icon.enabled = true;
                    break;
                case BaseWeapon.WeaponType.Shotgun:
                    weaponSlots[3].Setup(weaponSlots[3].item, itemScrollList);
                    weaponSlots[3].icon.enabled = true;
                    break;
                case BaseWeapon.WeaponType.PeggleGun:
                    weaponSlots[4].Setup(weaponSlots[4].item, itemScrollList);
                    weaponSlots[4].icon.enabled = true;
                    break;
            }
        }

        // Abilities follow the same hide-then-show pattern, with the healing flask in slot 0 and
        // rage in slot 1.
        foreach (var slot in abilitySlots)
        {
            slot.icon.enabled = false;
        }

        foreach (var abilityItem in playerInventory.abilities)
        {
            switch (abilityItem.ability.type)
            {
                case BaseAbility.AbilityType.HealingFlask:
                    abilitySlots[0].Setup(abilitySlots[0].item, itemScrollList);
                    abilitySlots[0].icon.enabled = true;
                    break;
                case BaseAbility.AbilityType.Rage:
                    abilitySlots[1].Setup(abilitySlots[1].item, itemScrollList);
                    abilitySlots[1].icon.enabled = true;
                    break;
            }
        }

        // Offhands, quest items and keys go into one fresh list in that order. The list replaces
        // the scroll list's contents before RefreshDisplay draws it.
        List<BaseInventoryItem> itemsForList = new List<BaseInventoryItem>();

        foreach (var offhand in playerInventory.offhands)
        {
            itemsForList.Add(offhand);
        }

        foreach (var questItem in playerInventory.questItems)
        {
            itemsForList.Add(questItem);
        }

        foreach (var key in playerInventory.keys)
        {
            itemsForList.Add(key);
        }

        itemScrollList.itemList = itemsForList;
        itemScrollList.RefreshDisplay();

        // The counters show upgrade counts from stats and currency totals from the inventory, as
        // their ToString text.
        healthCounter.text = stats.CurrentHealthUpgrades.ToString();
        shieldCounter.text = stats.CurrentShieldUpgrades.ToString();
        scrapCounter.text = playerInventory.currentScrap.ToString();
        lumeniteCounter.text = playerInventory.currentLumenite.ToString();
    }


    public void SetDescriptionText(string text)
    {
        descriptionText.text = text;
    }
}
