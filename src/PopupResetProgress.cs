using UnityEngine;

/// <summary>
/// Shows and hides the confirm panel; confirming closes it and resets all progress.
/// </summary>
public class PopupResetProgress : MonoBehaviour
{

    public GameObject AskPanel;

    private void Awake()
    {
        if (AskPanel == null)
        {
            Debug.LogError("AskPanel is null!");
        }
    }

    public void OpenPanel()
    {
        AskPanel.active = true;
    }
    public void ClosePanel()
    {
        AskPanel.active = false;

    }

    public void ClosePanelAndResetProgress()
    {
        AskPanel.active = false;
        SaveSystem.instance.ResetData();
    }
}
