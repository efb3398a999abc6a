/*
 * Tests how starting the relay, the countdown and the result canvases work together on a fresh
 * GameScene per test. RelayService.Instance is static and keeps its allocations across tests, as
 * Engine.NewScene leaves it alone.
 */
using NUnit.Framework;
using Unity.Services.Relay;
using Unity.Services.Relay.Models;
using UnityEngine;

class RelayTimerResultTests
{
    GameScene scene;

    [SetUp]
    public void SetUp()
    {
        scene = new GameScene();
    }

    [Test]
    public void HostingStartsTheTimerCountingDownInMinutesAndSeconds()
    {
        scene.relay.CreateRelay();
        // 125 frames leave 117.5 of 120 seconds, shown as "01:57" with the half second dropped.
        scene.Wait(2.5f);

        Assert.IsTrue(scene.timerText.gameObject.activeSelf);
        Assert.AreEqual("01:57", scene.timerText.text);
    }

    [Test]
    public void JoiningByAnIssuedCodeStartsTheTimer()
    {
        // A code issued straight by the service, as another machine's host would get one.
        Allocation allocation = RelayService.Instance.CreateAllocationAsync(1).Result;
        string joinCode = RelayService.Instance.GetJoinCodeAsync(allocation.AllocationId).Result;

        scene.relay.JoinRelay(joinCode);

        // Checked without a frame: the in-memory service's tasks are already complete, so
        // JoinRelay's await goes on at once and OnRelayStart has fired when it returns.
        Assert.IsTrue(scene.timer.isEnable);
    }

    [Test]
    public void JoiningWithAnUnknownCodeLeavesTheTimerOff()
    {
        // An unknown code throws RelayServiceException, which JoinRelay logs without firing
        // OnRelayStart.
        scene.relay.JoinRelay("unknown");
        scene.Wait(1);

        Assert.IsFalse(scene.timer.isEnable);
        Assert.IsFalse(scene.timerText.gameObject.activeSelf);
    }

    [Test]
    public void WhenTheTimeRunsOutTheLoseCanvasShowsAtZero()
    {
        scene.relay.CreateRelay();
        // No frame, the last one included, shows a negative time.
        for (float t = 0; t < GameScene.TimerSeconds + 1; t += GameScene.Step)
        {
            scene.Wait(GameScene.Step);
            StringAssert.DoesNotContain("-", scene.timerText.text);
        }

        Assert.IsTrue(scene.canvasLose.activeSelf);
        Assert.IsFalse(scene.canvasWin.activeSelf);
        Assert.AreEqual("00:00", scene.timerText.text);
    }

    [Test]
    public void APlayerAtTheTotemWinsAndStopsTheTimerSoNoLoseFollows()
    {
        scene.relay.CreateRelay();
        scene.EnterTotem(1);
        // 6050 frames, past the end of the countdown, to show the lose canvas never appears.
        scene.Wait(GameScene.TimerSeconds + 1);

        Assert.IsTrue(scene.canvasWin.activeSelf);
        Assert.IsFalse(scene.canvasLose.activeSelf);
        Assert.IsFalse(scene.timerText.gameObject.activeSelf);
    }

    [Test]
    public void AColliderNotTaggedPlayerAtTheTotemChangesNothing()
    {
        scene.relay.CreateRelay();
        // The totem's own collider, whose GameObject keeps the default "Untagged" tag.
        scene.totem.SendMessage("OnTriggerEnter", scene.totem.GetComponent<Collider>());

        Assert.IsFalse(scene.canvasWin.activeSelf);
        Assert.IsTrue(scene.timer.isEnable);
    }
}
