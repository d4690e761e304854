/*
 * Keeps one persistent instance that checks network reachability every frame. While the network is
 * unreachable, it shows a dialog and freezes time, then restores the saved time scale when the
 * network returns.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoInternetConnection : MonoBehaviour
{
    public RectTransform nointernetDialog;
    static NoInternetConnection nointernetConnection;
    float cachetimescale;
    bool internetDisconnected;
    // Start is called before the first frame update
    void Start()
    {
        // The first instance survives scene loads and later copies destroy themselves, so only one
        // checker runs.
        if (nointernetConnection == null)
        {
            nointernetConnection = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject); 
        }
    }

    // Update is called once per frame
    void Update()
    {
       
        // Checks are skipped when running in the macOS editor.
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            if (CheckInternetConnection() && !internetDisconnected)
            {
                nointernetDialog.gameObject.SetActive(true);
                // Saved before zeroing so the resume branch can restore the earlier speed.
                cachetimescale = Time.timeScale;
                internetDisconnected = true;
                // Stop Gameplay
                Time.timeScale = 0;
            }

            //Resume game
            if (!CheckInternetConnection() && internetDisconnected && nointernetDialog.gameObject.activeSelf == true)
            {
            
                nointernetDialog.gameObject.SetActive(false);
                Time.timeScale = cachetimescale;
                internetDisconnected = false;
            }
        }
        
    }

    public void Quit_button_click()
    {
        Application.Quit();
    }

    public bool CheckInternetConnection()
    {
        // True means there is no connection.
        return Application.internetReachability == NetworkReachability.NotReachable;

    }
}
