/*
 * Holds the server's list of players and, on the server only, checks every frame whether all
 * listed players are ready.
 */
using System.Linq;
using UnityEngine;
using FishNet.Connection;
using FishNet.Object;
using FishNet.Object.Synchronizing;

public class GameManager : NetworkBehaviour
{
    [SyncObject]
    public readonly SyncList<Player> players = new SyncList<Player>();

    [SyncVar]
    public bool canStart;

    public static GameManager Instance { get; private set; }

    private void Update()
    {
        if (!IsServer) return;
        // All is true for an empty list, so canStart is true when no players are listed.
        canStart = players.All(player => player.isReady);
    }   

    private void Awake()
    {
        Instance = this;
    }
}
