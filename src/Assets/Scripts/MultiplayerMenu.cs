/*
 * Wires the menu buttons. Hosting starts a server and a client in the same process, and joining
 * starts only a client. SetScene loads a scene by build index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using FishNet;
using FishNet.Object;
using FishNet.Object.Synchronizing;

public class MultiplayerMenu : MonoBehaviour
{
    public Button hostButton;
    public Button joinButton;

    private void Start()
    {
        hostButton.onClick.AddListener(() => {
            InstanceFinder.ServerManager.StartConnection();
            InstanceFinder.ClientManager.StartConnection();
        });
        // Joining uses the client manager's current connection settings.
        joinButton.onClick.AddListener(() => InstanceFinder.ClientManager.StartConnection());
    }

    public void SetScene(int index)
    {
        SceneManager.LoadScene(index);
    }
}
