using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using Xunit;

public class ScriptsTests
{
    static T Make<T>() where T : Component, new() => new GameObject().AddComponent<T>();

    static T Child<T>(Component parent) where T : Component, new() {
        T child = Make<T>();
        child.transform.SetParent(parent.transform);
        return child;
    }

    static InfoBox InfoBoxPrefab() {
        var box = Make<InfoBox>();
        (box.head, box.smallHead, box.description) = (Child<TextMeshProUGUI>(box), Child<TextMeshProUGUI>(box), Child<TextMeshProUGUI>(box));
        (box.baseBackground, box.descriptionBackground) = (Child<Image>(box), Child<Image>(box));
        return box;
    }

    static Cursor MakeCursor() {
        Make<Camera>().orthographicSize = 540;
        var cursor = Make<Cursor>();
        (cursor.windows, cursor.hlg) = (Child<RectTransform>(cursor), Child<HorizontalLayoutGroup>(cursor));
        (cursor.windowLine1, cursor.windowLine2) = (Child<Transform>(cursor), Child<Transform>(cursor));
        cursor.Start();
        return cursor;
    }

    static ShowFixedTitle HoverLabel() {
        G.Utils = new();
        var canvas = Make<GraphicRaycaster>();
        canvas.gameObject.AddComponent<CanvasOverlayPatch>().Start();
        var label = Child<RectTransform>(canvas);
        label.rect = new(0, 0, 100, 50);
        var hover = label.gameObject.AddComponent<ShowFixedTitle>();
        var prefab = Make<TitleBox>();
        prefab.title = Child<TextMeshProUGUI>(prefab);
        (hover.titleBox, hover.text) = (prefab.gameObject, "Деньги");
        return hover;
    }

    static Ally[] Allies() {
        var allies = new[] { (0f, 0f), (1f, 0f), (3f, 0f), (1f, 50f) }.Select(p => {
            var ally = Make<Ally>();
            ally.transform.position = new(p.Item1, 0, p.Item2);
            (ally.health, ally.damage, ally.speed) = (100, 10, 50);
            return ally;
        }).ToArray();
        allies[0].allyObjects = allies.Select(a => a.gameObject).ToList();
        return allies;
    }

    static UnitInfo UnitPanel() {
        var info = Make<UnitInfo>();
        (info.name, info.health, info.damage, info.speed) = (Make<TextMeshProUGUI>(), Make<TextMeshProUGUI>(), Make<TextMeshProUGUI>(), Make<TextMeshProUGUI>());
        return info;
    }

    [Fact]
    public void MutationWindowShowsNameTypeAndDescription() {
        var prefab = InfoBoxPrefab();
        var mutation = new Mutation { name = "Ярость", type = G.MutationType.POSITIVE, description = "Сила", descWindow = prefab.gameObject };
        var box = mutation.GetWindows().Single().GetComponent<InfoBox>();
        Assert.Equal(new[] { "Ярость", "Положительный", "Сила" }, new[] { box.head.text, box.smallHead.text, box.description.text });
        Assert.Null(prefab.head.text);
    }

    [Fact]
    public void OverbuffRaisesNearAllyStatsOnKill() {
        var allies = Allies();
        new MutTestOverbuff { buffRadius = 2 }.OnKill(allies[0]);
        Assert.Equal(new[] { 110f, 11f, 55f }, new[] { allies[1].health, allies[1].damage, allies[1].speed });
        Assert.Equal("+10%", new MutTestOverbuff { description = "+{0}%" }.GetDescription());
    }

    [Fact]
    public void CursorFollowsMouseAndHoldsWindows() {
        var cursor = MakeCursor();
        Mouse.current.position.value = new(1060, 640);
        cursor.Update();
        Assert.Equal(new Vector3(100, 100, 0), cursor.transform.position);
        var (first, second) = (new GameObject(), new GameObject());
        cursor.AddWindow(first);
        cursor.AddWindow(second, true);
        Assert.Equal((first.transform, second.transform), (cursor.windowLine1.GetChild(0), cursor.windowLine2.GetChild(0)));
        cursor.ClearWindows();
        Assert.False(first || second);
    }

    [Fact]
    public void HoverTitleShowsUnderCursorAndClearsOnExit() {
        var cursor = MakeCursor();
        var hover = HoverLabel();
        Assert.Single(G.Utils.canvasesGraphicRaycasters);
        hover.OnPointerEnter(new() { position = new(10, 10) });
        var window = cursor.windowLine1.GetChild(0).gameObject;
        Assert.Equal("Деньги", window.GetComponent<TitleBox>().title.text);
        hover.OnPointerExit(new() { position = new(500, 500) });
        Assert.False(window);
    }

    [Fact]
    public void HudShowsGameManagerValues() {
        var manager = Make<GameManager>();
        (manager.money, manager.mana, manager.wave, manager.enemyCount, manager.currentUnits, manager.maxUnits) = (5, 7, 3, 9, 2, 4);
        var text = Make<TextMeshProUGUI>();
        var go = text.gameObject;
        var money = go.AddComponent<UIMoneyShow>(); money.text = text; money.FixedUpdate(); Assert.Equal("Money: 5", text.text);
        var mana = go.AddComponent<UIManaShow>(); mana.text = text; mana.FixedUpdate(); Assert.Equal("Mana: 7", text.text);
        var wave = go.AddComponent<UIWaveShow>(); wave.text = text; wave.FixedUpdate(); Assert.Equal("Wave 3", text.text);
        var enemies = go.AddComponent<UIEnemyCount>(); enemies.text = text; enemies.FixedUpdate(); Assert.Equal("9", text.text);
        var units = go.AddComponent<UIUnitCount>(); units.Start(); units.FixedUpdate(); Assert.Equal("Миньоны (2/4)", text.text);
    }

    [Fact]
    public void UnitInfoShowsRoundedStatsAndHides() {
        var info = UnitPanel();
        var ally = Make<Ally>();
        (ally.allyName, ally.health, ally.damage, ally.speed) = ("Гоблин", 10.6f, 2.4f, 7.5f);
        info.SetAlly(ally);
        info.FixedUpdate();
        Assert.Equal(new[] { "Гоблин", "11", "2", "8" }, new[] { info.name.text, info.health.text, info.damage.text, info.speed.text });
        info.Hide();
        Assert.False(info.gameObject);
    }

    [Fact]
    public void InfoBoxSettersFillTheRightParts() {
        var box = InfoBoxPrefab();
        box.SetBox("a", "b", "c");
        Color32 one = new(1, 0, 0, 0), two = new(2, 0, 0, 0), three = new(3, 0, 0, 0), four = new(4, 0, 0, 0);
        box.SetWindowColor(one);
        box.SetDescriptionWindowColor(two);
        box.SetHeadColor(three);
        box.SetDescriptionColor(four);
        Assert.Equal(new[] { "a", "b", "c" }, new[] { box.head.text, box.smallHead.text, box.description.text });
        Assert.Equal(new[] { one, two, three, three, four }, new[] { box.baseBackground.color, box.descriptionBackground.color, box.head.color, box.smallHead.color, box.description.color });
    }

    [Fact]
    public void CloseAppQuits() {
        bool quit = false;
        Application.quitting += () => quit = true;
        Make<CloseApp>().CloseAppExec();
        Assert.True(quit);
    }

    [Fact]
    public void YSortingPutsYIntoZ() {
        var sorting = Make<YSorting>();
        sorting.transform.position = new(1, 2, 0);
        sorting.Update();
        Assert.Equal(new Vector3(1, 2, 102), sorting.transform.position);
    }

    [Fact]
    public void WalkSpeedsGrowOnlyAboveHundred() {
        var stats = Make<TODELETEStatsTest>();
        (stats.minWalkSpeed, stats.maxWalkSpeed, stats.speed) = (1, 3, 50);
        stats.Update();
        Assert.Equal((1f, 1f), (stats.walkSpeedAlly, stats.walkSpeedEnemy));
        stats.speed = 1100;
        stats.Update();
        Assert.Equal(2.2646, stats.walkSpeedAlly, 3);
        Assert.Equal(stats.walkSpeedAlly, stats.walkSpeedEnemy);
    }

    [Fact]
    public void MutationTypeRules() {
        var mutation = new Mutation();
        var types = new[] { G.MutationType.NEUTRAL, G.MutationType.POSITIVE, G.MutationType.NEGATIVE, G.MutationType.ILLNESS, (G.MutationType)9 };
        Assert.Equal(new[] { "Нейтральный", "Положительный", "Отрицательный", "Болезнь", "" }, types.Select(t => { mutation.type = t; return mutation.GetTypeAsText(); }));
        mutation.type = G.MutationType.ILLNESS;
        Assert.True(mutation.IsType(new[] { G.MutationType.NEGATIVE, G.MutationType.ILLNESS }));
        Assert.False(mutation.IsType(new[] { G.MutationType.POSITIVE }));
        Assert.Null(mutation.GetWindows());
    }

    [Fact]
    public void OverbuffSkipsMissingOwnerOwnerAndFarAlliesAndIgnoresZ() {
        var allies = Allies();
        new MutTestOverbuff { buffRadius = 2 }.OnKill(null);
        Assert.All(allies, a => Assert.Equal(100, a.health));
        new MutTestOverbuff { buffRadius = 2 }.OnKill(allies[0]);
        Assert.Equal(new[] { 100f, 110f, 100f, 110f }, allies.Select(a => a.health));
    }

    [Fact]
    public void PlaceWindowFollowsScreenThirds() {
        var cursor = MakeCursor();
        Mouse.current.position.value = new(960, 540);
        cursor.PlaceWindow();
        Assert.True(cursor.windowsPivot.x > 0 && cursor.windowsPivot.y < 0);
        Mouse.current.position.value = new(1900, 540);
        cursor.PlaceWindow();
        Assert.True(cursor.hlg.reverseArrangement);
        Mouse.current.position.value = new(10, 540);
        cursor.PlaceWindow();
        Assert.False(cursor.hlg.reverseArrangement);
    }

    [Fact]
    public void PointerChecksFollowTopmostOverlayElement() {
        var hover = HoverLabel();
        var (over, away) = (new PointerEventData { position = new(10, 10) }, new PointerEventData { position = new(500, 500) });
        Assert.False(G.Utils.OnPointerEnterCheck(new GameObject(), over));
        Assert.True(G.Utils.OnPointerEnterCheck(new GameObject(), away));
        Assert.True(G.Utils.OnPointerEnterCheck(hover.gameObject, over));
        Child<RectTransform>(hover).rect = new(0, 0, 20, 20);
        Assert.False(G.Utils.OnPointerExitCheck(hover.gameObject, over));
        Assert.True(G.Utils.OnPointerExitCheck(hover.gameObject, away));
    }

    [Fact]
    public void PanelsWithoutTargetsLeaveTextsAlone() {
        var info = UnitPanel();
        info.name.text = "-";
        info.FixedUpdate();
        Assert.Equal("-", info.name.text);
        var go = new GameObject();
        go.AddComponent<UIMoneyShow>().FixedUpdate();
        go.AddComponent<UIManaShow>().FixedUpdate();
        go.AddComponent<UIWaveShow>().FixedUpdate();
        go.AddComponent<UIEnemyCount>().FixedUpdate();
    }
}
