using System;
using System.IO;
using PriroNex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The dinosaur viewer: the list of dinosaur buttons (GameUIController, BtnDinosaur), the turning
// model (GameController), narration, volume and mute (AudioController), the feeding view with the
// leaf (Drop) and the parts view (DinosaurPartsPanel, CamerRotation). The camera looks along +z
// from (0, 0, -10) at the models at the origin; the leaf and the mouth are at the same depth.
// Models/*, Habit/* and Parts/* are registered for every dinosaur row when the scene is built, as the tables
// come from the content, which may not be there at the host's start (ARGame loads the first two too).
public static class GamePlayScene
{
    public static void Prefabs()
    {
        var dinosaurs = Build.Table<DinosaurDataSerialize>("DinosaurDataSerialize");
        var paths = Build.Table<ResourcePathSerialize>("ResourcePathSerialize");
        var parts = Build.Table<DinosaurPartsDataSerialize>("DinosaurPartsDataSerialize");
        foreach (DinosaurData row in dinosaurs.mDinosaurDatas)
        {
            string name = Path.GetFileName(paths.GetResourcePathData(row.ResouceID).Path);
            string[] partNames = row.Parts.ConvertAll(id => parts.GetDinosaurPartsDataData(id).Name).ToArray();
            Engine.RegisterPrefab(paths.GetResourcePathData(row.ResouceID).Path, () => ARGameBag.Model(name, row.Id));
            Engine.RegisterPrefab(paths.GetResourcePathData(row.AnimationID).Path, () => Habit(name + "_Habit"));
            Engine.RegisterPrefab(paths.GetResourcePathData(row.PartsResourceID).Path, () => Parts(name + "_Parts", partNames));
        }
    }

    public static void Register()
    {
        Engine.RegisterScene("GamePlay", () =>
        {
            Prefabs();
            Build.Add<EventSystem>("EventSystem");
            Camera camera = Build.Add<Camera>("MainCamera");
            camera.gameObject.tag = "MainCamera";
            camera.transform.position = new Vector3(0, 0, -10);
            camera.gameObject.AddComponent<CamerRotation>();
            Transform canvas = Build.Obj("Canvas").transform;

            // The leaf to drag onto the mouth in the feeding view.
            GameObject leaf = Build.Inactive("ShuYe", null);
            leaf.transform.position = new Vector3(3, -2, 0);
            SphereCollider leafCollider = leaf.AddComponent<SphereCollider>();
            leafCollider.isTrigger = true;
            leafCollider.radius = 0.3f;

            GameUIController ui = Build.Add<GameUIController>("GameUIController");
            ui.BtnDinosaurParent = Build.Obj("List", canvas).transform;
            ui.BtnDinosaurPrefab = Engine.Asset(BtnDinosaur);
            ui.Loading = Build.Inactive("Loading", canvas);
            ui.TuoDongTip = Build.Inactive("TuoDongTip", canvas);
            ui.TuoDongImage = Build.Inactive("TuoDongImage", canvas);
            ui.mDinosaurPartsPanel = Build.Add<DinosaurPartsPanel>("DinosaurPartsPanel", canvas);
            ui.mDinosaurPartsPanel.PartName = Build.Text("PartName", ui.mDinosaurPartsPanel.transform);
            ui.mDinosaurPartsPanel.audioSource = Build.Audio("PartAudio", ui.mDinosaurPartsPanel.transform);
            Build.Button("BtnFeeding", canvas, ui.OnClickFeedingBtn);
            Build.Button("BtnParts", canvas, ui.OnClickPartsBtn);

            Drop drop = leaf.AddComponent<Drop>();
            drop.gameUIController = ui;
            drop.ShuYeEndPosition = Vector3.zero;
            drop.ShuYeEndRotation = Quaternion.identity;

            AudioController audio = Build.Add<AudioController>("AudioController");
            audio.gameUIController = ui;
            audio.bgSlider = Build.Add<Slider>("Slider", canvas);
            audio.bgSlider.onValueChanged.AddListener(_ => audio.ValueChange());
            audio.audioSource = Build.Audio("AudioSource", audio.transform);
            audio.AudioJiaoSheng = Build.Audio("AudioJiaoSheng", audio.transform);
            Build.Button("BtnMute", canvas, audio.SetMite);
            Build.Button("BtnZhengTi", canvas, audio.AudioZhengTiPlay);
            Build.Button("BtnShiXing", canvas, audio.AudioShiXingPlay);
            Build.Button("BtnTiXing", canvas, audio.AudioTiXingPlay);

            GameController game = Build.Add<GameController>("GameController");
            game.CanRotate = true;
            game.ShuYe = leaf;
        });
    }

    // One list entry: the button and its art on the root, the name label and the lock as children.
    static GameObject BtnDinosaur()
    {
        GameObject go = Build.Obj("BtnDinosaur", null, typeof(Image), typeof(Button));
        go.AddComponent<BtnDinosaur>()
            .Set("BG", go.GetComponent<Image>())
            .Set("TextName", Build.Text("TextName", go.transform))
            .Set("LockGO", Build.Obj("Lock", go.transform))
            .Set("UnLockColor", Color.white)
            .Set("LockColor", Color.gray)
            .Set("Btn", go.GetComponent<Button>());
        return go;
    }

    // The feeding view: the head plays "zui" when the leaf reaches its mouth trigger "zuiba".
    static GameObject Habit(string name)
    {
        GameObject go = Build.Obj(name);
        Animation head = Build.Add<Animation>("Head", go.transform);
        head.transform.localPosition = new Vector3(-1, 1, 0);
        head.AddClip(new AnimationClip { name = "zui", length = 1f }, "zui");
        Build.Add<SphereCollider>("zuiba", head.transform).radius = 0.3f;
        return go;
    }

    // The parts model: one child per part, side by side, to drag the camera round it.
    static GameObject Parts(string name, string[] partNames)
    {
        GameObject go = Build.Obj(name, null, typeof(DinosaurParts));
        for (int i = 0; i < partNames.Length; i++)
        {
            Build.Obj(partNames[i], go.transform).transform.localPosition = new Vector3(2 * i - partNames.Length + 1, 0, 0);
        }
        return go;
    }
}
