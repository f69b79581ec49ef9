/*
 * Shared item pickup: plays the sound, shows a toast with the item's icon and text, switches to
 * the toast state and destroys the pickup.
 */
using UnityEngine;

public class ItemPickup : BasePickup
{
    public string name;
    public string pickupText;
    public Sprite pickupSprite;
    public GameObject itemPrefab;
    public AudioClip pickupSFX;

    protected override void OnPickup()
    {
        AudioSource.PlayClipAtPoint(pickupSFX, transform.position);
        GameController.Instance.ui.SetToastIcon(pickupSprite);
        GameController.Instance.ui.SetToastText(pickupText);

        GameController.Instance.state.ChangeState<ToastGameState>();
        // Unity destroys the object at the end of the frame, so subclass code after base.OnPickup
        // still runs.
        Destroy(gameObject);
    }
}
