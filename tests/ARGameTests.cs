using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ARGameTests
{
    static readonly int[] Weights = { 22, 2, 8, 15, 18, 3, 12, 4, 10, 6 };

    static ARGameController StartARGame(int seed)
    {
        UnityEngine.Random.InitState(seed);
        Play.Start("ARGame");
        Play.Do("wait 0.1");
        return ARGameController.Instance;
    }

    static Transform[] Dinosaurs() =>
        Enumerable.Range(0, Host.Find("DinosaurParent").transform.childCount)
            .Select(i => Host.Find("DinosaurParent").transform.GetChild(i)).ToArray();

    static AudioClip CryOf(GameObject dinosaur) => ARGameController.Instance.LongJiaoSheng[dinosaur.GetComponent<LongNum>().Num];

    // Three dinosaurs by the weights (each its percent chance); they move after 8 s; the flying one is replaced
    // after 10 s, a walker leaves the play area before 40 s, one that stays is replaced at 40 s.
    [Fact]
    public void DinosaursAppearByWeightWanderAndAreReplaced()
    {
        UnityEngine.Random.InitState(7);
        int[] expected = { ARGameController.Rand(Weights, 100), ARGameController.Rand(Weights, 100), ARGameController.Rand(Weights, 100) };
        ARGameController game = StartARGame(7);
        Transform[] first = Dinosaurs();
        Assert.Equal(expected, first.Select(d => d.GetComponent<LongNum>().Num));
        Assert.Equal(new[] { 3, 8, 5 }, expected); // ZhongHuaLong flies
        Vector3 start = first[1].position;
        Play.Do("wait 7.8");
        Assert.Equal(start, first[1].position);
        Play.Do("wait 0.5");
        Assert.True(first[1].position.z < start.z);
        Play.Do("wait 2");
        Assert.True(first[0] == null && first[1] != null && first[2] != null);
        Assert.Equal(3, Dinosaurs().Length);
        first[2].GetComponent<Move>().MoveSpeed = 0; // it stays in the play area until its 40 s end
        Play.Do("wait 29.4");
        Assert.True(first[1] == null && first[2] != null);
        Play.Do("wait 0.6");
        Assert.True(first.All(d => d == null));
        Assert.Equal(3, Dinosaurs().Length);
        Assert.Equal(3, game.CloneLongList.Count(d => d != null));
        Assert.Equal(1, ARGameController.Rand(new[] { 0, 1 }, 1)); // a weight of 0 is never drawn
    }

    // A dinosaur that walks out of the play area's trigger leaves both lists at once; new ones come 3 s later.
    [Fact]
    public void DinosaurLeavingThePlayAreaIsReplaced()
    {
        ARGameController game = StartARGame(3);
        Transform gone = Dinosaurs()[0];
        Play.Do("wait 30.7");
        Assert.True(gone == null);
        Assert.Equal(2, Dinosaurs().Length);
        Assert.Equal(2, game.CloneLongList.Count);
        Assert.Equal(2, game.CloneLongJiaoShengList.Count);
        Play.Do("wait 5.3");
        Assert.Equal(3, Dinosaurs().Length);
        Assert.Equal(game.CloneLongList.Select(CryOf), game.CloneLongJiaoShengList);
    }

    // A tap hides the tip and the dinosaur, opens its question with a toggle per option, plays its audio.
    [Fact]
    public void TappingADinosaurOpensItsQuestion()
    {
        StartARGame(3);
        Play.Do("tap JiaLong(Clone)");
        Assert.StartsWith("Tip inactive", Play.Show("Tip"));
        Assert.StartsWith("PanelWenTi active", Play.Show("PanelWenTi"));
        Assert.StartsWith("JiaLong(Clone) inactive", Play.Show("JiaLong(Clone)"));
        Assert.Contains("text=\"甲龙的尾巴末端有什么？<size=35>(单选题)</size>\"", Play.Show("PanelWenTi/WenTi"));
        Assert.Equal(4, Host.Find("ChoiceTransform").transform.childCount);
        Assert.Contains("text=\"尾锤\"", Play.Show("ChoiceToggle(Clone)/Label"));
        Assert.Equal("Audio/Question_3", Play.Get<AudioSource>("AudioSource").clip.name);
        Assert.True(Play.Get<AudioSource>("AudioSource").isPlaying);
    }

    // The right option and OK save a piece, replace the dinosaur, save mi and show the translated bag tip for 2 s.
    [Fact]
    public void RightAnswerSavesAPieceAndShowsTheBagTip()
    {
        StartARGame(3);
        Play.Do("tap JiaLong(Clone)", "click ChoiceToggle(Clone)", "click PanelWenTi/OK");
        Assert.Equal("DaiTi_2 = 1", Host.Do("prefs DaiTi_2"));
        Assert.Equal("mi = 1", Host.Do("prefs mi"));
        Assert.Null(Host.Find("JiaLong(Clone)"));
        Assert.StartsWith("BagTip active", Play.Show("BagTip"));
        Assert.Contains("text=\"答对啦！获得一块恐龙碎片\"", Play.Show("BagTipText"));
        Play.Do("wait 0.1");
        Assert.Equal(3, Dinosaurs().Length);
        Play.Do("wait 2");
        Assert.StartsWith("BagTip inactive", Play.Show("BagTip"));
    }

    // A wrong answer shows the error panel and plays audio 224; closing brings the dinosaur back; Answer shows the letters.
    [Fact]
    public void WrongAnswerShowsTheErrorAndClosingBringsTheDinosaurBack()
    {
        StartARGame(4);
        Play.Do("tap RouJiLong(Clone)", "click ChoiceToggle(Clone)", "click PanelWenTi/OK", "wait 0.1");
        Assert.StartsWith("PanelCuowu active", Play.Show("PanelCuowu"));
        Assert.Equal("Audio/Wrong", Play.Get<AudioSource>("AudioSource").clip.name);
        Assert.Equal("DaiTi_7 = (none)", Host.Do("prefs DaiTi_7"));
        Play.Do("click PanelWenTi/Answer");
        Assert.Contains("text=\"AC\"", Play.Show("daan"));
        Assert.StartsWith("daan_wenzi active", Play.Show("daan_wenzi"));
        Play.Do("click TiMuKuangClose");
        Assert.False(Play.Get<AudioSource>("AudioSource").isPlaying);
        Assert.StartsWith("PanelWenTi inactive", Play.Show("PanelWenTi"));
        Assert.StartsWith("RouJiLong(Clone) active", Play.Show("RouJiLong(Clone)"));
    }

    // On the first catch (OneFirst 1) three new dinosaurs come; a BanWangLong catch plays its sound.
    [Fact]
    public void FirstCatchSpawnsThreeMore()
    {
        ARGameController game = StartARGame(35);
        PlayerPrefs.SetInt("OneFirst", 1);
        Play.Do("tap BanWangLong(Clone)", "click ChoiceToggle(Clone)#2", "click PanelWenTi/OK", "wait 0.1");
        Assert.Equal(5, Dinosaurs().Length);
        Assert.Equal("OneFirst = 2", Host.Do("prefs OneFirst"));
        Assert.Same(ARUIController.Instance.audioClip[3], Play.Get<AudioSource>("AudioSource").clip);
    }

    // After a wrong answer, DaTi shows loading, the full-screen ad loads and shows, the error panel and loading close.
    [Fact]
    public void AnswerAgainAfterTheFullScreenAd()
    {
        StartARGame(3);
        Play.Do("tap CiMuLong(Clone)", "click PanelWenTi/OK");
        string log = Play.Do("click DaTi_Btn");
        Assert.StartsWith("Loading active", Play.Show("Loading"));
        Assert.Contains("LoadFullScreenAd()", log);
        log = Play.Do("wait 0.2");
        Assert.Contains("OnAdShown", log);
        Assert.StartsWith("PanelCuowu inactive", Play.Show("PanelCuowu"));
        Assert.StartsWith("Loading inactive", Play.Show("Loading"));
        Assert.StartsWith("PanelWenTi active", Play.Show("PanelWenTi"));
    }

    // Every 12 s while not muted, Num steps round 0, 1, 2 and the cry of that wandering dinosaur plays, also after
    // a catch with the flying one ending while the quiz was open; muted, it stays and a tapped question plays muted.
    [Fact]
    public void CriesPlayInTurnUnlessMuted()
    {
        ARGameController game = StartARGame(7);
        AudioSource cry = Play.Get<AudioSource>("AudioJiaoSheng");
        Play.Do("tap AMaJiaLong(Clone)", "wait 10", "click ChoiceToggle(Clone)#4", "click PanelWenTi/OK", "wait 2");
        Assert.Equal("DaiTi_5 = 1", Host.Do("prefs DaiTi_5"));
        Assert.Equal(game.CloneLongList.Select(CryOf), game.CloneLongJiaoShengList);
        foreach (int num in new[] { 2, 0, 1 })
        {
            Play.Do("wait 12");
            Assert.Equal(num, ARUIController.Instance.Num);
            Assert.Same(CryOf(game.CloneLongList[num]), cry.clip);
            Assert.True(cry.isPlaying);
        }
        Play.Do("click Mute", "tap SanJiaoLong(Clone)#3");
        Assert.Matches("clip=Audio/Question_\\d+ playing=True mute=True", Play.Show("AudioSource"));
        Play.Do("wait 12.1");
        Assert.Equal(1, ARUIController.Instance.Num);
    }
}
