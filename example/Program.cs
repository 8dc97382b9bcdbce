//Stands in for SQL Server: calls FData.Fibonacci(a, b, c) and FData.FillRow for each row, and prints it
using System;

class Program
{
    static void Main(string[] args)
    {
        foreach (object row in FData.Fibonacci(int.Parse(args[0]), int.Parse(args[1]), int.Parse(args[2])))
        {
            int next, prev;
            FData.FillRow(row, out next, out prev);
            Console.WriteLine(next + " " + prev);
        }
    }
}
