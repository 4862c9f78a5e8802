using UnityEngine;

/// <summary>
/// Hands on to Everyplay, and moves its face-cam preview between its title and in-game places.
/// </summary>
public class EveryplayHelper : Singleton<EveryplayHelper>
{
    public Vector2 titleFacecamPosition = new Vector2(16, 16);
    public Vector2 inGameFacecamPosition = new Vector2(16, 120);

    protected EveryplayHelper() { }

    public bool IsSupported()
    {
        return Everyplay.IsSupported();
    }

    public void ShowSharingModal()
    {
        Everyplay.ShowSharingModal();
    }

    public void MoveFacecamForTitle()
    {
        MoveFacecam(titleFacecamPosition);
    }

    public void MoveFacecamForInGame()
    {
        MoveFacecam(inGameFacecamPosition);
    }

    private void MoveFacecam(Vector2 position)
    {
        Everyplay.FaceCamSetPreviewPositionX((int)position.x);
        Everyplay.FaceCamSetPreviewPositionY((int)position.y);
    }
}
