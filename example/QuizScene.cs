using System.Collections.Generic;
using Assets.Scripts;
using UnityEngine;
using UnityEngine.UI;

// The text quiz: two panels built alike (Canvas/PanelWenTi/Image with the question Text and four toggles under
// GameObject, each toggle's second child its label). The first holds AnswerQuestion (questions in order, texts
// through LanguageTextManager and LanguageToggle, CorrectTip), the second newAnswerQuestion (TopicCount 2 drawn at
// random, texts as the file has them). Both find their objects by path among the active ones, so the second panel
// starts inactive and "Random" swaps the panels (inspector wiring to GameObject.SetActive); "Ordered" swaps back.
public static class QuizScene
{
    static readonly string[] Files = { "AMJL", "CML", "CJL", "RJL", "ZTL" };

    public static void Register()
    {
        Engine.RegisterScene("Quiz", () =>
        {
            UIManager uiManager = Build.Add<UIManager>("UIManager");
            GameObject ordered = Panel(out Transform image, out List<Toggle> toggles, out List<Text> labels);
            Build.Button("Simplified", ordered.transform, uiManager.OnChinese);
            Build.Button("Traditional", ordered.transform, uiManager.OnEnglish);
            Text question = image.Find("Text").GetComponent<Text>();
            LanguageTextManager textManager = question.gameObject.AddComponent<LanguageTextManager>();
            textManager.HardText = question;
            LanguageToggle textToggle = Build.Add<LanguageToggle>("LanguageToggle", image);
            textToggle.HardText0 = labels[0];
            textToggle.HardText1 = labels[1];
            textToggle.HardText2 = labels[2];
            textToggle.HardText3 = labels[3];
            AnswerQuestion quiz = Build.Add<AnswerQuestion>("AnswerQuestion", image);
            quiz.TopicCount = 2;
            quiz.SelecToggles = toggles;
            quiz.TextManager = textManager;
            quiz.TextToggle = textToggle;
            quiz._tipCorrectText = Build.Text("Tip", image);
            Build.Button("AMJL", image, quiz.StreamingReadQuestions);
            Build.Button("CML", image, quiz.StreamingReadQuestions2);
            Build.Button("CJL", image, quiz.StreamingReadQuestions3);
            Build.Button("RJL", image, quiz.StreamingReadQuestions4);
            Build.Button("ZTL", image, quiz.StreamingReadQuestions5);
            Build.Button("CorrectTip", image, quiz.CorrectTip);

            GameObject random = Panel(out Transform image2, out _, out _);
            newAnswerQuestion quiz2 = Build.Add<newAnswerQuestion>("newAnswerQuestion", image2);
            quiz2.IsRandom = true;
            quiz2.TopicCount = 2;
            quiz2.SelecToggles = new List<Toggle>();
            quiz2.SelecAnswer = new List<Text>();
            Build.Button("NewAMJL", image2, quiz2.StreamingReadQuestions);
            Build.Button("NewCML", image2, quiz2.StreamingReadQuestions2);
            Build.Button("NewCJL", image2, quiz2.StreamingReadQuestions3);
            Build.Button("NewRJL", image2, quiz2.StreamingReadQuestions4);
            Build.Button("NewZTL", image2, quiz2.StreamingReadQuestions5);
            random.SetActive(false);
            Build.Button("Random", ordered.transform, () => { ordered.SetActive(false); random.SetActive(true); });
            Build.Button("Ordered", random.transform, () => { random.SetActive(false); ordered.SetActive(true); });
        });
    }

    // Canvas/PanelWenTi/Image with the question Text and toggles A-D (Background, Label) under GameObject.
    static GameObject Panel(out Transform image, out List<Toggle> toggles, out List<Text> labels)
    {
        GameObject canvas = Build.Obj("Canvas");
        image = Build.Obj("Image", Build.Obj("PanelWenTi", canvas.transform).transform).transform;
        Build.Text("Text", image);
        Transform group = Build.Obj("GameObject", image).transform;
        toggles = new List<Toggle>();
        labels = new List<Text>();
        foreach (string letter in new[] { "A", "B", "C", "D" })
        {
            Toggle toggle = Build.Add<Toggle>(letter, group);
            Build.Obj("Background", toggle.transform);
            toggles.Add(toggle);
            labels.Add(Build.Text("Label", toggle.transform));
        }
        return canvas;
    }
}
