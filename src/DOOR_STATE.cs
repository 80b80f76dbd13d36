public enum DOOR_STATE
{
    CLOSED,
    OPEN
}
