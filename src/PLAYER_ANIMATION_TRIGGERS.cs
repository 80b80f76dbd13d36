/// <summary>
/// Eleven names, Sit through Throw, with values 0 to 10.
/// </summary>
public enum PLAYER_ANIMATION_TRIGGERS
{
    Sit,
    StandUp,
    TakeSelfie,
    MakeUp,
    ChangeDress,
    EnterPassword,
    RopeCutting,
    IsAim,
    GunDown,
    Shoot,
    Throw
}
