using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ViewerTests
{
    // Ten buttons with translated names; ids 0 and 1 open, the rest locked (lock, colour, locked art).
    [Fact]
    public void ListShowsTranslatedNamesAndLocks()
    {
        Play.Start("GamePlay");
        Play.Do("wait 0.2");
        Transform list = Host.Find("List").transform;
        Assert.Equal(10, list.childCount);
        for (int id = 0; id < 10; id++)
        {
            Transform button = list.GetChild(id);
            Text name = button.Find("TextName").GetComponent<Text>();
            Assert.Equal(Language.GetInstance().GetTextByKey("Dinosaur_Name_" + id), name.text);
            Assert.NotEqual("Dinosaur_Name_" + id, name.text);
            bool locked = id > 1;
            Assert.Equal(locked, button.Find("Lock").gameObject.activeSelf);
            Assert.Equal(locked ? Color.gray : Color.white, name.color);
            Assert.Equal(locked, button.GetComponent<Image>().sprite.name.EndsWith("_Lock"));
        }
    }

    // A button shows only its model, turning 20°/s; showing it again reuses the same object; after the parts view too.
    [Fact]
    public void ShowingADinosaurTurnsItAndReusesTheModel()
    {
        Play.Start("GamePlay");
        Play.Do("wait 0.2");
        GameObject first = Host.Find("SanJiaoLong(Clone)");
        Play.Do("click BtnDinosaur(Clone)#2", "wait 0.1");
        Transform second = Host.Find("BanWangLong(Clone)").transform;
        Assert.False(first.activeSelf);
        float y = second.eulerAngles.y;
        Play.Do("wait 1");
        Assert.Equal(y + 20f, second.eulerAngles.y, 1);
        Play.Do("click BtnDinosaur(Clone)#1", "wait 0.1");
        Assert.Same(first, Host.Find("SanJiaoLong(Clone)"));
        Assert.True(first.activeSelf);
        Assert.False(second.gameObject.activeSelf);
        Play.Do("click BtnParts", "wait 0.1", "click BtnDinosaur(Clone)#2", "wait 0.1");
        Assert.True(second.gameObject.activeSelf);
        Assert.False(first.activeSelf || Host.Find("SanJiaoLong_Parts(Clone)").activeSelf);
    }

    // A locked button plays the reward video; the reward saves Lock5 and unlocks that button only.
    [Fact]
    public void RewardedAdUnlocksTheClickedDinosaur()
    {
        Play.Start("GamePlay");
        string log = Play.Do("wait 0.2", "click BtnDinosaur(Clone)#6", "wait 0.5");
        Assert.Contains("RewardVideoAd(YOUR_REWARD_AD_UNIT_ID) -> OnRewarded", log);
        Assert.Equal(1, PlayerPrefs.GetInt("Lock5"));
        Transform list = Host.Find("List").transform;
        Assert.False(list.GetChild(5).Find("Lock").gameObject.activeSelf);
        Assert.Equal("Sprites/AMaJiaLong", list.GetChild(5).GetComponent<Image>().sprite.name);
        Assert.True(list.GetChild(6).Find("Lock").gameObject.activeSelf);
        Assert.False(PlayerPrefs.HasKey("Lock6"));
        Assert.False(Host.Find("Loading").activeSelf);
        // Unlocked now, the button shows the model; the unlock holds at the next start.
        Play.Do("click BtnDinosaur(Clone)#6", "wait 0.1");
        Assert.True(Host.Find("AMaJiaLong(Clone)").activeSelf);
        Play.Do("scene GamePlay", "wait 0.2");
        Assert.False(Host.Find("List").transform.GetChild(5).Find("Lock").gameObject.activeSelf);
    }

    // The three narration buttons play the current dinosaur's own clips.
    [Fact]
    public void NarrationsPlayTheCurrentDinosaursClips()
    {
        Play.Start("GamePlay");
        Play.Do("wait 0.2", "click BtnDinosaur(Clone)#2");
        AudioSource source = Play.Get<AudioSource>("AudioController/AudioSource");
        string[] buttons = { "BtnZhengTi", "BtnShiXing", "BtnTiXing" };
        string[] clips = { "Audio/BanWangLong_Overall", "Audio/BanWangLong_Feeding", "Audio/BanWangLong_Tip" };
        for (int i = 0; i < 3; i++)
        {
            Play.Do("click " + buttons[i], "wait 0.1");
            Assert.Equal(clips[i], source.clip.name);
            Assert.True(source.isPlaying);
        }
    }

    // The slider saves the volume (cry at half); mute saves "True", mutes and clears, again "False"; a new start
    // restores, and one press then unmutes.
    [Fact]
    public void VolumeAndMuteAreSavedAndRestored()
    {
        Play.Start("GamePlay");
        Play.Do("wait 0.2", "slide Slider 0.6", "click BtnZhengTi", "wait 0.1", "click BtnMute");
        AudioSource source = Play.Get<AudioSource>("AudioController/AudioSource");
        AudioSource cry = Play.Get<AudioSource>("AudioJiaoSheng");
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("AudioVolume"));
        Assert.Equal(0.6f, source.volume, 3);
        Assert.Equal(0.3f, cry.volume, 3);
        Assert.Equal("True", PlayerPrefs.GetString("AudioSwitch"));
        Assert.True(source.mute && cry.mute);
        Assert.Null(source.clip);
        Play.Do("click BtnMute");
        Assert.Equal("False", PlayerPrefs.GetString("AudioSwitch"));
        Assert.False(source.mute || cry.mute);
        Play.Do("click BtnMute", "scene GamePlay", "wait 0.1");
        source = Play.Get<AudioSource>("AudioController/AudioSource");
        cry = Play.Get<AudioSource>("AudioJiaoSheng");
        Assert.Equal(0.6f, Play.Get<Slider>("Slider").value, 3);
        Assert.Equal(0.3f, cry.volume, 3);
        Assert.True(source.mute && cry.mute);
        Play.Do("click BtnMute");
        Assert.Equal("False", PlayerPrefs.GetString("AudioSwitch"));
        Assert.False(source.mute || cry.mute);
    }

    // Each feeding (another dinosaur, the same again) shows the leaf at its start; dragged onto the mouth it sticks
    // there, the hints hide, "zui" plays, the leaf hides 1 s later. Leaving the view hides the leaf and the hints.
    [Fact]
    public void FeedingTheLeafPlaysTheMouthAnimation()
    {
        Play.Start("GamePlay");
        Play.Do("wait 0.2");
        Transform leaf = Host.Find("ShuYe").transform;
        Vector3 start = leaf.position;
        foreach (string dinosaur in new[] { "SanJiaoLong", "BanWangLong", "SanJiaoLong" })
        {
            Play.Do("click BtnDinosaur(Clone)#" + (dinosaur == "SanJiaoLong" ? 1 : 2), "wait 0.1", "click BtnFeeding", "wait 0.1");
            Assert.False(Host.Find(dinosaur + "(Clone)").activeSelf);
            Assert.True(leaf.gameObject.activeSelf && Host.Find("TuoDongTip").activeSelf && Host.Find("TuoDongImage").activeSelf);
            Assert.Null(leaf.parent);
            Assert.Equal(start, leaf.position);
            Play.Do("press ShuYe", "moveto zuiba", "release");
            Assert.Same(Host.Find(dinosaur + "_Habit(Clone)/Head/zuiba").transform, leaf.parent);
            Assert.False(Host.Find("TuoDongTip").activeSelf || Host.Find("TuoDongImage").activeSelf);
            Assert.True(Play.Get<Animation>(dinosaur + "_Habit(Clone)/Head").IsPlaying("zui"));
            Play.Do("wait 0.9");
            Assert.True(leaf.gameObject.activeSelf);
            Play.Do("wait 0.2");
            Assert.False(leaf.gameObject.activeSelf);
        }
        foreach (string leave in new[] { "BtnDinosaur(Clone)#2", "BtnParts" })
        {
            Play.Do("click BtnFeeding", "click " + leave);
            Assert.False(leaf.gameObject.activeSelf || Host.Find("TuoDongTip").activeSelf || Host.Find("TuoDongImage").activeSelf);
        }
    }

    // The parts model alone shows, the panel names part 0 and plays its audio, the camera orbits while dragged;
    // leaving the view puts the camera back and it stays there; after an orbit the leaf still reaches the mouth.
    [Fact]
    public void PartsViewNamesThePartAndTheCameraOrbits()
    {
        Play.Start("GamePlay");
        Play.Do("wait 0.2", "click BtnParts", "wait 0.1");
        Assert.True(Host.Find("SanJiaoLong_Parts(Clone)").activeSelf);
        Assert.False(Host.Find("SanJiaoLong(Clone)").activeSelf);
        Assert.Equal(Language.GetInstance().GetTextByKey("Part_Horn"), Play.Get<Text>("PartName").text);
        Assert.Equal("Audio/SanJiaoLong_Part0", Play.Get<AudioSource>("PartAudio").clip.name);
        Assert.True(Play.Get<AudioSource>("PartAudio").isPlaying);
        Transform camera = Host.Find("MainCamera").transform;
        Play.Do("press Part_Horn", "moveto Part_Frill", "release");
        Assert.True(camera.position.x < -1f);
        Assert.Equal(10f, camera.position.magnitude, 2);
        Assert.Equal(0f, Vector3.Dot(camera.forward, camera.position.normalized) + 1f, 2);
        Play.Do("click BtnDinosaur(Clone)#2", "wait 0.1");
        Assert.Equal(new Vector3(0, 0, -10), camera.position);
        Play.Do("press Part_Horn", "moveto Part_Frill", "release");
        Assert.Equal(new Vector3(0, 0, -10), camera.position);
        Assert.Equal(1f, camera.forward.z, 3);
        Play.Do("click BtnParts", "wait 0.1", "press Part_Leg", "moveto Part_Head", "release");
        Assert.True(camera.position.x < -1f);
        Play.Do("click BtnFeeding", "wait 0.1");
        Assert.False(Host.Find("BanWangLong_Parts(Clone)").activeSelf);
        Play.Do("press ShuYe", "moveto zuiba", "release", "click BtnParts");
        Assert.Equal("zuiba", Host.Find("ShuYe").transform.parent.name);
        Assert.False(Host.Find("BanWangLong_Habit(Clone)").activeSelf);
    }
}
