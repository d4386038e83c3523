/*
 * Keeps a last-in, first-out stack of DialogManagerStateNT values on a non-generic Stack and casts
 * each value back on the way out. Pop and Current throw InvalidOperationException when the stack
 * is empty, so callers check Count first.
 */
using System;
using System.Collections.Generic;

namespace ZenriTix.OBTATIX.FenteNor.Manageres
{
    public class DialogManagerStateStackNT
    {
        private System.Collections.Stack m_Stack = new System.Collections.Stack();

        public DialogManagerStateStackNT()
        {
        }

        public void Push(DialogManagerStateNT State)
        {
            m_Stack.Push(State);
        }

        public DialogManagerStateNT Pop()
        {
            return (DialogManagerStateNT) m_Stack.Pop();
        }

        public DialogManagerStateNT Current
        {
            get { return (DialogManagerStateNT) m_Stack.Peek(); }
        }

        public int Count
        {
            get { return m_Stack.Count; }
        }

        /// <summary>
        /// Leaves exactly one entry, so Count is 1 afterwards.
        /// </summary>
        public void ResetStackToSingleValue(DialogManagerStateNT State)
        {            
            while (m_Stack.Count > 0)
            {
                m_Stack.Pop();
            }
            m_Stack.Push(State);
        }

        public DialogManagerStateNT FindNearestState(DialogManagerStateNT[] SearchStates)
        {
            // ToArray lists entries from top to bottom, so the match closest to the top wins. With
            // no match, or with an empty stack, a plain Exception is thrown.
            foreach (DialogManagerStateNT Value in m_Stack.ToArray())
            {
                for (int i = 0; i < SearchStates.Length; i++)
                {
                    if (Value == SearchStates[i])
                    {
                        return Value;
                    }
                }
            }
            throw new Exception();
        }
    }
}
