/*
 * Fills a hover info box with a heading, a subheading and a description, and sets the colours of
 * its text and backgrounds. SetBox writes all three texts at once and clears any that are left at
 * their empty default. Mutation.GetWindows fills it with a mutation's name, type label and
 * description.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class InfoBox : MonoBehaviour
{
    public TextMeshProUGUI head;
    public TextMeshProUGUI smallHead;
    public TextMeshProUGUI description;

    public Image baseBackground;
    public Image descriptionBackground;

    public void SetWindowColor(Color32 color) {
        baseBackground.color = color;
    }
    public void SetDescriptionWindowColor(Color32 color) {
        descriptionBackground.color = color;
    }

    /// <summary>
    /// A single colour is applied to both heading lines.
    /// </summary>
    public void SetHeadColor(Color32 color) {
        head.color = color;
        smallHead.color = color;
    }

    public void SetDescriptionColor(Color32 color) {
        description.color = color;
    }

    public void SetHead(string text) {
        head.text = text;
    }
    public void SetSmallHead(string text) {
        smallHead.text = text;
    }

    public void SetDescription(string text) {
        description.text = text;
    }

    /// <summary>
    /// Each omitted argument blanks its field rather than leaving the earlier text in place.
    /// </summary>
    public void SetBox(string headText = "", string smallHeadText = "", string descriptionText = "") {
        SetHead(headText);
        SetSmallHead(smallHeadText);
        SetDescription(descriptionText);
    }
}
