/// <summary>
/// Directions an arrow shooter reads from its map object flag.
/// </summary>
public static class ArrowShooter_cMapObject
{
    public const int TRAP_ARROW_FLAG_DIRECTION_0_UP = 0;
    public const int TRAP_ARROW_FLAG_DIRECTION_1_DOWN = 1;
    public const int TRAP_ARROW_FLAG_DIRECTION_2_LEFT = 2;
    public const int TRAP_ARROW_FLAG_DIRECTION_3_RIGHT = 3;
    public const int TRAP_ARROW_FLAG_DIRECTION_4_ROTATE_CW = 4;
    public const int TRAP_ARROW_FLAG_DIRECTION_5_ROTATE_CCW = 5;
}
