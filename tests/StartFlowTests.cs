using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartFlowTests
{
    // The content downloads, the text says so and the Start scene loads.
    [Fact]
    public void DownloadFinishesAndEntersStart()
    {
        Play.Start("Download");
        Text text = Play.Get<Text>("Canvas/Text");
        Play.Do("wait 0.06");
        Assert.Equal("下载完成,正在加载场景！", text.text);
        Play.Do("wait 0.1");
        Assert.NotNull(Host.Find("AudioJiao"));
    }

    // Without the content folder the host starts, the download fails, is logged and tried again until it is back.
    [Fact]
    public void DownloadWithoutContentRetries()
    {
        Play.Start("HuaWei");
        Engine.ContentRoot = Directory.CreateTempSubdirectory().FullName;
        GamePlayScene.Register(); // the host registers its scenes without the content too
        ARGameScene.Register();
        string log = Play.Do("scene Download", "wait 0.1");
        Engine.ContentRoot = AppContext.BaseDirectory;
        Assert.Contains("[error] load error", log);
        Assert.True(log.Split("game start").Length > 2);
        Assert.Null(Host.Find("AudioJiao"));
        Play.Do("wait 0.2");
        Assert.NotNull(Host.Find("AudioJiao"));
    }

    // The splash waits 1.5 s, then loads Start.
    [Fact]
    public void HuaweiSplashEntersStartAfterOneAndAHalfSeconds()
    {
        Play.Start("HuaWei");
        Play.Do("wait 1.4");
        Assert.Null(Host.Find("AudioJiao"));
        Play.Do("wait 0.2");
        Assert.NotNull(Host.Find("AudioJiao"));
    }

    // Muted when saved so; the intro plays, the cry at 3 s; the Loading scene for GamePlay when the intro ends.
    [Fact]
    public void IntroPlaysThenGoesToLoading()
    {
        Play.Start("HuaWei");
        PlayerPrefs.SetString("AudioSwitch", "True");
        Load.nextSceneName = null;
        Play.Do("scene Start", "wait 2.9");
        AudioSource cry = Play.Get<AudioSource>("Cry"), intro = Play.Get<AudioSource>("Intro");
        Assert.True(cry.mute && intro.mute);
        Assert.True(intro.isPlaying && !cry.isPlaying);
        Play.Do("wait 0.2");
        Assert.True(cry.isPlaying);
        Play.Do("wait 3");
        Assert.Equal("GamePlay", Load.nextSceneName);
        Assert.NotNull(Host.Find("GameUIController")); // through Loading to GamePlay
    }

    // The skip button goes to Loading at once.
    [Fact]
    public void SkipGoesToLoadingAtOnce()
    {
        Play.Start("Start");
        Play.Do("click TiaoGuo");
        Assert.Equal("GamePlay", Load.nextSceneName);
        Assert.NotNull(Host.Find("LoadScenes"));
    }

    // ReturntoLearn reset, a translated tip, progress, then the next scene.
    [Fact]
    public void LoadingShowsATranslatedTipThenLoadsTheNextScene()
    {
        Play.Start("HuaWei");
        PlayerPrefs.SetInt("ReturntoLearn", 3);
        Load.nextSceneName = "HuaWei";
        Play.Do("scene Loading");
        Assert.Equal(0, PlayerPrefs.GetInt("ReturntoLearn"));
        Assert.DoesNotContain("Loading_TIPS", Play.Get<Text>("Tip").text);
        Assert.EndsWith("%", Play.Get<Text>("Progress").text);
        Play.Do("wait 0.1");
        Assert.NotNull(Host.Find("HuaWeiLoad"));
    }

    // The tip changes every 2.5 s.
    [Fact]
    public void LoadingTipChangesEveryTwoAndAHalfSeconds()
    {
        Play.Start("HuaWei");
        Load.nextSceneName = "Nowhere";
        // The first change comes when game time reaches 2.5 s, then one every 2.5 s.
        Play.Do("seed 1", "scene Loading", "wait 2.5");
        Text tip = Play.Get<Text>("Tip");
        var seen = new System.Collections.Generic.HashSet<string> { tip.text };
        for (int i = 0; i < 4; i++)
        {
            string before = tip.text;
            Play.Do("wait 2.3");
            Assert.Equal(before, tip.text);
            Play.Do("wait 0.2");
            seen.Add(tip.text);
        }
        Assert.True(seen.Count > 1);
    }

    // The Traditional and Simplified buttons switch every label; an unknown key shows itself.
    [Fact]
    public void LanguageButtonsSwitchLabels()
    {
        Play.Start("Start");
        Play.Do("wait 2.5", "click Traditional");
        Assert.Equal("恐龍樂園", Play.Get<Text>("Title").text);
        Play.Do("click Simplified");
        Assert.Equal("恐龙乐园", Play.Get<Text>("Title").text);
        string log = Play.Capture(() => Assert.Equal("NoSuchKey", Language.GetInstance().GetTextByKey("NoSuchKey")));
        Assert.Contains("[error]", log);
    }

    // LanguageShareText and LanguageToggle's second set write a key's translation into their labels.
    [Fact]
    public void TranslationWritersFillTheirLabels()
    {
        Play.Start("Start");
        Text label = Build.Text("Label", null);
        label.gameObject.AddComponent<LanguageShareText>().HardText = label;
        Assert.Equal("Start_Title", label.GetComponent<LanguageShareText>().Change_Text("Start_Title"));
        Assert.Equal("恐龙乐园", label.text);
        LanguageToggle toggle = label.gameObject.AddComponent<LanguageToggle>();
        toggle.Duo_HardText3 = label;
        toggle.Duo_Change_Texts3("Dinosaur_Name_0");
        Assert.Equal("三角龙", label.text);
    }
}
