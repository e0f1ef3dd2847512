using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test starts the example's main menu afresh, with empty PlayerPrefs and a network, and
// clicks through Game.Do as a player types.
public class JobTests
{
    readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        PlayerPrefs.file = Path.GetTempFileName();
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Console.SetOut(output);
        Game.Start();
    }

    static GameObject Find(string name) => Engine.objects.Single(g => g.name == name);

    [Fact]
    public void SoundToggleFlipsVolumeAndSprite()
    {
        Game.Do("Menu EnableSound");
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerVolume"));
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("SoundOff", Find("SoundButton").GetComponent<Image>().sprite.name);

        Game.Do("Menu EnableSound");
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerVolume"));
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("SoundOn", Find("SoundButton").GetComponent<Image>().sprite.name);
    }
}
