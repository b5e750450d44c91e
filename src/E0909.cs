namespace CutControl
{
    /// <summary>
    /// Holds a single static value.
    /// </summary>
    public class E0909
    {
        public static int Section = 9;
    }
}
