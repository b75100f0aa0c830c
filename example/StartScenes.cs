/*
 * Registers the four start-flow scenes with Engine by name. Each one is a builder passed to
 * Engine.RegisterScene that makes the scene's objects through Build and wires its UI objects into
 * the components that use them. Download is the scene Program starts when it gets no argument.
 * DownloadScene receives its parts through chained Set calls, while Start and Loading assign
 * public fields directly.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The start flow: Download, HuaWei, Start (intro and language) and Loading.
public static class StartScenes
{
    public static void Register()
    {
        Engine.RegisterScene("Download", () =>
        {
            Transform canvas = Build.Obj("Canvas").transform;
            // The slider and both texts are children of the canvas, and DownloadScene receives
            // them through Set under the names mSlider, mText and loadingTip.
            Build.Add<DownloadScene>("DownloadScene")
                .Set("mSlider", Build.Add<Slider>("Slider", canvas))
                .Set("mText", Build.Text("Text", canvas))
                .Set("loadingTip", Build.Text("Tip", canvas));
        });
        Engine.RegisterScene("HuaWei", () => Build.Add<HuaWeiLoad>("HuaWeiLoad"));
        Engine.RegisterScene("Start", () =>
        {
            Build.Add<EventSystem>("EventSystem");
            Transform canvas = Build.Obj("Canvas").transform;
            AudioJiao audioJiao = Build.Add<AudioJiao>("AudioJiao");
            audioJiao.audioSource = Build.Audio("Intro", audioJiao.transform, Build.Clip("intro", 6));
            audioJiao.audioSource.Play(); // Play On Awake, as the scene has it
            audioJiao.audioSourceJiao = Build.Audio("Cry", audioJiao.transform, Build.Clip("cry", 2));
            Build.Button("TiaoGuo", canvas, audioJiao.TiaoGuo);
            UIManager uiManager = Build.Add<UIManager>("UIManager");
            Build.Button("Simplified", canvas, uiManager.OnChinese);
            Build.Button("Traditional", canvas, uiManager.OnEnglish);
            // The title's LanguageText is given its key, Start_Title, in the same statement that
            // adds it.
            Build.Text("Title", canvas).gameObject.AddComponent<LanguageText>().m_Key = "Start_Title";
            Build.Add<InitializeLanguage>("InitializeLanguage");
            Build.Add<FullScreen>("FullScreen");
        });
        Engine.RegisterScene("Loading", () =>
        {
            // LoadScenes comes first: its Start uses the tip's LanguageChangeText before that one's Start.
            LoadScenes loadScenes = Build.Add<LoadScenes>("LoadScenes");
            Transform canvas = Build.Obj("Canvas").transform;
            Text tip = Build.Text("Tip", canvas);
            tip.gameObject.AddComponent<LanguageChangeText>();
            // LoadScenes gets the slider, the progress text and the tip, and the tip also carries
            // LanguageChangeText.
            loadScenes.loadingSlider = Build.Add<Slider>("Slider", canvas);
            loadScenes.loadingText = Build.Text("Progress", canvas);
            loadScenes.loadingTip = tip;
        });
    }
}
