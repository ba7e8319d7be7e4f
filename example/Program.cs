/*
 * Drives a hand-written greeter mock twice: calls are recorded and answered from queued replies,
 * and Verify compares recorded calls with expected ones, passing first and throwing second.
 */
using System;
using NUnit.Framework;
using RalbeTra;

GreeterMock mock = new GreeterMock();
IGreeter greeter = mock;
// Expectations form one flat sequence, with the method name and then the argument for each call.
mock.Calls.AddExpect("Greet", "Ann", "Greet", "Bob");
mock.Returns.AddReturn("Hello, Ann", "Hello, Bob");
Console.WriteLine(greeter.Greet("Ann"));
Console.WriteLine(greeter.Greet("Bob"));
mock.Verify("good calls");
Console.WriteLine("good calls: verified");

mock.Calls.AddExpect("Greet", "Ann");
mock.Returns.AddReturn("Hello, Ann");
// Recorded as Greet with Eve against the expected Ann, so the Verify below throws.
greeter.Greet("Eve");
try
{
    mock.Verify("wrong call");
}
catch (AssertionException e)
{
    Console.WriteLine(e.Message);
}

public interface IGreeter
{
    string Greet(string name);
}

public class GreeterMock : MockBase, IGreeter
{
    public ExpectList Calls = new ExpectList();
    public ReturnList Returns = new ReturnList();

    public GreeterMock()
    {
        AddMock(Calls, Returns);
    }

    public string Greet(string name)
    {
        Calls.AddActual("Greet", name);
        return (string)Returns.GetReturn();
    }
}
