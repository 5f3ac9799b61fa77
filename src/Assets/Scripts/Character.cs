/*
 * A networked character. The server picks a random color that clients apply to the sprite when
 * they start. The name is set through a server call and refreshes the name tag whenever it
 * changes.
 */
using UnityEngine;
using FishNet.Object;
using FishNet.Object.Synchronizing;

using TMPro;

public class Character : NetworkBehaviour
{
    public float speed = 1f;

    public TextMeshProUGUI nameTag;

    public SpriteRenderer sprite;

    [SyncVar]
    public Color color;
    
    [SyncVar(OnChange = nameof(OnNameChange))]
    public string characterName;

    public override void OnStartServer()
    {
        base.OnStartServer();

        RandomizeColor();
    }

    public override void OnStartClient()
    {
        base.OnStartClient();
        SetupCharacter();
    }

    public void MoveCharacter(Vector3 direction)
    {
        // Callers pass a direction already scaled by frame time, so speed is in units per second.
        transform.position += direction * speed;
    }

    public void SetupCharacter()
    {
        SetColor();
    }

    [ServerRpc]
    public void SetName(string name)
    {
        characterName = name;
    }

    public void OnNameChange(string prev, string next, bool asServer)
    {
        nameTag.text = characterName;
    }

    public void RandomizeColor()
    {
        // A random hue at full saturation and value, so every character gets a bright, vivid
        // color.
        color = Color.HSVToRGB(Random.Range(0f, 1f), 1f, 1f);
    }

    public void SetColor()
    {
        sprite.color = color;
    }
}
