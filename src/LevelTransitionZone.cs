using UnityEngine;

public class LevelTransitionZone : MonoBehaviour
{
    public Transform landmarkPoint;
    public string toLevelID;
    public string fromLevelID;

    Vector3 playerPosRelativeToLandmark;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if(GameController.Instance.state.CurrentState.GetType() != typeof(LoadingGameState)) // This is to prevent the player from retriggering the transition as soon as they arrive in a new scene
            {
                Debug.Log("Entered transition zone");
                // The player's offset from this landmark is passed to the load along with both
                // level IDs.
                playerPosRelativeToLandmark = other.transform.position - landmarkPoint.position;
                // Started on GameController rather than this zone, so destroying this zone does
                // not stop the coroutine.
                GameController.Instance.StartCoroutine(GameController.Instance.LoadNewLevelSeamless(toLevelID, fromLevelID, playerPosRelativeToLandmark));
            }
        }
    }
}
