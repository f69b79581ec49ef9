// The "Bootstrap" scene, built in code since scene files are not written: the GameController with
// its game states, the music, the player with camera and inventory, the dialogue manager, the
// message log and the HUD / inventory UI. Objects are made in the order their Awake and Start
// need them (GameController first; all of them exist before any Awake runs).
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using B = Host.Build;
using static Host.Build;

namespace Host
{
    public static class BootstrapScene
    {
        public static void Build()
        {
            GameObject gcObj = GameControllerObject();
            MusicObject();
            PlayerParts player = PlayerObject();
            B.Obj("DialogueManager").AddComponent<DialogueManager>();
            UIObjects(player, gcObj);
        }

        // ---- GameController, game states, reset, debug cheats ----

        static GameObject GameControllerObject()
        {
            GameObject go = B.Obj("GameController");
            go.AddComponent<GameController>();
            go.AddComponent<GameStateManager>();
            go.AddComponent<ResetWorld>();
            go.AddComponent<GameplayGameState>();
            go.AddComponent<PausedGameState>();   // pauseUI is set with the UI below
            go.AddComponent<ToastGameState>();
            go.AddComponent<InventoryGameState>();
            go.AddComponent<DeadGameState>();
            go.AddComponent<LoadingGameState>();

            DebugManager debug = B.Obj("DebugManager", go.transform).AddComponent<DebugManager>();
            debug.enableDebugCheats = true;
            B.Set(debug, "arPrefab", Prefabs.Get("Rifle"));
            B.Set(debug, "shotgunPrefab", Prefabs.Get("Shotgun"));
            B.Set(debug, "peggleGunPrefab", Prefabs.Get("Peggle Gun"));
            B.Set(debug, "doubleJumpPrefab", Prefabs.Get("Double Jump"));
            B.Set(debug, "healingFlaskPrefab", Prefabs.Get("Umbral Vessel"));
            return go;
        }

        // ---- Music ----

        /// <summary>Track keys match the clip names (StartMusic compares them).</summary>
        public static readonly string[] Tracks = { "theme", "valley", "outskirts" };

        static void MusicObject()
        {
            GameObject go = B.Obj("MusicManager");
            AudioSource source = go.AddComponent<AudioSource>();
            source.loop = true;
            MusicManager music = go.AddComponent<MusicManager>();
            music.trackList = new Dictionary<string, AudioClip>();
            foreach (string track in Tracks) music.trackList[track] = new AudioClip(track, 120f);
            music.volume = 0.5f;
        }

        // ---- Player ----

        class PlayerParts
        {
            public PlayerStats stats;
            public PlayerInventory inventory;
        }

        static PlayerParts PlayerObject()
        {
            PlayerMovementData moveData = MovementData();

            GameObject go = B.Obj("Player", new Vector3(0f, 1f, 0f));
            go.tag = "Player";
            go.layer = Prefabs.PlayerLayer;

            CharacterController cc = go.AddComponent<CharacterController>();
            cc.height = 2f;
            cc.radius = 0.5f;
            cc.center = Vector3.zero;

            go.AddComponent<PlayerController>();
            go.AddComponent<PlayerInput>();
            PlayerMovement movement = go.AddComponent<PlayerMovement>();
            B.Set(movement, "data", moveData);
            PlayerStats stats = go.AddComponent<PlayerStats>();
            B.Set(stats, "statData", StatData());
            // maxEnergy is an Inspector value: Start copies only init, base and upgrade fields.
            B.Set(stats, "maxEnergy", 100);
            PlayerInteract interact = go.AddComponent<PlayerInteract>();
            B.Set(interact, "data", moveData);
            PlayerAudio audio = go.AddComponent<PlayerAudio>();
            audio.jumpSFX = new AudioClip("PlayerJump", 0.3f);
            audio.painSFX = new AudioClip("PlayerPain", 0.5f);
            audio.shieldPainSFX = new AudioClip("PlayerShieldHit", 0.4f);
            go.AddComponent<AudioSource>();
            MouseLook lookX = go.AddComponent<MouseLook>();
            lookX.axes = MouseLook.RotationAxis.MouseX;

            // The ground ray starts just inside the capsule's bottom (a ray starting inside the
            // player's own collider does not hit it).
            B.Obj("Feet", go.transform).transform.localPosition = new Vector3(0f, -0.9f, 0f);

            // CameraTilt rolls a holder above the camera: MouseLook (Y) sets the camera's whole
            // localRotation each LateUpdate, which would undo a roll made on the camera itself.
            GameObject tiltHolder = B.Obj("Camera Tilt", go.transform);
            GameObject cam = B.Obj("Main Camera", tiltHolder.transform);
            cam.transform.localPosition = new Vector3(0f, 0.75f, 0f);
            cam.tag = "MainCamera";
            cam.AddComponent<Camera>();
            cam.AddComponent<AudioListener>();
            MouseLook lookY = cam.AddComponent<MouseLook>();
            lookY.axes = MouseLook.RotationAxis.MouseY;
            HeadBob bob = cam.AddComponent<HeadBob>();
            bob.amplitude = 0.05f;
            bob.period = 0.1f;
            CameraTilt tilt = tiltHolder.AddComponent<CameraTilt>();
            B.Set(tilt, "maxRotateAngle", 3f);
            B.Set(tilt, "rate", 10f);
            Pixelate pixelate = cam.AddComponent<Pixelate>();
            pixelate.effectMaterial = new Material("Pixelate");
            // Off until a caller turns it on (it resets the main camera when disabled).
            ReplacementShader replacement = cam.AddComponent<ReplacementShader>();
            replacement.replacementShader = Shader.Find("Hidden/Replacement");
            replacement.enabled = false;

            // The weapon holder: the inventory sits under the camera so held weapons follow the
            // view; each weapon prefab carries its own WeaponBob.
            GameObject inv = B.Obj("Inventory", cam.transform);
            inv.transform.localPosition = new Vector3(0.3f, -0.3f, 0.5f);
            PlayerInventory inventory = inv.AddComponent<PlayerInventory>();
            inventory.pickaxePrefab = Prefabs.Get("Pickaxe");
            inventory.handgunPrefab = Prefabs.Get("Handgun");
            foreach (string container in new[] { "Weapons", "Offhands", "QuestItems", "Upgrades", "Abilities", "Keys" })
            {
                B.Obj(container, inv.transform);
            }

            return new PlayerParts { stats = stats, inventory = inventory };
        }

        /// <summary>Plausible first-person values (speeds in m/s, times in s, gravity in m/s²).</summary>
        static PlayerMovementData MovementData()
        {
            PlayerMovementData d = B.Data<PlayerMovementData>();
            d.name = "PlayerMovementData";
            d.standingHeight = 2f;
            d.crouchedHeight = 1f;
            d.slidingHeight = 0.8f;
            d.walkSpeed = 4f;
            d.walkAcceleration = 40f;
            d.runSpeed = 8f;
            d.runAcceleration = 60f;
            d.crouchedSpeed = 2f;
            d.crouchedAcceleration = 20f;
            d.slideSpeed = 10f;
            d.slideAcceleration = 0f;
            d.gravity = -20f;
            d.friction = 0.1f;
            d.jumpForce = 7f;
            d.dashForce = 15f;
            d.timeBetweenJumps = 0.2f;
            d.totalCrouchLerpTime = 0.2f;
            d.totalSlideLerpTime = 0.1f;
            d.totalSlideTime = 0.6f;
            d.totalDashTime = 0.2f;
            d.totalMantleTime = 0.3f;
            d.staminaRechargeRate = 10f;
            d.staminaRechargeTime = 1f;
            d.dashStaminaCost = 20;
            d.doubleJumpStaminaCost = 10;
            d.maxClimbHeight = 2f;
            d.minClimbHeight = 0.5f;
            d.interactRange = 3f;
            return d;
        }

        static PlayerStatData StatData()
        {
            PlayerStatData d = B.Data<PlayerStatData>();
            d.name = "PlayerStatData";
            d.initHealth = 100;
            d.initShields = 25;
            d.initEnergy = 100;
            d.baseHealth = 100;
            d.baseShields = 25;
            d.baseEnergy = 100;
            d.healthPerUpgrade = 25;
            d.shieldsPerUpgrade = 25;
            d.energyRechargeRate = 10f;
            return d;
        }

        // ---- UI ----

        static void UIObjects(PlayerParts player, GameObject gcObj)
        {
            GameObject canvasObj = B.Obj("UI");
            canvasObj.AddComponent<Canvas>();
            UIManager ui = canvasObj.AddComponent<UIManager>();
            Transform root = canvasObj.transform;
            ui.playerInventory = player.inventory;
            ui.stats = player.stats;
            ui.totalLocationDisplayTime = 3f;

            // Message log (top left).
            GameObject logObj = B.Obj("MessageLog", root);
            MessageLog log = logObj.AddComponent<MessageLog>();
            log.totalCooldown = 3f;
            log.textElements = new Text[4];
            for (int i = 0; i < log.textElements.Length; i++)
            {
                log.textElements[i] = B.Obj("Log Line " + (i + 1), logObj.transform).AddComponent<Text>();
            }

            // Health, shields, flask.
            ui.healthUI = PipPanel<HealthUI>("Health", root, 10, true, out ui.healthPanel);
            ui.shieldUI = PipPanel<ShieldUI>("Shield", root, 10, true, out ui.shieldPanel);
            ui.flaskUI = PipPanel<FlaskUI>("Flask", root, 5, false, out ui.flaskPanel);

            // Power orb timer.
            ui.powerOrbTimerUI = B.Obj("PowerOrbTimerUI", root).AddComponent<PowerOrbTimerUI>();
            ui.powerOrbTimerUI.powerOrbIcon = Img("Power Orb Icon", ui.powerOrbTimerUI.transform, "PowerOrbIcon");
            ui.powerOrbTimerUI.powerOrbFillBar = Img("Power Orb Bar", ui.powerOrbTimerUI.transform, "PowerOrbBar");
            ui.powerOrbTimerUI.powerOrbFillBar.fillAmount = 1f;

            // Ammo and energy (each counter reads the text on its own object).
            ui.ammoPanel = Img("Ammo Panel", root, "AmmoPanel");
            GameObject ammoObj = B.Obj("Ammo Counter", ui.ammoPanel.transform);
            ammoObj.AddComponent<TextMeshProUGUI>();
            ui.ammoUI = ammoObj.AddComponent<AmmoCounter>();
            GameObject energyObj = B.Obj("Energy Counter", ui.ammoPanel.transform);
            energyObj.AddComponent<TextMeshProUGUI>();
            ui.energyUI = energyObj.AddComponent<EnergyCounter>();

            ui.crosshair = Img("Crosshair", root, "Crosshair");
            ui.interactText = Tmp("Interact Text", root, "");
            ui.signText = Tmp("Sign Text", root, "");
            ui.locationText = Tmp("Location Text", root, "");

            // Damage and heal indicators (screen edges), handed to PlayerStats.
            player.stats.damageIndicators = B.Obj("Damage Indicators", root).AddComponent<DamageIndicators>();
            EdgeImages(player.stats.damageIndicators, "Damage");
            player.stats.healIndicators = B.Obj("Heal Indicators", root).AddComponent<HealIndicators>();
            EdgeImages(player.stats.healIndicators, "Heal");

            // Dialogue panel.
            ui.dialoguePanel = Img("Dialogue Panel", root, "DialoguePanel");
            ui.nameText = Tmp("Dialogue Name", ui.dialoguePanel.transform, "");
            ui.dialogueText = Tmp("Dialogue Text", ui.dialoguePanel.transform, "");

            // Pick-up pop-up.
            ui.toastPanel = Img("Toast Panel", root, "ToastPanel");
            ui.toastIconBG = Img("Toast Icon BG", ui.toastPanel.transform, "ToastIconBG");
            ui.toastIcon = Img("Toast Icon", ui.toastPanel.transform, "");
            ui.toastText = Tmp("Toast Text", ui.toastPanel.transform, "");
            ui.toastPrompt = Tmp("Toast Prompt", ui.toastPanel.transform, "Press Enter to continue");

            InventoryScreen(ui, root);

            // Pause menu, shown by PausedGameState.
            GameObject pause = B.Obj("Pause Menu", root);
            pause.AddComponent<Image>().sprite = new Sprite("PausePanel");
            Tmp("Pause Text", pause.transform, "Paused");
            pause.SetActive(false);
            gcObj.GetComponent<PausedGameState>().pauseUI = pause;

            // Fade to black, on its own canvas above the rest; clear until a fade.
            GameObject fadeCanvas = B.Obj("Fade Canvas");
            fadeCanvas.AddComponent<Canvas>();
            ui.fadeToBlack = Img("Fade To Black", fadeCanvas.transform, "");
            ui.fadeToBlack.color = new Color(0f, 0f, 0f, 0f);
        }

        static void InventoryScreen(UIManager ui, Transform root)
        {
            GameObject inv = B.Obj("Inventory UI", root);
            ui.inventoryUI = inv;
            Transform panel = Img("Inventory Panel", inv.transform, "InventoryPanel").transform;

            // Icons and the flask counter are only shown (UIManager never updates them).
            Img("Health Icon", panel, "HealthIcon");
            ui.healthCounter = Tmp("Health Upgrades", panel, "0");
            Img("Shield Icon", panel, "ShieldIcon");
            ui.shieldCounter = Tmp("Shield Upgrades", panel, "0");
            Img("Flask Icon", panel, "FlaskIcon");
            Tmp("Flask Counter", panel, "0");
            Img("Offhand Icon", panel, "OffhandIcon");
            Img("Quest Item Icon", panel, "QuestItemIcon");
            Img("Key Icon", panel, "KeyIcon");
            ui.scrapCounter = Tmp("Scrap Counter", panel, "0");
            ui.lumeniteCounter = Tmp("Lumenite Counter", panel, "0");
            ui.descriptionText = Tmp("Description Text", panel, "");

            // Weapon slots in WeaponType order; each slot's item is its weapon prefab's entry.
            string[] weapons = { "Pickaxe", "Handgun", "Rifle", "Shotgun", "Peggle Gun" };
            ui.weaponSlots = new InventorySlotUI[weapons.Length];
            for (int i = 0; i < weapons.Length; i++)
            {
                ui.weaponSlots[i] = Slot(weapons[i] + " Slot", panel, Prefabs.Get(weapons[i]).GetComponent<BaseInventoryItem>());
            }

            // Ability slots: 0 the healing flask, 1 Rage (no Rage item exists, so the slot holds
            // its own placeholder entry).
            ui.abilitySlots = new InventorySlotUI[2];
            ui.abilitySlots[0] = Slot("Umbral Vessel Slot", panel, Prefabs.Get("Umbral Vessel").GetComponent<BaseInventoryItem>());
            ui.abilitySlots[1] = Slot("Rage Slot", panel, null);
            BaseInventoryItem rage = ui.abilitySlots[1].gameObject.AddComponent<BaseInventoryItem>();
            rage.name = "Rage";
            rage.description = "Rage.";
            rage.icon = new Sprite("Rage");
            ui.abilitySlots[1].icon.sprite = rage.icon;
            ui.abilitySlots[1].item = rage;

            // The item list: offhands, quest items and keys, drawn from a pool of entries.
            GameObject listObj = B.Obj("Item Scroll List", panel);
            ItemScrollListUI list = listObj.AddComponent<ItemScrollListUI>();
            list.ui = ui;
            list.itemList = new List<BaseInventoryItem>();
            list.contentPanel = B.Obj("Content", listObj.transform).transform;
            SimpleObjectPool pool = B.Obj("Entry Pool", listObj.transform).AddComponent<SimpleObjectPool>();
            pool.prefab = Prefabs.Get("Item Entry");
            list.entryObjectPool = pool;
            ui.itemScrollList = list;
        }

        // ---- small builders ----

        static TextMeshProUGUI Tmp(string name, Transform parent, string text)
        {
            TextMeshProUGUI t = B.Obj(name, parent).AddComponent<TextMeshProUGUI>();
            t.text = text;
            return t;
        }

        /// <summary>A panel image with its pip counter (HealthUI, ShieldUI, FlaskUI): pips and, for some, a text.</summary>
        static T PipPanel<T>(string kind, Transform root, int pips, bool text, out Image panel) where T : MonoBehaviour
        {
            panel = Img(kind + " Panel", root, kind + "Panel");
            T counter = B.Obj(kind + "UI", panel.transform).AddComponent<T>();
            if (text) B.Set(counter, "text", Tmp(kind + " Text", counter.transform, ""));
            B.Set(counter, "pips", Pips(kind + " Pip", counter.transform, pips));
            return counter;
        }

        static Image[] Pips(string name, Transform parent, int count)
        {
            Image[] pips = new Image[count];
            for (int i = 0; i < count; i++) pips[i] = Img(name + " " + (i + 1), parent, name);
            return pips;
        }

        static void EdgeImages(MonoBehaviour indicators, string kind)
        {
            foreach (string edge in new[] { "bottom", "top", "left", "right" })
            {
                Image image = Img(kind + " " + edge, indicators.transform, kind + "Indicator");
                B.Set(indicators, edge + "Indicator", image);
            }
        }

        static InventorySlotUI Slot(string name, Transform parent, BaseInventoryItem item)
        {
            GameObject go = B.Obj(name, parent);
            go.AddComponent<Image>().sprite = new Sprite("Slot");
            Button button = go.AddComponent<Button>();
            InventorySlotUI slot = go.AddComponent<InventorySlotUI>();
            slot.button = button;
            slot.icon = Img("Icon", go.transform, item != null ? item.name : "");
            if (item != null) slot.icon.sprite = item.icon;
            slot.item = item;
            return slot;
        }
    }
}
