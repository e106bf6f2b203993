using System;
using Xunit;

public class NonlocalTests {
    [Fact]
    public void MainPassesEveryCheck() {
        // Passes only if Main, given an empty argument array, returns without throwing.
        nonlocal.Main(new string[0]);
    }

    [Fact]
    public void CheckedSumThrowsOnOverflow() {
        long d = 1;
        // Expects OverflowException when called with long.MaxValue and d, which is 1, passed by
        // reference.
        Assert.Throws<OverflowException>(() => nonlocal.test10__test11(long.MaxValue, ref d));
    }
}
