/*
 * UI tests for the AR game's bag, assembling, gift box and placed-dinosaur handling, each starting
 * from a fresh ARGame scene through the Play harness. They drive the game with clicks, keys, waits
 * and gestures, then check which objects are shown, what the UI texts read and which PlayerPrefs
 * values are saved. Saved prefs carry over inside a test, so a later step sees the earlier steps'
 * results. The gift box test also reloads the scene to check that its countdown is carried over.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ARBagTests
{
    /// <summary>
    /// Uses activeInHierarchy, so an object whose own flag is on still counts as hidden while any
    /// ancestor is inactive.
    /// </summary>
    static bool Active(string name) => Host.Find(name).activeInHierarchy;

    /// <summary>
    /// The prefs command replies "key = value", or "key = (none)" when nothing is saved; Trim drops
    /// the surrounding whitespace so the whole line can be compared.
    /// </summary>
    static string Prefs(string key) => Play.Do("prefs " + key).Trim();

    // The bag shows a piece per saved piece and the picture book by TuJian_<i>; hints until closed; D, A, Dan.
    [Fact]
    public void BagShowsPiecesAndPictureBook()
    {
        Play.Start("ARGame");
        Assert.DoesNotContain("[error]", Play.Do("click BagBtn"));
        Assert.True(Active("Bag") && Active("beibaodiyi") && Active("HeQian_0") && Active("TuJianH_0"));
        Assert.False(Active("DinosaurImage_0/Piece_0") || Active("TuJian_0"));
        // After these steps a second BagBtn click closes the open bag, so the bag button toggles
        // it.
        Play.Do("click beibaodiyi_Btn", "key A", "key A", "key A", "key A", "click Dan", "click BagBtn");
        Assert.False(Active("Bag"));
        Play.Do("click BagBtn");
        Assert.True(Active("DinosaurImage_9/Piece_4"));
        Assert.False(Active("HeQian_9") || Active("beibaodiyi"));
        Play.Do("click anniu01");
        Assert.True(Active("beibao01_Image02") && Active("TuJianiyi"));
        Assert.False(Active("beibao01_Image"));
        // Key D here must remove both DaiTi_9 and yibeibao, which the two asserts below read back
        // as (none).
        Play.Do("click TuJianiyi_Btn", "click anniu02", "key D");
        Assert.True(Active("beibao01_Image") && !Active("TuJianiyi"));
        Assert.Equal("DaiTi_9 = (none)", Prefs("DaiTi_9"));
        Assert.Equal("yibeibao = (none)", Prefs("yibeibao"));
    }

    // Assembling shows the feeding view 6.6 s with the wanderers hidden; TuJian +1, DaiTi 0; hint once.
    [Fact]
    public void AssemblingShowsTheFeedingViewAndFillsThePictureBook()
    {
        Play.Start("ARGame");
        Play.Do("wait 0.1", "click Dan", "click Dan", "click Dan", "click Dan", "click Dan", "click BagBtn", "click Composite_0");
        // The list is captured before the 6.6 s view ends; a wanderer can be gone by then, which
        // is why the later check accepts null entries.
        var wanderers = ARGameController.Instance.CloneLongList;
        Assert.Equal(3, wanderers.Count);
        Assert.True(Active("DongHuaRawImage") && Active("beijngImage") && Active("AnimationCamera") && Active("SanJiaoLong_Habit(Clone)"));
        Assert.True(wanderers.All(d => !d.activeSelf));
        Assert.True(Active("TuJian_0") && !Active("TuJianH_0") && Active("HeCheng"));
        Assert.Contains("text=\"1\"", Play.Show("TuJianCount_0"));
        Assert.Equal("TuJian_0 = 1", Prefs("TuJian_0"));
        Assert.Equal("DaiTi_0 = 0", Prefs("DaiTi_0"));
        // The waits of 6.5 s and then 0.2 s pin the feeding view's end between 6.5 and 6.7
        // seconds.
        Play.Do("wait 6.5");
        Assert.True(Active("DongHuaRawImage"));
        Play.Do("wait 0.2");
        Assert.False(Active("DongHuaRawImage") || Active("AnimationCamera") || Active("SanJiaoLong_Habit(Clone)"));
        Assert.True(wanderers.All(d => d == null || d.activeSelf));
        // A second assembly must not show the HeCheng hint again, yet it still raises TuJian_0
        // from 1 to 2.
        Play.Do("click HeCheng_Btn", "click anniu02", "click Composite_0");
        Assert.False(Active("HeCheng"));
        Assert.Equal("TuJian_0 = 2", Prefs("TuJian_0"));
    }

    // Ready at once on the first run; the draw, the claim, the saved countdown on the next run; key O.
    [Fact]
    public void GiftBoxDrawsAPrizeAndCountsDownAcrossRuns()
    {
        Play.Start("ARGame");
        // The expected text uses the same full-width colon that the game writes.
        Assert.Contains("text=\"00：00\"", Play.Show("CountDown"));
        // Only the last space-separated word of the reply is compared, and it must be today's date
        // in yyyyMMdd form.
        Assert.Equal(DateTime.Now.ToString("yyyyMMdd"), Prefs("LastLogIn").Split(' ').Last());
        Play.Do("click Liwuhe");
        int prize = AnimEND.instance.Ran_LIwu;
        // Of Prize_0 to Prize_9, only the drawn index may be visible.
        Assert.Equal(new[] { "Prize_" + prize }, Enumerable.Range(0, 10).Select(i => "Prize_" + i).Where(Active));
        Assert.True(Active("PrizeName_" + prize) && Active("Lingqu"));
        Play.Do("click Lingqu");
        Assert.Equal("DaiTi_" + prize + " = 1", Prefs("DaiTi_" + prize));
        Assert.Contains("interactable=False", Play.Show("Liwuhe"));
        Assert.Contains("clip=Audio/Prize playing=True", Play.Show("AudioSource"));
        Assert.False(Active("LiWuChouFU"));
        // activeSelf is read instead of Active, so this holds even while an ancestor is hidden.
        Assert.True(Host.Find("Prize_" + prize).activeSelf);
        Play.Do("wait 3");
        Assert.False(Host.Find("Prize_" + prize).activeSelf || Host.Find("Lingqu").activeSelf);
        Play.Do("wait 7");
        float saved = PlayerPrefs.GetFloat("GiftBox");
        // About ten seconds after the claim, the saved remaining time must lie between 580 and
        // 595.
        Assert.InRange(saved, 580, 595);
        Play.Do("scene ARGame", "wait 1");
        // After the reload and a one-second wait, the countdown continues from the saved value, at
        // least 1 and at most 62 seconds lower.
        Assert.InRange(GiftBox.instance.GameTime, saved - 62, saved - 1);
        Assert.Contains("interactable=False", Play.Show("Liwuhe"));
        Assert.DoesNotContain("00：00", Play.Show("CountDown"));
        // Key O must remove thefirsttime, after which the next load treats the box as ready again.
        Play.Do("key O");
        Assert.Equal("thefirsttime = (none)", Prefs("thefirsttime"));
        Play.Do("scene ARGame");
        Assert.Contains("text=\"00：00\"", Play.Show("CountDown"));
        Assert.Contains("interactable=True", Play.Show("Liwuhe"));
    }

    // Found places the card's dinosaur under the target with its type's pose; the drag hint the first time.
    [Fact]
    public void FoundCardPlacesTheDinosaur()
    {
        Play.Start("ARGame");
        Play.Do("found ImageTarget_4");
        Transform model = Host.Find("ImageTarget_4/LianDaoLong(Clone)").transform;
        Assert.Equal("ImageTarget_4", model.parent.name);
        // Assert.Equal goes through Vector3.Equals, which compares each component exactly, not the
        // approximate == operator.
        Assert.Equal(new Vector3(0, -0.061f, 1.47f), model.localPosition);
        Assert.Equal(new Vector3(0.7f, 0.7f, 0.7f), model.localScale);
        Assert.Equal(273f, model.localEulerAngles.y, 1);
        Assert.True(Host.Find("suofang").GetComponent<fangdasuoxiao>().enabled);
        Assert.False(Active("BagFu"));
        Assert.Contains("clip=LianDaoLong_Cry playing=True", Play.Show("AudioJiaoSheng"));
        Assert.True(Active("Image_drag"));
        Assert.Equal("Image_drag = 1", Prefs("Image_drag"));
        Play.Do("found ImageTarget_0");
        Assert.False(model.gameObject.activeSelf);
        Assert.Equal(0.1f, Host.Find("ImageTarget_0/SanJiaoLong(Clone)").transform.localScale.x, 3);
    }

    // A swipe turns it 0.3° a pixel, a pinch scales it within half and double, a long press drags it.
    [Fact]
    public void PlacedDinosaurTurnsScalesAndDrags()
    {
        Play.Start("ARGame");
        Play.Do("found ImageTarget_0", "tap ImageTarget_0/SanJiaoLong(Clone)", "swipe 100");
        Transform model = Host.Find("ImageTarget_0/SanJiaoLong(Clone)").transform;
        Assert.Equal(60f, model.eulerAngles.y, 1);
        Play.Do("pinch 10");
        Assert.Equal(0.15f, model.localScale.x, 3);
        Play.Do("pinch 100");
        Assert.Equal(0.19f, model.localScale.x, 3);
        // Nothing in the game sets CanMove: it is the controller's inspector value.
        ARGameController.Instance.CanMove = true;
        // The screen depth is taken before the drag, so the check below can show that dragging
        // moves the model only across the screen, not toward or away from the camera.
        float depth = Camera.main.WorldToScreenPoint(model.position).z;
        Play.Do("press ImageTarget_0/SanJiaoLong(Clone)", "wait 1", "moveto ImageTarget_0/AR");
        Vector3 at = Camera.main.WorldToScreenPoint(model.position), target = Camera.main.WorldToScreenPoint(Host.Find("ImageTarget_0/AR").transform.position);
        Assert.Equal(target.x, at.x, 1);
        Assert.Equal(target.y, at.y, 1);
        Assert.Equal(depth, at.z, 3);
        Play.Do("release");
        Assert.False(ClickMove.instance.isClickCube);
    }

    // Without CanMove a long press leaves the model where it is.
    [Fact]
    public void LongPressWithoutCanMoveDoesNotDrag()
    {
        Play.Start("ARGame");
        Play.Do("found ImageTarget_0", "press ImageTarget_0/SanJiaoLong(Clone)", "wait 1", "moveto ImageTarget_0/AR", "release");
        // The expected value is the placement pose the model gets on being found, unchanged after
        // the press, move and release.
        Assert.Equal(new Vector3(-0.08f, -0.023f, 0.859f), Host.Find("ImageTarget_0/SanJiaoLong(Clone)").transform.localPosition);
    }
}
