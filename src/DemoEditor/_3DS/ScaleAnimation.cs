namespace DemoEditor._3DS
{
    /// <summary>
    /// Scale animation: keys are interpolated axis by axis exactly as PositionAnimation does. With
    /// no keys evaluate leaves the output unchanged, so a node keeps its scale of 1,1,1.
    /// </summary>
    public class ScaleAnimation : PositionAnimation
    {
    }
}
