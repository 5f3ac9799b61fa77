/*
 * Wraps objects on a repeating map whose width is twice mapSize. The locally owned object is the
 * center and is folded back around the origin. Every other object is placed at its copy nearest
 * the center. Owners send their position to the server, which relays it to the other observers.
 */
using UnityEngine;
using FishNet.Object;

public class RepeatObject : NetworkBehaviour
{
    public static RepeatObject centerObject;
    public float mapSize = 5.0f;

    private static RepeatObject updatedCenter;

    public override void OnStartClient()
    {
        base.OnStartClient();

        if (IsOwner)
        {
            centerObject = this;
        }
    }

    private void Update()
    {
        if (!centerObject) return;

        // The first instance to find this slot empty keeps it, so the center is wrapped by one
        // instance per frame rather than by every instance.
        if (!updatedCenter || updatedCenter == this)
        {
            UpdateCenter();
            updatedCenter = this;
        }

        if (IsOwner)
        {
            SyncClones(transform.position);
        }

        if (Owner != centerObject.Owner)
        {
            RepeatPos(transform.position);
        }
    }

    public void RepeatPos(Vector3 pos)
    {
        if (!centerObject) return;

        Vector3 deltaPos = pos - centerObject.transform.position;

        transform.position = pos + GetRepeatPos(deltaPos);
    }

    [ObserversRpc(ExcludeOwner = true)]
    public void SyncClonesObservers(Vector3 pos)
    {
        RepeatPos(pos);
    }

    [ServerRpc]
    public void SyncClones(Vector3 pos)
    {
        SyncClonesObservers(pos);
    }

    public static Vector3 GetRepeatPos(Vector3 delta)
    {
        return new Vector3
        {
            x = GetRepeatDimension(delta.x),
            y = GetRepeatDimension(delta.y),
            z = GetRepeatDimension(delta.z)
        };
    }

    static float GetRepeatDimension(float delta)
    {
        if (delta == 0) return 0;

        float positiveDelta = Mathf.Abs(delta);
        // With mapSize 5, delta 7 gives 1 repeat, rounded up to 2, so the result is -10 and the
        // point lands at -3. Delta 12 gives 2, so it lands at 2. Delta 3 gives 0.
        int repeats = Mathf.FloorToInt(positiveDelta / centerObject.mapSize);

        float totalRepeat = repeats;

        if (repeats % 2 == 1)
        {
            totalRepeat++;
        }

        return delta / positiveDelta * -totalRepeat * centerObject.mapSize;
    }

    static void UpdateCenter()
    {
        centerObject.transform.position += GetRepeatPos(centerObject.transform.position);
    }

    private void OnDrawGizmos()
    {
        if (centerObject == this)
        {
            Vector3 size = mapSize * 2f * Vector3.one;

            Gizmos.DrawWireCube(transform.position, size);
            Gizmos.DrawWireCube(Vector3.zero, size);
        }
    }
}
