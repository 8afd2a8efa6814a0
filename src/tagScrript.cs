/*
 * Grows the objects named tag1 to tag10 to full size once while GameManager's tag flags and the
 * saved levelCondiotions value allow it, then shrinks them all back to zero after a four-second
 * delay.
 */
using UnityEngine;

public class tagScrript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (GameManager.Instance.firsttimetag && GameManager.Instance.showtag && PlayerPrefs.GetInt("levelCondiotions") == 1)
        {
            for (int i = 1; i <= 10; i++)
            {
                // Each of these ten tweens calls hidetags when it finishes, so hidetags runs once
                // per tag.
                iTween.ScaleTo(GameObject.Find("tag" + i), iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 1f, "delay", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "hidetags", "oncompletetarget", gameObject));

            }

            // Clearing this flag stops the grow tweens from restarting on every frame.
            GameManager.Instance.firsttimetag = false;
        }
    }

    private void hidetags()
    {
        for (int i = 1; i <= 10; i++)
        {
            iTween.ScaleTo(GameObject.Find("tag" + i), iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 1f, "delay", 4f, "easetype", iTween.EaseType.linear));

        }
    }
}
