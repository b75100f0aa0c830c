using System;
using System.IO;
using PriroNex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The AR catch-and-quiz game: wandering quiz dinosaurs (ARGameController), the quiz and tip panels
// (ARUIController), the sound (AudioController), the camera at the centre of a big trigger sphere
// (the play area the dinosaurs leave), then the bag / picture book / gift box part (ARGameBag).
public static class ARGameScene
{
    // Flying dinosaurs carry BirdDinosaur (a 10 s life) instead of Move.
    static readonly int[] Flying = { (int)DinosaurType.ZhongHuaLong };

    // One quiz model per dinosaur row, under its DaTiResourceID path, and the viewer's models and feeding views.
    static void Prefabs()
    {
        GamePlayScene.Prefabs();
        var dinosaurs = Build.Table<DinosaurDataSerialize>("DinosaurDataSerialize");
        var paths = Build.Table<ResourcePathSerialize>("ResourcePathSerialize");
        foreach (DinosaurData row in dinosaurs.mDinosaurDatas)
        {
            string key = paths.GetResourcePathData(row.DaTiResourceID).Path;
            int type = row.Id;
            Engine.RegisterPrefab(key, () => QuizModel(Path.GetFileName(key), type));
        }
    }

    public static void Register()
    {
        Engine.RegisterScene("ARGame", () =>
        {
            Prefabs();
            Build.Add<Camera>("Main Camera").gameObject.tag = "MainCamera";
            Build.Add<EventSystem>("EventSystem");
            SphereCollider playArea = Build.Add<SphereCollider>("PlayArea");
            playArea.isTrigger = true;
            // Dinosaurs start within about 27 units and walk 3 units/s from 8 s: a walker leaves it before its 40 s end.
            playArea.radius = 50;
            Transform canvas = Build.Obj("Canvas").transform;

            AudioController audio = Build.Add<AudioController>("AudioController");
            audio.bgSlider = Build.Add<Slider>("Slider", canvas);
            audio.bgSlider.onValueChanged.AddListener(_ => audio.ValueChange());
            audio.audioSource = Build.Audio("AudioSource", audio.transform);
            audio.AudioJiaoSheng = Build.Audio("AudioJiaoSheng", audio.transform);
            Build.Button("Mute", canvas, audio.SetMite);

            ARUIController ui = Build.Add<ARUIController>("ARUIController");
            ui.Tip = Build.Text("Tip", canvas, "点一点恐龙来答题").gameObject;
            ui.PanelWenTi = Build.Obj("PanelWenTi", canvas, typeof(Animation));
            ui.PanelWenTi.GetComponent<Animation>().AddClip(new AnimationClip { name = "xiaobianda", length = 0.5f }, "xiaobianda");
            ui.PanelWenTi.SetActive(false);
            Transform quiz = ui.PanelWenTi.transform;
            ui.WenTi = Build.Text("WenTi", quiz);
            ui.PanelCuowu = Build.Obj("PanelCuowu", canvas);
            ui.PanelCuowu.SetActive(false);
            ui.BagTip = Build.Obj("BagTip", canvas);
            ui.BagTip.SetActive(false);
            ui.Loading = Build.Obj("Loading", canvas);
            ui.Loading.SetActive(false);
            ui.Image_drag = Build.Inactive("Image_drag", canvas);
            ui.LiWuChouFU = Build.Inactive("LiWuChouFU", canvas);
            ui.HeZhaoLong = Build.Inactive("HeZhaoLong", canvas);
            ui.audioSource = audio.audioSource;
            ui.audioClip = new AudioClip[4];
            for (int i = 0; i < ui.audioClip.Length; i++)
            {
                ui.audioClip[i] = Build.Clip("ARUI_" + i, 1);
            }

            ARGameController game = Build.Add<ARGameController>("ARGameController");
            game.ARCam = true;
            game.Set("DinosaurParent", Build.Obj("DinosaurParent").transform);
            string[] names = Enum.GetNames(typeof(DinosaurType));
            game.LongJiaoSheng = Array.ConvertAll(names, n => Build.Clip(n + "_Cry", 2));
            game.SundriesPos = new Vector3[3];
            game.audioController = audio;
            game.weizhi01 = Build.Obj("weizhi01");
            game.NewWenti = Build.Inactive("NewWenti", canvas);
            game.itemGo = Build.Add<Button>("itemGo", canvas);
            game.indexText = Build.Text("indexText", canvas);
            game.Grids = new Transform[0];
            game.TextManager = Manager(ui.WenTi);
            game.TextToggle = Build.Add<LanguageToggle>("TextToggle", quiz);
            game.ChoiceTransform = Build.Obj("ChoiceTransform", quiz).transform;
            game.ChoiceToggle = Engine.Asset(ChoiceToggle);
            Build.Button("OK", quiz, game.OnClickAnswer);
            Build.Button("Answer", quiz, game.RightAnswers);
            game.daan = Build.Text("daan", quiz);
            game.daan_wenzi = Build.Text("daan_wenzi", quiz, "正确答案：");
            game.daan_wenzi.gameObject.SetActive(false);
            // Both get their listeners in ARGameController.Awake.
            game.TiMuKuangClose = Build.Add<Button>("TiMuKuangClose", quiz);
            game.DaTi_Btn = Build.Add<Button>("DaTi_Btn", ui.PanelCuowu.transform);
            Build.Text("CuowuText", ui.PanelCuowu.transform, "答错了，再试一次");
            game.BagTip = Build.Text("BagTipText", ui.BagTip.transform);
            game.TextManager_BagTip = Manager(game.BagTip);

            ARGameBag.Build(canvas);
        });
    }

    // A language text manager on a label; HardText as the inspector holds it (the label may start hidden).
    static LanguageTextManager Manager(Text label)
    {
        LanguageTextManager manager = label.gameObject.AddComponent<LanguageTextManager>();
        manager.HardText = label;
        return manager;
    }

    // The option toggle: child 0 the box, child 1 the option's label.
    static GameObject ChoiceToggle()
    {
        Toggle toggle = Build.Add<Toggle>("ChoiceToggle");
        Build.Obj("Background", toggle.transform);
        Build.Text("Label", toggle.transform);
        return toggle.gameObject;
    }

    // A quiz dinosaur: tappable collider, its type, and how it wanders.
    static GameObject QuizModel(string name, int type)
    {
        bool flying = Array.IndexOf(Flying, type) >= 0;
        GameObject go = Build.Obj(name, null, typeof(SphereCollider), typeof(LongNum), flying ? typeof(BirdDinosaur) : typeof(Move));
        go.GetComponent<SphereCollider>().radius = 1.5f;
        go.GetComponent<LongNum>().Num = type;
        return go;
    }
}
