/*
 * Plays the Quiz and Fur scenes through Play's typed commands and then inspects the components. In
 * the quiz tests, AnswerQuestion loads a dinosaur's questions in order under the chosen language,
 * and newAnswerQuestion draws them with a seeded random generator; its private _questionsArray is
 * read through reflection. The quiz tests also feed star-separated question text to
 * SaveTopicToArray directly. The fur test checks that Space moves the tips and materials forward,
 * then checks the wall push, the gyro camera and the mover's back-and-forth path.
 */
using System.Reflection;
using Assets.Scripts;
using UnityEngine;
using Xunit;

public class QuizFurTests
{
    // A dinosaur's questions load in order (translated) or drawn at random; choosing grades once; the right letter.
    [Fact]
    public void TextQuizLoadsGradesAndShowsTheRightLetter()
    {
        Play.Start("Quiz");
        // The short wait lets the scene finish starting, and Traditional is chosen before AMJL so
        // that the question loads translated.
        Play.Do("wait 0.1", "click Traditional", "click AMJL");
        Assert.Contains("text=\"阿馬加龍的脖子上有兩排長長的棘刺。\"", Play.Show("Canvas/PanelWenTi/Image/Text"));
        Assert.Contains("text=\"對\"", Play.Show("A/Label"));
        Play.Do("click Simplified", "click AMJL");
        Assert.Contains("text=\"阿马加龙的脖子上有两排长长的棘刺。\"", Play.Show("Canvas/PanelWenTi/Image/Text"));
        Assert.Contains("text=\"对\"", Play.Show("A/Label"));
        Assert.StartsWith("C inactive", Play.Show("C"));
        AnswerQuestion quiz = Play.Get<AnswerQuestion>("AnswerQuestion");
        // After a wrong B, JieGuo is false; the later A click reports 已经回答 and JieGuo reads true.
        Play.Do("click B");
        Assert.False(quiz.JieGuo);
        Assert.Contains("已经回答", Play.Do("click A"));
        Assert.True(quiz.JieGuo);
        Play.Do("click CorrectTip");
        Assert.Contains(">A<", Play.Show("Tip"));

        // "seed 5" fixes the random draw, so the same two questions come out on every run.
        Play.Do("click Random", "seed 5", "click NewCJL");
        var drawn = (string[][])typeof(newAnswerQuestion).GetField("_questionsArray", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(Play.Get<newAnswerQuestion>("newAnswerQuestion"));
        Assert.Equal(2, drawn.Length);
        // The first fields differ, so the two drawn questions are not the same question.
        Assert.NotEqual(drawn[0][0], drawn[1][0]);
        Assert.Contains("text=\"槽齿龙主要吃什么？\"", Play.Show("Canvas/PanelWenTi/Image/Text"));
        Assert.Contains("text=\"树叶\"", Play.Show("A/Label"));
        // A row has an id, the question, its choices and the answer, so 7 fields means four
        // choices and D is shown.
        Assert.StartsWith(drawn[0].Length == 7 ? "D active" : "D inactive", Play.Show("D"));
    }

    // Loading another dinosaur's questions starts them unanswered, so the first choice counts again.
    [Fact]
    public void NewQuizLoadCountsItsFirstAnswer()
    {
        Play.Start("Quiz");
        // Answering AMJL and then loading CML resets the answered state.
        Play.Do("wait 0.1", "click AMJL", "click A", "click CML");
        Assert.DoesNotContain("已经回答", Play.Do("click A"));
        // A question with three choices labels the third; a text ending in a line break draws no empty question.
        Play.Get<AnswerQuestion>("AnswerQuestion").SaveTopicToArray("1*问题*甲*乙*丙*3");
        Assert.Contains("text=\"丙\"", Play.Show("C/Label"));
        Play.Do("click Random", "seed 4");
        // This text yields five fields (two choices) followed by a carriage return; the shown
        // question must still be 问题, not an empty one.
        Play.Get<newAnswerQuestion>("newAnswerQuestion").SaveTopicToArray("1*问题*甲*乙*1\r");
        Assert.Contains("text=\"问题\"", Play.Show("Canvas/PanelWenTi/Image/Text"));
    }

    // Space for the next tip, fur material and grass; the wall pushes; the gyro camera; the ping-pong mover.
    [Fact]
    public void FurDemoAndSmallComponentsRun()
    {
        // Clearing the flag first shows that the Fur scene itself turns full screen on.
        Screen.fullScreen = false;
        Play.Start("Fur");
        Play.Do("wait 0.1");
        Assert.True(Screen.fullScreen);
        Renderer torus = Play.Get<Renderer>("Torus");
        Renderer grass = Play.Get<Renderer>("Grass");
        // One Space press moves Tip0 to Tip1 and switches the torus to Fur1 and the grass to
        // Grass1.
        Play.Do("key Space");
        Assert.StartsWith("Tip0 inactive", Play.Show("Tip0"));
        Assert.StartsWith("Tip1 active", Play.Show("Tip1"));
        Assert.Equal("Fur1", torus.material.name);
        Assert.Same(torus.material, Play.Get<ImperialFurPhysics>("Torus").FurMaterial);
        Assert.Equal("Grass1", grass.material.name);
        Play.Do("key Space");
        // A second press wraps the grass back to Grass0.
        Assert.Equal("Grass0", grass.material.name);
        Assert.True(Play.Get<Rigidbody>("Ball").velocity.y > 0 && Host.Find("Ball").transform.position.y > 1, "the wall pushed the ball off");

        Play.Do("gyro 0 0 0.7071068 0.7071068");
        // The gyro reading (0, 0, 0.7071068, 0.7071068) is a 90° turn about z, and the expected
        // rotation is Euler(90, 0, 0) times it; both are compared through ToString.
        Quaternion expected = Quaternion.Euler(90, 0, 0) * new Quaternion(0, 0, 0.7071068f, 0.7071068f);
        Assert.Equal(expected.ToString(), Host.Find("Camera").transform.rotation.ToString());

        Play.Do("wait 4.9");
        // At 4.9 s x lies between 4 and 5; after five more seconds it lies between -5 and -4, so
        // the object has crossed to the other end.
        Assert.InRange(Host.Find("Pinpang").transform.position.x, 4f, 5f);
        Play.Do("wait 5");
        Assert.InRange(Host.Find("Pinpang").transform.position.x, -5f, -4f);
    }
}
