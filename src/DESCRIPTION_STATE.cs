public enum DESCRIPTION_STATE
{
    START,
    HOME,
    LOADING
}
