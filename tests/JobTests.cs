using UnityEngine;
using FishNet;
using Xunit;
using static Example;

public class JobTests
{
    private static Character Host()
    {
        Play("Alice");
        menu.hostButton.onClick.Invoke();
        Frame(0, 0);
        return Player.networkPlayer.character;
    }

    /// <summary>
    /// The new connection replaces ClientManager.Connection, so only the joiner's character stays
    /// owned and the host's becomes the other.
    /// </summary>
    private static Transform JoinAsAnother()
    {
        menu.joinButton.onClick.Invoke();
        return Player.networkPlayer.character.transform;
    }

    [Fact]
    public void HostNamesAndColours()
    {
        Character own = Host();
        Assert.Equal($"Alice Alice {own.color}", $"{own.nameTag.text} {Player.networkPlayer.username} {own.sprite.color}");
        Assert.NotEqual(default, own.color);
    }

    [Fact]
    public void JoinNeedsAServer()
    {
        Play("Bob");
        menu.joinButton.onClick.Invoke();
        Assert.False(Player.networkPlayer);
        InstanceFinder.ServerManager.StartConnection();
        menu.joinButton.onClick.Invoke();
        Assert.Equal("Bob", Player.networkPlayer.username);
    }

    [Fact]
    public void MoveIsNormalisedAndOwn()
    {
        Character other = Host();
        Transform own = JoinAsAnother();
        Frame(1, 1);
        // Input (1, 1) normalised gives 1/√2 ≈ 0.71 per axis, with deltaTime 1.
        Frame(0, 0);
        Assert.Equal("(0.71, 0.71, 0.00) (0.00, 0.00, 0.00)", $"{own.position} {other.transform.position}");
    }

    [Fact]
    public void CameraKeepsOffsetOrGoesBack()
    {
        Play("Alice");
        Transform camera = CameraFollow.Instance.transform;
        camera.position = Vector3.one;
        // Before hosting there is no player, so the camera returns to (0, 0, -10).
        Frame(0, 0);
        Vector3 back = camera.position;
        menu.hostButton.onClick.Invoke();
        Frame(1, 0);
        Assert.Equal("(0.00, 0.00, -10.00) (1.00, 0.00, -10.00)", $"{back} {camera.position}");
    }

    [Fact]
    public void LobbyWaitsForAll()
    {
        Host();
        GameManager lobby = GameManager.Instance;
        Player player = Assert.Single(lobby.players);
        Assert.False(lobby.canStart);
        player.isReady = true;
        // The ready flag counts only after a frame runs.
        Frame(0, 0);
        Assert.True(lobby.canStart);
        player.OnStopServer();
        Assert.Empty(lobby.players);
    }

    [Fact]
    public void MapWraps()
    {
        Transform other = Host().transform;
        Transform own = JoinAsAnother();
        other.position = new Vector3(8, 0, 0);
        own.position = new Vector3(5.5f, -12, 0);
        // The expected values imply a 10-unit wrap: x 8 becomes -2, y -12 becomes -2, x 5.5
        // becomes -4.5.
        Frame(0, 0);
        Assert.Equal("(-4.50, -2.00, 0.00) (-2.00, 0.00, 0.00)", $"{own.position} {other.position}");
    }

    [Fact]
    public void SetSceneLoadsIt()
    {
        Character own = Host();
        MultiplayerMenu oldMenu = menu;
        oldMenu.SetScene(0);
        // Reloading destroys the old character, so it tests false, and BuildScene stores a new
        // menu.
        Assert.False(own);
        Assert.NotSame(oldMenu, menu);
    }
}
