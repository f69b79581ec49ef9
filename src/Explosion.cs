using DG.Tweening;
using UnityEngine;

public class Explosion : MonoBehaviour
{
    public float timeToExist;
    public Light pointLight;



    // Start is called before the first frame update
    public void Start()
    {
        // Light fade and shrink share timeToExist, so the light reaches zero as the object is
        // destroyed.
        pointLight.DOIntensity(0, timeToExist);

        transform.DOScale(0, timeToExist).OnComplete(DestroyExplosion);
    }

    public void DestroyExplosion()
    {
        Destroy(gameObject);
    }
}
