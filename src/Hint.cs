using I2.Loc;
using UnityEngine;

public class Hint : MonoBehaviour {

    public Localize hintTitle;
    public Localize hint;

    /// <summary>
    /// Must stay the same length as hintTitles and pair with it by index.
    /// </summary>
    private string[] hints = new string[]
    {
        "HINTS/HINT1",
        "HINTS/HINT2",
        "HINTS/HINT3",
        "HINTS/HINT4",
        "HINTS/HINT5",
        "HINTS/HINT6",
        "HINTS/HINT7",
        "HINTS/HINT8",
        "HINTS/HINT9",
        "HINTS/HINT10"
    };

    private string[] hintTitles = new string[]
    {
        "HINTS/HINT1TITLE",
        "HINTS/HINT2TITLE",
        "HINTS/HINT3TITLE",
        "HINTS/HINT4TITLE",
        "HINTS/HINT5TITLE",
        "HINTS/HINT6TITLE",
        "HINTS/HINT7TITLE",
        "HINTS/HINT8TITLE",
        "HINTS/HINT9TITLE",
        "HINTS/HINT10TITLE"
    };

    private int currentHintID = 1;

    void OnEnable ()
    {
        // Random.Range with ints excludes the upper bound, so this gives 1 to 10, which becomes
        // the 1-based hint number.
        currentHintID = Random.Range(0, 10) + 1;
        hintTitle.Term = hintTitles[currentHintID - 1];
        hint.Term = hints[currentHintID - 1];
    }
}
