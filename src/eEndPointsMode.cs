/// <summary>
/// Lists three end-point modes; AUTO is zero and the default for unset values.
/// </summary>
public enum eEndPointsMode
{

    AUTO,
    AUTOCLOSED,
    EXPLICIT

}
