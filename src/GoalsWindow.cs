/*
 * Shows the player's level and three goals, each with a star, a highlight and an objective text.
 * UpdateWindow draws the current state from the Player and Goals singletons on Awake and on every
 * enable. In DisplayAndAnimateCompleted mode, OnEnable then starts a coroutine that lights the
 * goals finished this game one by one. It then applies them to Goals and redraws if every goal was
 * complete. At max level nothing is animated.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GoalsWindow : MonoBehaviour
{
    /// <summary>
    /// DisplayOnly shows goals finished this game as done. DisplayAndAnimateCompleted leaves them
    /// unlit so the animation can light them.
    /// </summary>
    public enum State { DisplayOnly, DisplayAndAnimateCompleted }
    public State state;

    public Text[] objectives;
    public Text level;

    public Image star1;
    public Image star2;
    public Image star3;
    public Image highlight1;
    public Image highlight2;
    public Image highlight3;
    public Color starDefault = Color.white;
    public Color starCompleted = Color.yellow;

    public Button OKButton;
    public Text buttonText;

    void Awake()
    {
        UpdateWindow();
    }

    void OnEnable()
    {
        UpdateWindow();

        if (Singleton<Player>.Instance.Level == Singleton<Player>.Instance.MaxLevel())
            return;

        if (state == State.DisplayAndAnimateCompleted)
        {
            AnimateRecentlyCompleted();
        }
    }

    private void UpdateWindow()
    {
        level.text = Singleton<Player>.Instance.Level.ToString();

        // At max level all three stars are lit and the texts are set directly rather than through
        // a Localize term.
        if (Singleton<Player>.Instance.Level == Singleton<Player>.Instance.MaxLevel())
        {
            SetStarState(1, true);
            SetStarState(2, true);
            SetStarState(3, true);
            objectives[0].text = "Max Level";
            objectives[1].text = "Max Level";
            objectives[2].text = "Max Level";
            return;
        }

        for (int i = 1; i <= 3; i++)
        {
            GoalInfo goalInfo = Singleton<Goals>.Instance.GetGoalInfo(i);
            // objectives needs at least three entries, index i - 1 for goal i, each with a
            // Localize component.
            objectives[i - 1].GetComponent<I2.Loc.Localize>().Term = goalInfo.Description;

            bool completed = goalInfo.Completed;

            // A goal counts as done if it is stored as completed or, in DisplayOnly mode only, if
            // it was finished in the current game.
            if (!completed && state == State.DisplayOnly && Singleton<Goals>.Instance.IsGoalCompletedThisGame(Singleton<Goals>.Instance.GetGoalID(i)))
                completed = true;

            SetStarState(i, completed);
            SetObjectiveColour(objectives[i - 1], completed);
        }
    }

    void AnimateRecentlyCompleted()
    {
        StartCoroutine(AnimateGoals());
    }

    private IEnumerator AnimateGoals()
    {
        // Captured once so that the original RGB can be restored with alpha 1 at the end.
        Color colour = buttonText.color;

        for (int i = 1; i <= 3; i++)
        {
            int goalID = Singleton<Goals>.Instance.GetGoalID(i);

            if (Singleton<Goals>.Instance.IsGoalCompletedThisGame(goalID))
            {
                // If any goal was finished this game, OK stays disabled and dimmed to alpha 90/255
                // until the coroutine ends.
                OKButton.interactable = false;

                colour.a = 90.0f / 255.0f;
                buttonText.color = colour;
            }
        }

        // Example: with goals 1 and 3 finished, star 1 lights at 2.3 s and star 3 at 3.1 s.
        yield return new WaitForSeconds(1.5f);

        for (int i = 1; i <= 3; i++)
        {
            int goalID = Singleton<Goals>.Instance.GetGoalID(i);

            if (Singleton<Goals>.Instance.IsGoalCompletedThisGame(goalID))
            {
                yield return new WaitForSeconds(0.8f);
                SetStarState(i, true);
                SetObjectiveColour(objectives[i - 1], true);
                Singleton<AudioManager>.Instance.Play(Constants.goalCompletedSound, 1, 1);
            }
        }

        bool changeLevel = false;

        // Read before ApplyCompletedGoals runs, so the decision uses the goal state from before
        // that call.
        if (Singleton<Goals>.Instance.AreAllGoalsCompleted())
            changeLevel = true;

        Singleton<Goals>.Instance.ApplyCompletedGoals();

        if (changeLevel)
        {
            yield return new WaitForSeconds(0.8f);
            UpdateWindow();        
            Singleton<AudioManager>.Instance.Play(Constants.levelCompletedSound, 1, 1);
        }

        OKButton.interactable = true;

        colour.a = 1f;
        buttonText.color = colour;
    }

    void SetObjectiveColour(Text objective, bool isCompleted)
    {
        Color colour = objective.color;

        if (isCompleted)
        {
            // Only the alpha changes and the RGB is kept. Completed objectives also lose their
            // outline.
            colour.a = 50.0f / 255.0f;
            objective.GetComponent<NicerOutline>().enabled = false;
        }
        else
        {
            colour.a = 1f;
            objective.GetComponent<NicerOutline>().enabled = true;
        }

        objective.color = colour;
    }

    void SetStarState(int id, bool completed)
    {
        Image starImage;
        Image highlightImage;

        // Ids 1 and 2 pick their own pair, and any other id, 0 included, falls to star 3.
        if (id == 1)
        {
            starImage = star1;
            highlightImage = highlight1;
        }
        else if (id == 2)
        {
            starImage = star2;
            highlightImage = highlight2;
        }
        else
        {
            starImage = star3;
            highlightImage = highlight3;
        }

        if (completed)
        {
            starImage.color = starCompleted;
            highlightImage.gameObject.SetActive(true);
        }
        else
        {
            starImage.color = starDefault;
            highlightImage.gameObject.SetActive(false);
        }
    }
}
