/*
 * Registers itself as the shared instance and survives scene loads.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager I = null;

    void OnEnable()
    {
        I = this;
        DontDestroyOnLoad(this);
    }
}
