/*
 * Holds the player's health, shields and energy with their base, max and upgrade values. Start
 * loads the init, base and per-upgrade values from the data asset, sets current values and
 * computes the max stats. Damage goes to shields first and then to health, each step playing a
 * sound and flashing indicators. Reaching zero health switches the game to the dead state.
 */
using UnityEngine;

public class PlayerStats : MonoBehaviour
{
    #region INIT VALUES
    [Header("Init Stats")]
    [SerializeField] private int initHealth;
    [SerializeField] private int initShields;
    [SerializeField] private int initEnergy = 0;
    #endregion

    #region BASE VALUES
    [Header("Base Stats")]
    [SerializeField] private int baseHealth;
    [SerializeField] private int baseShields = 0;
    [SerializeField] private int baseEnergy = 0;
    #endregion

    #region MAX VALUES
    [Header("Max Stats")]
    [SerializeField] private int maxHealth;
    [SerializeField] private int maxShields;
    [SerializeField] private int maxEnergy;
    #endregion

    #region CURRENT VALUES
    [Header("Current Stats")]
    [SerializeField] private int currentHealth;
    [SerializeField] private float currentShields;
    /// <summary>
    /// Shields and energy are floats even though their init, base and max values are ints.
    /// </summary>
    [SerializeField] private float currentEnergy;
    #endregion

    #region UPGRADES
    [Header("Upgrades")]
    [SerializeField] private int numHealthUpgrades = 0;
    [SerializeField] private int numShieldUpgrades = 0;
    [SerializeField] private int healthPerUpgrade;
    [SerializeField] private int shieldsPerUpgrade;
    #endregion

    #region RECOVERY RATES
    [Header("Recovery Rates")]
    [SerializeField] private float energyRechargeRate;
    #endregion

    #region PROPERTIES
    public int CurrentHealth { get => currentHealth; }
    public float CurrentShields { get => currentShields; }
    public float CurrentEnergy { get => currentEnergy; }
    public int BaseHealth { get => baseHealth; }
    public float BaseShields { get => baseShields; }
    public int BaseEnergy { get => baseEnergy; }
    public int MaxHealth { get => maxHealth; }
    public float MaxShields { get => maxShields; }
    public int MaxEnergy { get => maxEnergy; }
    public int CurrentHealthUpgrades { get => numHealthUpgrades; }
    public int CurrentShieldUpgrades { get => numShieldUpgrades; }
    public float EnergyRechargeRate { get => energyRechargeRate; }
    #endregion

    [SerializeField] private PlayerStatData statData;

    public PlayerController pc;
    public DamageIndicators damageIndicators;
    public HealIndicators healIndicators;

    void Start()
    {
        pc = GetComponent<PlayerController>();

        // Must run before the currents are set. The init values set in the inspector are
        // overwritten by statData.
        ReadValuesFromData();

        // Not clamped here, so an init above the computed max stands until the next add or deduct.
        currentHealth = initHealth;
        currentShields = initShields;
        currentEnergy = initEnergy;
        // Runs last, so max values reflect any upgrades serialized in the inspector.
        CalculateMaxStatsWithUpgrades();
    }

    private void ReadValuesFromData()
    {
        initHealth = statData.initHealth;
        initShields = statData.initShields;
        initEnergy = statData.initEnergy;

        baseHealth = statData.baseHealth;
        baseShields = statData.baseShields;
        baseEnergy = statData.baseEnergy;

        healthPerUpgrade = statData.healthPerUpgrade;
        shieldsPerUpgrade = statData.shieldsPerUpgrade;
        energyRechargeRate = statData.energyRechargeRate;
    }

    public void TakeDamage(Damage damage)
    {
        int eventualDamage = damage.amount;

        // Shields are truncated to an int. Damage 10 with 4 shields leaves 6 for health, and
        // damage 10 with 15 shields leaves -5, so health is untouched.
        int damageRemaining = eventualDamage - (int)currentShields;

        if (currentShields > 0)
        {
            pc.audio.audioSource.PlayOneShot(pc.audio.shieldPainSFX);
            // The full damage is passed and the clamp stops shields at zero. For example, 4
            // shields hit for 10 become 0.
            DeductShields(eventualDamage);
        }

        // With zero shields, all damage reaches health with only the pain sound. When both layers
        // are hit, both sounds play and the indicators flash twice.
        if (damageRemaining > 0)
        {
            pc.audio.audioSource.PlayOneShot(pc.audio.painSFX);
            DeductHealth(damageRemaining);
        }       
    }

    public void DeductHealth(int amount)
    {
        currentHealth -= amount;
        // Clamped to the range 0 to maxHealth, so overkill stops at 0.
        currentHealth = Mathf.Clamp(currentHealth, 0, maxHealth);

        damageIndicators.DisplayIndicator(DamageIndicators.DamageIndicator.All, 0.5f);

        Debug.Log($"Reducing health! {currentHealth}");

        if (currentHealth <= 0)
        {
            // Triggered on every deduction that leaves health at 0, including later hits.
            GameController.Instance.state.ChangeState<DeadGameState>();
        }
    }

    public void AddHealth(int amount)
    {
        currentHealth += amount;
        currentHealth = Mathf.Clamp(currentHealth, 0, maxHealth);

        healIndicators.DisplayIndicator(0.5f);

        Debug.Log($"Adding health! {currentHealth}");
    }

    public void DeductShields(int amount)
    {
        currentShields -= amount;
        // maxShields is 0 until shield upgrades or baseShields raise it, so shields cannot be
        // added before then.
        currentShields = Mathf.Clamp(currentShields, 0, maxShields);

        damageIndicators.DisplayIndicator(DamageIndicators.DamageIndicator.All, 0.5f);

        Debug.Log($"Reducing shields! {currentShields}");
    }

    public void AddShields(int amount)
    {
        currentShields += amount;
        currentShields = Mathf.Clamp(currentShields, 0, maxShields);

        healIndicators.DisplayIndicator(0.5f);

        Debug.Log($"Adding shields! {currentShields}");
    }

    public void DeductEnergy(float amount)
    {
        currentEnergy -= amount;
        // Clamped to 0 and the inspector's maxEnergy. With maxEnergy 0, energy stays 0.
        currentEnergy = Mathf.Clamp(currentEnergy, 0, maxEnergy);
    }    

    public void AddEnergy(float amount)
    {
        currentEnergy += amount;
        currentEnergy = Mathf.Clamp(currentEnergy, 0, maxEnergy);
    }

    public void AddHealthUpgrade()
    {
        numHealthUpgrades++;
        // The pip count reads the upgrade count, which is already incremented. The recompute below
        // only affects maxHealth.
        GameController.Instance.ui.healthUI.UpdateNumberOfHealthPips();

        CalculateMaxStatsWithUpgrades();
        // An upgrade fully heals to the new max.
        currentHealth = maxHealth;
    }

    public void AddShieldUpgrade()
    {
        numShieldUpgrades++;
        GameController.Instance.ui.shieldUI.UpdateNumberOfShieldPips();

        // Unlike the health upgrade, this does not refill shields.
        CalculateMaxStatsWithUpgrades();
    }

    public void CalculateMaxStatsWithUpgrades()
    {
        // For example, baseHealth 3, healthPerUpgrade 2 and 2 upgrades give maxHealth 7.
        maxHealth = baseHealth + (healthPerUpgrade * numHealthUpgrades);
        maxShields = baseShields + (shieldsPerUpgrade * numShieldUpgrades);
    }

}
