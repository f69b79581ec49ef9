using UnityEngine;
using UnityEngine.SceneManagement;

public class Altar : Interactable
{

    public string owningScene;

    public string id;

    [SerializeField] public bool activated;

    public Animator anim;

    protected override void Start()
    {
        base.Start();

        anim = GetComponentInChildren<Animator>();

        activated = false;

        // The scene is taken from whichever scene is active at start, which matters if altars live
        // in additively loaded scenes.
        owningScene = SceneManager.GetActiveScene().name;
    }

    public override void OnInteract(GameObject user)
    {
        base.OnInteract(user);

        GameController.Instance.log.AddMessageToQueue(interactMessage);

        GameController.Instance.pc.lastAltarID = id;
        GameController.Instance.pc.lastAltarScene = owningScene;


        //Clear enemies and save data
        GameController.Instance.reset.ResetAll();

        //Set altar as discovered in unity editor
        ActivateAltar();

       //Heal player
       HealPlayer();

        //reset flask
        ResetFlask();
    }

    public void ActivateAltar()
    {
        //Set bool & change animator
        activated = true;
        anim.SetBool("activated", true);

    }

    /// <summary>
    /// Heal player to full when altar interacted with
    /// </summary>
    public void HealPlayer()
    {
        
        GameController.Instance.pc.stats.AddHealth(GameController.Instance.pc.stats.MaxHealth);
    }

    public void ResetFlask()
    {
        // The ability is looked up by the name Umbral Vessel and used as a HealingFlask.
        if(GameController.Instance.pc.inventory.HasAbility("Umbral Vessel"))
        {
            (GameController.Instance.pc.inventory.GetAbilityFromInventory("Umbral Vessel").ability as HealingFlask).ResetFlask();
        }
    }

    /// <summary>
    /// Repeats the reset, heal and flask refill but records no checkpoint and leaves the altar's
    /// activation untouched.
    /// </summary>
    public void RespawnPlayer()
    {
        //Clear enemies and save data
        GameController.Instance.reset.ResetAll();

        //Heal player
        HealPlayer();

        ResetFlask();

    }

}
