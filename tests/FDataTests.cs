/*
 * Checks FData rows through the same enumerate-then-FillRow path the example uses: row count, zero
 * rows, restarting with Reset, and overflow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Xunit;

public class FDataTests
{
    //enumerates the rows and fills each one, as SQL Server does
    private static List<string> Rows(IEnumerable rows)
    {
        List<string> list = new List<string>();
        foreach (object row in rows)
        {
            int next, prev;
            FData.FillRow(row, out next, out prev);
            list.Add(next + " " + prev);
        }
        return list;
    }

    [Fact]
    public void FibonacciStreamsCountRows()
    {
        // The first row gives the second seed, then the first; each later row adds the last two,
        // e.g. 1 + 1 = 2.
        Assert.Equal(new[] { "1 0", "1 1", "2 1", "3 2", "5 3" }, Rows(FData.Fibonacci(0, 1, 5)));
    }

    [Fact]
    public void CountOfZeroGivesNoRows()
    {
        Assert.Empty(Rows(FData.Fibonacci(0, 1, 0)));
    }

    [Fact]
    public void ResetStartsTheRowsAgain()
    {
        IEnumerable fibonacci = FData.Fibonacci(2, 3, 3);
        Rows(fibonacci);
        ((IEnumerator)fibonacci).Reset();
        Assert.Equal(new[] { "3 2", "5 3", "8 5" }, Rows(fibonacci));
    }

    [Fact]
    public void SumPastIntRangeThrows()
    {
        Assert.Equal("1836311903 1134903170", Rows(FData.Fibonacci(0, 1, 46))[45]);
        // A 47th row would need 1836311903 + 1134903170 = 2971215073, above int.MaxValue.
        Assert.Throws<OverflowException>(() => Rows(FData.Fibonacci(0, 1, 47)));
    }
}
