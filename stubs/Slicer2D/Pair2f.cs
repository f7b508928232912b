// Stands in for the missing part of the 2D slicing asset: Pair2f, a segment from A to B.
public class Pair2f
{
    public Vector2f A;
    public Vector2f B;

    public Pair2f(Vector2f a, Vector2f b)
    {
        A = a;
        B = b;
    }

    public static Pair2f Zero()
    {
        return new Pair2f(new Vector2f(0f, 0f), new Vector2f(0f, 0f));
    }
}
