/// <summary>
/// Values shared by the game's scripts. HouseNo picks the door that
/// Gameplay_Script_Handler.DoorOpenBtnPressed opens; nothing sets it, so it stays 0.
/// </summary>
public static class GameConstants
{
    public static int HouseNo;
}
