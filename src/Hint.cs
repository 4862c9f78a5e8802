/*
 * Each time the object is enabled, shows one of ten hints at random with its title, by setting the
 * Term of two Localize components.
 */
using I2.Loc;
using UnityEngine;

public class Hint : MonoBehaviour {

    public Localize hintTitle;
    public Localize hint;

    private string[] hints = new string[]
    {
        Constants.localHint1,
        Constants.localHint2,
        Constants.localHint3,
        Constants.localHint4,
        Constants.localHint5,
        Constants.localHint6,
        Constants.localHint7,
        Constants.localHint8,
        Constants.localHint9,
        Constants.localHint10
    };

    private string[] hintTitles = new string[]
    {
        Constants.localHint1Title,
        Constants.localHint2Title,
        Constants.localHint3Title,
        Constants.localHint4Title,
        Constants.localHint5Title,
        Constants.localHint6Title,
        Constants.localHint7Title,
        Constants.localHint8Title,
        Constants.localHint9Title,
        Constants.localHint10Title
    };

    private int currentHintID = 1;

    void OnEnable ()
    {
        // The integer Random.Range excludes its upper bound, so this picks 1 to 10 and the index
        // below runs 0 to 9; both arrays must keep the same length and order.
        currentHintID = Random.Range(0, 10) + 1;
        hintTitle.Term = hintTitles[currentHintID - 1];
        hint.Term = hints[currentHintID - 1];
    }
}
