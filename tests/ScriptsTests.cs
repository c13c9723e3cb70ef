/*
 * Checks the scripts with xUnit, calling their methods directly on a Scene and asserting texts,
 * stats, window placement and pointer checks. Static state is shared across tests: G.Utils,
 * Mouse.current, Camera.main and the Application.quitting event. For that reason, tests that count
 * registered raycasters replace G.Utils before calling Start.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using Xunit;

public class ScriptsTests
{
    /// <summary>
    /// xUnit makes a new class instance per test, so each test gets a freshly built scene.
    /// </summary>
    readonly Scene scene = new();

    [Fact]
    public void MutationWindowShowsNameTypeAndDescription() {
        var box = scene.mutation.GetWindows().Single().GetComponent<InfoBox>();
        // The {0} in the description is expected to become 10, and POSITIVE to read as
        // Положительный.
        Assert.Equal("Воодушевление Положительный Убийство усиливает соседей на 10%", string.Join(" ", box.head.text, box.smallHead.text, box.description.text));
        // The template keeps a null head, so the texts were written to a different object.
        Assert.Null(scene.infoBox.head.text);
    }

    [Fact]
    public void OverbuffRaisesNearAllyStatsOnKill() {
        var ally = scene.allies[1];
        scene.mutation.OnKill(scene.allies[0]);
        // Expected values are the orc's 180/20/110 plus 10% of the goblin's 100/10/150, and the
        // orc is within radius 3 at about 1.41.
        Assert.Equal((190f, 21f, 125f), (ally.health, ally.damage, ally.speed));
    }

    [Fact]
    public void CursorFollowsMouseAndHoldsWindows() {
        var cursor = scene.cursor;
        // With a 1080-pixel screen and size 5, one pixel is 10/1080 units. So 1068-960=108 pixels
        // gives x 1, and 432-540 gives y -1.
        Mouse.current.position.value = new(1068, 432);
        cursor.Start();
        cursor.Update();
        Assert.Equal(1, cursor.transform.position.x, 4);
        Assert.Equal(-1, cursor.transform.position.y, 4);
        var (first, second) = (new GameObject(), new GameObject());
        cursor.AddWindow(first);
        // The true argument sends the window to the second line.
        cursor.AddWindow(second, true);
        Assert.Equal((first.transform, second.transform), (cursor.windowLine1.GetChild(0), cursor.windowLine2.GetChild(0)));
        cursor.ClearWindows();
        // Both windows are expected to be destroyed.
        Assert.False(first || second);
    }

    [Fact]
    public void HoverTitleShowsUnderCursorAndClearsOnExit() {
        // Start calls from other tests' scenes may have registered raycasters on the shared
        // instance.
        G.Utils = new();
        scene.Call("Start");
        Assert.Single(G.Utils.canvasesGraphicRaycasters);
        // The point lies in the money label: local (40,10) inside its 200 by 30 rect at (20,1040).
        scene.moneyTitle.OnPointerEnter(new() { position = new(60, 1050) });
        var window = scene.cursor.windowLine1.GetChild(0).gameObject;
        Assert.Equal(scene.moneyTitle.text, window.GetComponent<TitleBox>().title.text);
        scene.moneyTitle.OnPointerExit(new() { position = new(960, 540) });
        Assert.False(window);
    }

    [Fact]
    public void HudShowsGameManagerValues() {
        scene.Call("Start");
        scene.Call("FixedUpdate");
        Assert.Equal(new[] { "Money: 120", "Mana: 35", "Wave 3", "14", "Миньоны (4/6)" }, scene.hud.Select(t => t.text));
    }

    [Fact]
    public void UnitInfoShowsRoundedStatsAndHides() {
        var info = scene.unitInfo;
        (scene.allies[0].health, scene.allies[0].damage) = (10.6f, 2.4f);
        // Health 10.6 is expected to show as 11 and damage 2.4 as 2.
        info.FixedUpdate();
        Assert.Equal("Гоблин 11 2 150", string.Join(" ", info.name.text, info.health.text, info.damage.text, info.speed.text));
        info.Hide();
        Assert.False(info.gameObject);
    }

    [Fact]
    public void InfoBoxSettersFillTheRightParts() {
        var box = scene.infoBox;
        box.SetBox("a", "b", "c");
        box.SetWindowColor(new(1, 0, 0, 0));
        box.SetDescriptionWindowColor(new(2, 0, 0, 0));
        box.SetHeadColor(new(3, 0, 0, 0));
        box.SetDescriptionColor(new(4, 0, 0, 0));
        // The head color is expected on the small head too, hence 3 3.
        Assert.Equal("a b c 1 2 3 3 4", string.Join(" ", box.head.text, box.smallHead.text, box.description.text, box.baseBackground.color.r, box.descriptionBackground.color.r, box.head.color.r, box.smallHead.color.r, box.description.color.r));
    }

    [Fact]
    public void CloseAppQuits() {
        bool quit = false;
        Application.quitting += () => quit = true;
        // In the stub, quitting only raises the event, so the flag records the call and the test
        // run continues.
        scene.closeApp.CloseAppExec();
        Assert.True(quit);
    }

    [Fact]
    public void YSortingPutsYIntoZ() {
        scene.allies[1].GetComponent<YSorting>().Update();
        // From y 1, z is expected to become 101, with x and y unchanged.
        Assert.Equal(new Vector3(1, 1, 101), scene.allies[1].transform.position);
    }

    [Fact]
    public void WalkSpeedsGrowOnlyAboveHundred() {
        var stats = scene.stats;
        // Speed 50 is expected to give the minimum walk speed 1 for both sides.
        stats.speed = 50;
        stats.Update();
        Assert.Equal((1f, 1f), (stats.walkSpeedAlly, stats.walkSpeedEnemy));
        stats.speed = 1100;
        stats.Update();
        // Speed 1100 is expected to give about 2.265, inside the range 1 to 3 set in Scene.
        Assert.Equal(2.2646, stats.walkSpeedAlly, 3);
        Assert.Equal(stats.walkSpeedAlly, stats.walkSpeedEnemy);
    }

    [Fact]
    public void MutationTypeRules() {
        var mutation = new Mutation();
        // 9 lies outside the enum's values 0 to 3, and it is expected to give an empty string.
        var types = Enum.GetValues<G.MutationType>().Append((G.MutationType)9);
        Assert.Equal(new[] { "Нейтральный", "Положительный", "Отрицательный", "Болезнь", "" }, types.Select(t => { mutation.type = t; return mutation.GetTypeAsText(); }));
        mutation.type = G.MutationType.ILLNESS;
        Assert.True(mutation.IsType(new[] { G.MutationType.NEGATIVE, G.MutationType.ILLNESS }));
        Assert.False(mutation.IsType(new[] { G.MutationType.POSITIVE }));
        // A plain Mutation is expected to offer no windows.
        Assert.Null(mutation.GetWindows());
    }

    [Fact]
    public void OverbuffSkipsMissingOwnerOwnerAndFarAlliesAndIgnoresZ() {
        // A null owner must not throw or change anyone.
        scene.mutation.OnKill(null);
        // Same x and y, so the planar distance from the goblin stays about 1.41.
        scene.allies[1].transform.position = new(1, 1, 50);
        scene.mutation.OnKill(scene.allies[0]);
        // The owner and the troll, about 7.6 away, keep their health.
        Assert.Equal(new[] { 100f, 190f, 80f }, scene.allies.Select(a => a.health));
    }

    [Fact]
    public void PlaceWindowFollowsScreenThirds() {
        var cursor = scene.cursor;
        Mouse.current.position.value = new(960, 540);
        cursor.PlaceWindow();
        // At the centre, the pivot is expected to sit right of and below the cursor.
        Assert.True(cursor.windowsPivot.x > 0 && cursor.windowsPivot.y < 0);
        Mouse.current.position.value = new(1900, 540);
        cursor.PlaceWindow();
        // The right third is expected to reverse the window order; the left third restores it.
        Assert.True(cursor.hlg.reverseArrangement);
        Mouse.current.position.value = new(10, 540);
        cursor.PlaceWindow();
        Assert.False(cursor.hlg.reverseArrangement);
    }

    [Fact]
    public void PointerChecksFollowTopmostOverlayElement() {
        G.Utils = new();
        scene.Call("Start");
        var (label, unit) = (scene.hud[0].gameObject, scene.allies[0].gameObject);
        var (over, away) = (new PointerEventData { position = new(60, 1050) }, new PointerEventData { position = new(960, 540) });
        // The point over the money label is expected to fail the enter check for the ally.
        Assert.False(G.Utils.OnPointerEnterCheck(unit, over));
        Assert.True(G.Utils.OnPointerEnterCheck(unit, away));
        Assert.True(G.Utils.OnPointerEnterCheck(label, over));
        // The child rect starts at the label's (20,1040) and covers (60,1050). The stub raycaster
        // lists it before the label.
        scene.Make<RectTransform>(scene.hud[0]).rect = new(0, 0, 100, 30);
        Assert.False(G.Utils.OnPointerExitCheck(label, over));
        Assert.True(G.Utils.OnPointerExitCheck(label, away));
    }

    [Fact]
    public void PanelsWithoutTargetsLeaveTextsAlone() {
        scene.unitInfo.SetAlly(null);
        scene.unitInfo.FixedUpdate();
        Assert.Null(scene.unitInfo.name.text);
        // No text is assigned, so the test passes if FixedUpdate does not throw.
        scene.Make<UIMoneyShow>().FixedUpdate();
    }
}
