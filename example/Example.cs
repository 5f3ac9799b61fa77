// The Unity editor's part: the scene, the prefabs, and pressing Play and the buttons.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using FishNet;

public static class Example
{
    public static MultiplayerMenu menu;

    public static void Play(string playerName)
    {
        // Scene 0 is built by BuildScene, so LoadScene(0) runs it.
        SceneManager.scenes = [BuildScene];
        SceneManager.LoadScene(0);
        Frame(0, 0);
        PlayerManager.Instance.PlayerName = playerName;
    }

    public static void Frame(float horizontal, float vertical)
    {
        Input.axes["Horizontal"] = horizontal;
        Input.axes["Vertical"] = vertical;
        SceneManager.RunFrame();
    }

    private static void BuildScene()
    {
        GameObject characterPrefab = new GameObject();
        Character character = characterPrefab.AddComponent<Character>();
        character.sprite = characterPrefab.AddComponent<SpriteRenderer>();
        character.nameTag = characterPrefab.AddComponent<TextMeshProUGUI>();
        characterPrefab.AddComponent<PlayerCharacterInput>().character = character;
        characterPrefab.AddComponent<RepeatObject>();
        GameObject playerPrefab = new GameObject();
        playerPrefab.AddComponent<Player>().charPrfb = character;
        // The two prefabs joined the scene list when constructed; clearing it keeps them out of
        // the frame loop, as templates only.
        SceneManager.objects.Clear();

        GameObject camera = new GameObject();
        // The tests expect this z of -10 to be kept while the camera follows.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<CameraFollow>();
        GameObject managers = new GameObject();
        managers.AddComponent<PlayerManager>();
        managers.AddComponent<GameManager>();
        managers.AddComponent<ServerManager>();
        managers.AddComponent<ClientManager>();
        managers.AddComponent<PlayerSpawner>().playerPrefab = playerPrefab;
        menu = managers.AddComponent<MultiplayerMenu>();
        menu.hostButton = managers.AddComponent<Button>();
        menu.joinButton = managers.AddComponent<Button>();
    }

    public static void Main(string[] args)
    {
        Play(args[0]);
        // A joining instance needs a started server, or the join click spawns nothing.
        if (args.Length > 1) InstanceFinder.ServerManager.StartConnection();
        (args.Length > 1 ? menu.joinButton : menu.hostButton).onClick.Invoke();
        // Each line holds two numbers, horizontal then vertical; end of input ends the loop.
        while (Console.ReadLine()?.Split(' ') is string[] axes)
        {
            Frame(float.Parse(axes[0]), float.Parse(axes[1]));
            Character own = Player.networkPlayer.character;
            Console.WriteLine($"{own.nameTag.text} {own.sprite.color} {own.transform.position} camera {CameraFollow.Instance.transform.position} lobby {GameManager.Instance.players.Count} canStart {GameManager.Instance.canStart}");
        }
    }
}
