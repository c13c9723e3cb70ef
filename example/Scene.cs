/*
 * Builds the demo world in code: a camera, a game manager with preset counters, a cursor with two
 * window lines, a canvas of five HUD labels, title and info box templates, three allies, a
 * mutation, a unit info panel, walk-speed stats and a close button. Every component made through
 * Add or Make is recorded in creation order. Call then invokes a named method on each live one in
 * that order, in place of the engine's loop. Awake runs inside AddComponent, before Scene assigns
 * any fields, so Awake can only rely on objects built earlier.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
    public List<Component> components = new();
    public GameManager gameManager;
    public Cursor cursor;
    public TextMeshProUGUI[] hud;
    public ShowFixedTitle moneyTitle;
    public InfoBox infoBox;
    public Ally[] allies;
    public MutTestOverbuff mutation;
    public UnitInfo unitInfo;
    public TODELETEStatsTest stats;
    public CloseApp closeApp;

    public Scene() {
        // Its constructor makes it Camera.main; it stays at the origin with orthographic size 5.
        Make<Camera>();
        // Awake has already stored it in G.Game.gameManager, so the counters set next are visible
        // through that reference.
        gameManager = Make<GameManager>();
        (gameManager.money, gameManager.mana, gameManager.wave, gameManager.enemyCount, gameManager.currentUnits, gameManager.maxUnits) = (120, 35, 3, 14, 4, 6);

        cursor = Make<Cursor>();
        cursor.windows = Make<RectTransform>(cursor);
        // Spans 300 by 200 around the windows transform, from -150 to 150 in x and -100 to 100 in
        // y.
        cursor.windows.rect = new(-150, -100, 300, 200);
        cursor.hlg = Make<HorizontalLayoutGroup>(cursor.windows);
        (cursor.windowLine1, cursor.windowLine2) = (Make<RectTransform>(cursor.hlg), Make<RectTransform>(cursor.hlg));

        var canvas = Make<GraphicRaycaster>();
        Add<CanvasOverlayPatch>(canvas.gameObject);
        // Five labels, each 200 by 30, stacked 40 pixels apart from y 1040 down to 880. Row 0, for
        // example, covers x 20 to 220 and y 1040 to 1070.
        hud = Enumerable.Range(0, 5).Select(row => {
            var rect = Make<RectTransform>(canvas);
            (rect.position, rect.rect) = (new(20, 1040 - 40 * row, 0), new(0, 0, 200, 30));
            return Add<TextMeshProUGUI>(rect.gameObject);
        }).ToArray();
        Add<UIMoneyShow>(hud[0].gameObject).text = hud[0];
        Add<UIManaShow>(hud[1].gameObject).text = hud[1];
        Add<UIWaveShow>(hud[2].gameObject).text = hud[2];
        Add<UIEnemyCount>(hud[3].gameObject).text = hud[3];
        Add<UIUnitCount>(hud[4].gameObject);

        var titleBox = Make<TitleBox>();
        titleBox.title = Text(titleBox);
        // Sits on the first label's object, next to its UIMoneyShow.
        moneyTitle = Add<ShowFixedTitle>(hud[0].gameObject);
        (moneyTitle.titleBox, moneyTitle.text) = (titleBox.gameObject, "Золото для найма миньонов");
        infoBox = Make<InfoBox>();
        (infoBox.head, infoBox.smallHead, infoBox.description) = (Text(infoBox), Text(infoBox), Text(infoBox));
        (infoBox.baseBackground, infoBox.descriptionBackground) = (Make<Image>(infoBox), Make<Image>(infoBox));

        // Tuples give name, x, y, health, damage and speed. The orc at (1,1) is about 1.41 from
        // the goblin, while the troll at (7,-3) is about 7.6 away.
        allies = new[] { ("Гоблин", 0, 0, 100, 10, 150), ("Орк", 1, 1, 180, 20, 110), ("Тролль", 7, -3, 80, 10, 200) }.Select(a => {
            var ally = Make<Ally>();
            Add<YSorting>(ally.gameObject);
            (ally.allyName, ally.transform.position, ally.health, ally.damage, ally.speed) = (a.Item1, new(a.Item2, a.Item3, 0), a.Item4, a.Item5, a.Item6);
            return ally;
        }).ToArray();
        // Runs after all three exist, so every ally gets the full list, itself included.
        foreach (var ally in allies) ally.allyObjects = allies.Select(a => a.gameObject).ToList();
        // Created with new rather than Make, so it is not in components and Call never reaches it.
        mutation = new() { name = "Воодушевление", type = G.MutationType.POSITIVE, description = "Убийство усиливает соседей на {0}%", buffRadius = 3, descWindow = infoBox.gameObject };
        unitInfo = Make<UnitInfo>();
        (unitInfo.name, unitInfo.health, unitInfo.damage, unitInfo.speed) = (Text(unitInfo), Text(unitInfo), Text(unitInfo), Text(unitInfo));
        unitInfo.SetAlly(allies[0]);

        // Speed is copied once from the goblin (150); later changes to the ally do not flow here.
        stats = Make<TODELETEStatsTest>();
        (stats.speed, stats.minWalkSpeed, stats.maxWalkSpeed) = (allies[0].speed, 1, 3);
        closeApp = Make<CloseApp>();
    }

    TextMeshProUGUI Text(Component parent) => Make<TextMeshProUGUI>(parent);

    /// <summary>
    /// Registration order is the order Call uses. Components added straight through
    /// GameObject.AddComponent, or copied by Instantiate, never enter this list.
    /// </summary>
    public T Add<T>(GameObject go) where T : Component, new() {
        T component = go.AddComponent<T>();
        components.Add(component);
        return component;
    }

    public T Make<T>(Component parent = null) where T : Component, new() {
        T component = Add<T>(new GameObject());
        // worldPositionStays false keeps the zero local position, so the new object starts at its
        // parent's position.
        if (parent) component.transform.SetParent(parent.transform, false);
        return component;
    }

    public void Call(string method) {
        // Destroyed components, and components whose GameObject is destroyed, are skipped.
        // GetMethod finds only public methods, and Invoke passes no arguments.
        foreach (var component in components)
            if (component) component.GetType().GetMethod(method)?.Invoke(component, null);
    }
}
