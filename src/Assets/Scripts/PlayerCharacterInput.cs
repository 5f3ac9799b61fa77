/*
 * On the owning client, reads raw axis input every frame and moves the character by a normalized
 * direction scaled by frame time.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using FishNet.Connection;
using FishNet.Object;
using FishNet.Object.Synchronizing;

public class PlayerCharacterInput : NetworkBehaviour
{
    public Character character;

    public void Update()
    {
        if (!IsOwner) return;

        float horizontal = Input.GetAxisRaw("Horizontal");
        float vertical = Input.GetAxisRaw("Vertical");

        Vector3 movementVelocity = new Vector3(horizontal, vertical, 0);
        // Normalizing keeps diagonal moves as fast as straight ones, and no input stays a zero
        // vector.
        movementVelocity.Normalize();

        character.MoveCharacter(movementVelocity * Time.deltaTime);
    }
}
