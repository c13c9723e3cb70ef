/*
 * Quits the application when invoked, for example from a UI button.
 */
using UnityEngine;

public class CloseApp : MonoBehaviour
{
    public void CloseAppExec() {
        Application.Quit();
    }
}
