/*
 * When a Player-tagged collider enters the trigger, it plays the audio source, starts a six-second
 * fade to black and loads the DemoEnd scene after six seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class DemoEndTrigger : MonoBehaviour
{

    public AudioSource audioSource;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            StartCoroutine(EndDemo());
           
        }
    }

    public IEnumerator EndDemo()
    {
        audioSource.Play();
        // The fade is started as its own coroutine and not yielded on, so the six-second wait
        // below runs alongside it.
        StartCoroutine(GameController.Instance.ui.FadeToBlack(6f));
        yield return new WaitForSeconds(6f);
        SceneManager.LoadScene("DemoEnd");
        yield return null;
    }
}
