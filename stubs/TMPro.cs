// Stand-in for TextMeshPro: only the members the game's scripts call.
using UnityEngine;

namespace TMPro;

public class TextMeshProUGUI : MonoBehaviour
{
    public string text;
    public Color32 color;
}
