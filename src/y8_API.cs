using UnityEngine;
using Idnet;

public class y8_API : MonoBehaviour {

    void OnMouseDown() {
        if (name == "y8_logo") {
            I.GameName = "Jungle Rescue";
            Y8LogoClick();
        }
        if (name == "id.net_logo") {
            IdnetLogoClick();
        }
        if (name == "moreGamesBtn") {
            I.GameName = "Jungle Rescue";
            MoreGamesClick();
            print("yes");
        }
        if (name == "pritemex_logo") {
            // This page opens directly through Application.OpenURL, not through I.
            Application.OpenURL("https://www.facebook.com/pritemex");
        }
    }

    private static void Y8LogoClick() {
        I.GameName = "Jungle Rescue";
        I.Y8LogoClicked();
    }

    private static void IdnetLogoClick() {
        I.IdnetLogoClick();
    }

    private static void MoreGamesClick() {
        I.GameName = "Jungle Rescue";
        I.MoreGamesClick();
    }
}
