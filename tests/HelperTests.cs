using CarPhy;
using Xunit;

public class HelperTests
{
    [Fact]
    public void AngleSideWrapsAroundZero()
    {
        Assert.Equal(1, MathfEx.GetAngleSide(0, 20));
        Assert.Equal(-1, MathfEx.GetAngleSide(20, 0));
        Assert.Equal(-1, MathfEx.GetAngleSide(20, 20));
        Assert.Equal(1, MathfEx.GetAngleSide(350, 10));
        Assert.Equal(-1, MathfEx.GetAngleSide(10, 350));
    }
}
