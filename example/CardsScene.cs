using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The picture cards: eight cards with covers (zhedang), an unlock button each that plays a GDT reward video
// (KongLongGuAD, which knows the buttons by these names) and the reward flags (PlayAD).
public static class CardsScene
{
    static readonly string[] Buttons = { "Buttonjia", "ButtonNiao", "ButtonLian", "ButtonAMJL", "Buttoncml", "Buttonrjl", "Buttoncjl", "Buttonztl" };

    public static void Register()
    {
        Engine.RegisterScene("Cards", () =>
        {
            Build.Add<EventSystem>("EventSystem");
            Transform canvas = Build.Obj("Canvas").transform;
            zhedang covers = Build.Add<zhedang>("zhedang");
            KongLongGuAD ad = Build.Add<KongLongGuAD>("KongLongGuAD");
            ad.Klg_Btn = new Button[Buttons.Length];
            for (int i = 0; i < Buttons.Length; i++)
            {
                Transform card = Build.Obj("Card0" + (i + 1), canvas).transform;
                covers.Set("Zhe0" + (i + 1), Build.Obj("Zhe0" + (i + 1), card));
                ad.Klg_Btn[i] = Build.Add<Button>(Buttons[i], card);
            }
            // The flags as the scene holds them set, so a reward is seen clearing them.
            PlayAD playAD = Build.Add<PlayAD>("PlayAD");
            playAD.Lingqu_Btn = Build.Add<Button>("Lingqu", canvas);
            playAD.DaTi_Btn = Build.Add<Button>("DaTi", canvas);
            playAD.Lingqu_Bool = true;
            playAD.DaTi_Bool = true;
        });
    }
}
