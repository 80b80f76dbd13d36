public enum ANIMATION_STATES
{
    IDLE,
    WALK,
    RUN,
    STUNN
}
