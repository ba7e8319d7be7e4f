/*
 * Unit tests for the mocking helpers: they check the order in which queued returns are handed out,
 * positional call comparison and the assertion messages produced on failure.
 */
using NUnit.Framework;

namespace RalbeTra.Tests
{
    public interface ICalc
    {
        int Add(int a, int b);
    }

    public class CalcMock : MockBase, ICalc
    {
        public ExpectList Calls = new ExpectList();
        public ReturnList Returns = new ReturnList();

        public CalcMock()
        {
            AddMock(Calls, Returns);
        }

        public int Add(int a, int b)
        {
            // Records the name and then both arguments, in the same flat order that AddExpect
            // uses.
            Calls.AddActual("Add", a, b);
            return (int)Returns.GetReturn();
        }
    }

    [TestFixture]
    public class MockTests
    {
        /// <summary>
        /// Runs code that must fail an assertion and hands back its message for substring checks.
        /// </summary>
        static string Fails(TestDelegate code)
        {
            return Assert.Throws<AssertionException>(code).Message;
        }

        [Test]
        public void ReturnListHandsOutInOrder()
        {
            ReturnList r = new ReturnList();
            r.AddReturn(1, "two");
            Assert.AreEqual(1, r.GetReturn());
            Assert.AreEqual("two", r.GetReturn());
            StringAssert.Contains("no more returns", Fails(() => r.GetReturn()));
            r.AddReturn(3);
            // An unconsumed return fails Verify; Clear empties the list, so the next Verify
            // passes.
            StringAssert.Contains("r: return list is NOT empty", Fails(() => r.Verify("r")));
            r.Clear();
            r.Verify("r");
        }

        [Test]
        public void ExpectListComparesCalls()
        {
            ExpectList e = new ExpectList();
            e.AddExpect("a", "b");
            e.AddActual("a", "c");
            // Index 1 is the entry after the name a, and the repeated check shows that a failed
            // Verify leaves both lists as they were.
            StringAssert.Contains("t(1): expected<b> but was<c>", Fails(() => e.Verify("t")));
            StringAssert.Contains("t(1): expected<b> but was<c>", Fails(() => e.Verify("t")));
            e.Clear();
            e.AddExpect("a", null);
            e.AddActual("a", null);
            e.Verify("n");
            e.AddExpect("x");
            // The lists are empty again after the passing Verify, so only the new expectation
            // counts.
            StringAssert.Contains("n: expect#(1) != actual#(0)", Fails(() => e.Verify("n")));
            e.AddActual("y");
            e.Clear();
            // The cast passes one null element rather than a null array, and that null shows as
            // empty brackets.
            e.AddExpect((object)null);
            e.AddActual("z");
            StringAssert.Contains("n(0): expected<> but was<z>", Fails(() => e.Verify("n")));
        }

        [Test]
        public void MockBaseVerifiesAndClearsEachMock()
        {
            CalcMock mock = new CalcMock();
            mock.Calls.AddExpect("Add", 1, 2);
            mock.Returns.AddReturn(3, 4);
            Assert.AreEqual(3, ((ICalc)mock).Add(1, 2));
            // The call matched, but the spare return 4 is still queued, so the mock's Verify
            // fails.
            StringAssert.Contains("m: return list is NOT empty", Fails(() => mock.Verify("m")));
            mock.Clear();
            mock.Verify("m");
        }
    }
}
