/*
 * Fades the attached Image to alpha 0.05 over five seconds and back, endlessly.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GlowHighlight : MonoBehaviour {

    private Image image;

    private void Start ()
    {
        image = GetComponent<Image>();
        image.DOFade(0.05f, 5f).SetLoops(-1, LoopType.Yoyo);
	}

}
