/*
 * Fades groups of panels in and out and keeps a stack of panel groups for back navigation.
 * ContainersToGoBackToLater pushes a group; GoBack, if the stack is not empty, fades out every
 * panel in the scene, fades the most recently pushed group back in, and pops it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public static UIManager I = null;
    /// <summary>
    /// Each entry is one group of panels shown together, and the last entry is the next GoBack
    /// target.
    /// </summary>
    public List<List<PanelTween>> LastWindows = new List<List<PanelTween>>();

    void OnEnable()
    {
        I = this;
    }

    public void GoBack()
    {
        if (LastWindows.Count <= 0)
            return;
        var foundPanelTweens = FindObjectsOfType(typeof(PanelTween));
        foreach (PanelTween pt in foundPanelTweens)
        {
            pt.FadeContainerOut();
        }
        // This must follow the blanket fade-out, because FadeContainerIn stops the fade-out tween
        // on these panels.
        foreach (var foundPt in LastWindows[LastWindows.Count-1])
        {
            Debug.Log("Dequeing to " + foundPt.name + " with new index " + LastWindows.Count);
            foundPt.FadeContainerIn();
        }
        LastWindows.RemoveAt(LastWindows.Count - 1);
    }

    public void ContainersToGoBackToLater(params PanelTween[] panelTween)
    {
        LastWindows.Add(panelTween.ToList());
    }

    public void FadeInContainers(params PanelTween[] panels)
    {
        foreach (var pt in panels)
        {
            pt.FadeContainerIn();
        }
    }

    public void FadeOutContainerWithTime(PanelTween panel, float fadeTime)
    {
        panel.FadeContainerOutWithTime(fadeTime);
    }

    public void FadeOutContainers(params PanelTween[] panels)
    {
        foreach (var pt in panels)
        {
            pt.FadeContainerOut();
        }
    }

    public void FadeOutAllContainers()
    {
        var foundPts = FindObjectsOfType(typeof(PanelTween)).Cast<PanelTween>();
        foreach (var pt in foundPts)
        {
            pt.FadeContainerOut();
        }
    }
}
