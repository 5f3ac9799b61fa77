/*
 * Holds the local player's name behind a static instance set in Start.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
    public string PlayerName { get; set; }
    public static PlayerManager Instance;

    private void Start()
    {
        Instance = this;
    }
}
