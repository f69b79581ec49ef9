/*
 * Draws the predicted path of the peggle shot with a LineRenderer while the parent weapon is
 * Holding, and hides the line otherwise. The path is traced by chained raycasts that pass straight
 * through enemies and reflect off anything else, all sharing one length budget. The points are
 * copied into the public path array each frame.
 */
using UnityEngine;

public class DrawPegglePath : MonoBehaviour
{
    LineRenderer pathRenderer;

    BaseWeapon weapon;

    public int totalBounces;

    public float maxLength;

    public Vector3[] path;

    // Start is called before the first frame update
    void Start()
    {
        pathRenderer = GetComponent<LineRenderer>();

        weapon = GetComponentInParent<BaseWeapon>();
    }

    // Update is called once per frame
    void Update()
    {
        if (weapon.currentState == BaseWeapon.WeaponState.Holding)
        {
            pathRenderer.enabled = true;

            Ray ray = new Ray(transform.position, transform.forward);

            pathRenderer.positionCount = 1;
            pathRenderer.SetPosition(0, transform.position);

            float remainingLength = maxLength;

            // Each iteration adds one point. A miss ends the line at the leftover length and stops
            // early, so there are at most totalBounces + 1 points.
            for (int i = 0; i < totalBounces; i++)
            {
                // No layer mask is passed here, unlike the projectile's own raycast.
                if (Physics.Raycast(ray.origin, ray.direction, out RaycastHit hit, remainingLength))
                {
                    pathRenderer.positionCount += 1;
                    pathRenderer.SetPosition(pathRenderer.positionCount - 1, hit.point);

                    // Length is spent per segment: with maxLength 20 and a hit at 8, the next cast
                    // gets 12.
                    remainingLength -= Vector3.Distance(ray.origin, hit.point);

                    if(hit.transform.CompareTag("Enemy"))
                    {
                        // Enemies do not bend the line; the ray continues in the same direction
                        // from the hit point.
                        ray = new Ray(hit.point, ray.direction);
                    }
                    else
                    {
                        ray = new Ray(hit.point, Vector3.Reflect(ray.direction, hit.normal));
                    }
                }
                else
                {
                    pathRenderer.positionCount += 1;
                    pathRenderer.SetPosition(pathRenderer.positionCount - 1, ray.origin + ray.direction * remainingLength);

                    break;
                }
            }

            path = new Vector3[pathRenderer.positionCount];

            pathRenderer.GetPositions(path);
        }
        else
        {
            pathRenderer.enabled = false;
        }
    }
}
