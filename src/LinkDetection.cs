using UnityEngine;
using Idnet;

public class LinkDetection : MonoBehaviour {
    public static string currentUrl;
    static bool initialized;
    
    void Awake() {
        currentUrl = Application.absoluteURL;
        
        // On the listed hosts the more-games button is hidden and loses its collider. Contains
        // matches anywhere in the URL, path included.
        if(currentUrl.Contains("y8.com") || currentUrl.Contains("pog.com") || currentUrl.Contains("gamepost.com") || currentUrl.Contains("dollmania.com") || currentUrl.Contains("id.net")|| currentUrl.Contains("pritemex.com")) {
            Destroy(GameObject.Find("moreGamesBtn").GetComponent<BoxCollider2D>());
            GameObject.Find("moreGamesBtn").GetComponent<SpriteRenderer>().enabled = false;
        }
        
        // The static flag keeps platform initialisation to one call per session, though Awake runs
        // on every scene load.
        if (!initialized) {
            //Any game engine session (basically every start of game)
            I.Initialize("YOUR_IDNET_APP_ID", false);
            initialized = true;
        }
        
        AutoLoginExampleCode();
        
    }
    
    public static bool allowLogoClick = true;
    
    /**
     * This method is called when the game starts. It ensures the user is logged in if he has logged in before on id.net
     */
    static void AutoLoginExampleCode() {
        // A failed auto-login is only logged; play continues logged out.
        I.AutoLogin((user, autoLoginException) => {
            if (autoLoginException != null) {
                Debug.LogError("Autologin failed,probably user not logged-in to https://www.id.net");
            } else {
                if (User.LoggedIn()) {
                    Debug.Log("Auto login success. Nickname " + User.Current.Nickname);
                }
            }
        });
    }

}
