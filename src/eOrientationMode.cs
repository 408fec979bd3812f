/// <summary>
/// Lists two orientation modes; NODE is zero and the default, TANGENT one.
/// </summary>
public enum eOrientationMode
{

    NODE,
    TANGENT
    
}
