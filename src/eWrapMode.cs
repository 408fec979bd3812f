/// <summary>
/// Lists two wrap modes; ONCE is zero and the default, LOOP one.
/// </summary>
public enum eWrapMode
{

    ONCE,
    LOOP

}
