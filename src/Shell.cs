/*
 * Spins a pooled shell at per-axis rates picked at random from -15 to 15 each time it is enabled,
 * and zeroes its Rigidbody velocity on disable so a reused shell starts still.
 */
using UnityEngine;
public class Shell : PooledObject
{
    public float x;
    public float y;
    public float z;


    protected override void OnEnable()
    {

        base.OnEnable();

        //random values for rotation speeds
        x = Random.Range(-15.0f, 15.0f);
        y = Random.Range(-15.0f, 15.0f);
        z = Random.Range(-15.0f, 15.0f);
    }


    protected override void OnDisable()
    {

        base.OnDisable();
        GetComponent<Rigidbody>().velocity = Vector3.zero;
    }

    void Update()
    {
        transform.Rotate(x, y, z);
    }
}
