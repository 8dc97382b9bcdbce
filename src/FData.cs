using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;
using System.Collections;

public class FData : IEnumerator, IEnumerable
{
    private int previous_,                  //stores the previous number
        current_,                           //stores the current number
        count_, maxCount_;
    private int preStart;                   //stores the value of previous before any iteration
    private int start;                      //stores the value of current before any iteration

    //constructor where necessary parameters are passed
    internal FData(int preStart, int start, int count)
    {
        this.preStart = preStart;
        this.start = start;
        previous_ = preStart;
        current_ = start;
        maxCount_ = count;
        count_ = 0;
    }

    //usual GetEnumerator function which returns the object of the class
    public IEnumerator GetEnumerator()
    {
        // Hands back the same instance, so every enumeration shares one state.
        return this;
    }

    //MoveNext() algo to yield Fibonacci sequence 
    //as an alternative to yield keyword provided in C#
    public bool MoveNext()
    {
        // The first call leaves the start values alone, so the first row is (start, preStart). For
        // a=0, b=1, c=3 the rows are (1,0), (1,1), (2,1).
        count_++;
        // Yields exactly maxCount_ rows, and none when count is zero or negative.
        if (count_ > maxCount_) return false;
        if (count_ != 1)
        {
            int x = current_;
            // The sum is checked: past the int range it throws OverflowException instead of wrapping.
            current_ = checked(current_ + previous_);
            previous_ = x;
        }
        return true;
    }

    //usual get method for Current which is associated with IEnumerator
    public object Current
    {
        get
        {
            // Returns the enumerator itself, so FillRow reads the live fields, and each row must
            // be filled before the next MoveNext.
            return this;
        }
    }

    //usual Reset function to revert all steps back to starting state
    public void Reset()
    {
        count_ = 0;
        previous_ = preStart;
        current_ = start;
    }
    
    //function which is exposed as TabelVauledFunction
    [SqlFunction(FillRowMethodName = "FillRow", TableDefinition = "next int, prev int")]
    public static IEnumerable Fibonacci(int a, int b, int c)
    {
        return new FData(a, b, c);
    }

    //FillRow function which fills in the data elements of the rowset
    public static void FillRow(Object obj, out int nextout, out int prevout)
    {
        FData fdata = (FData)obj;
        nextout = fdata.current_;
        prevout = fdata.previous_;
    }

}
