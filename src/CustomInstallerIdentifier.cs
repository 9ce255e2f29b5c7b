/*
 * Decides whether the current player is valid by asking an Android plugin object for the package
 * installer name, unless the inspector flag m_SkipValidPlayerCheck is set. Awake stores the
 * component in a static field that Instance returns, so Instance stays null until an Awake runs
 * and then points to the most recently awakened copy.
 */
using UnityEngine;

public class CustomInstallerIdentifier : MonoBehaviour
{
    private static CustomInstallerIdentifier m_instance;

    public bool m_SkipValidPlayerCheck = false;

    void Awake()
    {
        m_instance = this;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public static CustomInstallerIdentifier Instance
    {
        get { return m_instance; }
    }


    public bool CheckIfValidUser()
    {


        if (!m_SkipValidPlayerCheck)
        {
            string installerValue = string.Empty;
            // The plugin object is constructed with the current Unity activity, and the nested
            // using blocks dispose each Java reference once the name is read.
            using (var actC = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (var actObject = actC.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    using (var op = new AndroidJavaObject("com.testplugin.testpluginproject.MainActivity", actObject))
                    {

                        installerValue = op.Call<string>("GetPackageInstallerName");

                    }
                }
            }

            // Only an exact, case-sensitive match on com.android.vending yields true, and a null
            // or empty name returns false.
            if (!string.IsNullOrEmpty(installerValue))
            {
                if (installerValue.Equals("com.android.vending"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            // With the flag set, no Java call is made at all.
            return true;
        }
    }
}
