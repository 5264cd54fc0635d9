/// d
public class A
{
    public int M;
    int P;
#if X
    public int F;
#endif
}
