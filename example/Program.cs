/*
 * Runs the scene as a console demo. It builds one Scene and then drives it through a fixed series
 * of steps: start, three mouse positions, hovering and leaving the money label, a kill, mutation
 * windows, hiding unit info, and the close button. After each action, five rounds of Update and
 * FixedUpdate run over every registered component. Then it prints the HUD texts, the cursor and
 * its windows, ally stats, unit info and walk speeds.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;

var scene = new Scene();
var (cursor, info, stats) = (scene.cursor, scene.unitInfo, scene.stats);

// Sets the shared mouse position and returns event data carrying the same point, so pointer
// handlers and the next Update see one position.
PointerEventData MoveMouse(float x, float y) => new() { position = Mouse.current.position.value = new(x, y) };
// Destroyed children test false and are skipped. A child without an InfoBox is read as a TitleBox.
string Windows(Transform line) => string.Concat(Enumerable.Range(0, line.childCount).Select(line.GetChild).Where(t => t.gameObject).Select(t =>
    t.GetComponent<InfoBox>() is { } box ? $"[{box.head.text} | {box.smallHead.text} | {box.description.text}]" : $"[{t.GetComponent<TitleBox>().title.text}]"));
void Step(string name, Action action) {
    action();
    for (int frame = 0; frame < 5; frame++) {
        scene.Call("Update");
        scene.Call("FixedUpdate");
    }
    Console.WriteLine($"== {name}\nHUD: {string.Join(" | ", scene.hud.Select(t => t.text))}\nCursor {cursor.transform.position}, pivot {cursor.windowsPivot}, windows {Windows(cursor.windowLine1)}");
    foreach (var ally in scene.allies) Console.WriteLine($"  {ally.allyName}: health/damage/speed {ally.health}/{ally.damage}/{ally.speed}, z {ally.transform.position.z}");
    // info tests false once its GameObject is destroyed, which is how the panel counts as hidden.
    Console.WriteLine((info ? $"UnitInfo: {info.name.text} {info.health.text} {info.damage.text} {info.speed.text}" : "UnitInfo hidden") + $"\nWalk speeds: {stats.walkSpeedAlly}, {stats.walkSpeedEnemy}");
}

// Ends the process, so the close button step never prints its summary.
Application.quitting += () => {
    Console.WriteLine("== quit");
    Environment.Exit(0);
};
Step("start", () => scene.Call("Start"));
Step("mouse in the bottom left third", () => MoveMouse(200, 150));
Step("mouse in the centre", () => MoveMouse(960, 540));
Step("mouse in the top right third", () => MoveMouse(1800, 1000));
Step("pointer enters the money label", () => scene.moneyTitle.OnPointerEnter(MoveMouse(60, 1050)));
Step("pointer leaves it", () => scene.moneyTitle.OnPointerExit(MoveMouse(960, 540)));
Step("the first ally kills", () => scene.mutation.OnKill(scene.allies[0]));
Step("mutation windows under the cursor", () => { foreach (var window in scene.mutation.GetWindows()) cursor.AddWindow(window); });
Step("unit info hidden", info.Hide);
Step("close button", scene.closeApp.CloseAppExec);
