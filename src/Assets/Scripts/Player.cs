/*
 * One connection's player. The server creates its character and adds the player to the game
 * manager's list. The owning client then asks the server to spawn that character under its
 * connection, and every observer gets the reference. The owner then sends its name to both the
 * character and its username and points the camera at the character.
 */
using System.Collections.Generic;
using UnityEngine;
using FishNet.Connection;
using FishNet.Object;
using FishNet.Object.Synchronizing;

public class Player : NetworkBehaviour
{
    public static Player networkPlayer;

    [SyncVar]
    public string username;
    public Character character;
    public Character charPrfb;
    [SyncVar]
    public bool isReady;

    public override void OnStartServer()
    {
        base.OnStartServer();

        character = Instantiate(charPrfb.gameObject).GetComponent<Character>();
        GameManager.Instance.players.Add(this);
    }

    public override void OnStartClient()
    {
        base.OnStartClient();

        if (!IsOwner)
        {
            // Copies owned by other clients stop here, so only the owner sets networkPlayer and
            // requests the spawn.
            enabled = false;
            return;
        }
        
        networkPlayer = this;
        
        SpawnCharacter(Owner);
    }

    public override void OnStopServer()
    {
        base.OnStopServer();
        // Removing here keeps the ready check from counting players who have left.
        GameManager.Instance.players.Remove(this);
    }

    [ServerRpc]
    public void SpawnCharacter(NetworkConnection connection)
    {
        // Spawning with the connection gives it ownership of the character. The observers call
        // then hands that same object to every client.
        Spawn(character.gameObject, connection);
        SetupCharacter(character);
    }

    [ObserversRpc]
    public void SetupCharacter(Character newCharacter)
    {
        character = newCharacter;

        if (IsOwner)
        {
            string nameToSend = PlayerManager.Instance.PlayerName;

            character.SetName(nameToSend);
            ChangeUserName(nameToSend);

            CameraFollow.Instance.SetTarget(character.transform);
        }
    }

    [ServerRpc]
    public void ChangeUserName(string newName)
    {
        username = newName;
    }
}
