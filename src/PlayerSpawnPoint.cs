/*
 * Marker component that gives a spawn location an id string, with no logic of its own.
 */
using UnityEngine;

public class PlayerSpawnPoint : MonoBehaviour
{
    public string id;
}
