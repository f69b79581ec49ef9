using UnityEngine;

public class DropItemOnDeath : MonoBehaviour
{

    // Holds drop table type
    public DropTable dropTable;

    // Yes, this is very simple, but if at some point other than physical items need to be dropped, personalize it 
    public void DropItem()
    {
        // Nothing spawns when the table yields null; drops need a Rigidbody for the small upward
        // push.
        GameObject drop = dropTable.GetRandomDrop();
        if (drop != null)
        {
            GameObject g = Instantiate(drop, transform.position, Quaternion.identity);
            g.GetComponent<Rigidbody>().AddForce(Vector3.up*3);
        }
    }
}
