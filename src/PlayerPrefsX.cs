/*
 * Stores booleans in PlayerPrefs as the integers 1 or 0 and reads them back, optionally with a
 * default.
 */
using UnityEngine;

public class PlayerPrefsX 
{
	public static bool setInitialState = false;
	
	public static void SetBool(string name, bool booleanValue) 
	{
        PlayerPrefs.SetInt(name, booleanValue ? 1 : 0);
    }
	 
	public static bool GetBool(string name) 
	{
        // Any stored value except 1 reads as false, including a missing key.
        return PlayerPrefs.GetInt(name) == 1;
    }
 
    public static bool GetBool(string name, bool defaultValue) 
	{
        if (PlayerPrefs.HasKey(name)) 
		{
            return GetBool(name);
        }
        return defaultValue;
    }
}
