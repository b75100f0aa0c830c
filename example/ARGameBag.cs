using System;
using System.Collections.Generic;
using PriroNex;
using UnityEngine;
using UnityEngine.UI;

// The bag, picture book and assembly (shouiji), the gift box and prize draw (GiftBox,
// RecordDateInformation, AnimEND on the draw panel LiWuChouFU), and the AR cards: one image target per
// dinosaur ("ImageTarget_<id>", `found` places that dinosaur's model under it through GameObj) with
// turning, pinching (fangdasuoxiao) and long-press dragging (ClickMove). The placed models are the
// tables' Models/* prefabs: they need the "Player" tag, a collider and LongNum (Model below).
public static class ARGameBag
{
    public const float CountDownTime = 600;

    public static void Build(Transform canvas)
    {
        // In the game ARGame is reached from GamePlay, which loaded the tables; started directly, the
        // audio table that shouiji.Awake reads is loaded here (ARGameController.Awake loads them all again).
        if (ExcelDataManager.Instance.mAudioSerialize == null)
        {
            ExcelDataManager.Instance.mAudioSerialize = global::Build.Table<AudioSerialize>("AudioSerialize");
        }
        string[] names = Enum.GetNames(typeof(DinosaurType));

        // Gift box first: RecordDateInformation saves GiftBox.instance.GameTime on its first frame.
        GiftBox gift = global::Build.Add<GiftBox>("GiftBox", canvas);
        gift.CountDownTime = CountDownTime;
        gift.GameCountTimeText = global::Build.Text("CountDown", gift.transform);
        gift.Liwuhe = global::Build.Add<Button>("Liwuhe", gift.transform);
        gift.Liwuhe.interactable = false;
        global::Build.Add<RecordDateInformation>("RecordDateInformation");

        shouiji bag = global::Build.Add<shouiji>("shouiji");
        bag.m_AudioSource = global::Build.Audio("BagAudio", bag.transform);
        bag.shootSound = global::Build.Clip("shoot", 1);
        global::Build.Button("BagBtn", canvas, bag.BagBtnClick);
        global::Build.Button("Dan", canvas, bag.OnClick_dan);
        bag.Bag = global::Build.Inactive("Bag", canvas);
        bag.beibao01_Image = global::Build.Inactive("beibao01_Image", bag.Bag.transform);
        bag.beibao01_Image02 = global::Build.Inactive("beibao01_Image02", bag.Bag.transform);
        bag.anniu01 = global::Build.Button("anniu01", bag.Bag.transform, bag.OnClick03).gameObject;
        bag.anniu02 = global::Build.Button("anniu02", bag.Bag.transform, bag.OnClick_KLD).gameObject;
        Transform pieces = bag.beibao01_Image.transform, book = bag.beibao01_Image02.transform;
        for (int i = 0; i < names.Length; i++)
        {
            GameObject image = global::Build.Obj("DinosaurImage_" + i, pieces);
            for (int j = 0; j < 5; j++)
            {
                global::Build.Inactive("Piece_" + j, image.transform);
            }
            bag.dinosaurImageList.Add(image);
            bag.HeQianGOList.Add(global::Build.Obj("HeQian_" + i, pieces));
            // shouiji.Start adds the listeners of these and of the hints' close buttons.
            bag.CompositBtnsList.Add(global::Build.Add<Button>("Composite_" + i, pieces));
            bag.tujianDinsoaurList.Add(global::Build.Inactive("TuJian_" + i, book));
            bag.tujianHDinsoaurList.Add(global::Build.Obj("TuJianH_" + i, book));
            bag.textList.Add(global::Build.Text("TuJianCount_" + i, book));
        }
        bag.BagFu = global::Build.Inactive("BagFu", canvas);
        bag.beibaodiyi = Hint("beibaodiyi", canvas, out bag.beibaodiyi_Btn);
        bag.TuJianiyi = Hint("TuJianiyi", canvas, out bag.TuJianiyi_Btn);
        bag.HeCheng = Hint("HeCheng", canvas, out bag.HeCheng_Btn);
        bag.DongHuaRawImage = global::Build.Inactive("DongHuaRawImage", canvas);
        bag.beijngImage = global::Build.Inactive("beijngImage", canvas);
        bag.animationCamera = global::Build.Add<Camera>("AnimationCamera");
        bag.animationCamera.gameObject.SetActive(false);
        bag.ShuZi = global::Build.Text("ShuZi", canvas);
        bag.Konglong = global::Build.Inactive("Konglong", canvas);
        bag.TuJian_Image = global::Build.Inactive("TuJian_Image", canvas);
        bag.LiWu_Xiao_DongHua = global::Build.Add<Animation>("LiWu_Xiao_DongHua", canvas);
        bag.LiWu_Xiao_DongHua.AddClip(new AnimationClip { name = "LiWu_Xiao", length = 1f }, "LiWu_Xiao");

        // The draw panel (ARUIController.LiWuChouFU): the gift button opens it, and the draw animation's
        // end event (AnimEND.CheckData) picks the prize.
        GameObject draw = canvas.Find("LiWuChouFU").gameObject;
        AnimEND end = draw.AddComponent<AnimEND>();
        end.ChouJiang = global::Build.Obj("ChouJiang", draw.transform);
        end.choujiang_Donghua = global::Build.Obj("choujiang_Donghua", draw.transform);
        end.HDdandan = global::Build.Inactive("HDdandan", draw.transform);
        end.Jieguo_choujiang = global::Build.Add<Image>("Jieguo_choujiang", draw.transform);
        end.Jieguo_choujiang.gameObject.SetActive(false);
        end.Image_liwudandan = new Image[names.Length];
        end.Image_liwuname = new Image[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            end.Image_liwudandan[i] = Picture("Prize_" + i, draw.transform, names[i]);
            end.Image_liwuname[i] = Picture("PrizeName_" + i, draw.transform, names[i] + "_Name");
        }
        end.Lingqu = global::Build.Button("Lingqu", draw.transform, bag.ChouJiangYeClick).gameObject;
        end.Lingqu.SetActive(false);
        gift.Liwuhe.onClick.AddListener(() => draw.SetActive(true));
        gift.Liwuhe.onClick.AddListener(end.CheckData);

        // The AR part: ClickMove before fangdasuoxiao (its Start uses ClickMove.instance); fangdasuoxiao
        // waits disabled until a dinosaur is placed.
        global::Build.Add<ClickMove>("ClickMove");
        fangdasuoxiao suofang = global::Build.Add<fangdasuoxiao>("suofang");
        suofang.enabled = false;
        for (int i = 0; i < names.Length; i++)
        {
            GameObject target = global::Build.Obj("ImageTarget_" + i);
            target.transform.position = new Vector3(0, 0, 2);
            GameObj card = target.AddComponent<GameObj>();
            card.ID = i;
            card.AR = global::Build.Obj("AR", target.transform);
            card.suofang = suofang.gameObject;
            Host.ImageTargets[target.name] = card.GameObjTrue;
        }
    }

    // A placed model: the "Player" tag and collider that fangdasuoxiao and ClickMove look for, and its type.
    public static GameObject Model(string name, int type)
    {
        GameObject go = global::Build.Obj(name, null, typeof(SphereCollider), typeof(LongNum));
        go.tag = "Player";
        go.GetComponent<SphereCollider>().radius = 1f;
        go.GetComponent<LongNum>().Num = type;
        return go;
    }

    // A first-time hint with its close button.
    static Image Hint(string name, Transform parent, out Button close)
    {
        Image hint = global::Build.Add<Image>(name, parent);
        close = global::Build.Add<Button>(name + "_Btn", hint.transform);
        hint.gameObject.SetActive(false);
        return hint;
    }

    static Image Picture(string name, Transform parent, string sprite)
    {
        Image image = global::Build.Add<Image>(name, parent);
        image.sprite = new Sprite { name = sprite };
        image.gameObject.SetActive(false);
        return image;
    }
}
