// Stand-in for FishNet in host mode in one process: RPCs run in place.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using FishNet.Connection;
using FishNet.Object;
using FishNet.Object.Synchronizing;

namespace FishNet
{
    public static class InstanceFinder
    {
        public static ServerManager ServerManager;
        public static ClientManager ClientManager => ServerManager.gameObject.GetComponent<ClientManager>();
    }

    public class ServerManager : MonoBehaviour
    {
        public bool Started;
        internal Action syncVarChanges;

        private void Awake() => InstanceFinder.ServerManager = this;
        public void StartConnection() => Started = true;
        private void LateUpdate() => syncVarChanges?.Invoke();
    }

    public class ClientManager : MonoBehaviour
    {
        public NetworkConnection Connection;

        public void StartConnection()
        {
            if (!InstanceFinder.ServerManager.Started) return;
            Connection = new NetworkConnection();
            NetworkBehaviour.Spawn(Instantiate(gameObject.GetComponent<PlayerSpawner>().playerPrefab), Connection);
        }
    }

    public class PlayerSpawner : MonoBehaviour { public GameObject playerPrefab; }
}

namespace FishNet.Connection
{
    public class NetworkConnection { }
}

namespace FishNet.Object
{
    public class NetworkBehaviour : MonoBehaviour
    {
        public NetworkConnection Owner;
        public bool IsOwner => Owner == InstanceFinder.ClientManager.Connection;
        public bool IsServer => InstanceFinder.ServerManager.Started;

        public virtual void OnStartServer() { }
        public virtual void OnStartClient() { }
        public virtual void OnStopServer() { }

        public static void Spawn(GameObject go, NetworkConnection owner)
        {
            List<NetworkBehaviour> behaviours = go.components.OfType<NetworkBehaviour>().ToList();
            foreach (NetworkBehaviour behaviour in behaviours)
            {
                behaviour.Owner = owner;
                foreach (FieldInfo field in behaviour.GetType().GetFields())
                {
                    if (field.GetCustomAttribute<SyncVarAttribute>()?.OnChange is not string onChange) continue;
                    object previous = field.GetValue(behaviour);
                    // Here OnChange is polled once per frame from LateUpdate and always gets
                    // asServer true; FishNet calls it as the value is set, and with false on
                    // clients.
                    InstanceFinder.ServerManager.syncVarChanges += () =>
                    {
                        object next = field.GetValue(behaviour);
                        if (Equals(previous, next)) return;
                        behaviour.GetType().GetMethod(onChange).Invoke(behaviour, new[] { previous, next, true });
                        previous = next;
                    };
                }
            }
            behaviours.ForEach(behaviour => behaviour.OnStartServer());
            behaviours.ForEach(behaviour => behaviour.OnStartClient());
        }
    }

    public class ServerRpcAttribute : Attribute { }

    public class ObserversRpcAttribute : Attribute { public bool ExcludeOwner; }
}

namespace FishNet.Object.Synchronizing
{
    public class SyncVarAttribute : Attribute { public string OnChange; }

    public class SyncObjectAttribute : Attribute { }

    public class SyncList<T> : List<T> { }
}
