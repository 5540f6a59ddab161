using UnityEngine;

using Idnet;

public class LogInOutButton : MonoBehaviour {
    public Sprite logIn;
    public Sprite logOut;
    
    
    /// <summary>
    /// Acts as a toggle: a logged-in user is logged out, anyone else gets the login/register
    /// window.
    /// </summary>
    void OnMouseDown() {
        
        if (User.LoggedIn()) {
            LogoutExampleCode();
        }
        else {
            LoginRegisterExampleCode();
        }
    }
    
    /// <summary>
    /// The sprite follows the login state every frame, so logins from auto-login or the window show
    /// without extra calls.
    /// </summary>
    void Update() {
        if (User.LoggedIn()) {
            GetComponent<SpriteRenderer>().sprite = logOut;
        }
        else {
            GetComponent<SpriteRenderer>().sprite = logIn;
        }
    }

    /**
     * Show id.net login gui if user is not logged in, otherwise register gui 
     * Login gui can be used to recover password and register gui to create new user account.
     */
    public static void LoginRegisterExampleCode() {


        // The result is read from User.LoggedIn, not the exception, so a closed or failed window
        // just logs nothing.
        I.LoginRegister((loginRegisterException) => {
            if (User.LoggedIn()) {
                Debug.Log("User logged in: Nickname " + User.Current.Nickname);
            }
        });
    }

    /**
     * Logouts user from id.net platform. Also closes all stand-alone Login/Recover/Register-GUIs if there is any.
     */
    public static void LogoutExampleCode() {
        if (!User.LoggedIn()) {
            return;
        }
        I.Logout();
    }
}
