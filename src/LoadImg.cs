/*
 * Downloads a comma-separated list of banner image names from a web endpoint, then fetches each
 * image and stores its texture with a link name. Once loading ends and ads are active, Update runs
 * a timer that alternates between hiding the banner for 2 seconds and showing a randomly picked
 * one for 7 seconds. A tap on the button while a banner is visible reports the click and opens the
 * store page for that banner's link name. On restarts the cycle after a hidden wait, and Off stops
 * it and hides the banner.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class LoadImg : MonoBehaviour {
    bool done;
    WWW w;
    List<AddInfo> reklambild;
    public KButton button;

    bool Done;
    public bool AddActive;
    public bool Showing, Up;
    float Timer;

    int randomValue, i, prevNr;

    void Start() {
        reklambild = new List<AddInfo>();
        StartCoroutine("GetAllImg");
        On(2.0f);
    }

    bool hide = true;
    public IEnumerator GetAllImg() {
        string url = "http://www.gallavia.se/commercial/getBannerNames.php";
        w = new WWW(url);
        yield return w;
        // Newlines are dropped before the split so a trailing line break does not end up in the
        // last name.
        string[] imageNames = w.text.Replace("\n", string.Empty).Split(','); //Break apart the list of texture names
        for (int i = 0; i < imageNames.Length; i++) {
            string path = "http://www.gallavia.se/commercial/" + imageNames[i];
            // Every digit and the ".png" extension are stripped, so "game2.png" and "game3.png"
            // both give the link name "game".
            string name = imageNames[i].Replace("0", string.Empty);
            name = name.Replace("1", string.Empty);
            name = name.Replace("2", string.Empty);
            name = name.Replace("3", string.Empty);
            name = name.Replace("4", string.Empty);
            name = name.Replace("5", string.Empty);
            name = name.Replace("6", string.Empty);
            name = name.Replace("7", string.Empty);
            name = name.Replace("8", string.Empty);
            name = name.Replace("9", string.Empty);
            name = name.Replace(".png", string.Empty);
            w = new WWW(path);
            yield return w;
            reklambild.Add(new AddInfo(w.texture, name));
        }
        // Only set after every image has loaded, and Update does nothing until then.
        Done = true;
    }

    void Update() {
        if (!Done)
            return;
        if (!AddActive)
            return;
        // Taps count only after loading, while active and while a banner is shown. The click goes
        // to the banner picked last.
        if (Input.GetMouseButtonDown(0) && renderer.enabled) {
            if (button.CheckButton(GH.GetMousePos(Input.mousePosition))) {
                new WWW("http://www.gallavia.se/commercial/addBannerClicks.php?" + reklambild[randomValue].linkname);
                try {
                    Application.OpenURL("market://details?id=" + reklambild[randomValue].linkname);

                } catch {
                    Application.OpenURL("http://play.google.com/store/apps/details?id=" + reklambild[randomValue].linkname);
                }
            }
        }
        Timer -= Time.deltaTime;
        if (Timer <= 0f) {
            // After a banner is shown, hide is true, so the next timeout hides it for 2 seconds;
            // when hide is false, the next timeout shows a new banner for 7 seconds.
            if (hide) {
                hide = false;
                renderer.enabled = false;
                Timer = 2f;
            } else {
                Timer = 7f;
                ChangeImg();
            }
        }


    }

    void ChangeImg() {
        prevNr = randomValue;
        renderer.enabled = true;
        hide = true;
        // Up to ten draws try to avoid repeating the previous banner, so with a single banner the
        // same one shows again.
        for (i = 0; i < 10; i++) {
            randomValue = Random.Range(0, reklambild.Count);
            if (randomValue == prevNr) {
                continue;
            } else
                break;
        }
        renderer.material.mainTexture = reklambild[randomValue].texture;

    }
    /// <summary>
    /// Because hide is false, the first timeout after Wait seconds shows a banner at once.
    /// </summary>
    public void On(float Wait) {
        AddActive = true;
        renderer.enabled = false;
        hide = false;
        Timer = Wait;
    }
    public void Off() {
        AddActive = false;

        renderer.enabled = false;
    }
}
