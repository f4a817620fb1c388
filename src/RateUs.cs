using UnityEngine;

public class RateUs : MonoBehaviour {

    public string AndroidBundleID;
    public string IOSBundleID;
    public string WP8AppID;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnClick()
    {

        if (AndroidBundleID != string.Empty)
        {
            Application.OpenURL("market://details?id=" + AndroidBundleID);
        }
    }
}
