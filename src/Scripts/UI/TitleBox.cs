/*
 * Sets the single text label of a title box window.
 */
using TMPro;
using UnityEngine;

public class TitleBox : MonoBehaviour
{
    public TextMeshProUGUI title;

    public void SetTitle(string newTitle){
        title.text = newTitle;
    }
}
