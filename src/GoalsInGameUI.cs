/*
 * Slides the in-game goals panel in from the right, showing each goal's description term and
 * dimming completed goals, then slides it back out; at the maximum level it only sits off screen.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GoalsInGameUI : MonoBehaviour {

    public Text[] goals;

    private float moveInTime = 1;
    private float stayTime = 2.75f;
    private float moveOutTime = 0.25f;

    private Vector2 onScreenPosition = new Vector2(-210, -166);
    private Vector2 offScreenPosition = new Vector2(201, -166);

    private void OnEnable()
    {
        var rectTransform = GetComponent<RectTransform>();
        // Kills tweens left from an earlier enable, so the new slide does not fight a running one.
        rectTransform.DOKill();

        if (Singleton<Player>.Instance.Level == Singleton<Player>.Instance.MaxLevel())
        {
            rectTransform.anchoredPosition = offScreenPosition;
            return;
        }

        for (int i = 0; i < 3; i++)
        {
            GoalInfo goalInfo = Singleton<Goals>.Instance.GetGoalInfo(i+1);

            if(goalInfo == null)
            {
                // A null info returns before any slide is started, leaving the panel where it is.
                return;
            }

            Color originalGoalColour = goals[i].color;
            if (goalInfo.Completed)
            {
                originalGoalColour.a = 0.35f;
            }
            else
            {
                originalGoalColour.a = 1f;
            }


            goals[i].color = originalGoalColour;
            goals[i].GetComponent<I2.Loc.Localize>().Term = goalInfo.Description;
        }

        rectTransform.anchoredPosition = offScreenPosition;
        rectTransform.DOAnchorPos(onScreenPosition, 
            moveInTime).SetEase(Ease.OutSine);
        // The slide out starts after 1 + 2.75 = 3.75 seconds, once the slide in and the stay have
        // elapsed.
        rectTransform.DOAnchorPos(offScreenPosition, moveOutTime)
            .SetDelay(moveInTime + stayTime).SetEase(Ease.Linear);
    }
}
