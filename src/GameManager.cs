/// <summary>
/// A shared delegate; passing true disables input in the phone and character controllers.
/// </summary>
public static class GameManager
{
    public delegate void changeState(bool state);
    public static changeState ChangeState;
}
