/*
 * Test doubles for NUnit tests. ReturnList hands out queued canned values in order. ExpectList
 * records expected and actual values and compares them pairwise on Verify. MockBase groups other
 * mocks so that one Verify or Clear call reaches each registered mock.
 */
using System;
using System.Collections;
using NUnit.Framework;

namespace RalbeTra
{
    public class ReturnList : IMock
    {
        public void AddReturn(params object[] returns)
        {
            foreach(object o in returns)
            {
                ret_.Enqueue(o);
            }
        }

        public object GetReturn()
        {
            // Fails the test when more values are requested than were queued, e.g. a third
            // GetReturn after AddReturn(1, 2).
            Assert.IsTrue(ret_.Count > 0, "no more returns");
            return ret_.Dequeue();
        }

        public void Verify(string message)
        {
            // Leftover values mean fewer GetReturn calls were made than the test prepared for.
            Assert.IsTrue(ret_.Count == 0, "{0}: return list is NOT empty",
                message);
        }

        public void Clear()
        {
            ret_.Clear();
        }

        Queue ret_ = new Queue();
    }

    public class ExpectList : IMock
    {
        public void AddExpect(params object[] expects)
        {
            foreach(object o in expects)
            {
                expect_.Add(o);
            }
        }

        public void AddActual(params object[] actuals)
        {
            foreach (object o in actuals)
            {
                actual_.Add(o);
            }
        }

        public void Verify(string message)
        {
            int i;

            // Counts are checked first so the indexed loop below never reads past the end of
            // actual_.
            Assert.IsTrue(expect_.Count == actual_.Count,
                          "{0}: expect#({1}) != actual#({2})", message,
                          expect_.Count, actual_.Count);

            for (i = 0; i < expect_.Count; i++)
            {
                // object.Equals compares boxed numbers and strings by value and accepts nulls, so
                // an expected 3 matches an actual 3.
                Assert.IsTrue(object.Equals(expect_[i], actual_[i]), "{0}({1}): expected<{2}> but was<{3}>",
                    message, i, expect_[i], actual_[i]);
            }

            // Reached only when every comparison passed, because a failed assertion throws and
            // leaves both lists as they were.
            Clear();
        }

        public void Clear()
        {
            expect_.Clear();
            actual_.Clear();
        }

        ArrayList expect_ = new ArrayList();
        ArrayList actual_ = new ArrayList();
    }

    public class MockBase : IMock
    {
        public void AddMock(params IMock[] mocks)
        {
            foreach (IMock mock in mocks)
            {
                mock_.Add(mock);
            }
        }

        public void Verify(string message)
        {
            foreach (IMock mock in mock_)
            {
                // An assertion failure in one mock throws, so the mocks after it are not verified.
                mock.Verify(message);
            }
        }

        public void Clear()
        {
            foreach (IMock mock in mock_)
            {
                mock.Clear();
            }
        }

        ArrayList mock_ = new ArrayList();
    }

    public interface IMock
    {
        void Verify(string message);
        void Clear();
    }
}
